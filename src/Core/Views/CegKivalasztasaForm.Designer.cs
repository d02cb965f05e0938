namespace Konverter.Core.Views
{
    partial class CegKivalasztasaForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvCegek;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNev;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdoszam;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colNav;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colOpg;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colBejovo;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colKimeno;
        private System.Windows.Forms.Button btnAutomataLetoltes;
        private System.Windows.Forms.Button btnBelepes;
        private System.Windows.Forms.Button btnKilepes;
        private System.Windows.Forms.ContextMenuStrip cmsAutomataLetoltes;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpgBe;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpgKi;
        private System.Windows.Forms.ToolStripMenuItem tsmiBejovoBe;
        private System.Windows.Forms.ToolStripMenuItem tsmiBejovoKi;
        private System.Windows.Forms.ToolStripMenuItem tsmiKimenoBe;
        private System.Windows.Forms.ToolStripMenuItem tsmiKimenoKi;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvCegek = new System.Windows.Forms.DataGridView();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNev = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdoszam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNav = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colOpg = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colBejovo = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colKimeno = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnAutomataLetoltes = new System.Windows.Forms.Button();
            this.btnBelepes = new System.Windows.Forms.Button();
            this.btnKilepes = new System.Windows.Forms.Button();
            this.cmsAutomataLetoltes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOpgBe = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpgKi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBejovoBe = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBejovoKi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKimenoBe = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKimenoKi = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCegek)).BeginInit();
            this.cmsAutomataLetoltes.SuspendLayout();
            this.SuspendLayout();
            //
            // dgvCegek
            //
            this.dgvCegek.AllowUserToAddRows = false;
            this.dgvCegek.AllowUserToDeleteRows = false;
            this.dgvCegek.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvCegek.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colId, this.colNev, this.colAdoszam, this.colNav, this.colOpg, this.colBejovo, this.colKimeno});
            this.dgvCegek.ContextMenuStrip = this.cmsAutomataLetoltes;
            this.dgvCegek.Location = new System.Drawing.Point(12, 12);
            this.dgvCegek.Name = "dgvCegek";
            this.dgvCegek.ReadOnly = true;
            this.dgvCegek.RowHeadersVisible = false;
            this.dgvCegek.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCegek.Size = new System.Drawing.Size(860, 400);
            this.dgvCegek.TabIndex = 0;
            this.dgvCegek.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvCegek_CellContentClick);
            this.dgvCegek.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvCegek_CellDoubleClick);
            this.dgvCegek.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DgvCegek_KeyDown);
            //
            // columns
            //
            this.colId.DataPropertyName = "Id";
            this.colId.HeaderText = "Kód";
            this.colId.Name = "colId";
            this.colId.Width = 60;
            this.colNev.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colNev.DataPropertyName = "Nev";
            this.colNev.HeaderText = "Név";
            this.colNev.Name = "colNev";
            this.colAdoszam.DataPropertyName = "Adoszam";
            this.colAdoszam.HeaderText = "Adószám";
            this.colAdoszam.Name = "colAdoszam";
            this.colNav.DataPropertyName = "KommunikacioNavRendszerrel";
            this.colNav.HeaderText = "NAV kommunikáció";
            this.colNav.Name = "colNav";
            this.colNav.Width = 90;
            this.colOpg.DataPropertyName = "AutomataPenztargepAdatLetoltes";
            this.colOpg.HeaderText = "Pénztárgép adatok automatikus letöltése";
            this.colOpg.Name = "colOpg";
            this.colOpg.Width = 110;
            this.colBejovo.DataPropertyName = "AutomataBejovoSzamlaLetoltes";
            this.colBejovo.HeaderText = "Bejövő számlák automatikus letöltése";
            this.colBejovo.Name = "colBejovo";
            this.colBejovo.Width = 110;
            this.colKimeno.DataPropertyName = "AutomataKimenoSzamlaLetoltes";
            this.colKimeno.HeaderText = "Kimenő számlák automatikus letöltése";
            this.colKimeno.Name = "colKimeno";
            this.colKimeno.Width = 110;
            //
            // cmsAutomataLetoltes
            //
            this.cmsAutomataLetoltes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpgBe, this.tsmiOpgKi, this.tsmiBejovoBe, this.tsmiBejovoKi, this.tsmiKimenoBe, this.tsmiKimenoKi});
            this.cmsAutomataLetoltes.Name = "cmsAutomataLetoltes";
            this.tsmiOpgBe.Text = "Pénztárgép adatok automatikus letöltésének bekapcsolása";
            this.tsmiOpgBe.Click += new System.EventHandler(this.TsmiOpgBe_Click);
            this.tsmiOpgKi.Text = "Pénztárgép adatok automatikus letöltésének kikapcsolása";
            this.tsmiOpgKi.Click += new System.EventHandler(this.TsmiOpgKi_Click);
            this.tsmiBejovoBe.Text = "Bejövő számlák automatikus letöltésének bekapcsolása";
            this.tsmiBejovoBe.Click += new System.EventHandler(this.TsmiBejovoBe_Click);
            this.tsmiBejovoKi.Text = "Bejövő számlák automatikus letöltésének kikapcsolása";
            this.tsmiBejovoKi.Click += new System.EventHandler(this.TsmiBejovoKi_Click);
            this.tsmiKimenoBe.Text = "Kimenő számlák automatikus letöltésének bekapcsolása";
            this.tsmiKimenoBe.Click += new System.EventHandler(this.TsmiKimenoBe_Click);
            this.tsmiKimenoKi.Text = "Kimenő számlák automatikus letöltésének kikapcsolása";
            this.tsmiKimenoKi.Click += new System.EventHandler(this.TsmiKimenoKi_Click);
            //
            // buttons
            //
            this.btnAutomataLetoltes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnAutomataLetoltes.Location = new System.Drawing.Point(12, 422);
            this.btnAutomataLetoltes.Name = "btnAutomataLetoltes";
            this.btnAutomataLetoltes.Size = new System.Drawing.Size(180, 28);
            this.btnAutomataLetoltes.TabIndex = 1;
            this.btnAutomataLetoltes.Text = "Automatikus letöltés ▼";
            this.btnAutomataLetoltes.Click += new System.EventHandler(this.BtnAutomataLetoltes_Click);
            this.btnBelepes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnBelepes.Location = new System.Drawing.Point(666, 422);
            this.btnBelepes.Name = "btnBelepes";
            this.btnBelepes.Size = new System.Drawing.Size(100, 28);
            this.btnBelepes.TabIndex = 2;
            this.btnBelepes.Text = "Belépés";
            this.btnBelepes.Click += new System.EventHandler(this.BtnBelepes_Click);
            this.btnKilepes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnKilepes.Location = new System.Drawing.Point(772, 422);
            this.btnKilepes.Name = "btnKilepes";
            this.btnKilepes.Size = new System.Drawing.Size(100, 28);
            this.btnKilepes.TabIndex = 3;
            this.btnKilepes.Text = "Kilépés";
            this.btnKilepes.Click += new System.EventHandler(this.BtnKilepes_Click);
            //
            // CegKivalasztasaForm
            //
            this.CancelButton = this.btnKilepes;
            this.ClientSize = new System.Drawing.Size(884, 461);
            this.Controls.Add(this.dgvCegek);
            this.Controls.Add(this.btnAutomataLetoltes);
            this.Controls.Add(this.btnBelepes);
            this.Controls.Add(this.btnKilepes);
            this.MinimizeBox = false;
            this.Name = "CegKivalasztasaForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cég kiválasztása";
            this.Load += new System.EventHandler(this.CegKivalasztasaForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCegek)).EndInit();
            this.cmsAutomataLetoltes.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
