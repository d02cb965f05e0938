/*
 * A Windows Forms MDI child form that implements the invoice-processing view: it binds the invoice
 * grid, the analytics header and lines, and the posting grid. It passes user actions to the
 * presenter, either by calling the presenter directly or by raising one of its events. Presenter
 * must be set before the form loads, because Load and most handlers call it. The Enter handlers
 * keep aktivGrid pointing at whichever of the two grids last got focus, and the presenter reads
 * this through the Aktiv* methods. A close started by the user is cancelled and raised as
 * BezarView; only Bezar lets the form actually close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Presenter;
using Konverter.Caldarel.Views.Interfaces;

namespace Konverter.Caldarel.Views
{
    /// <summary>
    /// Invoice processing screen: the invoice grid, the analytics header and lines, and the postings.
    /// </summary>
    public partial class SzamlakFeldolgozasaView : Form, ISzamlakFeldolgozasaView
    {
        /// <summary>
        /// Set only by Bezar. While it is false, FormClosing cancels a user-initiated close and
        /// raises BezarView instead.
        /// </summary>
        private bool bezarhato;
        /// <summary>
        /// The grid that last received focus. It stays null until either grid is entered, so
        /// AktivSzamlakGrid and AktivKontirozasGrid both return false before that.
        /// </summary>
        private DataGridView aktivGrid;
        /// <summary>
        /// Kept in a field because the Gyujto column may not exist when the limit is set;
        /// DataBindingComplete applies it again after each binding.
        /// </summary>
        private int gyujtoMaxHossz = 6;

        /// <summary>
        /// cim becomes the window title; kimeno = true hides the re-posting menu item.
        /// </summary>
        public SzamlakFeldolgozasaView(string cim, bool kimeno)
        {
            InitializeComponent();
            Text = cim;
            btnTesztAdatok.Visible = Program.TesztMod;
            tsmiUjrakonyveles.Visible = !kimeno;
            // Adds one menu item per FizetesModok value. The foreach variable is fresh on each
            // iteration, so each item's lambda passes its own payment mode to the presenter.
            foreach (FizetesModok fizetesiMod in Enum.GetValues(typeof(FizetesModok)))
                tsmiFizetesiMod.DropDownItems.Add(fizetesiMod.ToString(), null, (s, e) => Presenter.SzamlakFizetesiModjanakModositasa(fizetesiMod));
            dgvSzamlak.Enter += (s, e) => aktivGrid = dgvSzamlak;
            dgvKontirozas.Enter += (s, e) => aktivGrid = dgvKontirozas;
        }

        public event EventHandler BezarView;
        public event EventHandler MegjelenitSzamlakKezeleseView;
        public event EventHandler GeneralKonyveles;
        public event EventHandler FrissitView;
        public event EventHandler MegtekintSzamla;
        public event EventHandler GridRendezes;
        public event EventHandler KitoltPartnerkodok;
        public event EventHandler KihagyasraJelolSzamlat;

        public SzamlakFeldolgozasaPresenter Presenter { get; set; }

        public IView SzuloView { get; set; }

        public object SzamlakDataGridViewDataSource
        {
            get => dgvSzamlak.DataSource;
            set => dgvSzamlak.DataSource = value;
        }

        /// <summary>
        /// Null when there is no current row or when the row is not bound to a Szamla.
        /// </summary>
        public Szamla KivalasztottSzamla => dgvSzamlak.CurrentRow?.DataBoundItem as Szamla;

        public KontirTetel KivalasztottKontirTetel => dgvKontirozas.CurrentRow?.DataBoundItem as KontirTetel;

        public Szamla AnalitikaFejlecUserControlModel { set => analitikaFejlec.Model = value; }

        /// <summary>
        /// ToList binds the grid to a copy, so items added to Tetelek later only appear when the
        /// model is set again. A null model clears the grid.
        /// </summary>
        public Analitika AnalitikaUserControlModel { set => dgvAnalitika.DataSource = value?.Tetelek.ToList(); }

        /// <summary>
        /// Unlike the analytics grid, this binds to Tetelek itself rather than to a copy.
        /// </summary>
        public Kontirozas KontirozasUserControlModel { set => dgvKontirozas.DataSource = value?.Tetelek; }

        public string Info { set => lblInfo.Text = value; }

        public object UgyelIranyDataSource
        {
            set
            {
                // The value must be a List<KeyValuePair<UgyletIrany, string>> or the cast throws.
                // It also serves as the combo column's source. Each set adds menu items without
                // removing the existing ones.
                colUgyletIrany.DataSource = value;
                foreach (var irany in (List<KeyValuePair<UgyletIrany, string>>)value)
                    tsmiUgyletIrany.DropDownItems.Add(irany.Value, null, (s, e) => Presenter.UgyletIranyModositasa(irany.Key));
            }
        }

        public bool LathatoPartnerKodokAutomatikusKitolteseGomb { set => btnPartnerkodok.Visible = value; }

        /// <summary>
        /// Maps each selected cell to its row's bound item. Distinct collapses several cells in one
        /// row, so 3 cells across 2 rows give 2 invoices, and OfType drops rows not bound to a
        /// Szamla.
        /// </summary>
        public List<Szamla> KivalasztottSzamlak => dgvSzamlak.SelectedCells.Cast<DataGridViewCell>()
            .Select(c => c.OwningRow.DataBoundItem).OfType<Szamla>().Distinct().ToList();

        public bool HarmadikOrszagbeliAdoazonositoOszlopVisible { set => colHarmadikOrszagbeliAdoazonosito.Visible = value; }

        public bool BtnTallozEnabled { get => btnTalloz.Enabled; set => btnTalloz.Enabled = value; }

        public bool BtnTallozVisible { get => btnTalloz.Visible; set => btnTalloz.Visible = value; }

        public bool BtnSzamlakKezeleseEnabled { get => btnSzamlakKezelese.Enabled; set => btnSzamlakKezelese.Enabled = value; }

        public bool BtnSzamlakKezeleseVisible { get => btnSzamlakKezelese.Visible; set => btnSzamlakKezelese.Visible = value; }

        /// <summary>
        /// The setter always stores the value, but applies it only if a text-box column named
        /// Gyujto exists at that moment.
        /// </summary>
        public int KontirozasUserControlColGyujtoMaxInputLength
        {
            get => gyujtoMaxHossz;
            set
            {
                gyujtoMaxHossz = value;
                if (dgvKontirozas.Columns["Gyujto"] is DataGridViewTextBoxColumn oszlop)
                    oszlop.MaxInputLength = value;
            }
        }

        /// <summary>
        /// True only when the posting grid was last focused and its current cell is in the Gyujto
        /// column. A null CurrentCell gives false.
        /// </summary>
        public bool GyujtoOszlopAktiv => aktivGrid == dgvKontirozas && dgvKontirozas.CurrentCell?.OwningColumn.Name == "Gyujto";

        /// <summary>
        /// kijeloltIgenGomb chooses the default button: Yes when true, No when false. Returns true
        /// only for Yes.
        /// </summary>
        public bool KerdesMegjelenitese(string uzenet, bool kijeloltIgenGomb = true) =>
            MessageBox.Show(this, uzenet, "Kérdés", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                kijeloltIgenGomb ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.Yes;

        public void InfoMegjelenitese(string uzenet, bool figyelmeztetes = false) =>
            MessageBox.Show(this, uzenet, figyelmeztetes ? "Figyelem!" : "Információ", MessageBoxButtons.OK,
                figyelmeztetes ? MessageBoxIcon.Warning : MessageBoxIcon.Information);

        public void HibauzenetMegjelenitese(string uzenet) => MessageBox.Show(this, uzenet, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);

        public void CursorBeallitasa(bool varakozik) => Cursor = varakozik ? Cursors.WaitCursor : Cursors.Default;

        public void BeallitBtnAdatokKonyvelesbolEnabled(bool engedelyezve) => btnAdatokAtvetele.Enabled = engedelyezve;
        public void BeallitBtnSzamlakKezeleseEnabled(bool engedelyezve) => btnSzamlakKezelese.Enabled = engedelyezve;
        public void BeallitBtnKonyvelesEnabled(bool engedelyezve) => btnKonyveles.Enabled = engedelyezve;
        public void BeallitBtnExportEnabled(bool engedelyezve) => btnExport.Enabled = engedelyezve;
        public void BeallitBtnTorzsadatokKereseseEnabled(bool engedelyezve) => btnTorzsadatok.Enabled = engedelyezve;
        public void BeallitBtnMuveletekEnabled(bool engedelyezve) => btnMuveletek.Enabled = engedelyezve;
        public void BeallitBtnFeladasEnabled(bool engedelyezve) => btnFeladas.Enabled = engedelyezve;
        public void BeallitAnalitikaFejlecControlEnabled(bool engedelyezve) => analitikaFejlec.Enabled = engedelyezve;
        public void BeallitKontirozasControlEnabled(bool engedelyezve) => dgvKontirozas.Enabled = engedelyezve;
        public void BeallitAnalitikaTorzsControlEnabeld(bool engedelyezve) => dgvAnalitika.Enabled = engedelyezve;
        public void BeallitBtnTesztAdatok(bool engedelyezve) => btnTesztAdatok.Enabled = engedelyezve;
        public void BeallitTsmiKeszpenzesSzamlakKerekiteseEnabled(bool engedelyezve) => tsmiKerekites.Enabled = engedelyezve;
        public void BeallitTsmiFizetisModModositasaEnabled(bool v) => tsmiFizetesiMod.Enabled = v;
        public void BeallitBtnPartnerKodokAutomatikusKitolteseEnabled(bool engedelyezve) => btnPartnerkodok.Enabled = engedelyezve;
        public void BeallitUgyletIranyOszlopCsakOlvashatora() => colUgyletIrany.ReadOnly = true;

        public bool AktivSzamlakGrid() => aktivGrid == dgvSzamlak;

        /// <summary>
        /// Returns false while the current cell is in the Gyujto column, even though the posting
        /// grid has focus.
        /// </summary>
        public bool AktivKontirozasGrid() => aktivGrid == dgvKontirozas && !GyujtoOszlopAktiv;

        public void AktivalSzamlakGrid() => dgvSzamlak.Focus();

        public void AktivalKontirozasGrid() => dgvKontirozas.Focus();

        /// <summary>
        /// Returns the chosen path, or null if the dialog is cancelled.
        /// </summary>
        public string SaveFileDialogMegjelenitese(string fajlnev, string fajlKiterjesztes, string filter)
        {
            using var dialog = new SaveFileDialog { FileName = fajlnev, DefaultExt = fajlKiterjesztes, Filter = filter };
            return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
        }

        /// <summary>
        /// Multiple files can be chosen; returns all chosen paths, or null on cancel.
        /// </summary>
        public string[] MegjelenitFajlValasztoDialogusAblak(string filter)
        {
            using var dialog = new OpenFileDialog { Filter = filter, Multiselect = true };
            return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileNames : null;
        }

        /// <summary>
        /// Clears the three detail views, disables six action buttons and resets the counter label
        /// to zero. The invoice grid's data source and the browse and invoice-management buttons
        /// are left as they are.
        /// </summary>
        public void Visszaallit()
        {
            analitikaFejlec.Model = null;
            dgvAnalitika.DataSource = null;
            dgvKontirozas.DataSource = null;
            foreach (var gomb in new Control[] { btnKonyveles, btnExport, btnTorzsadatok, btnMuveletek, btnFeladas, btnPartnerkodok })
                gomb.Enabled = false;
            SzamlakSzamaLblTextFrissitese(0, 0);
        }

        public void FrissitGrid() => dgvSzamlak.Refresh();

        public void AnalitikaGridRefresh() => dgvAnalitika.Refresh();

        public void KontirozasGridRefresh() => dgvKontirozas.Refresh();

        public void SzamlakSzamaLblTextFrissitese(int osszesSzamlaSzama, int kihagyasraJeloltSzamlakSzama) =>
            lblSzamlakSzama.Text = $"Számlák száma: {osszesSzamlaSzama} db, ebből kihagyásra jelölt: {kihagyasraJeloltSzamlakSzama} db";

        public void Letilt() => Enabled = false;

        public void Engedelyez() => Enabled = true;

        public void Megjelenit()
        {
            // Opens as a maximized child of Program.FoForm.
            MdiParent = Program.FoForm;
            WindowState = FormWindowState.Maximized;
            Show();
        }

        public void Bezar()
        {
            // The flag must be set before Close so that FormClosing lets the close through.
            bezarhato = true;
            Close();
        }

        private void SzamlakFeldolgozasaView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes with any reason other than UserClosing, such as the MDI parent closing, go
            // ahead without raising BezarView.
            if (bezarhato || e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            BezarView?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Colours the row by priority: grey when the invoice cannot be processed, then magenta,
        /// then yellow. Magenta needs analytics lines, posting lines, a first posting amount
        /// different from BruttoHuf, and the presenter's agreement; the presenter is asked only
        /// when the amounts differ. Example: BruttoHuf 1000 and kontir[0].Osszeg 900 give magenta
        /// if the presenter agrees, otherwise yellow if Egyenleg is not 0.
        /// </summary>
        private void DgvSzamlak_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Rows not bound to a Szamla keep the default style.
            if (!(dgvSzamlak.Rows[e.RowIndex].DataBoundItem is Szamla szamla)) return;
            var kontir = szamla.Kontirozas;
            if (!szamla.Feldolgozhato)
                e.CellStyle.BackColor = Color.LightGray;
            else if (szamla.Analitika != null && szamla.Analitika.TetelekSzama > 0 && kontir != null && kontir.Tetelek.Count > 0
                     && kontir[0].Osszeg != szamla.Analitika.BruttoHuf && Presenter.KellVizsgalniAnalitikaEsKonyvelesElterest(szamla))
                e.CellStyle.BackColor = Color.Magenta;
            else if (kontir != null && kontir.Egyenleg != 0)
                e.CellStyle.BackColor = Color.Yellow;
        }

        private void DgvSzamlak_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits the edit at once, so a checkbox change raises CellValueChanged immediately
            // instead of when the cell loses focus.
            if (dgvSzamlak.IsCurrentCellDirty)
                dgvSzamlak.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void DgvSzamlak_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to the Kihagyva column; a negative row index, as for the header, is
            // ignored.
            if (e.RowIndex >= 0 && dgvSzamlak.Columns[e.ColumnIndex] == colKihagyva)
                KihagyasraJelolSzamlat?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Binding can regenerate the columns, so the stored limit is applied to the Gyujto column
        /// again after each binding.
        /// </summary>
        private void DgvKontirozas_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) =>
            KontirozasUserControlColGyujtoMaxInputLength = gyujtoMaxHossz;

        /// <summary>
        /// Suppresses the exception for a cell value the grid cannot format or parse; nothing else
        /// handles the error.
        /// </summary>
        private void DgvSzamlak_DataError(object sender, DataGridViewDataErrorEventArgs e) => e.ThrowException = false;

        /// <summary>
        /// Presenter must already be assigned here or this throws.
        /// </summary>
        private void SzamlakFeldolgozasaView_Load(object sender, EventArgs e) => Presenter.BetoltView();
        private void DgvSzamlak_SelectionChanged(object sender, EventArgs e) => FrissitView?.Invoke(this, e);
        private void DgvSzamlak_Sorted(object sender, EventArgs e) => GridRendezes?.Invoke(this, e);
        private void BtnTalloz_Click(object sender, EventArgs e) => Presenter.SzamlakBeolvasasaFajlbol();
        private void BtnSzamlakKezelese_Click(object sender, EventArgs e) => MegjelenitSzamlakKezeleseView?.Invoke(this, e);
        private void BtnAdatokAtvetele_Click(object sender, EventArgs e) => Presenter.AdatokAtveteleKonyvelesbol();
        private void BtnKonyveles_Click(object sender, EventArgs e) => GeneralKonyveles?.Invoke(this, e);
        private void BtnExport_Click(object sender, EventArgs e) => Presenter.Export();
        private void BtnTorzsadatok_Click(object sender, EventArgs e) => Presenter.TorzsadatokKeresese();
        private void BtnFeladas_Click(object sender, EventArgs e) => Presenter.Feladas();
        private void BtnPartnerkodok_Click(object sender, EventArgs e) => KitoltPartnerkodok?.Invoke(this, e);
        private void BtnSzamlakep_Click(object sender, EventArgs e) => MegtekintSzamla?.Invoke(this, e);
        private void BtnBezar_Click(object sender, EventArgs e) => BezarView?.Invoke(this, e);
        /// <summary>
        /// Opens the context menu just below the button's bottom-left corner.
        /// </summary>
        private void BtnMuveletek_Click(object sender, EventArgs e) => cmsMuveletek.Show(btnMuveletek, 0, btnMuveletek.Height);
        private void BtnTesztAdatok_Click(object sender, EventArgs e) => cmsTesztAdatok.Show(btnTesztAdatok, 0, btnTesztAdatok.Height);
        private void TsmiTesztSzamlak_Click(object sender, EventArgs e) => Presenter.TesztSzamlakBetoltese();
        private void TsmiTesztSzamlakFajlokbol_Click(object sender, EventArgs e) => Presenter.TesztSzamlakBetolteseFajlokbol();
        private void TsmiKihagyas_Click(object sender, EventArgs e) => Presenter.KijeloltSzamlakKihagyasraJelolese(true);
        private void TsmiKihagyasVisszavonasa_Click(object sender, EventArgs e) => Presenter.KijeloltSzamlakKihagyasraJelolese(false);
        private void TsmiKerekites_Click(object sender, EventArgs e) => Presenter.KeszpenzesSzamlakKerekitese();
        /// <summary>
        /// Passes the current invoice, which is null when no row is current.
        /// </summary>
        private void TsmiUjrakonyveles_Click(object sender, EventArgs e) => Presenter.UjrakonyvelesAfaParameterekNelkul(KivalasztottSzamla);
    }
}
