/*
 * A modal dialog that collects the posting settings for the bank items. The constructor fills the
 * controls from the company entity. The presenter reads the values back through read-only
 * properties when the posting button is clicked. The view checks only the starting sequence number
 * before handing over to the presenter. ControlokAllapotanakBeallitasa lets the presenter enable
 * or disable the form's controls.
 */
using System;
using System.Windows.Forms;
using Konverter.Bank.Presenters;
using Konverter.Bank.Views.Interfaces;
using Konverter.Core;
using Konverter.Data;
using Konverter.Data.Entities;

namespace Konverter.Bank.Views
{
    /// <summary>
    /// Posting settings of the bank items. The fields start from the values saved on the company
    /// at the last posting (the presenter writes them back after posting).
    /// </summary>
    public partial class BankFeladasForm : Form, IBankFeladasView
    {
        /// <summary>
        /// Assigned through the Presenter property. BtnFeladas_Click calls it without a null check.
        /// </summary>
        private BankFeladasPresenter presenter;

        public BankFeladasForm(Ceg ceg)
        {
            InitializeComponent();
            Font = GlobalSettings.Instance.Font;
            txtNaplo.Text = ceg.BankNaplo;
            txtBankFokonyviSzamlaSzam.Text = ceg.BankFokszam;
            chkHaviKivonat.Checked = ceg.HaviKivonatos;
            chkSorszamFeltolteseBalrol0kal.Checked = ceg.BankSorszamFeltoltese0kal;
            // Clamps the stored length into the up-down control's range, because setting
            // NumericUpDown.Value outside Minimum..Maximum throws. For example, with a range of 1
            // to 10, a stored 15 shows as 10 and a stored 0 as 1.
            nudSorszamHossza.Value = Math.Max(nudSorszamHossza.Minimum, Math.Min(nudSorszamHossza.Maximum, ceg.BankSorszamHossza));
            rdoBizonylatszamFormatum1.Checked = ceg.BankNumberFormat == SorszamFormatumok.BizvFinv;
            // Every stored format other than BizvFinv checks the second button, so exactly one of
            // the two is selected.
            rdoBizonylatszamFormatum2.Checked = !rdoBizonylatszamFormatum1.Checked;
            txtSzoveg.Text = ceg.BankText;
            txtTevesUtalas.Text = ceg.TevesUtalas;
            txtKerekitesNyereseg.Text = ceg.KerekitesNyeresegFokszam;
            txtKerekitesVeszteseg.Text = ceg.KerekitesVesztesegFokszam;
            grpPenzugyiTeljesitesek.Enabled = ceg.PenzugyiTeljesitesekFeladasa;
            // The starting sequence number always opens as 1 and is not taken from the company.
            // The year box is left as the designer sets it.
            txtKezdoSorszam.Text = "1";
        }

        public BankFeladasPresenter Presenter { set => presenter = value; }
        public string NaploTxtText => txtNaplo.Text;
        public bool HaviKivonatChkChecked => chkHaviKivonat.Checked;
        public bool SorszamFeltolteseBalrol0kalChkChecked => chkSorszamFeltolteseBalrol0kal.Checked;
        public decimal SorszamHosszaNudValue => nudSorszamHossza.Value;
        public bool BizonylatszamFormatum1RdoChecked => rdoBizonylatszamFormatum1.Checked;
        public string SzovegTxtText => txtSzoveg.Text;
        public string BankFokonyviSzamlaSzamTxtText => txtBankFokonyviSzamlaSzam.Text;
        public string TevesUtalasTxtText => txtTevesUtalas.Text;
        public string KerekitesNyeresegTxtText => txtKerekitesNyereseg.Text;
        public string KerekitesVesztesegTxtText => txtKerekitesVeszteseg.Text;
        public string KezdoSorszamTxtText => txtKezdoSorszam.Text;
        public string EvTxtText => txtEv.Text;

        /// <summary>
        /// Only the form's direct child controls are toggled. Nested controls follow their
        /// container's Enabled state.
        /// </summary>
        public void ControlokAllapotanakBeallitasa(bool engedelyezve)
        {
            foreach (Control control in Controls)
            {
                control.Enabled = engedelyezve;
            }
        }

        public void CursorBeallitasa(bool varakozik)
        {
            Cursor = varakozik ? Cursors.WaitCursor : Cursors.Default;
        }

        private void BtnFeladas_Click(object sender, EventArgs e)
        {
            // Only text that parses as an int is accepted, which includes negative numbers. For
            // empty, decimal or out-of-range text, the user gets a warning, focus returns to the
            // box and the presenter is not called.
            if (!int.TryParse(txtKezdoSorszam.Text, out _))
            {
                MessageBox.Show("A kezdő sorszám csak szám lehet!", "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtKezdoSorszam.Focus();
                return;
            }
            presenter.Feladas();
        }

        private void BtnKilepes_Click(object sender, EventArgs e) => Close();
    }
}
