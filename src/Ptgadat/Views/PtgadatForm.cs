/*
 * Passive view for one cash register's daily closings: it forwards button, combo and context-menu
 * events to PtgadatPresenter and exposes write-only setters the presenter uses to bind the grid
 * and enable controls. Presenter must be assigned before the form loads, because Load calls
 * ViewInicializalasa on it. Column read-only state is recomputed both when ZarasSorszamModosithato
 * is set and after each data binding completes, so columns created for a new data source get the
 * same setting. Closing the form re-enables the main screen of the MDI parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Konverter.Ptgadat.Models;
using Konverter.Ptgadat.Presenters;
using Konverter.Ptgadat.Views.Interfaces;

namespace Konverter.Ptgadat.Views
{
    /// <summary>
    /// Cash register import from a PTGADAT (xls/xlsx) or e-ÁFA (csv) file: one register's daily
    /// closings at a time, posting.
    /// </summary>
    public partial class PtgadatForm : Form, IPtgadatView
    {
        /// <summary>
        /// MDI parent, kept so FormClosed can re-enable its main screen.
        /// </summary>
        private readonly KonverterForm _foForm;
        private PtgadatPresenter _presenter;
        /// <summary>
        /// Read by OszlopokBeallitasa to decide whether the ZarasSorszam column is editable.
        /// </summary>
        private bool _zarasSorszamModosithato;

        public PtgadatForm(KonverterForm foForm)
        {
            InitializeComponent();
            _foForm = foForm;
            MdiParent = foForm;
            Dock = DockStyle.Fill;
        }

        public PtgadatPresenter Presenter { set => _presenter = value; }
        public object BindingSource { set => dgvPenztargepAdatok.DataSource = value; }
        public bool BtnPtgadatFajlBeolvasasaEnabeld { set => btnPtgadatFajlBeolvasasa.Enabled = value; }
        public bool BtnEafaFajlBeolvasasaEnabled { set => btnEafaFajlBeolvasasa.Enabled = value; }
        public bool BtnFeladasEnabled { set => btnFeladas.Enabled = value; }
        public bool CmbApSzamokEnabled { set => cmbApSzamok.Enabled = value; }

        public bool ZarasSorszamModosithato
        {
            set
            {
                _zarasSorszamModosithato = value;
                OszlopokBeallitasa();
            }
        }

        /// <summary>
        /// The as cast yields null when nothing is selected.
        /// </summary>
        public string KivalasztottApSzam => cmbApSzamok.SelectedItem as string;

        public void CmsMuvetelekElrejtese() => dgvPenztargepAdatok.ContextMenuStrip = null;

        public void CmsMuvetelekEngedelyezese() => dgvPenztargepAdatok.ContextMenuStrip = cmsMuveletek;

        /// <summary>
        /// The presenter filters to the first register itself, so filling does not raise Szures.
        /// </summary>
        public void CmbApSzamFeltoltese(List<string> apSzamok)
        {
            // The handler is detached so setting DataSource and SelectedIndex below does not call
            // Szures, and it is reattached once filling is done.
            cmbApSzamok.SelectedIndexChanged -= CmbApSzamok_SelectedIndexChanged;
            // ToList gives the combo its own list, so later changes to the caller's list do not
            // alter the items shown.
            cmbApSzamok.DataSource = apSzamok.ToList();
            // An empty list selects index -1, leaving KivalasztottApSzam null.
            cmbApSzamok.SelectedIndex = apSzamok.Count > 0 ? 0 : -1;
            cmbApSzamok.SelectedIndexChanged += CmbApSzamok_SelectedIndexChanged;
        }

        public void OszlopSzelessegekBeallitasa() => dgvPenztargepAdatok.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

        public void DgvPenztargepAdatokFrissitese() => dgvPenztargepAdatok.Refresh();

        private void OszlopokBeallitasa()
        {
            foreach (DataGridViewColumn oszlop in dgvPenztargepAdatok.Columns)
            {
                // Only the ZarasSorszam column, and only while the flag is true, becomes editable;
                // with the flag false every column is read-only.
                oszlop.ReadOnly = oszlop.DataPropertyName != nameof(PenztargepAdat.ZarasSorszam) || !_zarasSorszamModosithato;
            }
        }

        private void PtgadatForm_Load(object sender, EventArgs e) => _presenter.ViewInicializalasa();

        private void PtgadatForm_FormClosed(object sender, FormClosedEventArgs e) => _foForm.FokepernyoEngedelyezese();

        private void BtnPtgadatFajlBeolvasasa_Click(object sender, EventArgs e) => _presenter.PtgadatFajlBeolvasasa();

        private void BtnEafaFajlBeolvasasa_Click(object sender, EventArgs e) => _presenter.EafaFajlBeolvasasa();

        private void BtnFeladas_Click(object sender, EventArgs e) => _presenter.Feladas();

        private void BtnBezar_Click(object sender, EventArgs e) => Close();

        private void CmbApSzamok_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips Szures when nothing is selected, for example after an empty list was loaded.
            if (KivalasztottApSzam != null) _presenter.Szures(KivalasztottApSzam);
        }

        private void TsmiZarasSorszamokFeltoltese_Click(object sender, EventArgs e) => _presenter.ZarasSorszamokFeltoltse();

        private void DgvPenztargepAdatok_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) => OszlopokBeallitasa();

        /// <summary>
        /// Raised when an edited cell value cannot be taken by the bound property; handling the
        /// event shows this warning in place of the grid's default error dialog.
        /// </summary>
        private void DgvPenztargepAdatok_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Érvénytelen érték!", "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
