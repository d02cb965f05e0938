namespace Konverter.Ptgadat.Views
{
    partial class PtgadatForm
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
            this.btnPtgadatFajlBeolvasasa = new System.Windows.Forms.Button();
            this.btnEafaFajlBeolvasasa = new System.Windows.Forms.Button();
            this.lblApSzam = new System.Windows.Forms.Label();
            this.cmbApSzamok = new System.Windows.Forms.ComboBox();
            this.btnFeladas = new System.Windows.Forms.Button();
            this.btnBezar = new System.Windows.Forms.Button();
            this.dgvPenztargepAdatok = new System.Windows.Forms.DataGridView();
            this.colApSzam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "ApSzam", HeaderText = "AP szám" };
            this.colZarasSorszam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "ZarasSorszam", HeaderText = "Zárás" };
            this.colDatum = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Datum", HeaderText = "Dátum" };
            this.colNapiForgalom = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "NapiForgalom", HeaderText = "Napi forgalom" };
            this.colKeszpenz = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Keszpenz", HeaderText = "Készpénz" };
            this.colBankkartya = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Bankkartya", HeaderText = "Bankkártya" };
            this.colUtalvany = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Utalvany", HeaderText = "Utalvány" };
            this.colEgyeb = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Egyeb", HeaderText = "Egyéb" };
            this.colKerekites = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Kerekites", HeaderText = "Kerekítés" };
            this.colBevetel5 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Bevetel5", HeaderText = "Bevétel 5%" };
            this.colBevetel18 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Bevetel18", HeaderText = "Bevétel 18%" };
            this.colBevetel27 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Bevetel27", HeaderText = "Bevétel 27%" };
            this.colBevetelAjt = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "BevetelAjt", HeaderText = "Bevétel AJT" };
            this.colBevetelTam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "BevetelTam", HeaderText = "Bevétel TAM" };
            this.colKorrekcio5 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Korrekcio5", HeaderText = "Korrekció 5%" };
            this.colKorrekcio18 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Korrekcio18", HeaderText = "Korrekció 18%" };
            this.colKorrekcio27 = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Korrekcio27", HeaderText = "Korrekció 27%" };
            this.colKorrekcioAjt = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "KorrekcioAjt", HeaderText = "Korrekció AJT" };
            this.colKorrekcioTam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "KorrekcioTam", HeaderText = "Korrekció TAM" };
            this.cmsMuveletek = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiZarasSorszamokFeltoltese = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlFelso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPenztargepAdatok)).BeginInit();
            this.cmsMuveletek.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFelso
            // 
            this.pnlFelso.Controls.Add(this.btnPtgadatFajlBeolvasasa);
            this.pnlFelso.Controls.Add(this.btnEafaFajlBeolvasasa);
            this.pnlFelso.Controls.Add(this.lblApSzam);
            this.pnlFelso.Controls.Add(this.cmbApSzamok);
            this.pnlFelso.Controls.Add(this.btnFeladas);
            this.pnlFelso.Controls.Add(this.btnBezar);
            this.pnlFelso.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFelso.Location = new System.Drawing.Point(0, 0);
            this.pnlFelso.Name = "pnlFelso";
            this.pnlFelso.Padding = new System.Windows.Forms.Padding(3);
            this.pnlFelso.Size = new System.Drawing.Size(984, 38);
            this.pnlFelso.TabIndex = 0;
            // 
            // btnPtgadatFajlBeolvasasa
            // 
            this.btnPtgadatFajlBeolvasasa.AutoSize = true;
            this.btnPtgadatFajlBeolvasasa.Enabled = false;
            this.btnPtgadatFajlBeolvasasa.Name = "btnPtgadatFajlBeolvasasa";
            this.btnPtgadatFajlBeolvasasa.Size = new System.Drawing.Size(160, 28);
            this.btnPtgadatFajlBeolvasasa.TabIndex = 0;
            this.btnPtgadatFajlBeolvasasa.Text = "PTGADAT fájl beolvasása";
            this.btnPtgadatFajlBeolvasasa.UseVisualStyleBackColor = true;
            this.btnPtgadatFajlBeolvasasa.Click += new System.EventHandler(this.BtnPtgadatFajlBeolvasasa_Click);
            // 
            // btnEafaFajlBeolvasasa
            // 
            this.btnEafaFajlBeolvasasa.AutoSize = true;
            this.btnEafaFajlBeolvasasa.Enabled = false;
            this.btnEafaFajlBeolvasasa.Name = "btnEafaFajlBeolvasasa";
            this.btnEafaFajlBeolvasasa.Size = new System.Drawing.Size(160, 28);
            this.btnEafaFajlBeolvasasa.TabIndex = 1;
            this.btnEafaFajlBeolvasasa.Text = "e-ÁFA fájl beolvasása";
            this.btnEafaFajlBeolvasasa.UseVisualStyleBackColor = true;
            this.btnEafaFajlBeolvasasa.Click += new System.EventHandler(this.BtnEafaFajlBeolvasasa_Click);
            // 
            // lblApSzam
            // 
            this.lblApSzam.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblApSzam.AutoSize = true;
            this.lblApSzam.Name = "lblApSzam";
            this.lblApSzam.TabIndex = 2;
            this.lblApSzam.Text = "AP szám:";
            // 
            // cmbApSzamok
            // 
            this.cmbApSzamok.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbApSzamok.Enabled = false;
            this.cmbApSzamok.Name = "cmbApSzamok";
            this.cmbApSzamok.Size = new System.Drawing.Size(140, 24);
            this.cmbApSzamok.TabIndex = 3;
            this.cmbApSzamok.SelectedIndexChanged += new System.EventHandler(this.CmbApSzamok_SelectedIndexChanged);
            // 
            // btnFeladas
            // 
            this.btnFeladas.AutoSize = true;
            this.btnFeladas.Enabled = false;
            this.btnFeladas.Name = "btnFeladas";
            this.btnFeladas.Size = new System.Drawing.Size(100, 28);
            this.btnFeladas.TabIndex = 4;
            this.btnFeladas.Text = "Feladás";
            this.btnFeladas.UseVisualStyleBackColor = true;
            this.btnFeladas.Click += new System.EventHandler(this.BtnFeladas_Click);
            // 
            // btnBezar
            // 
            this.btnBezar.AutoSize = true;
            this.btnBezar.Name = "btnBezar";
            this.btnBezar.Size = new System.Drawing.Size(100, 28);
            this.btnBezar.TabIndex = 5;
            this.btnBezar.Text = "Bezár";
            this.btnBezar.UseVisualStyleBackColor = true;
            this.btnBezar.Click += new System.EventHandler(this.BtnBezar_Click);
            // 
            // dgvPenztargepAdatok
            // 
            this.dgvPenztargepAdatok.AllowUserToAddRows = false;
            this.dgvPenztargepAdatok.AutoGenerateColumns = false;
            this.dgvPenztargepAdatok.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.colApSzam, this.colZarasSorszam, this.colDatum, this.colNapiForgalom, this.colKeszpenz, this.colBankkartya, this.colUtalvany, this.colEgyeb, this.colKerekites, this.colBevetel5, this.colBevetel18, this.colBevetel27, this.colBevetelAjt, this.colBevetelTam, this.colKorrekcio5, this.colKorrekcio18, this.colKorrekcio27, this.colKorrekcioAjt, this.colKorrekcioTam});
            this.dgvPenztargepAdatok.AllowUserToDeleteRows = false;
            this.dgvPenztargepAdatok.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPenztargepAdatok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPenztargepAdatok.Location = new System.Drawing.Point(0, 38);
            this.dgvPenztargepAdatok.Name = "dgvPenztargepAdatok";
            this.dgvPenztargepAdatok.Size = new System.Drawing.Size(984, 523);
            this.dgvPenztargepAdatok.TabIndex = 1;
            this.dgvPenztargepAdatok.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DgvPenztargepAdatok_DataBindingComplete);
            this.dgvPenztargepAdatok.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DgvPenztargepAdatok_DataError);
            // 
            // cmsMuveletek
            // 
            this.cmsMuveletek.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiZarasSorszamokFeltoltese});
            this.cmsMuveletek.Name = "cmsMuveletek";
            this.cmsMuveletek.Size = new System.Drawing.Size(230, 26);
            // 
            // tsmiZarasSorszamokFeltoltese
            // 
            this.tsmiZarasSorszamokFeltoltese.Name = "tsmiZarasSorszamokFeltoltese";
            this.tsmiZarasSorszamokFeltoltese.Size = new System.Drawing.Size(229, 22);
            this.tsmiZarasSorszamokFeltoltese.Text = "Zárás sorszámok feltöltése";
            this.tsmiZarasSorszamokFeltoltese.Click += new System.EventHandler(this.TsmiZarasSorszamokFeltoltese_Click);
            // 
            // PtgadatForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.dgvPenztargepAdatok);
            this.Controls.Add(this.pnlFelso);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PtgadatForm";
            this.Text = "Pénztárgép adatok PTGADAT / e-ÁFA fájlból";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PtgadatForm_FormClosed);
            this.Load += new System.EventHandler(this.PtgadatForm_Load);
            this.pnlFelso.ResumeLayout(false);
            this.pnlFelso.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPenztargepAdatok)).EndInit();
            this.cmsMuveletek.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel pnlFelso;
        private System.Windows.Forms.Button btnPtgadatFajlBeolvasasa;
        private System.Windows.Forms.Button btnEafaFajlBeolvasasa;
        private System.Windows.Forms.Label lblApSzam;
        private System.Windows.Forms.ComboBox cmbApSzamok;
        private System.Windows.Forms.Button btnFeladas;
        private System.Windows.Forms.Button btnBezar;
        private System.Windows.Forms.DataGridView dgvPenztargepAdatok;
        private System.Windows.Forms.DataGridViewTextBoxColumn colApSzam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colZarasSorszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDatum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNapiForgalom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKeszpenz;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBankkartya;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUtalvany;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEgyeb;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKerekites;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBevetel5;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBevetel18;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBevetel27;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBevetelAjt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBevetelTam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKorrekcio5;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKorrekcio18;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKorrekcio27;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKorrekcioAjt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKorrekcioTam;
        private System.Windows.Forms.ContextMenuStrip cmsMuveletek;
        private System.Windows.Forms.ToolStripMenuItem tsmiZarasSorszamokFeltoltese;
    }
}
