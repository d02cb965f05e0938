namespace Konverter.Bank.Views
{
    partial class PenzugyiTeljesitesekAutomatikusParositasaRiportForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvTetelek;
        private System.Windows.Forms.DataGridView dgvTeljesitesek;
        private System.Windows.Forms.BindingSource bsTetelek;
        private System.Windows.Forms.BindingSource bsTeljesitesek;
        private System.Windows.Forms.Button btnBezar;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDatum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNev;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOsszeg;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPartnerkod;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKozlemeny;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTeljesitesekOsszege;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSzamlaszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAnalitikaSorszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTipus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTeljesitesOsszeg;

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
            this.dgvTetelek = new System.Windows.Forms.DataGridView();
            this.dgvTeljesitesek = new System.Windows.Forms.DataGridView();
            this.bsTetelek = new System.Windows.Forms.BindingSource(this.components);
            this.bsTeljesitesek = new System.Windows.Forms.BindingSource(this.components);
            this.btnBezar = new System.Windows.Forms.Button();
            this.colDatum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNev = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOsszeg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPartnerkod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKozlemeny = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTeljesitesekOsszege = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSzamlaszam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAnalitikaSorszam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTipus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTeljesitesOsszeg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTetelek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTeljesitesek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTetelek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTeljesitesek)).BeginInit();
            this.SuspendLayout();
            this.colDatum.DataPropertyName = "Datum";
            this.colDatum.HeaderText = "Dátum";
            this.colDatum.Name = "colDatum";
            this.colDatum.DefaultCellStyle.Format = "yyyy.MM.dd";
            this.colNev.DataPropertyName = "Nev";
            this.colNev.HeaderText = "Partner neve";
            this.colNev.Name = "colNev";
            this.colOsszeg.DataPropertyName = "Osszeg";
            this.colOsszeg.HeaderText = "Összeg";
            this.colOsszeg.Name = "colOsszeg";
            this.colOsszeg.DefaultCellStyle.Format = "N0";
            this.colPartnerkod.DataPropertyName = "Partnerkod";
            this.colPartnerkod.HeaderText = "Partnerkód";
            this.colPartnerkod.Name = "colPartnerkod";
            this.colKozlemeny.DataPropertyName = "Kozlemeny";
            this.colKozlemeny.HeaderText = "Közlemény";
            this.colKozlemeny.Name = "colKozlemeny";
            this.colTeljesitesekOsszege.DataPropertyName = "PenzugyiTeljesitesekOsszege";
            this.colTeljesitesekOsszege.HeaderText = "Teljesítések összege";
            this.colTeljesitesekOsszege.Name = "colTeljesitesekOsszege";
            this.colTeljesitesekOsszege.DefaultCellStyle.Format = "N0";
            this.colSzamlaszam.DataPropertyName = "Szamlaszam";
            this.colSzamlaszam.HeaderText = "Számlaszám";
            this.colSzamlaszam.Name = "colSzamlaszam";
            this.colAnalitikaSorszam.DataPropertyName = "AnalitikaSorszam";
            this.colAnalitikaSorszam.HeaderText = "Sorszám";
            this.colAnalitikaSorszam.Name = "colAnalitikaSorszam";
            this.colTipus.DataPropertyName = "Tipus";
            this.colTipus.HeaderText = "Típus";
            this.colTipus.Name = "colTipus";
            this.colTeljesitesOsszeg.DataPropertyName = "Osszeg";
            this.colTeljesitesOsszeg.HeaderText = "Összeg";
            this.colTeljesitesOsszeg.Name = "colTeljesitesOsszeg";
            this.colTeljesitesOsszeg.DefaultCellStyle.Format = "N0";
            this.dgvTetelek.AllowUserToAddRows = false;
            this.dgvTetelek.AllowUserToDeleteRows = false;
            this.dgvTetelek.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvTetelek.AutoGenerateColumns = false;
            this.dgvTetelek.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvTetelek.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colDatum, this.colNev, this.colOsszeg, this.colPartnerkod, this.colKozlemeny, this.colTeljesitesekOsszege });
            this.dgvTetelek.DataSource = this.bsTetelek;
            this.dgvTetelek.Location = new System.Drawing.Point(12, 12);
            this.dgvTetelek.Name = "dgvTetelek";
            this.dgvTetelek.ReadOnly = true;
            this.dgvTetelek.RowHeadersVisible = false;
            this.dgvTetelek.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTetelek.Size = new System.Drawing.Size(760, 280);
            this.dgvTetelek.TabIndex = 0;
            this.dgvTeljesitesek.AllowUserToAddRows = false;
            this.dgvTeljesitesek.AllowUserToDeleteRows = false;
            this.dgvTeljesitesek.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvTeljesitesek.AutoGenerateColumns = false;
            this.dgvTeljesitesek.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvTeljesitesek.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colSzamlaszam, this.colAnalitikaSorszam, this.colTipus, this.colTeljesitesOsszeg });
            this.dgvTeljesitesek.DataSource = this.bsTeljesitesek;
            this.dgvTeljesitesek.Location = new System.Drawing.Point(12, 300);
            this.dgvTeljesitesek.Name = "dgvTeljesitesek";
            this.dgvTeljesitesek.ReadOnly = true;
            this.dgvTeljesitesek.RowHeadersVisible = false;
            this.dgvTeljesitesek.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTeljesitesek.Size = new System.Drawing.Size(760, 150);
            this.dgvTeljesitesek.TabIndex = 1;
            this.btnBezar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnBezar.Location = new System.Drawing.Point(672, 460);
            this.btnBezar.Name = "btnBezar";
            this.btnBezar.Size = new System.Drawing.Size(100, 28);
            this.btnBezar.TabIndex = 2;
            this.btnBezar.Text = "Bezárás";
            this.btnBezar.Click += new System.EventHandler(this.BtnBezar_Click);
            this.CancelButton = this.btnBezar;
            this.ClientSize = new System.Drawing.Size(784, 500);
            this.Controls.Add(this.dgvTetelek);
            this.Controls.Add(this.dgvTeljesitesek);
            this.Controls.Add(this.btnBezar);
            this.Name = "PenzugyiTeljesitesekAutomatikusParositasaRiportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Automatikusan párosított pénzügyi teljesítések";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTetelek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTeljesitesek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTetelek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTeljesitesek)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
