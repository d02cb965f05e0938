namespace Konverter.Opf.View
{
    partial class PenztargepAdatokLekereseView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlFelso = new System.Windows.Forms.FlowLayoutPanel();
            this.btnPenztargepekLekerese = new System.Windows.Forms.Button();
            this.btnNaploallomanyokLetoltese = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnTovabb = new System.Windows.Forms.Button();
            this.btnBezar = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPenztargepek = new System.Windows.Forms.TabPage();
            this.dgvPenztargepek = new System.Windows.Forms.DataGridView();
            this.colPgApSzam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "ApSzam", HeaderText = "AP szám", Width = 110 };
            this.colPgUtolsoKommunikacio = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "UtolsoKommunikacio", HeaderText = "Utolsó kommunikáció", Width = 140 };
            this.colPgUtolsoFajlDatuma = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "UtolsoFajlDatuma", HeaderText = "Utolsó fájl dátuma", Width = 140 };
            this.colPgElsoElerhetoAllomanySorszama = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "ElsoElerhetoAllomanySorszama", HeaderText = "Első fájl sorszáma", Width = 120 };
            this.colPgUtolsoElerhetoAllomanySorszama = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "UtolsoElerhetoAllomanySorszama", HeaderText = "Utolsó fájl sorszáma", Width = 120 };
            this.tabNaploallomanyok = new System.Windows.Forms.TabPage();
            this.dgvNaploallomanyok = new System.Windows.Forms.DataGridView();
            this.colNaApSzam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "ApSzam", HeaderText = "AP szám" };
            this.colNaMegnevezes = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Megnevezes", HeaderText = "Megnevezés", Width = 200 };
            this.colNaEllenorzesEredmenye = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "EllenorzesEredmenye", HeaderText = "Ellenőrzés" };
            this.colNaHibas = new System.Windows.Forms.DataGridViewCheckBoxColumn { DataPropertyName = "Hibas", HeaderText = "Hibás" };
            this.tabBizonylatok = new System.Windows.Forms.TabPage();
            this.dgvBizonylatok = new System.Windows.Forms.DataGridView();
            this.colBiTipus = new System.Windows.Forms.DataGridViewTextBoxColumn { Tag = "Tipus", HeaderText = "Típus", Width = 160, SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable };
            this.colBiIdopont = new System.Windows.Forms.DataGridViewTextBoxColumn { Tag = "Idopont", HeaderText = "Időpont", Width = 140, SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable };
            this.colBiAllomany = new System.Windows.Forms.DataGridViewTextBoxColumn { Tag = "Allomany", HeaderText = "Állomány", SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable };
            this.cmsNaploallomanyok = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsBizonylatok = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiKijeloltNaploallomanyokMentese = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOsszesNaploallomanyMentese = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBizonylatokNaploallomanyainakMentese = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlFelso.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPenztargepek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPenztargepek)).BeginInit();
            this.tabNaploallomanyok.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNaploallomanyok)).BeginInit();
            this.tabBizonylatok.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBizonylatok)).BeginInit();
            this.cmsNaploallomanyok.SuspendLayout();
            this.cmsBizonylatok.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFelso
            // 
            this.pnlFelso.Controls.Add(this.btnPenztargepekLekerese);
            this.pnlFelso.Controls.Add(this.btnNaploallomanyokLetoltese);
            this.pnlFelso.Controls.Add(this.btnImport);
            this.pnlFelso.Controls.Add(this.btnTovabb);
            this.pnlFelso.Controls.Add(this.btnBezar);
            this.pnlFelso.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFelso.Location = new System.Drawing.Point(0, 0);
            this.pnlFelso.Name = "pnlFelso";
            this.pnlFelso.Padding = new System.Windows.Forms.Padding(3);
            this.pnlFelso.Size = new System.Drawing.Size(1084, 38);
            this.pnlFelso.TabIndex = 0;
            // 
            // btnPenztargepekLekerese
            // 
            this.btnPenztargepekLekerese.AutoSize = true;
            this.btnPenztargepekLekerese.Name = "btnPenztargepekLekerese";
            this.btnPenztargepekLekerese.Size = new System.Drawing.Size(120, 28);
            this.btnPenztargepekLekerese.TabIndex = 0;
            this.btnPenztargepekLekerese.Text = "Pénztárgépek lekérdezése";
            this.btnPenztargepekLekerese.UseVisualStyleBackColor = true;
            this.btnPenztargepekLekerese.Click += new System.EventHandler(this.BtnPenztargepekLekerese_Click);
            // 
            // btnNaploallomanyokLetoltese
            // 
            this.btnNaploallomanyokLetoltese.AutoSize = true;
            this.btnNaploallomanyokLetoltese.Name = "btnNaploallomanyokLetoltese";
            this.btnNaploallomanyokLetoltese.Size = new System.Drawing.Size(120, 28);
            this.btnNaploallomanyokLetoltese.TabIndex = 1;
            this.btnNaploallomanyokLetoltese.Text = "Napló állományok letöltése";
            this.btnNaploallomanyokLetoltese.UseVisualStyleBackColor = true;
            this.btnNaploallomanyokLetoltese.Click += new System.EventHandler(this.BtnNaploallomanyokLetoltese_Click);
            // 
            // btnImport
            // 
            this.btnImport.AutoSize = true;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(120, 28);
            this.btnImport.TabIndex = 2;
            this.btnImport.Text = "Napló állományok beolvasása fájlból";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.BtnImport_Click);
            // 
            // btnTovabb
            // 
            this.btnTovabb.AutoSize = true;
            this.btnTovabb.Name = "btnTovabb";
            this.btnTovabb.Size = new System.Drawing.Size(120, 28);
            this.btnTovabb.TabIndex = 3;
            this.btnTovabb.Text = "Tovább";
            this.btnTovabb.UseVisualStyleBackColor = true;
            this.btnTovabb.Click += new System.EventHandler(this.BtnTovabb_Click);
            // 
            // btnBezar
            // 
            this.btnBezar.AutoSize = true;
            this.btnBezar.Name = "btnBezar";
            this.btnBezar.Size = new System.Drawing.Size(120, 28);
            this.btnBezar.TabIndex = 4;
            this.btnBezar.Text = "Bezár";
            this.btnBezar.UseVisualStyleBackColor = true;
            this.btnBezar.Click += new System.EventHandler(this.BtnBezar_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPenztargepek);
            this.tabControl.Controls.Add(this.tabNaploallomanyok);
            this.tabControl.Controls.Add(this.tabBizonylatok);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 38);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1084, 523);
            this.tabControl.TabIndex = 1;
            // 
            // tabPenztargepek
            // 
            this.tabPenztargepek.Controls.Add(this.dgvPenztargepek);
            this.tabPenztargepek.Name = "tabPenztargepek";
            this.tabPenztargepek.Padding = new System.Windows.Forms.Padding(3);
            this.tabPenztargepek.Size = new System.Drawing.Size(1076, 494);
            this.tabPenztargepek.TabIndex = 0;
            this.tabPenztargepek.Text = "Pénztárgépek";
            this.tabPenztargepek.UseVisualStyleBackColor = true;
            // 
            // dgvPenztargepek
            // 
            this.dgvPenztargepek.AllowUserToAddRows = false;
            this.dgvPenztargepek.AutoGenerateColumns = false;
            this.dgvPenztargepek.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.colPgApSzam, this.colPgUtolsoKommunikacio, this.colPgUtolsoFajlDatuma, this.colPgElsoElerhetoAllomanySorszama, this.colPgUtolsoElerhetoAllomanySorszama});
            this.dgvPenztargepek.AllowUserToDeleteRows = false;
            this.dgvPenztargepek.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvPenztargepek.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPenztargepek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPenztargepek.Name = "dgvPenztargepek";
            this.dgvPenztargepek.ReadOnly = true;
            this.dgvPenztargepek.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPenztargepek.Size = new System.Drawing.Size(1070, 488);
            this.dgvPenztargepek.TabIndex = 0;
            // 
            // tabNaploallomanyok
            // 
            this.tabNaploallomanyok.Controls.Add(this.dgvNaploallomanyok);
            this.tabNaploallomanyok.Name = "tabNaploallomanyok";
            this.tabNaploallomanyok.Padding = new System.Windows.Forms.Padding(3);
            this.tabNaploallomanyok.Size = new System.Drawing.Size(1076, 494);
            this.tabNaploallomanyok.TabIndex = 1;
            this.tabNaploallomanyok.Text = "Napló állományok";
            this.tabNaploallomanyok.UseVisualStyleBackColor = true;
            // 
            // dgvNaploallomanyok
            // 
            this.dgvNaploallomanyok.AllowUserToAddRows = false;
            this.dgvNaploallomanyok.AutoGenerateColumns = false;
            this.dgvNaploallomanyok.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.colNaApSzam, this.colNaMegnevezes, this.colNaEllenorzesEredmenye, this.colNaHibas});
            this.dgvNaploallomanyok.AllowUserToDeleteRows = false;
            this.dgvNaploallomanyok.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvNaploallomanyok.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNaploallomanyok.ContextMenuStrip = this.cmsNaploallomanyok;
            this.dgvNaploallomanyok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNaploallomanyok.Name = "dgvNaploallomanyok";
            this.dgvNaploallomanyok.ReadOnly = true;
            this.dgvNaploallomanyok.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNaploallomanyok.Size = new System.Drawing.Size(1070, 488);
            this.dgvNaploallomanyok.TabIndex = 0;
            // 
            // tabBizonylatok
            // 
            this.tabBizonylatok.Controls.Add(this.dgvBizonylatok);
            this.tabBizonylatok.Name = "tabBizonylatok";
            this.tabBizonylatok.Padding = new System.Windows.Forms.Padding(3);
            this.tabBizonylatok.Size = new System.Drawing.Size(1076, 494);
            this.tabBizonylatok.TabIndex = 2;
            this.tabBizonylatok.Text = "Bizonylatok";
            this.tabBizonylatok.UseVisualStyleBackColor = true;
            // 
            // dgvBizonylatok
            // 
            this.dgvBizonylatok.AllowUserToAddRows = false;
            this.dgvBizonylatok.AutoGenerateColumns = false;
            this.dgvBizonylatok.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.colBiTipus, this.colBiIdopont, this.colBiAllomany});
            this.dgvBizonylatok.AllowUserToDeleteRows = false;
            this.dgvBizonylatok.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvBizonylatok.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBizonylatok.ContextMenuStrip = this.cmsBizonylatok;
            this.dgvBizonylatok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBizonylatok.Name = "dgvBizonylatok";
            this.dgvBizonylatok.ReadOnly = true;
            this.dgvBizonylatok.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBizonylatok.Size = new System.Drawing.Size(1070, 488);
            this.dgvBizonylatok.TabIndex = 0;
            // 
            // cmsNaploallomanyok
            // 
            this.cmsNaploallomanyok.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiKijeloltNaploallomanyokMentese,
            this.tsmiOsszesNaploallomanyMentese});
            this.cmsNaploallomanyok.Name = "cmsNaploallomanyok";
            this.cmsNaploallomanyok.Size = new System.Drawing.Size(360, 48);
            // 
            // cmsBizonylatok
            // 
            this.cmsBizonylatok.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBizonylatokNaploallomanyainakMentese});
            this.cmsBizonylatok.Name = "cmsBizonylatok";
            this.cmsBizonylatok.Size = new System.Drawing.Size(360, 26);
            // 
            // tsmiKijeloltNaploallomanyokMentese
            // 
            this.tsmiKijeloltNaploallomanyokMentese.Name = "tsmiKijeloltNaploallomanyokMentese";
            this.tsmiKijeloltNaploallomanyokMentese.Size = new System.Drawing.Size(359, 22);
            this.tsmiKijeloltNaploallomanyokMentese.Text = "Kijelölt állományok mentése XML-be";
            this.tsmiKijeloltNaploallomanyokMentese.Click += new System.EventHandler(this.TsmiKijeloltNaploallomanyokMentese_Click);
            // 
            // tsmiOsszesNaploallomanyMentese
            // 
            this.tsmiOsszesNaploallomanyMentese.Name = "tsmiOsszesNaploallomanyMentese";
            this.tsmiOsszesNaploallomanyMentese.Size = new System.Drawing.Size(359, 22);
            this.tsmiOsszesNaploallomanyMentese.Text = "Összes állomány mentése XML-be";
            this.tsmiOsszesNaploallomanyMentese.Click += new System.EventHandler(this.TsmiOsszesNaploallomanyMentese_Click);
            // 
            // tsmiBizonylatokNaploallomanyainakMentese
            // 
            this.tsmiBizonylatokNaploallomanyainakMentese.Name = "tsmiBizonylatokNaploallomanyainakMentese";
            this.tsmiBizonylatokNaploallomanyainakMentese.Size = new System.Drawing.Size(359, 22);
            this.tsmiBizonylatokNaploallomanyainakMentese.Text = "Kijelölt bizonylatok állományainak mentése XML-be";
            this.tsmiBizonylatokNaploallomanyainakMentese.Click += new System.EventHandler(this.TsmiBizonylatokNaploallomanyainakMentese_Click);
            // 
            // PenztargepAdatokLekereseView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1084, 561);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.pnlFelso);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PenztargepAdatokLekereseView";
            this.Text = "Pénztárgép adatok lekérdezése";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PenztargepAdatokLekereseView_FormClosing);
            this.pnlFelso.ResumeLayout(false);
            this.pnlFelso.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPenztargepek.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPenztargepek)).EndInit();
            this.tabNaploallomanyok.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNaploallomanyok)).EndInit();
            this.tabBizonylatok.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBizonylatok)).EndInit();
            this.cmsNaploallomanyok.ResumeLayout(false);
            this.cmsBizonylatok.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel pnlFelso;
        private System.Windows.Forms.Button btnPenztargepekLekerese;
        private System.Windows.Forms.Button btnNaploallomanyokLetoltese;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnTovabb;
        private System.Windows.Forms.Button btnBezar;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPenztargepek;
        private System.Windows.Forms.DataGridView dgvPenztargepek;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPgApSzam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPgUtolsoKommunikacio;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPgUtolsoFajlDatuma;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPgElsoElerhetoAllomanySorszama;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPgUtolsoElerhetoAllomanySorszama;
        private System.Windows.Forms.TabPage tabNaploallomanyok;
        private System.Windows.Forms.DataGridView dgvNaploallomanyok;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNaApSzam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNaMegnevezes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNaEllenorzesEredmenye;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colNaHibas;
        private System.Windows.Forms.TabPage tabBizonylatok;
        private System.Windows.Forms.DataGridView dgvBizonylatok;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBiTipus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBiIdopont;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBiAllomany;
        private System.Windows.Forms.ContextMenuStrip cmsNaploallomanyok;
        private System.Windows.Forms.ContextMenuStrip cmsBizonylatok;
        private System.Windows.Forms.ToolStripMenuItem tsmiKijeloltNaploallomanyokMentese;
        private System.Windows.Forms.ToolStripMenuItem tsmiOsszesNaploallomanyMentese;
        private System.Windows.Forms.ToolStripMenuItem tsmiBizonylatokNaploallomanyainakMentese;
    }
}
