/*
 * A form for entering a new partner code: code and name are read and written, the address and tax
 * identifiers are write-only and shown read-only, and Mentés raises Ment for the subscriber.
 * Closing is routed through the subscriber: a user close is cancelled and reported as BezarView,
 * and only Bezar actually closes the form.
 */
using System;
using System.Windows.Forms;
using Konverter.Caldarel.Views.Interfaces;

namespace Konverter.Caldarel.Views
{
    /// <summary>
    /// Registers the invoice's partner under a new partner code.
    /// </summary>
    public partial class RogzitesUjPartnerkentView : Form, IRogzitesUjPartnerkentView
    {
        /// <summary>
        /// Set only by Bezar; lets the next FormClosing pass instead of being cancelled.
        /// </summary>
        private bool bezarhato;

        public RogzitesUjPartnerkentView()
        {
            InitializeComponent();
        }

        public event EventHandler BezarView;
        public event EventHandler Ment;

        public IView SzuloView { get; set; }

        public string PartnerKod { get => tbxPartnerKod.Text; set => tbxPartnerKod.Text = value; }
        public string Nev { get => tbxNev.Text; set => tbxNev.Text = value; }
        public string Cim { set => tbxCim.Text = value; }
        public string Adoszam { set => tbxAdoszam.Text = value; }
        public string KozossegiAdoszam { set => tbxKozossegiAdoszam.Text = value; }
        public string HarmadikOrszagbeliAdoazonosito { set => tbxHarmadikOrszagbeliAdoazonosito.Text = value; }

        public void InfoMegjelenitese(string uzenet, bool figyelmeztetes = false) =>
            MessageBox.Show(this, uzenet, figyelmeztetes ? "Figyelem!" : "Információ", MessageBoxButtons.OK,
                figyelmeztetes ? MessageBoxIcon.Warning : MessageBoxIcon.Information);

        /// <summary>
        /// True makes the name box editable, false makes it read-only.
        /// </summary>
        public void BeallitNevEnabled(bool allapot) => tbxNev.ReadOnly = !allapot;

        public void Letilt() => Enabled = false;

        public void Engedelyez() => Enabled = true;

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
        /// Closes with any reason other than UserClosing, such as an application exit, pass through
        /// unchanged; a user close before Bezar is cancelled and reported as BezarView, the same
        /// event the Mégse button raises.
        /// </summary>
        private void RogzitesUjPartnerkentView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bezarhato || e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            BezarView?.Invoke(this, EventArgs.Empty);
        }

        private void BtnMentes_Click(object sender, EventArgs e) => Ment?.Invoke(this, e);
        private void BtnMegse_Click(object sender, EventArgs e) => BezarView?.Invoke(this, e);
    }
}
