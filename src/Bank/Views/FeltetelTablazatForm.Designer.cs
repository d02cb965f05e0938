namespace Konverter.Bank.Views
{
    partial class FeltetelTablazatForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvFeltetelek;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.DataGridViewComboBoxColumn colColumnType;
        private System.Windows.Forms.DataGridViewComboBoxColumn colAction;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTransactionType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFokonyviSzam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReplacementText;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPartnerkod;
        private System.Windows.Forms.Button btnUj;
        private System.Windows.Forms.Button btnTorles;
        private System.Windows.Forms.Button btnKereses;
        private System.Windows.Forms.Button btnBezar;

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
            this.dgvFeltetelek = new System.Windows.Forms.DataGridView();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.colColumnType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colAction = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colTransactionType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFokonyviSzam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReplacementText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPartnerkod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnUj = new System.Windows.Forms.Button();
            this.btnTorles = new System.Windows.Forms.Button();
            this.btnKereses = new System.Windows.Forms.Button();
            this.btnBezar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFeltetelek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            this.colColumnType.DataPropertyName = "ColumnType";
            this.colColumnType.HeaderText = "Oszlop";
            this.colColumnType.Name = "colColumnType";
            this.colColumnType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.DropDownButton;
            this.colAction.DataPropertyName = "Action";
            this.colAction.HeaderText = "Művelet";
            this.colAction.Name = "colAction";
            this.colAction.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.DropDownButton;
            this.colTransactionType.DataPropertyName = "TransactionType";
            this.colTransactionType.HeaderText = "Tranzakció";
            this.colTransactionType.Name = "colTransactionType";
            this.colTransactionType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.DropDownButton;
            this.colValue.DataPropertyName = "Value";
            this.colValue.HeaderText = "Feltétel";
            this.colValue.Name = "colValue";
            this.colValue.MaxInputLength = 100;
            this.colFokonyviSzam.DataPropertyName = "LedgerAccount";
            this.colFokonyviSzam.HeaderText = "Főkönyvi szám";
            this.colFokonyviSzam.Name = "colFokonyviSzam";
            this.colFokonyviSzam.MaxInputLength = 8;
            this.colReplacementText.DataPropertyName = "ReplacementText";
            this.colReplacementText.HeaderText = "Helyettesítő szöveg";
            this.colReplacementText.Name = "colReplacementText";
            this.colReplacementText.MaxInputLength = 40;
            this.colPartnerkod.DataPropertyName = "Partnerkod";
            this.colPartnerkod.HeaderText = "Partnerkód";
            this.colPartnerkod.Name = "colPartnerkod";
            this.colPartnerkod.MaxInputLength = 5;
            this.dgvFeltetelek.AllowUserToAddRows = false;
            this.dgvFeltetelek.AllowUserToDeleteRows = false;
            this.dgvFeltetelek.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvFeltetelek.AutoGenerateColumns = false;
            this.dgvFeltetelek.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colColumnType, this.colAction, this.colTransactionType, this.colValue, this.colFokonyviSzam, this.colReplacementText, this.colPartnerkod });
            this.dgvFeltetelek.DataSource = this.bindingSource;
            this.dgvFeltetelek.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvFeltetelek.Location = new System.Drawing.Point(12, 12);
            this.dgvFeltetelek.MultiSelect = false;
            this.dgvFeltetelek.Name = "dgvFeltetelek";
            this.dgvFeltetelek.RowHeadersWidth = 24;
            this.dgvFeltetelek.Size = new System.Drawing.Size(770, 400);
            this.dgvFeltetelek.TabIndex = 0;
            this.dgvFeltetelek.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvFeltetelek_CellEndEdit);
            this.dgvFeltetelek.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DgvFeltetelek_DataError);
            this.dgvFeltetelek.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DgvFeltetelek_CellFormatting);
            this.dgvFeltetelek.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DgvFeltetelek_EditingControlShowing);
            this.btnUj.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnUj.Location = new System.Drawing.Point(12, 420);
            this.btnUj.Name = "btnUj";
            this.btnUj.Size = new System.Drawing.Size(100, 28);
            this.btnUj.TabIndex = 1;
            this.btnUj.Text = "Új feltétel";
            this.btnUj.Click += new System.EventHandler(this.BtnUj_Click);
            this.btnTorles.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnTorles.Location = new System.Drawing.Point(118, 420);
            this.btnTorles.Name = "btnTorles";
            this.btnTorles.Size = new System.Drawing.Size(100, 28);
            this.btnTorles.TabIndex = 2;
            this.btnTorles.Text = "Törlés";
            this.btnTorles.Click += new System.EventHandler(this.BtnTorles_Click);
            this.btnKereses.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnKereses.Location = new System.Drawing.Point(224, 420);
            this.btnKereses.Name = "btnKereses";
            this.btnKereses.Size = new System.Drawing.Size(100, 28);
            this.btnKereses.TabIndex = 3;
            this.btnKereses.Text = "Keresés (F2)";
            this.btnKereses.Click += new System.EventHandler(this.BtnKereses_Click);
            this.btnBezar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnBezar.Location = new System.Drawing.Point(682, 420);
            this.btnBezar.Name = "btnBezar";
            this.btnBezar.Size = new System.Drawing.Size(100, 28);
            this.btnBezar.TabIndex = 4;
            this.btnBezar.Text = "Bezárás";
            this.btnBezar.Click += new System.EventHandler(this.BtnBezar_Click);
            this.ClientSize = new System.Drawing.Size(794, 460);
            this.ControlBox = false;
            this.Controls.Add(this.dgvFeltetelek);
            this.Controls.Add(this.btnUj);
            this.Controls.Add(this.btnTorles);
            this.Controls.Add(this.btnKereses);
            this.Controls.Add(this.btnBezar);
            this.Name = "FeltetelTablazatForm";
            this.Text = "Banki feltételek";
            ((System.ComponentModel.ISupportInitialize)(this.dgvFeltetelek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
