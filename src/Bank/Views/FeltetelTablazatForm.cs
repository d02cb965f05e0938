/*
 * Binds a list of bank rules to an editable grid and forwards every button, shortcut key and
 * finished cell edit to the presenter. When the user tries to close the form, the close is
 * cancelled and the request goes to the presenter. Only the interface's Close sets bezarhato,
 * which lets the next close go through. Opciok fills the feliratok map with a caption for each
 * enum value. CellFormatting uses that map to show captions in the cells, and the owner-drawn
 * combo editor shows the same captions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Konverter.Bank.Presenters;
using Konverter.Bank.Views.Interfaces;
using Konverter.Core;
using Konverter.Data;
using Konverter.Data.Entities;

namespace Konverter.Bank.Views
{
    /// <summary>
    /// Editor of the company's bank rules. It closes only through the presenter, which refuses
    /// while a rule has no condition value.
    /// </summary>
    public partial class FeltetelTablazatForm : Form, IFeltetelTablazatView
    {
        /// <summary>
        /// Only IFeltetelTablazatView.Close sets this. While it is false, OnFormClosing cancels
        /// every close that reports UserClosing.
        /// </summary>
        private bool bezarhato;
        /// <summary>
        /// All three combo columns share this map. A boxed enum equals only values of its own type,
        /// so equal numbers from different enums do not collide.
        /// </summary>
        private readonly Dictionary<object, string> feliratok = new Dictionary<object, string>();

        public FeltetelTablazatForm()
        {
            InitializeComponent();
            Font = GlobalSettings.Instance.Font;
            Opciok(colColumnType, (BankiFeltetelOszlopTipus.PARTNER_NEVE, "Partner neve"), (BankiFeltetelOszlopTipus.KOZLEMENY, "Közlemény"),
                (BankiFeltetelOszlopTipus.BANKSZAMLASZAM, "Bankszámlaszám"), (BankiFeltetelOszlopTipus.SZOVEG, "Szöveg"));
            Opciok(colAction, (MuveletTipus.Tartalmazza, "Tartalmazza"), (MuveletTipus.Egyenlo, "Egyenlő"), (MuveletTipus.Kezdete, "Kezdete"), (MuveletTipus.Vege, "Vége"));
            Opciok(colTransactionType, (TranzakcioTipus.Jova, "Jóváírás"), (TranzakcioTipus.Terheles, "Terhelés"));
        }

        public BankFeltetelTablazatBeallitasaPresenter Presenter { get; set; }

        public BindingList<BankiFeltetel> BsFeltetelek
        {
            get => (BindingList<BankiFeltetel>)bindingSource.DataSource;
            set => bindingSource.DataSource = value;
        }

        /// <summary>
        /// Null when the grid has no current row.
        /// </summary>
        public BankiFeltetel KivalasztottFeltetel => dgvFeltetelek.CurrentRow?.DataBoundItem as BankiFeltetel;
        public bool ColFokonyviSzamKivalasztva => dgvFeltetelek.CurrentCell?.OwningColumn == colFokonyviSzam;
        public bool ColPartnerkodKivalasztva => dgvFeltetelek.CurrentCell?.OwningColumn == colPartnerkod;

        /// <summary>
        /// Form.Close also reports CloseReason.UserClosing, so this flag, not the close reason, is
        /// what lets the presenter's close through.
        /// </summary>
        void IFeltetelTablazatView.Close()
        {
            bezarhato = true;
            Close();
        }

        public void DgvFeltetelekRefresh() => dgvFeltetelek.Refresh();

        public void HibauzenetMegjelenitese(string v)
        {
            MessageBox.Show(v, "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void OszlopSzelessegekBeallitasa()
        {
            dgvFeltetelek.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>
        /// The cell stores the Key, which is the enum value, and the list shows the Value, which is
        /// the caption. ValueType makes the grid treat cell values as T instead of as text.
        /// </summary>
        private void Opciok<T>(DataGridViewComboBoxColumn oszlop, params (T Ertek, string Nev)[] opciok)
        {
            var lista = new List<KeyValuePair<T, string>>();
            foreach (var opcio in opciok)
            {
                lista.Add(new KeyValuePair<T, string>(opcio.Ertek, opcio.Nev));
                feliratok[opcio.Ertek] = opcio.Nev;
            }
            oszlop.ValueType = typeof(T);
            oszlop.DataSource = lista;
            oszlop.ValueMember = "Key";
            oszlop.DisplayMember = "Value";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closes for any other reason, such as a system shutdown, are not held back.
            if (!bezarhato && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                // BeginInvoke runs the presenter after this event has finished. The presenter can
                // then show a message or call Close without doing it from inside FormClosing.
                BeginInvoke(new Action(() => Presenter.ViewBezarasa()));
            }
            base.OnFormClosing(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // These keys are caught here, before the focused control, so they also work while a
            // cell is being edited. Returning true keeps the key from going any further.
            if (keyData == Keys.F2)
            {
                Presenter.TorzsadatKeresese();
                return true;
            }
            if (keyData == Keys.Escape)
            {
                Presenter.ViewBezarasa();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void BtnUj_Click(object sender, EventArgs e) => Presenter.Hozzaad();

        private void BtnTorles_Click(object sender, EventArgs e) => Presenter.FeltetelTorlese();

        private void BtnKereses_Click(object sender, EventArgs e) => Presenter.TorzsadatKeresese();

        private void BtnBezar_Click(object sender, EventArgs e) => Presenter.ViewBezarasa();

        private void DgvFeltetelek_CellEndEdit(object sender, DataGridViewCellEventArgs e) => Presenter.FeltetelModositasanakMentese();

        /// <summary>
        /// Handling this event keeps the grid from showing its own dialog when a cell value fails
        /// to convert.
        /// </summary>
        private void DgvFeltetelek_DataError(object sender, DataGridViewDataErrorEventArgs e) => e.Cancel = true;

        // Mono shows a combo cell's enum name and parses its editor's text back as the enum: the
        // cells show the captions, the editor's text is the enum name while its list draws the
        // captions, and it opens on the cell's own item, not on the first.
        private void DgvFeltetelek_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Text column values are not keys in the map, so they pass through unchanged.
            // FormattingApplied tells the grid the caption needs no further formatting.
            if (e.Value != null && feliratok.TryGetValue(e.Value, out string felirat))
            {
                e.Value = felirat;
                e.FormattingApplied = true;
            }
        }

        private void DgvFeltetelek_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (!(e.Control is ComboBox combo))
                return;
            // Showing the Key keeps the editor's text in the enum name's form.
            combo.DisplayMember = "Key";
            combo.DrawMode = DrawMode.OwnerDrawFixed;
            // The same editing combo can come back for another cell, so the handler is removed
            // before it is added. This keeps it subscribed only once.
            combo.DrawItem -= Combo_DrawItem;
            combo.DrawItem += Combo_DrawItem;
            // Selecting by value opens the editor on the item that matches the cell's current
            // value.
            combo.SelectedValue = dgvFeltetelek.CurrentCell.Value;
        }

        private void Combo_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when there is no item to draw. Only the background is painted then.
            object elem = e.Index >= 0 ? ((ComboBox)sender).Items[e.Index] : null;
            // Items are the KeyValuePair entries held as object, so the caption is read from their
            // Value property by name.
            if (elem != null)
                TextRenderer.DrawText(e.Graphics, (string)TypeDescriptor.GetProperties(elem)["Value"].GetValue(elem), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
        }
    }
}
