/*
 * A modal dialog where the user picks how bank items are filled automatically, with its choices
 * exposed to a presenter through IAutomatikusFeltoltesView. The constructor brings the enabled
 * state of the controls in line with the radio buttons once. When the fill button is clicked, the
 * presenter reads the checked radio buttons and the three text boxes. Any exception from the
 * presenter is shown in an error box, and the dialog stays open.
 */
using System;
using System.Windows.Forms;
using Konverter.Bank.Presenters;
using Konverter.Bank.Views.Interfaces;
using Konverter.Core;

namespace Konverter.Bank.Views
{
    /// <summary>
    /// Choice of the automatic fill mode; shown modally over the bank screen.
    /// </summary>
    public partial class AutomatikusFeltoltesForm : Form, IAutomatikusFeltoltesView
    {
        /// <summary>
        /// Owner window passed to ShowDialog, so the dialog opens modally over it.
        /// </summary>
        private readonly IWin32Window tulajdonos;
        /// <summary>
        /// Assigned through the Presenter property. BtnFeltoltes_Click uses it without a null
        /// check, so it must be set before the dialog is shown.
        /// </summary>
        private AutomatikusFeltoltesPresenter presenter;

        public AutomatikusFeltoltesForm(IWin32Window tulajdonos)
        {
            InitializeComponent();
            Font = GlobalSettings.Instance.Font;
            this.tulajdonos = tulajdonos;
            // Runs once so that the panels and text boxes start in the state that matches the
            // initial radio buttons. The sender and event arguments are not read.
            VezerlokAllapota(null, EventArgs.Empty);
        }

        public AutomatikusFeltoltesPresenter Presenter { set => presenter = value; }
        public int GyujtoTxtMaxLength { set => txtGyujto.MaxLength = value; }
        /// <summary>
        /// True makes typed text upper case; false leaves it as typed.
        /// </summary>
        public bool GyujtoTxtCharacterCasing { set => txtGyujto.CharacterCasing = value ? CharacterCasing.Upper : CharacterCasing.Normal; }
        public bool PenzugyiTeljesitesekParositasaRdoVisible { set => rdoPenzugyiTeljesitesekParositasa.Visible = value; }
        public bool BankiTetelekAutomatikusFeltolteseRdoChecked => rdoBankiTetelekAutomatikusFeltoltese.Checked;
        public bool FeltoltesFeltetelTablazatAlapjanRdoChecked => rdoFeltoltesFeltetelTablazatAlapjan.Checked;
        public bool FeltoltesTerhelesJovairasAlapjanRdoChecked => rdoFeltoltesTerhelesJovairasAlapjan.Checked;
        public bool GyujtoRdoChecked => rdoGyujto.Checked;
        public string TerhelesTxtText => txtTerheles.Text;
        public string JovairasTxtText => txtJovairas.Text;
        public string GyujtoTxtText => txtGyujto.Text;

        /// <summary>
        /// The interface's Show opens the form modally and blocks until it closes, instead of
        /// calling Form.Show.
        /// </summary>
        void IAutomatikusFeltoltesView.Show() => ShowDialog(tulajdonos);

        public void CursorBeallitasa(bool varakozik)
        {
            Cursor = varakozik ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>
        /// Focus goes to the debit box when it is empty or whitespace; otherwise it goes to the
        /// credit box, even when that box is filled too.
        /// </summary>
        public void FokuszBeallitasaUresTextBoxra()
        {
            (string.IsNullOrWhiteSpace(txtTerheles.Text) ? txtTerheles : txtJovairas).Focus();
        }

        private void VezerlokAllapota(object sender, EventArgs e)
        {
            // The mode panel is usable only with automatic filling chosen. Both amount text boxes
            // follow one radio button through the chained assignment.
            pnlFeltoltesMod.Enabled = rdoBankiTetelekAutomatikusFeltoltese.Checked;
            txtTerheles.Enabled = txtJovairas.Enabled = rdoFeltoltesTerhelesJovairasAlapjan.Checked;
            txtGyujto.Enabled = rdoGyujto.Checked;
        }

        private void BtnFeltoltes_Click(object sender, EventArgs e)
        {
            try
            {
                presenter.AutomatikusFeltoltes();
            }
            catch (Exception ex)
            {
                // The exception message is appended to a fixed text, and the dialog remains open
                // for another try.
                UIHelpers.ErrorMsgBoxMegjelenitese("Hiba lépett fel a program futása során. A hiba további részletei: " + ex.Message);
            }
        }

        private void BtnMegse_Click(object sender, EventArgs e) => Close();
    }
}
