/*
 * Connects the form to a presenter through ISzamlakLetolteseView: button clicks, loading and
 * closing are passed on as interface events, and the presenter drives the form back through the
 * setters (pickers, buttons, grid source, sorting, cursor, message boxes). Closing takes two
 * steps: a close by the user is cancelled and turned into BezarView, and the form only really
 * closes when the presenter calls Bezar, which sets bezarhato before Close so that FormClosing
 * lets it through.
 */
using System;
using System.Windows.Forms;
using Konverter.Caldarel.Views.Interfaces;

namespace Konverter.Caldarel.Views
{
    /// <summary>
    /// Download of invoices from the NAV Online Számla system: digest query for a period, then the
    /// data of the rows marked for download.
    /// </summary>
    public partial class SzamlakLetolteseView : Form, ISzamlakLetolteseView
    {
        /// <summary>
        /// Set only by Bezar; while false, a close started by the user is cancelled in FormClosing
        /// and handed to the presenter instead.
        /// </summary>
        private bool bezarhato;

        public SzamlakLetolteseView()
        {
            InitializeComponent();
        }

        public event EventHandler BezarView;
        public event EventHandler LetoltSzamlaKivonatok;
        public event EventHandler LetoltSzamlak;
        public event EventHandler Leallit;
        public event EventHandler BetoltView;

        public IView SzuloView { get; set; }

        public DateTime Tol { get => dtpTol.Value; set => dtpTol.Value = value; }

        public DateTime Ig { get => dtpIg.Value; set => dtpIg.Value = value; }

        /// <summary>
        /// Read from the checkbox at the moment of access; no event is raised when it changes, so
        /// the presenter sees the state only when it asks.
        /// </summary>
        public bool MindenSzamlaKivonatBetoltese => chkMinden.Checked;

        /// <summary>
        /// The grid does not generate columns automatically, so only the designer's columns appear,
        /// each bound to the source item by its DataPropertyName.
        /// </summary>
        public object DataGridViewDataSource { get => dgvSzamlaKivonatok.DataSource; set => dgvSzamlaKivonatok.DataSource = value; }

        /// <summary>
        /// Live row collection of the grid; with LetoltendoOszlopIndex the presenter can read or
        /// colour rows and find the checkbox cell without a reference to the column object.
        /// </summary>
        public DataGridViewRowCollection GridSorok => dgvSzamlaKivonatok.Rows;

        public int LetoltendoOszlopIndex => colLetoltendo.Index;

        /// <summary>
        /// The flag picks both the caption and the icon; the box is modal and owned by this form.
        /// </summary>
        public void InfoMegjelenitese(string uzenet, bool figyelmeztetes = false) =>
            MessageBox.Show(this, uzenet, figyelmeztetes ? "Figyelem!" : "Információ", MessageBoxButtons.OK,
                figyelmeztetes ? MessageBoxIcon.Warning : MessageBoxIcon.Information);

        public void HibauzenetMegjelenitese(string uzenet) => MessageBox.Show(this, uzenet, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);

        /// <summary>
        /// Guards against a call that arrives after the form has been disposed, for example when
        /// the presenter finishes work after the window was closed.
        /// </summary>
        public void CursorBeallitasa(bool varakozik)
        {
            if (!IsDisposed) Cursor = varakozik ? Cursors.WaitCursor : Cursors.Default;
        }

        public void BeallitDtpTolEnabled(bool engedelyezve) => dtpTol.Enabled = engedelyezve;
        public void BeallitDtpIgEnabled(bool engedelyezve) => dtpIg.Enabled = engedelyezve;
        public void BeallitBtnSzamlakKivonatosLekereseEnabled(bool engedelyezve) => btnLekeres.Enabled = engedelyezve;
        public void BeallitBtnSzamlakLetolteseEnabled(bool engedelyezve) => btnLetoltes.Enabled = engedelyezve;
        public void BeallitBtnTovabbEnabled(bool engedelyezve) => btnTovabb.Enabled = engedelyezve;

        /// <summary>
        /// Changes every column, including the checkbox column, in one pass.
        /// </summary>
        public void BeallitGridRendezhetoseg(bool rendezheto)
        {
            foreach (DataGridViewColumn oszlop in dgvSzamlaKivonatok.Columns)
                oszlop.SortMode = rendezheto ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            // Mono does not repaint the rows whose state and colour the presenter changed.
            dgvSzamlaKivonatok.Invalidate();
        }

        /// <summary>
        /// Disabling the form disables all of its child controls, the grid included.
        /// </summary>
        public void Letilt() => Enabled = false;

        public void Engedelyez() => Enabled = true;

        /// <summary>
        /// MdiParent is set before Show, so the window appears as a child inside the main form.
        /// </summary>
        public void Megjelenit()
        {
            MdiParent = Program.FoForm;
            Show();
        }

        public void Bezar()
        {
            bezarhato = true;
            Close();
        }

        /// <summary>
        /// Closes for any reason other than UserClosing, such as the main MDI form closing or the
        /// application exiting, pass through so that they are not blocked.
        /// </summary>
        private void SzamlakLetolteseView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bezarhato || e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            BezarView?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A checkbox cell normally commits only when the cell loses focus; committing as soon as
        /// it is dirty writes the tick to the bound item at once, so a download started right after
        /// the click sees it.
        /// </summary>
        private void DgvSzamlaKivonatok_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgvSzamlaKivonatok.IsCurrentCellDirty)
                dgvSzamlaKivonatok.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void SzamlakLetolteseView_Load(object sender, EventArgs e) => BetoltView?.Invoke(this, e);
        private void BtnLekeres_Click(object sender, EventArgs e) => LetoltSzamlaKivonatok?.Invoke(this, e);
        private void BtnLetoltes_Click(object sender, EventArgs e) => LetoltSzamlak?.Invoke(this, e);
        private void BtnLeallit_Click(object sender, EventArgs e) => Leallit?.Invoke(this, e);
        /// <summary>
        /// Continuing raises the same event as closing by the user, so the presenter handles both
        /// the same way.
        /// </summary>
        private void BtnTovabb_Click(object sender, EventArgs e) => BezarView?.Invoke(this, e);
    }
}
