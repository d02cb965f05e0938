/*
 * Settings window behind the IBeallitasokView interface. The presenter fills the font size combo
 * with BetumeretComboboxFeltoltese, then reads and writes each setting through a property tied to
 * a single control. The main window given to the constructor is handed to the presenter as
 * SzuloView.
 */
using System;
using System.Windows.Forms;
using Konverter.Core.Presenters;
using Konverter.Core.Views.Interfaces;

namespace Konverter.Core.Views
{
    /// <summary>
    /// Settings window; every button hands over to the presenter. It has no close box, so leaving
    /// always goes through Kilepes or Mentes, which give the main window back.
    /// </summary>
    public partial class BeallitasokForm : Form, IBeallitasokView
    {
        private readonly KonverterForm foForm;

        public BeallitasokForm(KonverterForm foForm)
        {
            // Stored before InitializeComponent, so SzuloView can be read as soon as the form
            // exists; it is the same KonverterForm, seen as an IMainView.
            this.foForm = foForm;
            InitializeComponent();
        }

        public IMainView SzuloView => foForm;

        public BeallitasokPresenter Presenter { get; set; }

        public bool FrissitesEllenorzeseChkChecked { get => chkFrissitesEllenorzese.Checked; set => chkFrissitesEllenorzese.Checked = value; }

        public ComboBox.ObjectCollection BetumeretOpciok => cmbBetumeret.Items;

        public Betumeret Betumeret
        {
            // The combo's position is read as the Betumeret value, so its items must be added in
            // the enum's order; with nothing selected the getter falls back to Normal.
            get => cmbBetumeret.SelectedIndex < 0 ? Betumeret.Normal : (Betumeret)cmbBetumeret.SelectedIndex;
            // An index past the last item clears the selection instead of throwing: with three
            // items, setting value 3 gives SelectedIndex -1, and reading it back then gives
            // Normal. Fill the combo first, because with Items.Count 0 every value is cleared.
            set => cmbBetumeret.SelectedIndex = (int)value < cmbBetumeret.Items.Count ? (int)value : -1;
        }

        public string AtveteliRiportTxtText { get => txtAtveteliRiport.Text; set => txtAtveteliRiport.Text = value; }

        /// <summary>
        /// Write-only: the presenter only turns these buttons on or off.
        /// </summary>
        public bool LicenszTorlesBntEnabled { set => btnLicenszTorlese.Enabled = value; }

        public bool AdatokAtveteleBtnEnabled { set => btnAdatokAtvetele.Enabled = value; }

        public string BiztonsagiMentesHelyeTxtText { get => txtBiztonsagiMentesHelye.Text; set => txtBiztonsagiMentesHelye.Text = value; }

        public bool AutomataLetoltesKerdesProgramIndulasakorChkChecked { get => chkAutomataLetoltesKerdes.Checked; set => chkAutomataLetoltesKerdes.Checked = value; }

        public bool AtlepettJelolesAnalitikabanChkChecked { get => chkAtlepettJeloles.Checked; set => chkAtlepettJeloles.Checked = value; }

        public string ElozoEviDbUtvonalTxtText { get => txtElozoEviDbUtvonal.Text; set => txtElozoEviDbUtvonal.Text = value; }

        public string AdatbazisAllomanyHelyeTxtText { get => txtAdatbazisAllomanyHelye.Text; set => txtAdatbazisAllomanyHelye.Text = value; }

        public bool AdatvedelmiTajekoztatoChkChecked { get => chkAdatvedelmiTajekoztato.Checked; set => chkAdatvedelmiTajekoztato.Checked = value; }

        public void BetumeretComboboxFeltoltese(object[] objects)
        {
            // Clearing first makes repeated calls replace the list rather than append to it; the
            // selection is lost too, so Betumeret has to be set again afterwards.
            cmbBetumeret.Items.Clear();
            cmbBetumeret.Items.AddRange(objects);
        }

        private void BtnMentes_Click(object sender, EventArgs e) => Presenter.Mentes();
        private void BtnKilepes_Click(object sender, EventArgs e) => Presenter.Kilepes();
        private void BtnLicenszTorlese_Click(object sender, EventArgs e) => Presenter.LicenszTorlese();
        private void BtnAdatokAtvetele_Click(object sender, EventArgs e) => Presenter.AdatokAtvetele();
        private void BtnBiztonsagiMentesHelye_Click(object sender, EventArgs e) => Presenter.BiztonsagiMentesHelyenekBeallitasa();
        private void BtnElozoEviDbUtvonal_Click(object sender, EventArgs e) => Presenter.ElozoEviDbUtvonalBeallitasa();
        private void BtnAdatbazisAllomanyHelye_Click(object sender, EventArgs e) => Presenter.AdatbazisAllomanyHelyenekBeallitasa();
        private void BtnKapcsolodas_Click(object sender, EventArgs e) => Presenter.KapcsolodasAdatbazishoz();
        private void LnkAdatvedelmiTajekoztato_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => Presenter.AdatvedelmiTajekoztatoMegnyitasa();
    }
}
