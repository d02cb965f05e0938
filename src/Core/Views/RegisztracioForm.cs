/*
 * Dialog that exposes the trimmed company name, tax number and chosen edition through
 * IRegisztracioView and passes the BtnAktivalas click to RegisztracioPresenter. It also reaches
 * back into the main KonverterForm to refresh that window's label, title and menu. Presenter must
 * be assigned before the button is clicked, because the handler calls it directly.
 */
using System;
using System.Windows.Forms;
using Konverter.Core.Presenters;
using Konverter.Core.Views.Interfaces;

namespace Konverter.Core.Views
{
    /// <summary>
    /// Online activation. The presenter gives the main window back only after a successful
    /// activation, so Kilépés does it on the other path.
    /// </summary>
    public partial class RegisztracioForm : Form, IRegisztracioView
    {
        private readonly KonverterForm foForm;

        public RegisztracioForm(KonverterForm foForm)
        {
            this.foForm = foForm;
            InitializeComponent();
            cmbProgramVerzio.Items.AddRange(new object[] { ProgramVerzio.STANDARD, ProgramVerzio.PLUS, ProgramVerzio.MAX });
            // Preselects the last of the three items added above, MAX, because the index is Count
            // - 1.
            cmbProgramVerzio.SelectedIndex = cmbProgramVerzio.Items.Count - 1;
        }

        public RegisztracioPresenter Presenter { get; set; }

        public string Cegnev => txtCegnev.Text.Trim();

        public string Adoszam => txtAdoszam.Text.Trim();

        public ProgramVerzio ProgramVerzio => (ProgramVerzio)cmbProgramVerzio.SelectedItem;

        public void MenuEngedelyezese()
        {
            foForm.MenuEngedelyezese();
        }

        public void RegisztraltFelhasznaloAdatainakFrissitese()
        {
            // Program.programTulajdonos must already hold the registered owner when this runs,
            // since its Nev is read without a check.
            foForm.LblRegisztraltFelhasznalo.Text = "Regisztrált felhasználó: " + Program.programTulajdonos.Nev;
            foForm.BeallitFormText();
            // The registration menu item stays visible only while the running edition is still
            // FREE.
            foForm.TsmiRegisztracio.Visible = Program.PROGRAM_VERZIO == ProgramVerzio.FREE;
        }

        private async void BtnAktivalas_Click(object sender, EventArgs e)
        {
            await Presenter.OnlineKodigenylesAsync();
        }

        private void BtnKilepes_Click(object sender, EventArgs e)
        {
            MenuEngedelyezese();
            Close();
        }
    }
}
