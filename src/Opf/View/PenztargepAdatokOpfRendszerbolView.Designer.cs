namespace Konverter.Opf.View
{
    partial class PenztargepAdatokOpfRendszerbolView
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
            this.lblTol = new System.Windows.Forms.Label();
            this.dtpTol = new System.Windows.Forms.DateTimePicker();
            this.lblIg = new System.Windows.Forms.Label();
            this.dtpIg = new System.Windows.Forms.DateTimePicker();
            this.btnBetoltes = new System.Windows.Forms.Button();
            this.btnLekerdezes = new System.Windows.Forms.Button();
            this.btnFeladas = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnBezar = new System.Windows.Forms.Button();
            this.chkTesztKornyezet = new System.Windows.Forms.CheckBox();
            this.dgvPenztargepAdatok = new System.Windows.Forms.DataGridView();
            this.colKihagyva = new System.Windows.Forms.DataGridViewCheckBoxColumn { DataPropertyName = "Kihagyva", HeaderText = "Kihagy" };
            this.colApSzam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "ApSzam", HeaderText = "AP szám" };
            this.colZarasSorszam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "ZarasSorszam", HeaderText = "Zárás" };
            this.colDatum = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Datum", HeaderText = "Dátum" };
            this.colNapiForgalom = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "NapiForgalom", HeaderText = "Napi forgalom" };
            this.colBevetel05 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Bevetel05", HeaderText = "Bevétel 5%" };
            this.colBevetel18 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Bevetel18", HeaderText = "Bevétel 18%" };
            this.colBevetel27 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Bevetel27", HeaderText = "Bevétel 27%" };
            this.colBevetelAjt = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "BevetelAjt", HeaderText = "Bevétel AJT" };
            this.colBevetelTam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "BevetelTam", HeaderText = "Bevétel TAM" };
            this.colBevetelNapilap = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "BevetelNapilap", HeaderText = "Bevétel napilap" };
            this.colKeszpenz = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Keszpenz", HeaderText = "Készpénz" };
            this.colKerekites = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Kerekites", HeaderText = "Kerekítés" };
            this.colBankkartya = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Bankkartya", HeaderText = "Bankkártya" };
            this.colAjandekutalvany = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Ajandekutalvany", HeaderText = "Ajándékutalvány" };
            this.colSzepKaryta = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "SzepKaryta", HeaderText = "SZÉP kártya" };
            this.colHusegkartya = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Husegkartya", HeaderText = "Hűségkártya" };
            this.colSmartcard = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Smartcard", HeaderText = "Smartcard" };
            this.colGongyolegjegy = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Gongyolegjegy", HeaderText = "Göngyölegjegy" };
            this.colKupon = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Kupon", HeaderText = "Kupon" };
            this.colEgyeb = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Egyeb", HeaderText = "Egyéb" };
            this.colValuta = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Valuta", HeaderText = "Valuta" };
            this.colVisszaruGongyolegSztorno05 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "VisszaruGongyolegSztorno05", HeaderText = "Visszáru/sztornó 5%" };
            this.colVisszaruGongyolegSztorno18 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "VisszaruGongyolegSztorno18", HeaderText = "Visszáru/sztornó 18%" };
            this.colVisszaruGongyolegSztorno27 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "VisszaruGongyolegSztorno27", HeaderText = "Visszáru/sztornó 27%" };
            this.colVisszaruGongyolegSztornoAjt = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "VisszaruGongyolegSztornoAjt", HeaderText = "Visszáru/sztornó AJT" };
            this.colVisszaruGongyolegSztornoTam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "VisszaruGongyolegSztornoTam", HeaderText = "Visszáru/sztornó TAM" };
            this.colKorrekcio05 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Korrekcio05", HeaderText = "Korrekció 5%" };
            this.colKorrekcio18 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Korrekcio18", HeaderText = "Korrekció 18%" };
            this.colKorrekcio27 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Korrekcio27", HeaderText = "Korrekció 27%" };
            this.colKorrekcioAjt = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "KorrekcioAjt", HeaderText = "Korrekció AJT" };
            this.colKorrekcioTam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "KorrekcioTam", HeaderText = "Korrekció TAM" };
            this.cmsMuveletek = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiKihagyas = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFeladasraJeloles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTamNapilap = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlFelso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPenztargepAdatok)).BeginInit();
            this.cmsMuveletek.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFelso
            // 
            this.pnlFelso.Controls.Add(this.lblTol);
            this.pnlFelso.Controls.Add(this.dtpTol);
            this.pnlFelso.Controls.Add(this.lblIg);
            this.pnlFelso.Controls.Add(this.dtpIg);
            this.pnlFelso.Controls.Add(this.btnBetoltes);
            this.pnlFelso.Controls.Add(this.btnLekerdezes);
            this.pnlFelso.Controls.Add(this.chkTesztKornyezet);
            this.pnlFelso.Controls.Add(this.btnFeladas);
            this.pnlFelso.Controls.Add(this.btnExport);
            this.pnlFelso.Controls.Add(this.btnBezar);
            this.pnlFelso.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFelso.Location = new System.Drawing.Point(0, 0);
            this.pnlFelso.Name = "pnlFelso";
            this.pnlFelso.Padding = new System.Windows.Forms.Padding(3);
            this.pnlFelso.Size = new System.Drawing.Size(1084, 38);
            this.pnlFelso.TabIndex = 0;
            // 
            // lblTol
            // 
            this.lblTol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTol.AutoSize = true;
            this.lblTol.Name = "lblTol";
            this.lblTol.TabIndex = 0;
            this.lblTol.Text = "Időszak:";
            // 
            // dtpTol
            // 
            this.dtpTol.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTol.Name = "dtpTol";
            this.dtpTol.Size = new System.Drawing.Size(110, 22);
            this.dtpTol.TabIndex = 1;
            // 
            // lblIg
            // 
            this.lblIg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIg.AutoSize = true;
            this.lblIg.Name = "lblIg";
            this.lblIg.TabIndex = 2;
            this.lblIg.Text = "-";
            // 
            // dtpIg
            // 
            this.dtpIg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpIg.Name = "dtpIg";
            this.dtpIg.Size = new System.Drawing.Size(110, 22);
            this.dtpIg.TabIndex = 3;
            // 
            // btnBetoltes
            // 
            this.btnBetoltes.AutoSize = true;
            this.btnBetoltes.Name = "btnBetoltes";
            this.btnBetoltes.Size = new System.Drawing.Size(120, 28);
            this.btnBetoltes.TabIndex = 4;
            this.btnBetoltes.Text = "Betöltés";
            this.btnBetoltes.UseVisualStyleBackColor = true;
            this.btnBetoltes.Click += new System.EventHandler(this.BtnBetoltes_Click);
            // 
            // btnLekerdezes
            // 
            this.btnLekerdezes.AutoSize = true;
            this.btnLekerdezes.Name = "btnLekerdezes";
            this.btnLekerdezes.Size = new System.Drawing.Size(120, 28);
            this.btnLekerdezes.TabIndex = 5;
            this.btnLekerdezes.Text = "Adatok lekérdezése a NAV-tól";
            this.btnLekerdezes.UseVisualStyleBackColor = true;
            this.btnLekerdezes.Click += new System.EventHandler(this.BtnLekerdezes_Click);
            // 
            // btnFeladas
            // 
            this.btnFeladas.AutoSize = true;
            this.btnFeladas.Name = "btnFeladas";
            this.btnFeladas.Size = new System.Drawing.Size(120, 28);
            this.btnFeladas.TabIndex = 6;
            this.btnFeladas.Text = "Feladás";
            this.btnFeladas.UseVisualStyleBackColor = true;
            this.btnFeladas.Click += new System.EventHandler(this.BtnFeladas_Click);
            // 
            // btnExport
            // 
            this.btnExport.AutoSize = true;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(120, 28);
            this.btnExport.TabIndex = 7;
            this.btnExport.Text = "Export CSV-be";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.BtnExport_Click);
            // 
            // btnBezar
            // 
            this.btnBezar.AutoSize = true;
            this.btnBezar.Name = "btnBezar";
            this.btnBezar.Size = new System.Drawing.Size(120, 28);
            this.btnBezar.TabIndex = 8;
            this.btnBezar.Text = "Bezár";
            this.btnBezar.UseVisualStyleBackColor = true;
            this.btnBezar.Click += new System.EventHandler(this.BtnBezar_Click);
            // 
            // chkTesztKornyezet
            // 
            this.chkTesztKornyezet.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkTesztKornyezet.AutoSize = true;
            this.chkTesztKornyezet.Name = "chkTesztKornyezet";
            this.chkTesztKornyezet.TabIndex = 9;
            this.chkTesztKornyezet.Text = "Csatlakozás NAV teszt környezethez";
            this.chkTesztKornyezet.UseVisualStyleBackColor = true;
            // 
            // dgvPenztargepAdatok
            // 
            this.dgvPenztargepAdatok.AllowUserToAddRows = false;
            this.dgvPenztargepAdatok.AutoGenerateColumns = false;
            this.dgvPenztargepAdatok.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.colKihagyva, this.colApSzam, this.colZarasSorszam, this.colDatum, this.colNapiForgalom, this.colBevetel05, this.colBevetel18, this.colBevetel27, this.colBevetelAjt, this.colBevetelTam, this.colBevetelNapilap, this.colKeszpenz, this.colKerekites, this.colBankkartya, this.colAjandekutalvany, this.colSzepKaryta, this.colHusegkartya, this.colSmartcard, this.colGongyolegjegy, this.colKupon, this.colEgyeb, this.colValuta, this.colVisszaruGongyolegSztorno05, this.colVisszaruGongyolegSztorno18, this.colVisszaruGongyolegSztorno27, this.colVisszaruGongyolegSztornoAjt, this.colVisszaruGongyolegSztornoTam, this.colKorrekcio05, this.colKorrekcio18, this.colKorrekcio27, this.colKorrekcioAjt, this.colKorrekcioTam});
            this.dgvPenztargepAdatok.AllowUserToDeleteRows = false;
            this.dgvPenztargepAdatok.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPenztargepAdatok.ContextMenuStrip = this.cmsMuveletek;
            this.dgvPenztargepAdatok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPenztargepAdatok.Location = new System.Drawing.Point(0, 38);
            this.dgvPenztargepAdatok.Name = "dgvPenztargepAdatok";
            this.dgvPenztargepAdatok.Size = new System.Drawing.Size(1084, 523);
            this.dgvPenztargepAdatok.TabIndex = 1;
            this.dgvPenztargepAdatok.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvPenztargepAdatok_CellEndEdit);
            this.dgvPenztargepAdatok.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DgvPenztargepAdatok_DataBindingComplete);
            this.dgvPenztargepAdatok.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DgvPenztargepAdatok_DataError);
            // 
            // cmsMuveletek
            // 
            this.cmsMuveletek.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiKihagyas,
            this.tsmiFeladasraJeloles,
            this.tsmiTamNapilap});
            this.cmsMuveletek.Name = "cmsMuveletek";
            this.cmsMuveletek.Size = new System.Drawing.Size(331, 70);
            // 
            // tsmiKihagyas
            // 
            this.tsmiKihagyas.Name = "tsmiKihagyas";
            this.tsmiKihagyas.Size = new System.Drawing.Size(330, 22);
            this.tsmiKihagyas.Text = "Kijelölt tételek kihagyása a feladásból";
            this.tsmiKihagyas.Click += new System.EventHandler(this.TsmiKihagyas_Click);
            // 
            // tsmiFeladasraJeloles
            // 
            this.tsmiFeladasraJeloles.Name = "tsmiFeladasraJeloles";
            this.tsmiFeladasraJeloles.Size = new System.Drawing.Size(330, 22);
            this.tsmiFeladasraJeloles.Text = "Kijelölt tételek feladásra jelölése";
            this.tsmiFeladasraJeloles.Click += new System.EventHandler(this.TsmiFeladasraJeloles_Click);
            // 
            // tsmiTamNapilap
            // 
            this.tsmiTamNapilap.Name = "tsmiTamNapilap";
            this.tsmiTamNapilap.Size = new System.Drawing.Size(330, 22);
            this.tsmiTamNapilap.Text = "Kijelölt tételek TAM forgalma napilap forgalom";
            this.tsmiTamNapilap.Click += new System.EventHandler(this.TsmiTamNapilap_Click);
            // 
            // PenztargepAdatokOpfRendszerbolView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1084, 561);
            this.Controls.Add(this.dgvPenztargepAdatok);
            this.Controls.Add(this.pnlFelso);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PenztargepAdatokOpfRendszerbolView";
            this.Text = "Pénztárgép adatok az online pénztárgép rendszerből";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PenztargepAdatokOpfRendszerbolView_FormClosing);
            this.pnlFelso.ResumeLayout(false);
            this.pnlFelso.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPenztargepAdatok)).EndInit();
            this.cmsMuveletek.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel pnlFelso;
        private System.Windows.Forms.Label lblTol;
        private System.Windows.Forms.DateTimePicker dtpTol;
        private System.Windows.Forms.Label lblIg;
        private System.Windows.Forms.DateTimePicker dtpIg;
        private System.Windows.Forms.Button btnBetoltes;
        private System.Windows.Forms.Button btnLekerdezes;
        private System.Windows.Forms.Button btnFeladas;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnBezar;
        private System.Windows.Forms.CheckBox chkTesztKornyezet;
        private System.Windows.Forms.DataGridView dgvPenztargepAdatok;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colKihagyva;
        private System.Windows.Forms.DataGridViewTextBoxColumn colApSzam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colZarasSorszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDatum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNapiForgalom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBevetel05;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBevetel18;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBevetel27;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBevetelAjt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBevetelTam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBevetelNapilap;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKeszpenz;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKerekites;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBankkartya;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAjandekutalvany;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSzepKaryta;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHusegkartya;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSmartcard;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGongyolegjegy;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKupon;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEgyeb;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValuta;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVisszaruGongyolegSztorno05;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVisszaruGongyolegSztorno18;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVisszaruGongyolegSztorno27;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVisszaruGongyolegSztornoAjt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVisszaruGongyolegSztornoTam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKorrekcio05;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKorrekcio18;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKorrekcio27;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKorrekcioAjt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKorrekcioTam;
        private System.Windows.Forms.ContextMenuStrip cmsMuveletek;
        private System.Windows.Forms.ToolStripMenuItem tsmiKihagyas;
        private System.Windows.Forms.ToolStripMenuItem tsmiFeladasraJeloles;
        private System.Windows.Forms.ToolStripMenuItem tsmiTamNapilap;
    }
}
