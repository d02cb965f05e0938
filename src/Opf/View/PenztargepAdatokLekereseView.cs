/*
 * Shows cash register data in three grids: registers, their journal files, and the documents read
 * from them. Button and menu clicks only raise events, and the grids show whatever objects are
 * assigned to the three data properties, so all work happens in whoever handles the events.
 * Selections are read back as typed lists in grid order. A close by the user is cancelled and
 * passed on as BezarView, and only the interface Close can actually shut the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Konverter.Opf.Model;

namespace Konverter.Opf.View
{
    /// <summary>
    /// Query screen of NAV's cash register service: registers, their journal files and the
    /// documents read from them.
    /// </summary>
    public partial class PenztargepAdatokLekereseView : Form, IPenztargepAdatokLekereseView
    {
        /// <summary>
        /// Set only by the interface Close, so that the FormClosing handler lets that close
        /// through.
        /// </summary>
        private bool _bezarhato;

        public PenztargepAdatokLekereseView()
        {
            InitializeComponent();
            // The documents are of several subclasses, and Mono reads a bound column through the first row's
            // type; the columns are unbound (property name in Tag) and each cell is read from its own row.
            dgvBizonylatok.CellFormatting += (s, e) =>
            {
                // Skips header cells (RowIndex -1) and rows whose bound item is not a Bizonylat.
                if (e.RowIndex < 0 || dgvBizonylatok.Rows[e.RowIndex].DataBoundItem is not Bizonylat b) return;
                // Each column's Tag must hold a property name of the row's own type; if that type
                // has no such property, the cell value becomes null.
                e.Value = TypeDescriptor.GetProperties(b)[(string)dgvBizonylatok.Columns[e.ColumnIndex].Tag]?.GetValue(b);
                // Only strings are marked as formatted, so dates and numbers still get the
                // column's usual formatting.
                e.FormattingApplied = e.Value is string;
            };
        }

        public event EventHandler BezarView;
        public event EventHandler PenztargepekLekerese;
        public event EventHandler NaploallomanyokLetoltese;
        public event EventHandler KijeloltNaploallomanyokMentese;
        public event EventHandler OsszesNaploallomanyMentese;
        public event EventHandler Tovabb;
        public event EventHandler Import;
        public event EventHandler KijeloltBizonylatokhozTartozoNaploallomanyokMentese;

        public object Penztargepek { get => dgvPenztargepek.DataSource; set => dgvPenztargepek.DataSource = value; }
        public object Naploallomanyok { get => dgvNaploallomanyok.DataSource; set => dgvNaploallomanyok.DataSource = value; }
        public object Bizonylatok { get => dgvBizonylatok.DataSource; set => dgvBizonylatok.DataSource = value; }

        /// <summary>
        /// Gives an empty list when nothing is selected.
        /// </summary>
        public IList<Naploallomany> KijeloltNaploallomanyok => Kijeloltek<Naploallomany>(dgvNaploallomanyok);
        public List<Bizonylat> KijeloltBizonylatok => Kijeloltek<Bizonylat>(dgvBizonylatok);

        public KonverterForm FoForm => Program.FoForm;
        public IPenztargepAdatokOpfRendszerbolView SzuloView { get; set; }

        /// <summary>
        /// Sorts by row index, so the order follows the grid and not the order of clicks; rows
        /// whose bound item is not a T are dropped.
        /// </summary>
        private static List<T> Kijeloltek<T>(DataGridView grid) =>
            grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => r.DataBoundItem).OfType<T>().ToList();

        public void KivalasztPenztargepekTab() => tabControl.SelectedTab = tabPenztargepek;

        public void KivalasztBizonylatokTab() => tabControl.SelectedTab = tabBizonylatok;

        public string[] MegjelenitFajlValasztoDialogusAblak(string filter)
        {
            using var dialog = new OpenFileDialog { Filter = filter, Multiselect = true };
            // Returns null on cancel, so callers must check for null before using the file names.
            return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileNames : null;
        }

        public string FolderBrowserDialogMegjelenitese()
        {
            using var dialog = new FolderBrowserDialog();
            return dialog.ShowDialog(this) == DialogResult.OK ? dialog.SelectedPath : null;
        }

        public void CursorBeallitasa(bool v)
        {
            // Skipped once the form is disposed, because this can be called after the window has
            // closed.
            if (!IsDisposed) Cursor = v ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>
        /// With v1 true, the box has the "Figyelem!" title and a warning icon; otherwise it is
        /// titled "Információ" with an information icon.
        /// </summary>
        public void UzenetMegjelenitese(string v, bool v1 = false) =>
            MessageBox.Show(v, v1 ? "Figyelem!" : "Információ", MessageBoxButtons.OK, v1 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);

        public void HibauzenetMegjelenitese(string message) =>
            MessageBox.Show(message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);

        /// <summary>
        /// The handler's way to close: setting the flag first keeps FormClosing from cancelling
        /// this close.
        /// </summary>
        void IPenztargepAdatokLekereseView.Close()
        {
            _bezarhato = true;
            Close();
        }

        private void PenztargepAdatokLekereseView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes that do not come from the user, for example when the application exits, are
            // not stopped.
            if (_bezarhato || e.CloseReason != CloseReason.UserClosing) return;
            // The user's close is cancelled and sent on as BezarView, so the window stays open
            // unless a handler calls the interface Close.
            e.Cancel = true;
            BezarView?.Invoke(this, EventArgs.Empty);
        }

        private void BtnPenztargepekLekerese_Click(object sender, EventArgs e) => PenztargepekLekerese?.Invoke(this, e);

        private void BtnNaploallomanyokLetoltese_Click(object sender, EventArgs e) => NaploallomanyokLetoltese?.Invoke(this, e);

        private void BtnImport_Click(object sender, EventArgs e) => Import?.Invoke(this, e);

        private void BtnTovabb_Click(object sender, EventArgs e) => Tovabb?.Invoke(this, e);

        /// <summary>
        /// Raises the same event as closing the window, so both paths end the same way.
        /// </summary>
        private void BtnBezar_Click(object sender, EventArgs e) => BezarView?.Invoke(this, e);

        private void TsmiKijeloltNaploallomanyokMentese_Click(object sender, EventArgs e) => KijeloltNaploallomanyokMentese?.Invoke(this, e);

        private void TsmiOsszesNaploallomanyMentese_Click(object sender, EventArgs e) => OsszesNaploallomanyMentese?.Invoke(this, e);

        private void TsmiBizonylatokNaploallomanyainakMentese_Click(object sender, EventArgs e) => KijeloltBizonylatokhozTartozoNaploallomanyokMentese?.Invoke(this, e);
    }
}
