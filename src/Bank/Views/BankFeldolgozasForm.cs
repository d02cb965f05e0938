/*
 * An MDI child screen for working through imported bank items. It shows the item grid, side panels
 * for the selected item's counter-account lines and financial settlements, and two user controls
 * listing outgoing and incoming invoices. Almost all decisions are made in
 * BankFeldolgozasPresenter. This form exposes control state through properties, creates the child
 * views, and forwards grid, button, timer and key events to the presenter. Presenter must be
 * assigned before Load, because Load, Shown and most handlers call it without a null check.
 * Closing puts the main window's saved control back and re-enables its menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Konverter.Bank.Models;
using Konverter.Bank.Presenters;
using Konverter.Bank.Views.Controls;
using Konverter.Bank.Views.Interfaces;
using Konverter.Core;
using Konverter.Core.Views;
using Konverter.Core.Views.Interfaces;
using Konverter.Data.Entities;

namespace Konverter.Bank.Views
{
    /// <summary>
    /// Bank statement processing screen, an MDI child of the main window. Closing it puts the
    /// main screen back.
    /// </summary>
    public partial class BankFeldolgozasForm : Form, IBankFeldolgozasView
    {
        /// <summary>
        /// Used both as the MDI parent and, on close, to restore the main window's saved control
        /// and menu.
        /// </summary>
        private readonly IMainView mainView;
        /// <summary>
        /// Company entity passed on to the posting form and its presenter.
        /// </summary>
        private readonly Ceg ceg;

        public BankFeldolgozasForm(IMainView mainView, Ceg ceg)
        {
            InitializeComponent();
            Font = GlobalSettings.Instance.Font;
            this.mainView = mainView;
            this.ceg = ceg;
            // If mainView is not a Form, the cast gives null and the form is not an MDI child.
            MdiParent = mainView as Form;
            WindowState = FormWindowState.Maximized;
            // The partner-type combo column stores the enum Key in the bound property and shows
            // the Value letter. ValueType makes the grid convert cell values to PartnerTipus.
            colPartnerTipus.DataSource = new[] { new KeyValuePair<PartnerTipus, string>(PartnerTipus.V, "V"), new KeyValuePair<PartnerTipus, string>(PartnerTipus.S, "S") };
            colPartnerTipus.ValueMember = "Key";
            colPartnerTipus.DisplayMember = "Value";
            colPartnerTipus.ValueType = typeof(PartnerTipus);
            // KivalasztottSzuro casts SelectedIndex straight to Szurok, so the order of these
            // entries has to follow the enum's values.
            cmbSzuro.Items.AddRange(new object[] { "Nincs szűrés", "Nincs főkönyvi szám", "Nincs gyűjtő", "Dátum", "Partner neve", "Közlemény", "Összeg", "Szöveg",
                "Ellenszámla", "Partnerkód", "Bankszámlaszám", "Partnerkód kitöltött, de nincs hozzárendelt számla", "Partnerkód kitöltött",
                "Van pénzügyi teljesítés, de nem nulla az egyenleg" });
            cmbSzuro.SelectedIndex = 0;
            dgvBankiTetelek.DoubleBuffered(true);
            // Both invoice lists raise an event carrying the chosen invoice. The lambdas read
            // Presenter when the event fires, so a presenter assigned after construction is still
            // used.
            ucKimenoSzamlak.HozzaadasCellContentClick += (s, szamla) => Presenter.PenzugyiTeljesitesHozzaadasa(szamla);
            ucBejovoSzamlak.HozzaadasCellContentClick += (s, szamla) => Presenter.PenzugyiTeljesitesHozzaadasa(szamla);
        }

        public BankFeldolgozasPresenter Presenter { get; set; }

        public int ColSzovegMaxInputLength { set => colSzoveg.MaxInputLength = value; }
        public int ColGyujtokMaxInputhLength { set => colGyujto.MaxInputLength = colEllenszamlaGyujto.MaxInputLength = value; }
        /// <summary>
        /// The private getter is read only by Dgv_EditingControlShowing when a text cell starts
        /// editing.
        /// </summary>
        public bool NagybetusGyujto { private get; set; }
        public object BankiTetelekDataSource { set => bsBankiTetelek.DataSource = value; }
        /// <summary>
        /// Null when the grid has no current row or the row is not bound to a BankiTetel.
        /// </summary>
        public BankiTetel KijeloltBankiTetel => dgvBankiTetelek.CurrentRow?.DataBoundItem as BankiTetel;

        /// <summary>
        /// Combines the rows of the selected cells with the fully selected rows, removes duplicates
        /// and sorts by grid index, so items come back in display order. For example, cells
        /// selected in rows 3 and 1 plus a selected row 3 give the items of rows 1 and 3. Rows
        /// without a BankiTetel are dropped.
        /// </summary>
        public List<BankiTetel> KijeloltBankiTetelek => dgvBankiTetelek.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow)
            .Concat(dgvBankiTetelek.SelectedRows.Cast<DataGridViewRow>()).Distinct().OrderBy(r => r.Index)
            .Select(r => r.DataBoundItem as BankiTetel).Where(b => b != null).ToList();

        /// <summary>
        /// A SelectedIndex of -1, meaning nothing is selected, is clamped to 0, the first entry (no
        /// filtering).
        /// </summary>
        public Szurok KivalasztottSzuro => (Szurok)Math.Max(0, cmbSzuro.SelectedIndex);
        public KonyvelesiTetelsor KivalasztottEllenszamla => dgvEllenszamlak.CurrentRow?.DataBoundItem as KonyvelesiTetelsor;
        public bool OsszecsukBtnVisible { set => btnOsszecsuk.Visible = value; }
        public bool SplitContainerPanel2Collapsed { set => splitContainer.Panel2Collapsed = value; }
        public bool TorzsadatKeresesBtnEnabled { set => btnTorzsadatKereses.Enabled = value; }
        public bool EllenszamlaHozzaadasaBtnEnabled { set => btnEllenszamlaHozzaadasa.Enabled = value; }
        public bool KimenoSzamlakUserControlEnabled { set => ucKimenoSzamlak.Enabled = value; }
        public bool BejovoSzamlakUserControlEnabled { set => ucBejovoSzamlak.Enabled = value; }
        public bool FeltetelekBeallitasaBtnEnabled { set => btnFeltetelekBeallitasa.Enabled = value; }
        public bool UjFeltetelBankszamlaszamBtnEnabled { set => btnUjFeltetelBankszamlaszam.Enabled = value; }
        public bool UjFeltetelPartnernevBtnEnabled { set => btnUjFeltetelPartnernev.Enabled = value; }
        public bool AutomatikusFeltoltesBtnEnabled { set => btnAutomatikusFeltoltes.Enabled = value; }
        public bool SzuroCmbEnabled { set => cmbSzuro.Enabled = value; }
        public bool ExportBtnEnabled { set => btnExport.Enabled = value; }
        public bool MuvetelekBtnEnabled { set => btnMuveletek.Enabled = value; }
        public bool FeladasBtnEnabled { set => btnFeladas.Enabled = value; }
        public bool KimenoSzamlakUserControl_OsszesSzamlaLathatoChkEnabled => ucKimenoSzamlak.OsszesNyitottSzamlaChkEnabled;
        public bool BejovoSzamlakUserControl_OsszesSzamlaLathatoChkEnabled => ucBejovoSzamlak.OsszesNyitottSzamlaChkEnabled;
        public bool KimenoSzamlakUserControl_OsszesSzamlaLathatoChkChecked { get => ucKimenoSzamlak.OsszesNyitottSzamlaChkChecked; set => ucKimenoSzamlak.OsszesNyitottSzamlaChkChecked = value; }
        public bool BejovoSzamlakUserControl_OsszesSzamlaLathatoChkChecked { get => ucBejovoSzamlak.OsszesNyitottSzamlaChkChecked; set => ucBejovoSzamlak.OsszesNyitottSzamlaChkChecked = value; }
        public bool SzuresTxtEnabled { get => txtSzures.Enabled; set => txtSzures.Enabled = value; }
        public string SzuresTxtText => txtSzures.Text;
        public string EllenszamlakOsszegeLblText { set => lblEllenszamlakOsszege.Text = "Összesen: " + value; }
        public string PenzugyiTeljesitesOsszegeLblText { set => lblPenzugyiTeljesitesOsszege.Text = "Összesen: " + value; }
        /// <summary>
        /// With no current cell the left side is null, so this and the similar checks below give
        /// false.
        /// </summary>
        public bool BankiTetelekDgv_PartnerColKivalasztva => dgvBankiTetelek.CurrentCell?.OwningColumn == colPartnerkod;
        public bool BankiTetelekDgv_EllenszamlaColKivalasztva => dgvBankiTetelek.CurrentCell?.OwningColumn == colEllenszamla;
        public bool BankiTetelekDgv_GyujtoColKivalasztva => dgvBankiTetelek.CurrentCell?.OwningColumn == colGyujto;
        public bool BankiTetelekDgv_FokonyviSzamlaszamColReadOnly { set => colEllenszamla.ReadOnly = value; }
        public bool BankiTetelekDgv_GyujtoColReadOnly { set => colGyujto.ReadOnly = value; }
        public bool EllenszamlakDgv_FokonyviSzamlaszamColKivalasztva => dgvEllenszamlak.CurrentCell?.OwningColumn == colEllenszamlaFokszam;
        public bool EllenszamlakDgv_GyujtoColKivalasztva => dgvEllenszamlak.CurrentCell?.OwningColumn == colEllenszamlaGyujto;
        /// <summary>
        /// Also false when there is no current row, because the null index does not equal 0.
        /// </summary>
        public bool EllenszamlakDgvElsoSoraKivalasztva => dgvEllenszamlak.CurrentRow?.Index == 0;
        public bool Export1TsmiEnabled { get => tsmiExport1.Enabled; set => tsmiExport1.Enabled = value; }
        public bool Export2TsmiEnabled { get => tsmiExport2.Enabled; set => tsmiExport2.Enabled = value; }
        public bool Export3TsmiEnabeld { get => tsmiExport3.Enabled; set => tsmiExport3.Enabled = value; }
        public bool TobbPartnerhezTartozoTetelChkChecked { get => chkTobbPartnerhezTartozoTetel.Checked; set => chkTobbPartnerhezTartozoTetel.Checked = value; }
        public bool EgyezesVizsgalatBeallitasaTsmiVisible { get => tsmiEgyezesVizsgalatBeallitasa.Visible; set => tsmiEgyezesVizsgalatBeallitasa.Visible = value; }
        /// <summary>
        /// Both parts are null when the grid has no current cell. CurrentCellBeallitasa takes a row
        /// index, a column index and a scroll index of the same kind.
        /// </summary>
        public (int? CurrentRowIndex, int? CurrentColumnIndex) BankiTetelekDgvCurrentCell => (dgvBankiTetelek.CurrentCell?.RowIndex, dgvBankiTetelek.CurrentCell?.ColumnIndex);
        /// <summary>
        /// The grid reports -1 when no row is displayed. CurrentCellBeallitasa skips scrolling for
        /// negative values.
        /// </summary>
        public int ScrollingRowIndex => dgvBankiTetelek.FirstDisplayedScrollingRowIndex;
        public PenzugyiTeljesites KijeloltPenzugyiTeljesites => dgvPenzugyiTeljesitesek.CurrentRow?.DataBoundItem as PenzugyiTeljesites;

        public IBankiTetelekBeolvasasaView BankImportViewLetrehozasa() => new BankiTetelekBeolvasasaForm(this);

        public IFeltetelTablazatView FeltetelTablazatViewLetrehozasa()
        {
            // This screen is disabled before the condition-table view is returned. That view
            // becomes a sibling MDI child, not a child of this form.
            Enabled = false;
            return new FeltetelTablazatForm { MdiParent = MdiParent };
        }

        /// <summary>
        /// The search views are children of the same MDI parent rather than of this form.
        /// </summary>
        public IFokonyviSzamlaszamKereseseView FokonyviSzamlaKeresesViewLetrehozasa() => new FokonyviSzamlaKereseseView { MdiParent = MdiParent };
        public IGyujtoKereseseView GyujtoKeresesViewLetrehozasa() => new GyujtoKeresesView { MdiParent = MdiParent };
        public IPartnerKereseseView PartnerKeresesViewLetrehozasa(string cim) => new PartnerKereseseView(cim) { MdiParent = MdiParent };
        public IAutomatikusFeltoltesView AutomatikusFeltoltesViewLetrehozasa() => new AutomatikusFeltoltesForm(this);

        /// <summary>
        /// The posting presenter is made here, as nothing else creates it; the form is modal.
        /// </summary>
        public void BankFeladasViewMegjelenitese()
        {
            using (var feladasForm = new BankFeladasForm(ceg))
            {
                // The presenter gets the current item list and import type from this screen's
                // presenter before the dialog opens. The using block disposes the form after
                // ShowDialog returns, because a form shown modally is only hidden when closed.
                BankPresenterFactory.Instace.BankFeladasPresenterLetrehozasa(feladasForm, ceg, Presenter.BankiTetelek, Presenter.BankImportTipus);
                feladasForm.ShowDialog(this);
            }
        }

        public void BankiTetelekDgvRefresh() => dgvBankiTetelek.Refresh();
        public void BankiTetelekDgvFocused() => dgvBankiTetelek.Focus();
        public void BankiTetelekDgvFocus() => dgvBankiTetelek.Focus();
        public void PenzugyiTeljesitesekDgvRefresh() => dgvPenzugyiTeljesitesek.Refresh();
        public void EllenszamlakDgvRefresh() => dgvEllenszamlak.Refresh();
        public void EllenszamlakDgvFocused() => dgvEllenszamlak.Focus();
        public void KimenoSzamlakUserControlDgvRefresh() => ucKimenoSzamlak.DataGridViewRefresh();
        public void BejovoSzamlakUserControlDgvRefresh() => ucBejovoSzamlak.DataGridViewRefresh();

        /// <summary>
        /// Switches the filter off on the list itself too: Szures leaves it alone when the grid has
        /// no current cell.
        /// </summary>
        public void SzuresKikapcsolasa()
        {
            // The handlers are detached so that resetting the list and clearing the text do not
            // each run Presenter.Szures. They are attached again at the end.
            cmbSzuro.SelectedIndexChanged -= CmbSzuro_SelectedIndexChanged;
            txtSzures.TextChanged -= TxtSzures_TextChanged;
            cmbSzuro.SelectedIndex = 0;
            txtSzures.Clear();
            txtSzures.Enabled = false;
            // May run before a presenter has been assigned.
            if (Presenter != null)
            {
                Presenter.BankiTetelek.Filter = null;
            }
            cmbSzuro.SelectedIndexChanged += CmbSzuro_SelectedIndexChanged;
            txtSzures.TextChanged += TxtSzures_TextChanged;
        }

        public void PenzugyiTeljesitesekFeladasaPanelVisszaallitasa()
        {
            // A Type as DataSource gives the BindingSource an empty list of that item type, so the
            // grid keeps its columns but shows no rows.
            bsPenzugyiTeljesitesek.DataSource = typeof(PenzugyiTeljesites);
            lblPenzugyiTeljesitesOsszege.Text = "";
        }

        public void EllenszamlakPanelVisszaallitasa()
        {
            // The same empty-list reset as for the settlements panel, here typed to
            // KonyvelesiTetelsor.
            bsEllenszamlak.DataSource = typeof(KonyvelesiTetelsor);
            lblEllenszamlakOsszege.Text = "";
        }

        public void NyitottSzamlakPanelVisszaallitasa()
        {
            ucKimenoSzamlak.Visszaallit();
            ucBejovoSzamlak.Visszaallit();
        }

        public void BankiTetelKivalasztasaTimerLeallitasa() => timerKivalasztas.Stop();
        public void BankiTetelekKivalasztasTimerLeallitasa() => timerKivalasztas.Stop();
        public void BankiTetelekKivalasztasTimerInditasa() => timerKivalasztas.Start();

        public void ToltesAnimacioElinditasa()
        {
            ucKimenoSzamlak.ToltesAnimacioMegjelenitese();
            ucBejovoSzamlak.ToltesAnimacioMegjelenitese();
        }

        public void ToltesAnimacioElrejtese()
        {
            ucKimenoSzamlak.ToltesAnimacioElrejtese();
            ucBejovoSzamlak.ToltesAnimacioElrejtese();
        }

        public void PenzugyiTeljesitesekPanelFrissitese()
        {
            // With no item selected, the panel keeps whatever it showed before.
            BankiTetel tetel = KijeloltBankiTetel;
            if (tetel == null)
            {
                return;
            }
            // Rebinding only when the list object changes keeps the current position.
            // ResetBindings(false) then refreshes the values without treating the schema as
            // changed.
            if (bsPenzugyiTeljesitesek.DataSource != tetel.PenzugyiTeljesitesek)
            {
                bsPenzugyiTeljesitesek.DataSource = tetel.PenzugyiTeljesitesek;
            }
            bsPenzugyiTeljesitesek.ResetBindings(false);
            // The setter adds the fixed total prefix to the number.
            PenzugyiTeljesitesOsszegeLblText = tetel.PenzugyiTeljesitesekOsszege.ToString();
        }

        public void EllenszamlakPanelFrissitese()
        {
            BankiTetel tetel = KijeloltBankiTetel;
            if (tetel == null)
            {
                return;
            }
            if (bsEllenszamlak.DataSource != tetel.KonyvelesiTetelsorok)
            {
                bsEllenszamlak.DataSource = tetel.KonyvelesiTetelsorok;
            }
            bsEllenszamlak.ResetBindings(false);
            EllenszamlakOsszegeLblText = tetel.KonyvelesiTetelsorokOsszege.ToString();
            // After a rebind, the account cells of the new rows are checked again.
            DgvEllenszamlaColFokonyviSzamlaszamValidalasa();
        }

        public void KimenoSzamlakUserControlFrissitese(bool torzsadatValtozikVanChecked, bool osszesSzamlaLathatoValtozikVanChecked, string vsz = null)
            => ucKimenoSzamlak.Frissit(torzsadatValtozikVanChecked, osszesSzamlaLathatoValtozikVanChecked, vsz);

        public void BejovoSzamlakUserControlFrissitese(bool torzsadatValtozikVanChecked, bool osszesSzamlaLathatoValtozikVanChecked, string vsz = null)
            => ucBejovoSzamlak.Frissit(torzsadatValtozikVanChecked, osszesSzamlaLathatoValtozikVanChecked, vsz);

        public void KimenoSzamlakUserControlFeltoltese(bool torzsadatValtozikVanChecked, bool osszesSzamlaLathatoValtozikVanChecked, string vsz = null)
            => ucKimenoSzamlak.Feltolt(torzsadatValtozikVanChecked, osszesSzamlaLathatoValtozikVanChecked, vsz);

        public void BejovoSzamlakUserControlFeltoltese(bool torzsadatValtozikVanChecked, bool osszesSzamlaLathatoValtozikVanChecked, string vsz = null)
            => ucBejovoSzamlak.Feltolt(torzsadatValtozikVanChecked, osszesSzamlaLathatoValtozikVanChecked, vsz);

        public void DgvEllenszamlaColFokonyviSzamlaszamValidalasa()
        {
            foreach (DataGridViewRow sor in dgvEllenszamlak.Rows)
            {
                var cella = sor.Cells[colEllenszamlaFokszam.Index];
                // Null, non-string, empty or whitespace values get error text, which the grid
                // shows as an error icon. Any other value clears the text, so a corrected row
                // loses its mark.
                cella.ErrorText = string.IsNullOrWhiteSpace(cella.Value as string) ? "Hiányzó főkönyvi számlaszám!" : "";
            }
        }

        public void OszlopSzelessegekBeallitasa()
        {
            // AllCells measures every row, so the time taken grows with the number of items.
            dgvBankiTetelek.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            ucKimenoSzamlak.OszlopSzelessegekVisszaallitasa();
            ucBejovoSzamlak.OszlopSzelessegekVisszaallitasa();
        }

        public void CmsMuveletekElrejtese() => cmsMuveletek.Enabled = false;
        public void CmsMuveletekEngedelyezese() => cmsMuveletek.Enabled = true;

        public void PenzugyiTeljesitesekAutomatikusParositasaRiportFormMegjelenitese(List<BankiTetel> bankiTetelek)
        {
            using (var riport = new PenzugyiTeljesitesekAutomatikusParositasaRiportForm(bankiTetelek))
            {
                riport.ShowDialog(this);
            }
        }

        public void NyitottKimenoSzamlakTabPageMegjelenitese() => tabControl.SelectedTab = tabPageNyitottKimenoSzamlak;
        public void NyitottBejovoSzamlakTabPageMegjelenitese() => tabControl.SelectedTab = tabPageNyitottBejovoSzamlak;
        public void KimenoSzamlakDataGridViewFeltoltese(List<Szamla> kimenoSzamlak) => ucKimenoSzamlak.DataGridViewFeltoltese(kimenoSzamlak);
        public void BejovoSzamlakDataGridViewFeltoltse(List<Szamla> bejovoSzamlak) => ucBejovoSzamlak.DataGridViewFeltoltese(bejovoSzamlak);

        /// <summary>
        /// True only when Yes is pressed. Passing false makes No the default button, so Enter
        /// answers No.
        /// </summary>
        public bool KerdesMegjelenitese(string uzenet, bool igenGombKijelolve = true) =>
            MessageBox.Show(uzenet, "Kérdés", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                igenGombKijelolve ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.Yes;

        public string SaveFileDialogMegjelenitese(string fajlnev, string fajlKiterjesztes, string filter)
        {
            using (var dialog = new SaveFileDialog { FileName = fajlnev, DefaultExt = fajlKiterjesztes, Filter = filter })
            {
                // Returns null when the user cancels.
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        public void HibauzenetMegjelenitese(string uzenet) => MessageBox.Show(uzenet, "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Error);

        public void InfoMegjelenitese(string uzenet, bool figyelmeztetes = false) => UIHelpers.InformationMsgBoxMegjelenitese(uzenet, figyelmeztetes);

        public void CursorBeallitasa(bool cursorWait) => Cursor = cursorWait ? Cursors.WaitCursor : Cursors.Default;

        public void CurrentCellBeallitasa(int previousRowIndex, int currentColumnIndex, int scrollIndex)
        {
            // An empty grid has nothing to select. Otherwise the row is clamped to the last one;
            // for example, row 12 with only 8 rows left selects row 7. The column index is used as
            // given and must exist.
            if (dgvBankiTetelek.RowCount == 0)
            {
                return;
            }
            int sor = Math.Min(previousRowIndex, dgvBankiTetelek.RowCount - 1);
            dgvBankiTetelek.CurrentCell = dgvBankiTetelek[currentColumnIndex, sor];
            if (scrollIndex >= 0)
            {
                dgvBankiTetelek.FirstDisplayedScrollingRowIndex = Math.Min(scrollIndex, dgvBankiTetelek.RowCount - 1);
            }
        }

        /// <summary>
        /// Detaching lets the presenter move the selection without BankiTetelKivalasztasa running
        /// for each change.
        /// </summary>
        public void BankiTetelekDgvSelectionChangedEsemenyrolLeiraktozas() => dgvBankiTetelek.SelectionChanged -= DgvBankiTetelek_SelectionChanged;

        public void BankiTetelekDgvSelectionChangedEsemenyreFeliratkozas()
        {
            // Removing first keeps the handler attached exactly once, however often this is
            // called. Removing a handler that is not attached does nothing.
            dgvBankiTetelek.SelectionChanged -= DgvBankiTetelek_SelectionChanged;
            dgvBankiTetelek.SelectionChanged += DgvBankiTetelek_SelectionChanged;
        }

        public void ElofizetesEllenorzeseAnimacioMegjelenitese()
        {
            picElofizetesEllenorzese.Visible = true;
            // Brought to the front so the animation is drawn over the other controls.
            picElofizetesEllenorzese.BringToFront();
        }

        public void ElofizetesEllenorzeseAnimacioElrejtese() => picElofizetesEllenorzese.Visible = false;

        private void BankFeldolgozasForm_Load(object sender, EventArgs e)
        {
            // The loading animations are hidden before the presenter's load logic runs.
            ToltesAnimacioElrejtese();
            Presenter.ViewLoad();
        }

        /// <summary>
        /// The handler is async void to fit the event signature. Shown fires after the first
        /// display, so the presenter's async work starts with the window already visible.
        /// </summary>
        private async void BankFeldolgozasForm_Shown(object sender, EventArgs e) => await Presenter.ViewShown();

        private void BankFeldolgozasForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stopping the timer keeps ticks from reaching the presenter after the screen has
            // closed.
            timerKivalasztas.Stop();
            // The main window's saved control is added back and raised above its other controls,
            // then its menu is enabled again.
            mainView.Controls.Add(mainView.ElmentettControl);
            mainView.ElmentettControl.BringToFront();
            mainView.BeallitMenuAllapot(true);
        }

        private void BtnImportalas_Click(object sender, EventArgs e) => Presenter.Import();
        private void BtnFeltetelekBeallitasa_Click(object sender, EventArgs e) => Presenter.FeltetelTablazatViewMegjelenitese();
        private void BtnUjFeltetelBankszamlaszam_Click(object sender, EventArgs e) => Presenter.FeltetelRogziteseBankszamlaszamAlapjan();
        private void BtnUjFeltetelPartnernev_Click(object sender, EventArgs e) => Presenter.FeltetelRogzitesePartnernevAlapjan();
        private void BtnTorzsadatKereses_Click(object sender, EventArgs e) => Presenter.TorzsadatValasztoViewMegjelenitese(!dgvEllenszamlak.ContainsFocus);
        private void BtnAutomatikusFeltoltes_Click(object sender, EventArgs e) => Presenter.AutomatikusFeltoltesViewMegjelenitese();
        /// <summary>
        /// The menu opens directly under the button, offset by the button's height.
        /// </summary>
        private void BtnExport_Click(object sender, EventArgs e) => cmsExport.Show(btnExport, 0, btnExport.Height);
        private void TsmiExport1_Click(object sender, EventArgs e) => Presenter.Export(BankiTetelExportTipus.BankiTetelExport1);
        private void TsmiExport2_Click(object sender, EventArgs e) => Presenter.Export(BankiTetelExportTipus.BankiTetelExport2);
        private void TsmiExport3_Click(object sender, EventArgs e) => Presenter.Export(BankiTetelExportTipus.BankiTetelExport3);
        private void BtnMuveletek_Click(object sender, EventArgs e) => cmsMuveletek.Show(btnMuveletek, 0, btnMuveletek.Height);
        private void TsmiKihagyasBe_Click(object sender, EventArgs e) => Presenter.KijeloltBankiTetelekAllapotanakModositasa(true);
        private void TsmiKihagyasKi_Click(object sender, EventArgs e) => Presenter.KijeloltBankiTetelekAllapotanakModositasa(false);
        private void TsmiEgyezesVizsgalatBeallitasa_Click(object sender, EventArgs e) => Presenter.EgyezesVizsgalatBeallitasViewMegjelenitse(new EgyezesVizsgalatBeallitasForm());
        private void BtnFeladas_Click(object sender, EventArgs e) => Presenter.Feladas();
        private void BtnKilepes_Click(object sender, EventArgs e) => Close();
        private void BtnOsszecsuk_Click(object sender, EventArgs e) => splitContainer.Panel2Collapsed = !splitContainer.Panel2Collapsed;
        private void BtnEllenszamlaHozzaadasa_Click(object sender, EventArgs e) => Presenter.BtnEllenszamlaHozzaadasaClickKezelese();
        /// <summary>
        /// The null checks cover these events firing before Presenter is assigned, as can happen
        /// while the constructor selects the first filter.
        /// </summary>
        private void CmbSzuro_SelectedIndexChanged(object sender, EventArgs e) => Presenter?.Szures();
        private void TxtSzures_TextChanged(object sender, EventArgs e) => Presenter?.Szures();
        private void TimerKivalasztas_Tick(object sender, EventArgs e) => Presenter.ViewFrissitese();

        private void DgvBankiTetelek_SelectionChanged(object sender, EventArgs e)
        {
            // The item selection is handled first, then the tab showing the matching invoice list
            // is chosen.
            Presenter.BankiTetelKivalasztasa();
            Presenter.NyitottSzamlaTabPageValtas();
        }

        private void DgvBankiTetelek_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Combo box and check box cells are committed as soon as they change, so
            // CellValueChanged fires without leaving the cell. Text cells still commit when
            // editing ends.
            if (dgvBankiTetelek.CurrentCell is DataGridViewComboBoxCell || dgvBankiTetelek.CurrentCell is DataGridViewCheckBoxCell)
            {
                dgvBankiTetelek.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void DgvBankiTetelek_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to data rows of the partner-type column, and only when the current cell
            // is in that column. BeginInvoke runs the presenter after the grid has finished its
            // value-change handling.
            if (e.RowIndex >= 0 && e.ColumnIndex == colPartnerTipus.Index && dgvBankiTetelek.CurrentCell?.ColumnIndex == e.ColumnIndex)
            {
                BeginInvoke(new Action(Presenter.PartnerTipusModositasa));
            }
        }

        private void DgvBankiTetelek_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After an account or collector edit, the counter-account panel is refreshed at once.
            // Filtering is queued, with Func<bool> matching the bool that Szures returns.
            if (e.ColumnIndex == colEllenszamla.Index || e.ColumnIndex == colGyujto.Index)
            {
                EllenszamlakPanelFrissitese();
                BeginInvoke(new Func<bool>(Presenter.Szures));
            }
        }

        private void Dgv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var dgv = (DataGridView)sender;
            if (e.Control is TextBox szoveg)
            {
                // The grid reuses one TextBox for its text cells, so casing is set on every edit.
                // It is upper case only in the two collector columns and only when NagybetusGyujto
                // is true.
                bool gyujto = dgv.CurrentCell.OwningColumn == colGyujto || dgv.CurrentCell.OwningColumn == colEllenszamlaGyujto;
                szoveg.CharacterCasing = gyujto && NagybetusGyujto ? CharacterCasing.Upper : CharacterCasing.Normal;
            }
        }

        private void DgvBankiTetelek_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete acts only when a bound item is current. The partner column is always cleared,
            // while the account and collector columns are cleared only when they are editable. Any
            // other column returns without Handled, keeping the grid's default handling.
            if (e.KeyCode != Keys.Delete || KijeloltBankiTetel == null)
            {
                return;
            }
            if (BankiTetelekDgv_PartnerColKivalasztva)
            {
                Presenter.PartnerkodTorleseBankiTetelekDataGridViewbol();
            }
            else if (BankiTetelekDgv_EllenszamlaColKivalasztva && !colEllenszamla.ReadOnly)
            {
                Presenter.FokonyviSzamlaszamTorleseBankiTetelekDataGridViewbol();
            }
            else if (BankiTetelekDgv_GyujtoColKivalasztva && !colGyujto.ReadOnly)
            {
                Presenter.GyujtoTorleseBankiTetelekDataGridViewbol();
            }
            else
            {
                return;
            }
            e.Handled = true;
        }

        private void DgvEllenszamlak_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete || KivalasztottEllenszamla == null)
            {
                return;
            }
            // In the counter-account grid, Delete clears the collector or the amount of the
            // current line. Other columns are left to the grid.
            if (EllenszamlakDgv_GyujtoColKivalasztva)
            {
                Presenter.GyujtoTorleseElleszamlakDataGridViewbol();
                e.Handled = true;
            }
            else if (dgvEllenszamlak.CurrentCell?.OwningColumn == colEllenszamlaOsszeg)
            {
                Presenter.OsszegTorleseEllenszamlakDataGridViewbol();
                e.Handled = true;
            }
        }

        private void DgvEllenszamlak_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // An account edit on the first line goes to the presenter. Every other edit only
            // re-checks the account cells. The total is refreshed in either case.
            if (e.ColumnIndex == colEllenszamlaFokszam.Index && e.RowIndex == 0)
            {
                Presenter.DgvEllenszamlakColFokonyiSzamlaszam_CellEndEditKezelese();
            }
            else
            {
                DgvEllenszamlaColFokonyviSzamlaszamValidalasa();
            }
            if (KijeloltBankiTetel != null)
            {
                EllenszamlakOsszegeLblText = KijeloltBankiTetel.KonyvelesiTetelsorokOsszege.ToString();
            }
        }

        private void DgvEllenszamlak_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the delete button column of a bound line count. The row index is
            // passed along with the line.
            if (e.RowIndex >= 0 && e.ColumnIndex == colEllenszamlaTorles.Index && dgvEllenszamlak.Rows[e.RowIndex].DataBoundItem is KonyvelesiTetelsor tetelsor)
            {
                Presenter.KonyvelesiTetelsorEltavolitasa(e.RowIndex, tetelsor);
            }
        }

        private void DgvPenzugyiTeljesitesek_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == colTeljesitesTorles.Index && dgvPenzugyiTeljesitesek.Rows[e.RowIndex].DataBoundItem is PenzugyiTeljesites teljesites)
            {
                Presenter.PenzugyiTeljesitesEltavolitasa(teljesites);
            }
        }

        private void DgvPenzugyiTeljesitesek_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == colTeljesitesOsszeg.Index)
            {
                // Passes the current settlement, which is null when the current row is not bound.
                Presenter.PenzugyiTeljesitesOsszegenekModositasa(KijeloltPenzugyiTeljesites);
            }
        }

        private void DgvPenzugyiTeljesitesek_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete in the amount column clears the amount of the current settlement and is
            // marked handled.
            if (e.KeyCode == Keys.Delete && KijeloltPenzugyiTeljesites != null && dgvPenzugyiTeljesitesek.CurrentCell?.OwningColumn == colTeljesitesOsszeg)
            {
                Presenter.PenzugyiTeljesitesOsszegenekTorlesePenzugyiTeljesitesekDataGridViewbol();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handling DataError stops the grid showing its default error dialog. Cancel is set for
        /// every error in the grids wired to this handler.
        /// </summary>
        private void Dgv_DataError(object sender, DataGridViewDataErrorEventArgs e) => e.Cancel = true;

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                // F2 opens the master-data search only while its button is enabled, but the key is
                // consumed either way. The search targets the item grid unless the counter-account
                // grid has focus.
                case Keys.F2:
                    if (btnTorzsadatKereses.Enabled)
                    {
                        Presenter.TorzsadatValasztoViewMegjelenitese(!dgvEllenszamlak.ContainsFocus);
                    }
                    return true;
                // Going through PerformClick means a disabled import button ignores the shortcut.
                case Keys.Control | Keys.I:
                    btnImportalas.PerformClick();
                    return true;
                // Covers both the main-keyboard and the numeric-keypad plus keys. It acts on the
                // invoice list of the visible tab and always consumes the key.
                case Keys.Control | Keys.Oemplus:
                case Keys.Control | Keys.Add:
                    NyitottSzamlakUserControl uc = tabControl.SelectedTab == tabPageNyitottKimenoSzamlak ? ucKimenoSzamlak : ucBejovoSzamlak;
                    if (uc.Enabled)
                    {
                        uc.DataGridViewPluszOszlopClick();
                    }
                    return true;
            }
            // Every other key gets the normal form processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
