namespace Konverter.Caldarel.Views
{
    partial class CaldarelAdatokKezeleseView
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
            this.pnlSzures = new System.Windows.Forms.FlowLayoutPanel { AutoSize = true, Dock = System.Windows.Forms.DockStyle.Top };
            this.lblKereses = new System.Windows.Forms.Label { AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left, Text = "Keresés:" };
            this.tbxKereses = new System.Windows.Forms.TextBox { Width = 200 };
            this.chkLetoltott = new System.Windows.Forms.CheckBox { AutoSize = true, Text = "Letöltött", Checked = true };
            this.chkElutasitott = new System.Windows.Forms.CheckBox { AutoSize = true, Text = "Elutasított" };
            this.chkFeldolgozott = new System.Windows.Forms.CheckBox { AutoSize = true, Text = "Feldolgozott" };
            this.chkKonyvelt = new System.Windows.Forms.CheckBox { AutoSize = true, Text = "Könyvelt" };
            this.chkFeldolgozatlan = new System.Windows.Forms.CheckBox { AutoSize = true, Text = "Feldolgozatlan", Checked = true };
            this.chkTorolt = new System.Windows.Forms.CheckBox { AutoSize = true, Text = "Törölt" };
            this.pnlGombok = new System.Windows.Forms.FlowLayoutPanel { AutoSize = true, Dock = System.Windows.Forms.DockStyle.Top };
            this.btnLetoltes = new System.Windows.Forms.Button { AutoSize = true, Text = "Számlák letöltése" };
            this.btnHozzaadas = new System.Windows.Forms.Button { AutoSize = true, Text = "Hozzáadás a feldolgozandókhoz >>" };
            this.btnEltavolitas = new System.Windows.Forms.Button { AutoSize = true, Text = "<< Eltávolítás" };
            this.btnFeldolgozas = new System.Windows.Forms.Button { AutoSize = true, Text = "Feldolgozás" };
            this.btnAllapot = new System.Windows.Forms.Button { AutoSize = true, Text = "Állapot módosítása ▼" };
            this.btnTorles = new System.Windows.Forms.Button { AutoSize = true, Text = "Összes számla törlése" };
            this.btnCsv = new System.Windows.Forms.Button { AutoSize = true, Text = "Export CSV" };
            this.btnXml = new System.Windows.Forms.Button { AutoSize = true, Text = "Export XML" };
            this.btnSzamlakep = new System.Windows.Forms.Button { AutoSize = true, Text = "Számlakép" };
            this.btnBezar = new System.Windows.Forms.Button { AutoSize = true, Text = "Bezár" };
            this.cmsAllapot = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiLetoltott = new System.Windows.Forms.ToolStripMenuItem("Letöltött", null, this.TsmiLetoltott_Click);
            this.tsmiElutasitott = new System.Windows.Forms.ToolStripMenuItem("Elutasított", null, this.TsmiElutasitott_Click);
            this.tsmiFeldolgozott = new System.Windows.Forms.ToolStripMenuItem("Feldolgozott", null, this.TsmiFeldolgozott_Click);
            this.tsmiKonyvelt = new System.Windows.Forms.ToolStripMenuItem("Könyvelt", null, this.TsmiKonyvelt_Click);
            this.tsmiFeldolgozatlan = new System.Windows.Forms.ToolStripMenuItem("Feldolgozatlan", null, this.TsmiFeldolgozatlan_Click);
            this.tsmiTorolt = new System.Windows.Forms.ToolStripMenuItem("Törölt", null, this.TsmiTorolt_Click);
            this.splitGridek = new System.Windows.Forms.SplitContainer();
            this.dgvLetoltott = new System.Windows.Forms.DataGridView();
            this.dgvFeldolgozando = new System.Windows.Forms.DataGridView();
            this.colLetoltottSzamlaSorszam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "SzamlaSorszam", HeaderText = "Sorszám", ReadOnly = true };
            this.colLetoltottPartnernev = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Partnernev", HeaderText = "Partner neve", ReadOnly = true };
            this.colLetoltottPartnerAdoszam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "PartnerAdoszam", HeaderText = "Adószám", ReadOnly = true };
            this.colLetoltottKibocsatasDatuma = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "KibocsatasDatuma", HeaderText = "Kibocsátás", ReadOnly = true };
            this.colLetoltottTeljesitesDatuma = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "TeljesitesDatuma", HeaderText = "Teljesítés", ReadOnly = true };
            this.colLetoltottBruttoVegosszeg = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "BruttoVegosszeg", HeaderText = "Bruttó", ReadOnly = true };
            this.colLetoltottDevizanem = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Devizanem", HeaderText = "Deviza", ReadOnly = true };
            this.colLetoltottAllapot = new System.Windows.Forms.DataGridViewComboBoxColumn { DataPropertyName = "Allapot", HeaderText = "Állapot" };
            this.colFeldolgozandoSzamlaSorszam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "SzamlaSorszam", HeaderText = "Sorszám", ReadOnly = true };
            this.colFeldolgozandoPartnernev = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Partnernev", HeaderText = "Partner neve", ReadOnly = true };
            this.colFeldolgozandoPartnerAdoszam = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "PartnerAdoszam", HeaderText = "Adószám", ReadOnly = true };
            this.colFeldolgozandoKibocsatasDatuma = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "KibocsatasDatuma", HeaderText = "Kibocsátás", ReadOnly = true };
            this.colFeldolgozandoTeljesitesDatuma = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "TeljesitesDatuma", HeaderText = "Teljesítés", ReadOnly = true };
            this.colFeldolgozandoBruttoVegosszeg = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "BruttoVegosszeg", HeaderText = "Bruttó", ReadOnly = true };
            this.colFeldolgozandoDevizanem = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Devizanem", HeaderText = "Deviza", ReadOnly = true };
            this.colFeldolgozandoAllapot = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Allapot", HeaderText = "Állapot", ReadOnly = true };
            this.pnlSzures.SuspendLayout();
            this.pnlGombok.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitGridek)).BeginInit();
            this.splitGridek.Panel1.SuspendLayout();
            this.splitGridek.Panel2.SuspendLayout();
            this.splitGridek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLetoltott)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFeldolgozando)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSzures, pnlGombok, cmsAllapot
            // 
            this.pnlSzures.Name = "pnlSzures";
            this.pnlSzures.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lblKereses, this.tbxKereses, this.chkLetoltott, this.chkElutasitott, this.chkFeldolgozott, this.chkKonyvelt, this.chkFeldolgozatlan, this.chkTorolt});
            this.tbxKereses.TextChanged += new System.EventHandler(this.TbxKereses_TextChanged);
            this.pnlGombok.Name = "pnlGombok";
            this.pnlGombok.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.btnLetoltes, this.btnHozzaadas, this.btnEltavolitas, this.btnFeldolgozas, this.btnAllapot, this.btnTorles, this.btnCsv, this.btnXml, this.btnSzamlakep, this.btnBezar});
            this.btnLetoltes.Click += new System.EventHandler(this.BtnLetoltes_Click);
            this.btnHozzaadas.Click += new System.EventHandler(this.BtnHozzaadas_Click);
            this.btnEltavolitas.Click += new System.EventHandler(this.BtnEltavolitas_Click);
            this.btnFeldolgozas.Click += new System.EventHandler(this.BtnFeldolgozas_Click);
            this.btnAllapot.Click += new System.EventHandler(this.BtnAllapot_Click);
            this.btnTorles.Click += new System.EventHandler(this.BtnTorles_Click);
            this.btnCsv.Click += new System.EventHandler(this.BtnCsv_Click);
            this.btnXml.Click += new System.EventHandler(this.BtnXml_Click);
            this.btnSzamlakep.Click += new System.EventHandler(this.BtnSzamlakep_Click);
            this.btnBezar.Click += new System.EventHandler(this.BtnBezar_Click);
            this.cmsAllapot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tsmiLetoltott, this.tsmiElutasitott, this.tsmiFeldolgozott, this.tsmiKonyvelt, this.tsmiFeldolgozatlan, this.tsmiTorolt});
            this.cmsAllapot.Name = "cmsAllapot";
            // 
            // splitGridek, dgvLetoltott, dgvFeldolgozando
            // 
            this.splitGridek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitGridek.Name = "splitGridek";
            this.splitGridek.Panel1.Controls.Add(this.dgvLetoltott);
            this.splitGridek.Panel2.Controls.Add(this.dgvFeldolgozando);
            this.splitGridek.Size = new System.Drawing.Size(1100, 500);
            this.splitGridek.SplitterDistance = 600;
            this.dgvLetoltott.AllowUserToAddRows = false;
            this.dgvLetoltott.AllowUserToDeleteRows = false;
            this.dgvLetoltott.AutoGenerateColumns = false;
            this.dgvLetoltott.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.colLetoltottSzamlaSorszam, this.colLetoltottPartnernev, this.colLetoltottPartnerAdoszam, this.colLetoltottKibocsatasDatuma, this.colLetoltottTeljesitesDatuma, this.colLetoltottBruttoVegosszeg, this.colLetoltottDevizanem, this.colLetoltottAllapot});
            this.dgvLetoltott.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLetoltott.Name = "dgvLetoltott";
            this.dgvLetoltott.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvLetoltott_CellValueChanged);
            this.dgvLetoltott.CurrentCellDirtyStateChanged += new System.EventHandler(this.DgvLetoltott_CurrentCellDirtyStateChanged);
            this.dgvLetoltott.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grid_DataError);
            this.dgvFeldolgozando.AllowUserToAddRows = false;
            this.dgvFeldolgozando.AllowUserToDeleteRows = false;
            this.dgvFeldolgozando.AutoGenerateColumns = false;
            this.dgvFeldolgozando.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.colFeldolgozandoSzamlaSorszam, this.colFeldolgozandoPartnernev, this.colFeldolgozandoPartnerAdoszam, this.colFeldolgozandoKibocsatasDatuma, this.colFeldolgozandoTeljesitesDatuma, this.colFeldolgozandoBruttoVegosszeg, this.colFeldolgozandoDevizanem, this.colFeldolgozandoAllapot});
            this.dgvFeldolgozando.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFeldolgozando.Name = "dgvFeldolgozando";
            this.dgvFeldolgozando.ReadOnly = true;
            this.dgvFeldolgozando.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grid_DataError);
            // 
            // CaldarelAdatokKezeleseView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 600);
            this.Controls.Add(this.splitGridek);
            this.Controls.Add(this.pnlGombok);
            this.Controls.Add(this.pnlSzures);
            this.Name = "CaldarelAdatokKezeleseView";
            this.Text = "Számlák kezelése";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CaldarelAdatokKezeleseView_FormClosing);
            this.Load += new System.EventHandler(this.CaldarelAdatokKezeleseView_Load);
            this.pnlSzures.ResumeLayout(false);
            this.pnlSzures.PerformLayout();
            this.pnlGombok.ResumeLayout(false);
            this.pnlGombok.PerformLayout();
            this.splitGridek.Panel1.ResumeLayout(false);
            this.splitGridek.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitGridek)).EndInit();
            this.splitGridek.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLetoltott)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFeldolgozando)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel pnlSzures;
        private System.Windows.Forms.Label lblKereses;
        private System.Windows.Forms.TextBox tbxKereses;
        private System.Windows.Forms.CheckBox chkLetoltott;
        private System.Windows.Forms.CheckBox chkElutasitott;
        private System.Windows.Forms.CheckBox chkFeldolgozott;
        private System.Windows.Forms.CheckBox chkKonyvelt;
        private System.Windows.Forms.CheckBox chkFeldolgozatlan;
        private System.Windows.Forms.CheckBox chkTorolt;
        private System.Windows.Forms.FlowLayoutPanel pnlGombok;
        private System.Windows.Forms.Button btnLetoltes;
        private System.Windows.Forms.Button btnHozzaadas;
        private System.Windows.Forms.Button btnEltavolitas;
        private System.Windows.Forms.Button btnFeldolgozas;
        private System.Windows.Forms.Button btnAllapot;
        private System.Windows.Forms.Button btnTorles;
        private System.Windows.Forms.Button btnCsv;
        private System.Windows.Forms.Button btnXml;
        private System.Windows.Forms.Button btnSzamlakep;
        private System.Windows.Forms.Button btnBezar;
        private System.Windows.Forms.ContextMenuStrip cmsAllapot;
        private System.Windows.Forms.ToolStripMenuItem tsmiLetoltott;
        private System.Windows.Forms.ToolStripMenuItem tsmiElutasitott;
        private System.Windows.Forms.ToolStripMenuItem tsmiFeldolgozott;
        private System.Windows.Forms.ToolStripMenuItem tsmiKonyvelt;
        private System.Windows.Forms.ToolStripMenuItem tsmiFeldolgozatlan;
        private System.Windows.Forms.ToolStripMenuItem tsmiTorolt;
        private System.Windows.Forms.SplitContainer splitGridek;
        private System.Windows.Forms.DataGridView dgvLetoltott;
        private System.Windows.Forms.DataGridView dgvFeldolgozando;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLetoltottSzamlaSorszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLetoltottPartnernev;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLetoltottPartnerAdoszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLetoltottKibocsatasDatuma;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLetoltottTeljesitesDatuma;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLetoltottBruttoVegosszeg;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLetoltottDevizanem;
        private System.Windows.Forms.DataGridViewComboBoxColumn colLetoltottAllapot;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFeldolgozandoSzamlaSorszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFeldolgozandoPartnernev;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFeldolgozandoPartnerAdoszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFeldolgozandoKibocsatasDatuma;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFeldolgozandoTeljesitesDatuma;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFeldolgozandoBruttoVegosszeg;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFeldolgozandoDevizanem;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFeldolgozandoAllapot;
    }
}
