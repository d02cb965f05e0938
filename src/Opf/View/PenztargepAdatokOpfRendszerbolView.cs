/*
 * Passive Windows Forms view for its presenter, holding cash register daily closings. Buttons and
 * menu items only raise events. The presenter reads the period, the test-environment checkbox and
 * the selected rows, and pushes data back through PenztargepAdatok, message boxes and file
 * dialogs. A user's close is cancelled and handed to the presenter as BezarView. The presenter
 * then closes through the explicit interface Close, which raises a flag so the second FormClosing
 * passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Konverter.Opf.Presenter;

namespace Konverter.Opf.View
{
    /// <summary>
    /// Daily closings stored from NAV's online cash register system for a period: editing,
    /// skipping, posting and CSV export.
    /// </summary>
    public partial class PenztargepAdatokOpfRendszerbolView : Form, IPenztargepAdatokOpfRendszerbolView
    {
        /// <summary>
        /// PenztargepAdat property names whose columns stay editable. Renaming one of those
        /// properties without updating this list silently makes its column read-only.
        /// </summary>
        private static readonly string[] SzerkeszthetoOszlopok =
        [
            nameof(PenztargepAdat.Bankkartya), nameof(PenztargepAdat.Ajandekutalvany), nameof(PenztargepAdat.SzepKaryta),
            nameof(PenztargepAdat.Husegkartya), nameof(PenztargepAdat.Smartcard), nameof(PenztargepAdat.Gongyolegjegy),
            nameof(PenztargepAdat.Kupon), nameof(PenztargepAdat.Egyeb), nameof(PenztargepAdat.Valuta),
            nameof(PenztargepAdat.Korrekcio05), nameof(PenztargepAdat.Korrekcio18), nameof(PenztargepAdat.Korrekcio27),
            nameof(PenztargepAdat.KorrekcioAjt), nameof(PenztargepAdat.KorrekcioTam)
        ];

        /// <summary>
        /// Set only by the interface Close. While it is false, every user-initiated close is
        /// cancelled.
        /// </summary>
        private bool _bezarhato;

        public PenztargepAdatokOpfRendszerbolView()
        {
            InitializeComponent();
            // Program.FoForm must already exist when this screen is constructed, since it becomes
            // the MDI parent here.
            MdiParent = Program.FoForm;
            Dock = DockStyle.Fill;
            // Default period is the whole previous month. On 15 March elsoNap is 1 March, so Tol
            // is 1 February and Ig is the last day of February. On 10 January the period runs from
            // 1 to 31 December of the previous year.
            var elsoNap = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtpTol.Value = elsoNap.AddMonths(-1);
            dtpIg.Value = elsoNap.AddDays(-1);
        }

        public event EventHandler BezarView;
        public event EventHandler PenztargepAdatokLekerese;
        public event EventHandler PenztargepAdatokBetoltese;
        public event EventHandler Feladas;
        public event EventHandler KijeloltTetelekKihagyasaFeladasbol;
        public event EventHandler KijeloltTetelekFeladasraJelolese;
        public event EventHandler PenztargepAdatModositasa;
        public event EventHandler Export;

        public PenztargepAdatokOpfRendszerbolPresenter Presenter { get; set; }

        public object PenztargepAdatok
        {
            get => dgvPenztargepAdatok.DataSource;
            set => dgvPenztargepAdatok.DataSource = value;
        }

        public bool CsatlakozasNavTesztKornyezethez => chkTesztKornyezet.Checked;
        public DateTime Tol => dtpTol.Value;
        public DateTime Ig => dtpIg.Value;

        /// <summary>
        /// Selection is by cell, so a row counts if any of its cells is selected. Distinct
        /// collapses the repeats from several cells of one row, and OfType drops rows not bound to
        /// a PenztargepAdat. The list is empty when nothing is selected.
        /// </summary>
        public List<PenztargepAdat> KijeloltPenztargepAdatok =>
            dgvPenztargepAdatok.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow.DataBoundItem)
                .OfType<PenztargepAdat>().Distinct().ToList();

        public KonverterForm FoForm => Program.FoForm;

        /// <summary>
        /// Null when the screen is opened from the menu.
        /// </summary>
        public IView SzuloView { get; set; }

        public void GridFrissitese() => dgvPenztargepAdatok.Refresh();

        public void GridOszlopokAtmeretezese() => dgvPenztargepAdatok.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

        public string MegjelenitFajlMentesDialogusAblak(string fajlnev, string fajlKiterjesztes, string filter)
        {
            using var dialog = new SaveFileDialog { FileName = fajlnev, DefaultExt = fajlKiterjesztes, Filter = filter };
            // Null means the user cancelled, so callers treat it as abort.
            return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
        }

        public string FolderBrowserDialogMegjelenitese()
        {
            using var dialog = new FolderBrowserDialog();
            return dialog.ShowDialog(this) == DialogResult.OK ? dialog.SelectedPath : null;
        }

        public void CursorBeallitasa(bool isWaiting)
        {
            // Does nothing once the form is disposed, so a call arriving after closing has no
            // effect.
            if (!IsDisposed) Cursor = isWaiting ? Cursors.WaitCursor : Cursors.Default;
        }

        public void UzenetMegjelenitese(string szoveg, bool figyelmeztetes = false) =>
            MessageBox.Show(szoveg, figyelmeztetes ? "Figyelem!" : "Információ", MessageBoxButtons.OK,
                figyelmeztetes ? MessageBoxIcon.Warning : MessageBoxIcon.Information);

        /// <summary>
        /// Passing false makes No the default button, so Enter answers No. The result is true only
        /// for Yes.
        /// </summary>
        public bool KerdesMegjelenitese(string szoveg, bool kivalasztvaIgenGomb = true) =>
            MessageBox.Show(szoveg, "Kérdés", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                kivalasztvaIgenGomb ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.Yes;

        public void HibauzenetMegjelenitese(string message) =>
            MessageBox.Show(message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);

        /// <summary>
        /// The presenter closes the screen after the user confirmed it.
        /// </summary>
        void IPenztargepAdatokOpfRendszerbolView.Close()
        {
            // The flag must be set before Close, otherwise FormClosing would cancel again and
            // re-raise BezarView.
            _bezarhato = true;
            Close();
        }

        private void PenztargepAdatokOpfRendszerbolView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes not started by the user, such as application exit or the MDI parent closing,
            // pass straight through.
            if (_bezarhato || e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            BezarView?.Invoke(this, EventArgs.Empty);
        }

        private void BtnBetoltes_Click(object sender, EventArgs e) => PenztargepAdatokBetoltese?.Invoke(this, e);

        private void BtnLekerdezes_Click(object sender, EventArgs e) => PenztargepAdatokLekerese?.Invoke(this, e);

        private void BtnFeladas_Click(object sender, EventArgs e) => Feladas?.Invoke(this, e);

        private void BtnExport_Click(object sender, EventArgs e) => Export?.Invoke(this, e);

        /// <summary>
        /// The Close button takes the same route as the window's close box, leaving the decision to
        /// the presenter.
        /// </summary>
        private void BtnBezar_Click(object sender, EventArgs e) => BezarView?.Invoke(this, e);

        private void TsmiKihagyas_Click(object sender, EventArgs e) => KijeloltTetelekKihagyasaFeladasbol?.Invoke(this, e);

        private void TsmiFeladasraJeloles_Click(object sender, EventArgs e) => KijeloltTetelekFeladasraJelolese?.Invoke(this, e);

        /// <summary>
        /// Unlike the other items, this calls the presenter directly, so Presenter must be assigned
        /// before the menu is used.
        /// </summary>
        private void TsmiTamNapilap_Click(object sender, EventArgs e) => Presenter.KijeloltTetelekTamForgalmaNapilapForgalom(KijeloltPenztargepAdatok);

        /// <summary>
        /// The sender is the grid rather than the form, and e carries the edited cell's row and
        /// column indexes.
        /// </summary>
        private void DgvPenztargepAdatok_CellEndEdit(object sender, DataGridViewCellEventArgs e) => PenztargepAdatModositasa?.Invoke(dgvPenztargepAdatok, e);

        private void DgvPenztargepAdatok_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Reapplied after every binding. A column is editable only when its DataPropertyName
            // appears in SzerkeszthetoOszlopok.
            foreach (DataGridViewColumn oszlop in dgvPenztargepAdatok.Columns)
                oszlop.ReadOnly = !SzerkeszthetoOszlopok.Contains(oszlop.DataPropertyName);
        }

        /// <summary>
        /// A value the grid cannot convert to the column's type shows this warning in place of the
        /// grid's default error dialog.
        /// </summary>
        private void DgvPenztargepAdatok_DataError(object sender, DataGridViewDataErrorEventArgs e) =>
            UzenetMegjelenitese("Érvénytelen érték!", true);
    }
}
