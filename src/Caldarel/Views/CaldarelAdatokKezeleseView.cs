/*
 * Shows the stored invoices in two grids, the downloaded list and the list queued for processing,
 * and turns every button, menu item, filter change and state-column edit into an event for the
 * presenter to handle. The presenter reads the filter checkboxes, the search text and the selected
 * items back through properties, and pushes data through the two data-source properties.
 * `aktivGrid` records which grid last received focus, so `KivalasztottCaldarelAdat` follows the
 * user's focus. A user close is cancelled and raised as `BezarView`; only `Bezar` or a non-user
 * close reason lets the form close. Adding rows to the processing list calls `Presenter` directly,
 * so `Presenter` must be set before that button is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Konverter.Data;
using Konverter.Caldarel.Presenter;
using Konverter.Caldarel.Views.Interfaces;

namespace Konverter.Caldarel.Views
{
    /// <summary>
    /// Invoices stored from the NAV Online Számla system: filtering, state changes, export, and the
    /// list handed over for processing.
    /// </summary>
    public partial class CaldarelAdatokKezeleseView : Form, ICaldarelAdatokKezeleseView
    {
        /// <summary>
        /// Set only by `Bezar`, so that `FormClosing` lets that close through instead of cancelling
        /// it.
        /// </summary>
        private bool bezarhato;
        /// <summary>
        /// Starts on the downloaded grid and is switched by each grid's `Enter` handler.
        /// </summary>
        private DataGridView aktivGrid;

        public CaldarelAdatokKezeleseView()
        {
            InitializeComponent();
            aktivGrid = dgvLetoltott;
            // The state column's combo box offers every value of the state enum.
            colLetoltottAllapot.DataSource = Enum.GetValues(typeof(CaldarelAdatAllapot));
            // Sets the column's value type to the enum, so the combo box's enum items match the
            // bound state property.
            colLetoltottAllapot.ValueType = typeof(CaldarelAdatAllapot);
            dgvLetoltott.Enter += (s, e) => aktivGrid = dgvLetoltott;
            dgvFeldolgozando.Enter += (s, e) => aktivGrid = dgvFeldolgozando;
            // All six state checkboxes raise the same `Szures` event as the search box; the
            // presenter then reads the six `*Jelolt` properties.
            foreach (var chk in new[] { chkLetoltott, chkElutasitott, chkFeldolgozott, chkKonyvelt, chkFeldolgozatlan, chkTorolt })
                chk.CheckedChanged += (s, e) => Szures?.Invoke(this, e);
        }

        public event EventHandler BezarView;
        public event EventHandler BetoltView;
        public event EventHandler MegjelenitSzamlakLetolteseView;
        public event EventHandler FeldolgozSzamlak;
        public event EventHandler EltavolitFeldolgozandoCaldarelAdatbol;
        public event EventHandler TorolOsszesCaldarelAdat;
        public event EventHandler ModositCaldarelAdatokAllapotatLetoltottre;
        public event EventHandler ModositCaldarelAdatokAllapotatElutasitotra;
        public event EventHandler ModositCaldarelAdatokAllapotatFeldolgozottra;
        public event EventHandler ModositCaldarelAdatokAllapotatKonyveltre;
        public event EventHandler ModositCaldarelAdatokAllapotatFeldolgozatlanra;
        public event EventHandler ModositCaldarelAdatokAllapotatToroltre;
        public event EventHandler MentCsvFormatumban;
        public event EventHandler MentXmlFormatumban;
        public event EventHandler Szures;
        public event EventHandler ModositCaldarelAdatAllapot;
        public event EventHandler MegtekintSzamla;

        public CaldarelAdatokKezelesePresenter Presenter { get; set; }

        public IView SzuloView { get; set; }

        /// <summary>
        /// Both data-source setters go through `Kot`, so each bound list gets the first-row
        /// rebinding.
        /// </summary>
        public object LetoltottCaldarelAdatDataGridViewDataSource { get => dgvLetoltott.DataSource; set => Kot(dgvLetoltott, value); }

        public object FeldolgozandoCaldarelAdatDataGridViewDataSource { get => dgvFeldolgozando.DataSource; set => Kot(dgvFeldolgozando, value); }

        // Mono maps each column to the position of its property in the list's item type (the ICaldarelAdat
        // interface while the list is empty) and reads that position from the entity: bind again at the first row.
        private static void Kot(DataGridView grid, object forras)
        {
            grid.DataSource = forras;
            // The rebinding is hooked only for sources that report their changes through
            // `IBindingList`.
            if (forras is IBindingList lista)
                lista.ListChanged += (s, e) =>
                {
                    // Rebinds only when a row is added to a list that was empty, and only if the
                    // grid still shows this list. For example, adding to an empty list brings
                    // `Count` to 1 and triggers a rebind, while a second row makes `Count` 2 and
                    // is skipped. If the list is emptied and refilled, the count returns to 1 and
                    // the grid rebinds again.
                    if (e.ListChangedType != ListChangedType.ItemAdded || lista.Count != 1 || grid.DataSource != lista) return;
                    // Clearing first makes the next assignment an actual change of `DataSource`,
                    // so the columns are mapped again, this time against the non-empty list.
                    grid.DataSource = null;
                    grid.DataSource = lista;
                };
        }

        public string Kereses => tbxKereses.Text;
        public bool LetoltottAllapotJelolt => chkLetoltott.Checked;
        public bool ElutasitottAllapotJelolt => chkElutasitott.Checked;
        public bool FeldolgozottAllapotJelolt => chkFeldolgozott.Checked;
        public bool KonyveltAllapotJelolt => chkKonyvelt.Checked;
        public bool FeldolgozatlanAllapotJelolt => chkFeldolgozatlan.Checked;
        public bool ToroltAllapotJelolt => chkTorolt.Checked;

        /// <summary>
        /// Null when the focused grid has no current row or its bound item is not an
        /// `ICaldarelAdat`.
        /// </summary>
        public ICaldarelAdat KivalasztottCaldarelAdat => aktivGrid.CurrentRow?.DataBoundItem as ICaldarelAdat;

        /// <summary>
        /// When `kijeloltIgenGomb` is false, No is the default button, so pressing Enter answers
        /// No.
        /// </summary>
        public bool KerdesMegjelenitese(string uzenet, bool kijeloltIgenGomb = true) =>
            MessageBox.Show(this, uzenet, "Kérdés", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                kijeloltIgenGomb ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.Yes;

        public void InfoMegjelenitese(string uzenet, bool figyelmeztetes = false) =>
            MessageBox.Show(this, uzenet, figyelmeztetes ? "Figyelem!" : "Információ", MessageBoxButtons.OK,
                figyelmeztetes ? MessageBoxIcon.Warning : MessageBoxIcon.Information);

        public void HibauzenetMegjelenitese(string uzenet) => MessageBox.Show(this, uzenet, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);

        public void CursorBeallitasa(bool varakozik)
        {
            // Skips disposed forms, for example when a cursor reset arrives after the form has
            // closed.
            if (!IsDisposed) Cursor = varakozik ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>
        /// Returns null when the user cancels.
        /// </summary>
        public string SaveFileDialogMegjelenitese(string fajlnev, string kiterjesztes, string filter)
        {
            using var dialog = new SaveFileDialog { FileName = fajlnev, DefaultExt = kiterjesztes, Filter = filter };
            return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
        }

        public string FolderBrowserDialogMegjelenitese()
        {
            using var dialog = new FolderBrowserDialog();
            return dialog.ShowDialog(this) == DialogResult.OK ? dialog.SelectedPath : null;
        }

        public List<ICaldarelAdat> GetKijeloltCaldarelAdatokLetoltottSzamlakGridbol() => Kijelolt(dgvLetoltott);

        public List<ICaldarelAdat> GetKijeloltCaldarelAdatokFeldolgozandoSzamlakGridbol() => Kijelolt(dgvFeldolgozando);

        /// <summary>
        /// Maps the selected cells to their rows' items, and `Distinct` collapses several cells of
        /// one row into a single item. For example, three selected cells across two rows yield two
        /// items. An empty selection gives an empty list.
        /// </summary>
        private static List<ICaldarelAdat> Kijelolt(DataGridView grid) => grid.SelectedCells.Cast<DataGridViewCell>()
            .Select(c => c.OwningRow.DataBoundItem).OfType<ICaldarelAdat>().Distinct().ToList();

        public void Letilt() => Enabled = false;

        public void Engedelyez() => Enabled = true;

        public void Megjelenit()
        {
            // Opens as a maximized MDI child of the main form.
            MdiParent = Program.FoForm;
            WindowState = FormWindowState.Maximized;
            Show();
        }

        public void Bezar()
        {
            // Must be set before `Close`, or `FormClosing` would cancel the close and raise
            // `BezarView` again.
            bezarhato = true;
            // Mono does not close a disabled form, and processing closes this screen while it is disabled.
            Enabled = true;
            Close();
        }

        private void CaldarelAdatokKezeleseView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Application exit and other non-user reasons close the form without asking the
            // presenter.
            if (bezarhato || e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            BezarView?.Invoke(this, EventArgs.Empty);
        }

        private void DgvLetoltott_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits the combo box choice as soon as it is made, so `CellValueChanged` fires
            // right away instead of when the cell loses focus.
            if (dgvLetoltott.IsCurrentCellDirty)
                dgvLetoltott.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void DgvLetoltott_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores the header row (index -1) and every column except the state column.
            if (e.RowIndex >= 0 && dgvLetoltott.Columns[e.ColumnIndex] == colLetoltottAllapot)
                ModositCaldarelAdatAllapot?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Stops the grid from throwing an exception when a cell value fails conversion or
        /// validation.
        /// </summary>
        private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e) => e.ThrowException = false;

        private void CaldarelAdatokKezeleseView_Load(object sender, EventArgs e) => BetoltView?.Invoke(this, e);
        private void TbxKereses_TextChanged(object sender, EventArgs e) => Szures?.Invoke(this, e);
        private void BtnLetoltes_Click(object sender, EventArgs e) => MegjelenitSzamlakLetolteseView?.Invoke(this, e);
        /// <summary>
        /// Unlike the other buttons, this calls the presenter directly, passing the rows selected
        /// in the downloaded grid.
        /// </summary>
        private void BtnHozzaadas_Click(object sender, EventArgs e) => Presenter.FeldolgozandoSzamlakhozHozzaadas(GetKijeloltCaldarelAdatokLetoltottSzamlakGridbol());
        private void BtnEltavolitas_Click(object sender, EventArgs e) => EltavolitFeldolgozandoCaldarelAdatbol?.Invoke(this, e);
        private void BtnFeldolgozas_Click(object sender, EventArgs e) => FeldolgozSzamlak?.Invoke(this, e);
        /// <summary>
        /// Opens the state menu just below the button; its items raise the state-change events that
        /// follow.
        /// </summary>
        private void BtnAllapot_Click(object sender, EventArgs e) => cmsAllapot.Show(btnAllapot, 0, btnAllapot.Height);
        private void BtnTorles_Click(object sender, EventArgs e) => TorolOsszesCaldarelAdat?.Invoke(this, e);
        private void BtnCsv_Click(object sender, EventArgs e) => MentCsvFormatumban?.Invoke(this, e);
        private void BtnXml_Click(object sender, EventArgs e) => MentXmlFormatumban?.Invoke(this, e);
        private void BtnSzamlakep_Click(object sender, EventArgs e) => MegtekintSzamla?.Invoke(this, e);
        private void BtnBezar_Click(object sender, EventArgs e) => BezarView?.Invoke(this, e);
        private void TsmiLetoltott_Click(object sender, EventArgs e) => ModositCaldarelAdatokAllapotatLetoltottre?.Invoke(this, e);
        private void TsmiElutasitott_Click(object sender, EventArgs e) => ModositCaldarelAdatokAllapotatElutasitotra?.Invoke(this, e);
        private void TsmiFeldolgozott_Click(object sender, EventArgs e) => ModositCaldarelAdatokAllapotatFeldolgozottra?.Invoke(this, e);
        private void TsmiKonyvelt_Click(object sender, EventArgs e) => ModositCaldarelAdatokAllapotatKonyveltre?.Invoke(this, e);
        private void TsmiFeldolgozatlan_Click(object sender, EventArgs e) => ModositCaldarelAdatokAllapotatFeldolgozatlanra?.Invoke(this, e);
        private void TsmiTorolt_Click(object sender, EventArgs e) => ModositCaldarelAdatokAllapotatToroltre?.Invoke(this, e);
    }
}
