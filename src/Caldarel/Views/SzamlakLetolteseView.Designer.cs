namespace Konverter.Caldarel.Views
{
    partial class SzamlakLetolteseView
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
            this.pnlFelso = new System.Windows.Forms.FlowLayoutPanel();
            this.lblIdoszak = new System.Windows.Forms.Label();
            this.dtpTol = new System.Windows.Forms.DateTimePicker();
            this.dtpIg = new System.Windows.Forms.DateTimePicker();
            this.chkMinden = new System.Windows.Forms.CheckBox();
            this.btnLekeres = new System.Windows.Forms.Button();
            this.btnLetoltes = new System.Windows.Forms.Button();
            this.btnLeallit = new System.Windows.Forms.Button();
            this.btnTovabb = new System.Windows.Forms.Button();
            this.dgvSzamlaKivonatok = new System.Windows.Forms.DataGridView();
            this.colLetoltendo = new System.Windows.Forms.DataGridViewCheckBoxColumn { DataPropertyName = "Letoltendo", HeaderText = "Letöltendő", Width = 60 };
            this.colSorszam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "SzamlaSorszam", HeaderText = "Sorszám", ReadOnly = true };
            this.colPartnernev = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Partnernev", HeaderText = "Partner neve", ReadOnly = true, Width = 200 };
            this.colAdotorzsszam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Adotorzsszam", HeaderText = "Adótörzsszám", ReadOnly = true };
            this.colKibocsatas = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "KibocsatasDatuma", HeaderText = "Kibocsátás", ReadOnly = true };
            this.colTeljesites = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "TeljesitesDatuma", HeaderText = "Teljesítés", ReadOnly = true };
            this.colBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "BruttoVegosszeg", HeaderText = "Bruttó", ReadOnly = true };
            this.colDevizanem = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Devizanem", HeaderText = "Deviza", ReadOnly = true, Width = 50 };
            this.colAllapot = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Allapot", HeaderText = "Állapot", ReadOnly = true };
            this.colUzenet = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Uzenet", HeaderText = "Üzenet", ReadOnly = true, Width = 250 };
            this.pnlFelso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSzamlaKivonatok)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFelso
            // 
            this.pnlFelso.AutoSize = true;
            this.pnlFelso.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lblIdoszak, this.dtpTol, this.dtpIg, this.chkMinden, this.btnLekeres, this.btnLetoltes, this.btnLeallit, this.btnTovabb});
            this.pnlFelso.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFelso.Name = "pnlFelso";
            this.lblIdoszak.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIdoszak.AutoSize = true;
            this.lblIdoszak.Text = "Kibocsátás időszaka:";
            this.dtpTol.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTol.Name = "dtpTol";
            this.dtpTol.Size = new System.Drawing.Size(100, 20);
            this.dtpIg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpIg.Name = "dtpIg";
            this.dtpIg.Size = new System.Drawing.Size(100, 20);
            this.chkMinden.AutoSize = true;
            this.chkMinden.Name = "chkMinden";
            this.chkMinden.Text = "Már letöltött számlák listázása is";
            this.btnLekeres.AutoSize = true;
            this.btnLekeres.Name = "btnLekeres";
            this.btnLekeres.Text = "Számlák lekérdezése";
            this.btnLekeres.Click += new System.EventHandler(this.BtnLekeres_Click);
            this.btnLetoltes.AutoSize = true;
            this.btnLetoltes.Enabled = false;
            this.btnLetoltes.Name = "btnLetoltes";
            this.btnLetoltes.Text = "Számlák letöltése";
            this.btnLetoltes.Click += new System.EventHandler(this.BtnLetoltes_Click);
            this.btnLeallit.AutoSize = true;
            this.btnLeallit.Name = "btnLeallit";
            this.btnLeallit.Text = "Leállítás";
            this.btnLeallit.Click += new System.EventHandler(this.BtnLeallit_Click);
            this.btnTovabb.AutoSize = true;
            this.btnTovabb.Name = "btnTovabb";
            this.btnTovabb.Text = "Tovább";
            this.btnTovabb.Click += new System.EventHandler(this.BtnTovabb_Click);
            // 
            // dgvSzamlaKivonatok
            // 
            this.dgvSzamlaKivonatok.AllowUserToAddRows = false;
            this.dgvSzamlaKivonatok.AllowUserToDeleteRows = false;
            this.dgvSzamlaKivonatok.AutoGenerateColumns = false;
            this.dgvSzamlaKivonatok.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.colLetoltendo, this.colSorszam, this.colPartnernev, this.colAdotorzsszam, this.colKibocsatas, this.colTeljesites,
                this.colBrutto, this.colDevizanem, this.colAllapot, this.colUzenet});
            this.dgvSzamlaKivonatok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSzamlaKivonatok.Name = "dgvSzamlaKivonatok";
            this.dgvSzamlaKivonatok.CurrentCellDirtyStateChanged += new System.EventHandler(this.DgvSzamlaKivonatok_CurrentCellDirtyStateChanged);
            // 
            // SzamlakLetolteseView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 550);
            this.Controls.Add(this.dgvSzamlaKivonatok);
            this.Controls.Add(this.pnlFelso);
            this.Name = "SzamlakLetolteseView";
            this.Text = "Számlák letöltése NAV Online számla rendszerből";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SzamlakLetolteseView_FormClosing);
            this.Load += new System.EventHandler(this.SzamlakLetolteseView_Load);
            this.pnlFelso.ResumeLayout(false);
            this.pnlFelso.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSzamlaKivonatok)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel pnlFelso;
        private System.Windows.Forms.Label lblIdoszak;
        private System.Windows.Forms.DateTimePicker dtpTol;
        private System.Windows.Forms.DateTimePicker dtpIg;
        private System.Windows.Forms.CheckBox chkMinden;
        private System.Windows.Forms.Button btnLekeres;
        private System.Windows.Forms.Button btnLetoltes;
        private System.Windows.Forms.Button btnLeallit;
        private System.Windows.Forms.Button btnTovabb;
        private System.Windows.Forms.DataGridView dgvSzamlaKivonatok;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colLetoltendo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSorszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPartnernev;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdotorzsszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKibocsatas;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTeljesites;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBrutto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevizanem;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAllapot;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUzenet;
    }
}
