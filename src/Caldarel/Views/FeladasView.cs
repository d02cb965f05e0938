/*
 * Asks for posting settings: the forint and foreign-currency starting serial numbers, the partner
 * and cash journals, and whether to use partner names taken over from the accounting program. The
 * presenter reads and writes these as raw text, enables or disables each text box and reads back
 * which partner and cash boxes are enabled. The constructor's `kimeno` flag only switches the
 * partner-journal labels between customer and supplier wording. Closing works as in the other
 * views: a user close is cancelled and raised as `BezarView`, and only the interface's `Close`
 * actually closes the form. `Feladás` is the accept button, so Enter raises `Feladas`.
 */
using System;
using System.Windows.Forms;
using Konverter.Caldarel.Views.Interfaces;

namespace Konverter.Caldarel.Views
{
    /// <summary>
    /// Posting settings: starting serial numbers and journals of the transfer files.
    /// </summary>
    public partial class FeladasView : Form, IFeladasView
    {
        /// <summary>
        /// True only after `IFeladasView.Close`, letting that close pass `FormClosing`.
        /// </summary>
        private bool bezarhato;

        public FeladasView(bool kimeno)
        {
            InitializeComponent();
            // With `kimeno` true the labels read as customer journals; otherwise they read as
            // supplier journals.
            lblForintosPartnerNaplo.Text = kimeno ? "Vevő napló:" : "Szállító napló:";
            lblDevizasPartnerNaplo.Text = kimeno ? "Devizás vevő napló:" : "Devizás szállító napló:";
        }

        public event EventHandler BezarView;
        public event EventHandler Feladas;

        public IView SzuloView { get; set; }

        public bool HasznalKonyveloProgrambolAtvettNevek { get => chkAtvettNevek.Checked; set => chkAtvettNevek.Checked = value; }
        /// <summary>
        /// The text is returned unparsed; any number checks are left to the caller.
        /// </summary>
        public string ForintosKezdoSzamlasorszam { get => tbxForintosKezdoSorszam.Text; set => tbxForintosKezdoSorszam.Text = value; }
        public string ForintosPartnerNaplo { get => tbxForintosPartnerNaplo.Text; set => tbxForintosPartnerNaplo.Text = value; }
        public string ForintosPenztarNaplo { get => tbxForintosPenztarNaplo.Text; set => tbxForintosPenztarNaplo.Text = value; }
        public string DevizasKezdoSzamlasorszam { get => tbxDevizasKezdoSorszam.Text; set => tbxDevizasKezdoSorszam.Text = value; }
        public string DevizasPartnerNaplo { get => tbxDevizasPartnerNaplo.Text; set => tbxDevizasPartnerNaplo.Text = value; }

        /// <summary>
        /// Lets the presenter tell which journals are in use, since disabled boxes are set by the
        /// `Beallit…Enabled` methods.
        /// </summary>
        public bool ForintosPartnerNaploEnabled => tbxForintosPartnerNaplo.Enabled;
        public bool ForintosPenztarNaploEnabled => tbxForintosPenztarNaplo.Enabled;
        public bool DevizasPartnerNaploEnabled => tbxDevizasPartnerNaplo.Enabled;

        public void BeallitForintosKezdoSzamlasorszamEnabeld(bool allapot) => tbxForintosKezdoSorszam.Enabled = allapot;
        public void BeallitForintosPartnerNaploEnabled(bool allapot) => tbxForintosPartnerNaplo.Enabled = allapot;
        public void BeallitForintosPenztarNaploEnabled(bool allapot) => tbxForintosPenztarNaplo.Enabled = allapot;
        public void BeallitDevizasKezdoSzamlasorszamEnabled(bool allapot) => tbxDevizasKezdoSorszam.Enabled = allapot;
        public void BeallitDevizasPartnerNaploEnabled(bool allapot) => tbxDevizasPartnerNaplo.Enabled = allapot;

        public void CursorBeallitasa(bool isWaiting)
        {
            if (!IsDisposed) Cursor = isWaiting ? Cursors.WaitCursor : Cursors.Default;
        }

        public void HibauzenetMegjelenitese(string message) => MessageBox.Show(this, message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);

        public void UzenetMegjelenitese(string szoveg, bool figyelmeztetes = false) =>
            MessageBox.Show(this, szoveg, figyelmeztetes ? "Figyelem!" : "Információ", MessageBoxButtons.OK,
                figyelmeztetes ? MessageBoxIcon.Warning : MessageBoxIcon.Information);

        public bool KerdesMegjelenitese(string szoveg, bool kivalasztvaIgenGomb = true) =>
            MessageBox.Show(this, szoveg, "Kérdés", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                kivalasztvaIgenGomb ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.Yes;

        public string FolderBrowserDialogMegjelenitese()
        {
            using var dialog = new FolderBrowserDialog();
            return dialog.ShowDialog(this) == DialogResult.OK ? dialog.SelectedPath : null;
        }

        /// <summary>
        /// Implemented explicitly, so only callers that hold an `IFeladasView` reach this flagged
        /// close. Calling `Form.Close` on the class directly still goes through `FormClosing` and
        /// is redirected to `BezarView`.
        /// </summary>
        void IFeladasView.Close()
        {
            bezarhato = true;
            // Inside the explicit implementation, this call resolves to `Form.Close`, not back to
            // this method.
            Close();
        }

        private void FeladasView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any other close reason passes without the presenter's involvement.
            if (bezarhato || e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            BezarView?.Invoke(this, EventArgs.Empty);
        }

        private void BtnFeladas_Click(object sender, EventArgs e) => Feladas?.Invoke(this, e);
        /// <summary>
        /// `Mégse` raises the same event as the window's close button, so the presenter handles
        /// both the same way.
        /// </summary>
        private void BtnMegse_Click(object sender, EventArgs e) => BezarView?.Invoke(this, e);
    }
}
