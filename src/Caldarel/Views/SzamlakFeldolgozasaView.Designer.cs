namespace Konverter.Caldarel.Views
{
    partial class SzamlakFeldolgozasaView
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
            this.pnlGombok = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdatokAtvetele = new System.Windows.Forms.Button();
            this.btnTalloz = new System.Windows.Forms.Button();
            this.btnSzamlakKezelese = new System.Windows.Forms.Button();
            this.btnTesztAdatok = new System.Windows.Forms.Button();
            this.btnKonyveles = new System.Windows.Forms.Button();
            this.btnPartnerkodok = new System.Windows.Forms.Button();
            this.btnTorzsadatok = new System.Windows.Forms.Button();
            this.btnMuveletek = new System.Windows.Forms.Button();
            this.btnSzamlakep = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnFeladas = new System.Windows.Forms.Button();
            this.btnBezar = new System.Windows.Forms.Button();
            this.splitFo = new System.Windows.Forms.SplitContainer();
            this.dgvSzamlak = new System.Windows.Forms.DataGridView();
            this.colKihagyva = new System.Windows.Forms.DataGridViewCheckBoxColumn { DataPropertyName = "Kihagyva", HeaderText = "Kihagy*", Width = 50 };
            this.colSorszam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Sorszam", HeaderText = "Sorszám", ReadOnly = true };
            this.colPartnerkod = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Partnerkod", HeaderText = "Partnerkód", ReadOnly = true };
            this.colPartnernev = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Partnernev", HeaderText = "Partner neve", ReadOnly = true, Width = 200 };
            this.colAdoszam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Adoszam", HeaderText = "Adószám", ReadOnly = true };
            this.colKozossegiAdoszam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "KozossegiAdoszam", HeaderText = "Közösségi adószám", ReadOnly = true };
            this.colHarmadikOrszagbeliAdoazonosito = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "HarmadikOrszagbeliAdoazonosito", HeaderText = "Harmadik országbeli adóazonosító", ReadOnly = true };
            this.colKibocsatas = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "KibocsatasDatuma", HeaderText = "Kibocsátás", ReadOnly = true };
            this.colTeljesites = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "TeljesitesDatuma", HeaderText = "Teljesítés", ReadOnly = true };
            this.colDevizanem = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Devizanem", HeaderText = "Deviza", ReadOnly = true, Width = 50 };
            this.colNetto = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "NettoOsszesen", HeaderText = "Nettó", ReadOnly = true };
            this.colAfa = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "AfaOsszesen", HeaderText = "Áfa", ReadOnly = true };
            this.colBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "BruttoOsszesen", HeaderText = "Bruttó", ReadOnly = true };
            this.colUgyletIrany = new System.Windows.Forms.DataGridViewComboBoxColumn { DataPropertyName = "UgyletIrany", HeaderText = "Jelleg**", ValueMember = "Key", DisplayMember = "Value", Width = 50 };
            this.analitikaFejlec = new Konverter.Caldarel.UserControls.AnalitikaFejlecUserControl();
            this.splitAlso = new System.Windows.Forms.SplitContainer();
            this.dgvAnalitika = new System.Windows.Forms.DataGridView();
            this.dgvKontirozas = new System.Windows.Forms.DataGridView();
            this.pnlAlso = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblSzamlakSzama = new System.Windows.Forms.Label();
            this.cmsMuveletek = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiKihagyas = new System.Windows.Forms.ToolStripMenuItem("Kijelölt számlák kihagyása", null, this.TsmiKihagyas_Click);
            this.tsmiKihagyasVisszavonasa = new System.Windows.Forms.ToolStripMenuItem("Kihagyás visszavonása", null, this.TsmiKihagyasVisszavonasa_Click);
            this.tsmiFizetesiMod = new System.Windows.Forms.ToolStripMenuItem("Fizetési mód módosítása");
            this.tsmiUgyletIrany = new System.Windows.Forms.ToolStripMenuItem("Ügylet irány módosítása");
            this.tsmiKerekites = new System.Windows.Forms.ToolStripMenuItem("Készpénzes számlák kerekítése", null, this.TsmiKerekites_Click);
            this.tsmiUjrakonyveles = new System.Windows.Forms.ToolStripMenuItem("Újrakönyvelés áfa-paraméterek nélkül", null, this.TsmiUjrakonyveles_Click);
            this.cmsTesztAdatok = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiTesztSzamlak = new System.Windows.Forms.ToolStripMenuItem("Teszt számlák betöltése", null, this.TsmiTesztSzamlak_Click);
            this.tsmiTesztSzamlakFajlokbol = new System.Windows.Forms.ToolStripMenuItem("Teszt számlák betöltése fájlokból", null, this.TsmiTesztSzamlakFajlokbol_Click);
            this.pnlGombok.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitFo)).BeginInit();
            this.splitFo.Panel1.SuspendLayout();
            this.splitFo.Panel2.SuspendLayout();
            this.splitFo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSzamlak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitAlso)).BeginInit();
            this.splitAlso.Panel1.SuspendLayout();
            this.splitAlso.Panel2.SuspendLayout();
            this.splitAlso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnalitika)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvKontirozas)).BeginInit();
            this.pnlAlso.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGombok
            // 
            this.pnlGombok.AutoSize = true;
            this.pnlGombok.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.btnAdatokAtvetele, this.btnTalloz, this.btnSzamlakKezelese, this.btnTesztAdatok, this.btnKonyveles, this.btnPartnerkodok,
                this.btnTorzsadatok, this.btnMuveletek, this.btnSzamlakep, this.btnExport, this.btnFeladas, this.btnBezar});
            this.pnlGombok.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGombok.Name = "pnlGombok";
            this.pnlGombok.TabIndex = 0;
            this.btnAdatokAtvetele.AutoSize = true;
            this.btnAdatokAtvetele.Name = "btnAdatokAtvetele";
            this.btnAdatokAtvetele.Text = "Adatok átvétele könyvelésből";
            this.btnAdatokAtvetele.Click += new System.EventHandler(this.BtnAdatokAtvetele_Click);
            this.btnTalloz.AutoSize = true;
            this.btnTalloz.Name = "btnTalloz";
            this.btnTalloz.Text = "Tallózás";
            this.btnTalloz.Click += new System.EventHandler(this.BtnTalloz_Click);
            this.btnSzamlakKezelese.AutoSize = true;
            this.btnSzamlakKezelese.Name = "btnSzamlakKezelese";
            this.btnSzamlakKezelese.Text = "Számlák kezelése";
            this.btnSzamlakKezelese.Click += new System.EventHandler(this.BtnSzamlakKezelese_Click);
            this.btnTesztAdatok.AutoSize = true;
            this.btnTesztAdatok.Enabled = false;
            this.btnTesztAdatok.Name = "btnTesztAdatok";
            this.btnTesztAdatok.Text = "Teszt adatok";
            this.btnTesztAdatok.Click += new System.EventHandler(this.BtnTesztAdatok_Click);
            this.btnKonyveles.AutoSize = true;
            this.btnKonyveles.Enabled = false;
            this.btnKonyveles.Name = "btnKonyveles";
            this.btnKonyveles.Text = "Könyvelés generálása";
            this.btnKonyveles.Click += new System.EventHandler(this.BtnKonyveles_Click);
            this.btnPartnerkodok.AutoSize = true;
            this.btnPartnerkodok.Enabled = false;
            this.btnPartnerkodok.Name = "btnPartnerkodok";
            this.btnPartnerkodok.Text = "Partnerkódok automatikus kitöltése";
            this.btnPartnerkodok.Click += new System.EventHandler(this.BtnPartnerkodok_Click);
            this.btnTorzsadatok.AutoSize = true;
            this.btnTorzsadatok.Enabled = false;
            this.btnTorzsadatok.Name = "btnTorzsadatok";
            this.btnTorzsadatok.Text = "Törzsadatok keresése";
            this.btnTorzsadatok.Click += new System.EventHandler(this.BtnTorzsadatok_Click);
            this.btnMuveletek.AutoSize = true;
            this.btnMuveletek.Enabled = false;
            this.btnMuveletek.Name = "btnMuveletek";
            this.btnMuveletek.Text = "Műveletek ▼";
            this.btnMuveletek.Click += new System.EventHandler(this.BtnMuveletek_Click);
            this.btnSzamlakep.AutoSize = true;
            this.btnSzamlakep.Name = "btnSzamlakep";
            this.btnSzamlakep.Text = "Számlakép";
            this.btnSzamlakep.Click += new System.EventHandler(this.BtnSzamlakep_Click);
            this.btnExport.AutoSize = true;
            this.btnExport.Enabled = false;
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.BtnExport_Click);
            this.btnFeladas.AutoSize = true;
            this.btnFeladas.Enabled = false;
            this.btnFeladas.Name = "btnFeladas";
            this.btnFeladas.Text = "Feladás";
            this.btnFeladas.Click += new System.EventHandler(this.BtnFeladas_Click);
            this.btnBezar.AutoSize = true;
            this.btnBezar.Name = "btnBezar";
            this.btnBezar.Text = "Bezár";
            this.btnBezar.Click += new System.EventHandler(this.BtnBezar_Click);
            // 
            // splitFo
            // 
            this.splitFo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitFo.Name = "splitFo";
            this.splitFo.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitFo.Panel1.Controls.Add(this.dgvSzamlak);
            this.splitFo.Panel2.Controls.Add(this.splitAlso);
            this.splitFo.Panel2.Controls.Add(this.analitikaFejlec);
            this.splitFo.Size = new System.Drawing.Size(1100, 560);
            this.splitFo.SplitterDistance = 300;
            this.splitFo.TabIndex = 1;
            // 
            // dgvSzamlak
            // 
            this.dgvSzamlak.AllowUserToAddRows = false;
            this.dgvSzamlak.AllowUserToDeleteRows = false;
            this.dgvSzamlak.AutoGenerateColumns = false;
            this.dgvSzamlak.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.colKihagyva, this.colSorszam, this.colPartnerkod, this.colPartnernev, this.colAdoszam, this.colKozossegiAdoszam,
                this.colHarmadikOrszagbeliAdoazonosito, this.colKibocsatas, this.colTeljesites, this.colDevizanem, this.colNetto, this.colAfa,
                this.colBrutto, this.colUgyletIrany});
            this.dgvSzamlak.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSzamlak.Name = "dgvSzamlak";
            this.dgvSzamlak.TabIndex = 0;
            this.dgvSzamlak.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DgvSzamlak_CellFormatting);
            this.dgvSzamlak.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvSzamlak_CellValueChanged);
            this.dgvSzamlak.CurrentCellDirtyStateChanged += new System.EventHandler(this.DgvSzamlak_CurrentCellDirtyStateChanged);
            this.dgvSzamlak.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DgvSzamlak_DataError);
            this.dgvSzamlak.SelectionChanged += new System.EventHandler(this.DgvSzamlak_SelectionChanged);
            this.dgvSzamlak.Sorted += new System.EventHandler(this.DgvSzamlak_Sorted);
            // 
            // analitikaFejlec
            // 
            this.analitikaFejlec.Dock = System.Windows.Forms.DockStyle.Top;
            this.analitikaFejlec.Enabled = false;
            this.analitikaFejlec.Name = "analitikaFejlec";
            this.analitikaFejlec.TabIndex = 0;
            // 
            // splitAlso
            // 
            this.splitAlso.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitAlso.Name = "splitAlso";
            this.splitAlso.Panel1.Controls.Add(this.dgvAnalitika);
            this.splitAlso.Panel2.Controls.Add(this.dgvKontirozas);
            this.splitAlso.SplitterDistance = 550;
            this.splitAlso.TabIndex = 1;
            this.dgvAnalitika.AllowUserToAddRows = false;
            this.dgvAnalitika.AllowUserToDeleteRows = false;
            this.dgvAnalitika.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAnalitika.Enabled = false;
            this.dgvAnalitika.Name = "dgvAnalitika";
            this.dgvAnalitika.TabIndex = 0;
            this.dgvAnalitika.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DgvSzamlak_DataError);
            this.dgvKontirozas.AllowUserToAddRows = false;
            this.dgvKontirozas.AllowUserToDeleteRows = false;
            this.dgvKontirozas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvKontirozas.Enabled = false;
            this.dgvKontirozas.Name = "dgvKontirozas";
            this.dgvKontirozas.TabIndex = 0;
            this.dgvKontirozas.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DgvKontirozas_DataBindingComplete);
            this.dgvKontirozas.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DgvSzamlak_DataError);
            // 
            // pnlAlso
            // 
            this.pnlAlso.Controls.Add(this.lblInfo);
            this.pnlAlso.Controls.Add(this.lblSzamlakSzama);
            this.pnlAlso.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAlso.Name = "pnlAlso";
            this.pnlAlso.Size = new System.Drawing.Size(1100, 48);
            this.pnlAlso.TabIndex = 2;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Name = "lblInfo";
            this.lblSzamlakSzama.AutoSize = true;
            this.lblSzamlakSzama.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSzamlakSzama.Name = "lblSzamlakSzama";
            // 
            // cmsMuveletek, cmsTesztAdatok
            // 
            this.cmsMuveletek.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tsmiKihagyas, this.tsmiKihagyasVisszavonasa, this.tsmiFizetesiMod, this.tsmiUgyletIrany, this.tsmiKerekites, this.tsmiUjrakonyveles});
            this.cmsMuveletek.Name = "cmsMuveletek";
            this.tsmiKerekites.Enabled = false;
            this.cmsTesztAdatok.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmiTesztSzamlak, this.tsmiTesztSzamlakFajlokbol });
            this.cmsTesztAdatok.Name = "cmsTesztAdatok";
            // 
            // SzamlakFeldolgozasaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 650);
            this.Controls.Add(this.splitFo);
            this.Controls.Add(this.pnlAlso);
            this.Controls.Add(this.pnlGombok);
            this.Name = "SzamlakFeldolgozasaView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SzamlakFeldolgozasaView_FormClosing);
            this.Load += new System.EventHandler(this.SzamlakFeldolgozasaView_Load);
            this.pnlGombok.ResumeLayout(false);
            this.pnlGombok.PerformLayout();
            this.splitFo.Panel1.ResumeLayout(false);
            this.splitFo.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitFo)).EndInit();
            this.splitFo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSzamlak)).EndInit();
            this.splitAlso.Panel1.ResumeLayout(false);
            this.splitAlso.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitAlso)).EndInit();
            this.splitAlso.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnalitika)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvKontirozas)).EndInit();
            this.pnlAlso.ResumeLayout(false);
            this.pnlAlso.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel pnlGombok;
        private System.Windows.Forms.Button btnAdatokAtvetele;
        private System.Windows.Forms.Button btnTalloz;
        private System.Windows.Forms.Button btnSzamlakKezelese;
        private System.Windows.Forms.Button btnTesztAdatok;
        private System.Windows.Forms.Button btnKonyveles;
        private System.Windows.Forms.Button btnPartnerkodok;
        private System.Windows.Forms.Button btnTorzsadatok;
        private System.Windows.Forms.Button btnMuveletek;
        private System.Windows.Forms.Button btnSzamlakep;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnFeladas;
        private System.Windows.Forms.Button btnBezar;
        private System.Windows.Forms.SplitContainer splitFo;
        private System.Windows.Forms.DataGridView dgvSzamlak;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colKihagyva;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSorszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPartnerkod;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPartnernev;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdoszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKozossegiAdoszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHarmadikOrszagbeliAdoazonosito;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKibocsatas;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTeljesites;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevizanem;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNetto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAfa;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBrutto;
        private System.Windows.Forms.DataGridViewComboBoxColumn colUgyletIrany;
        private Konverter.Caldarel.UserControls.AnalitikaFejlecUserControl analitikaFejlec;
        private System.Windows.Forms.SplitContainer splitAlso;
        private System.Windows.Forms.DataGridView dgvAnalitika;
        private System.Windows.Forms.DataGridView dgvKontirozas;
        private System.Windows.Forms.Panel pnlAlso;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblSzamlakSzama;
        private System.Windows.Forms.ContextMenuStrip cmsMuveletek;
        private System.Windows.Forms.ToolStripMenuItem tsmiKihagyas;
        private System.Windows.Forms.ToolStripMenuItem tsmiKihagyasVisszavonasa;
        private System.Windows.Forms.ToolStripMenuItem tsmiFizetesiMod;
        private System.Windows.Forms.ToolStripMenuItem tsmiUgyletIrany;
        private System.Windows.Forms.ToolStripMenuItem tsmiKerekites;
        private System.Windows.Forms.ToolStripMenuItem tsmiUjrakonyveles;
        private System.Windows.Forms.ContextMenuStrip cmsTesztAdatok;
        private System.Windows.Forms.ToolStripMenuItem tsmiTesztSzamlak;
        private System.Windows.Forms.ToolStripMenuItem tsmiTesztSzamlakFajlokbol;
    }
}
