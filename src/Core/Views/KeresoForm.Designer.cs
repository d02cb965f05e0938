namespace Konverter.Core.Views
{
    partial class KeresoForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblKereses;
        private System.Windows.Forms.TextBox txtKereses;
        private System.Windows.Forms.DataGridView dgvLista;
        private System.Windows.Forms.Button btnUj;
        private System.Windows.Forms.Button btnKivalaszt;
        private System.Windows.Forms.Button btnKilepes;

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
            this.lblKereses = new System.Windows.Forms.Label();
            this.txtKereses = new System.Windows.Forms.TextBox();
            this.dgvLista = new System.Windows.Forms.DataGridView();
            this.btnUj = new System.Windows.Forms.Button();
            this.btnKivalaszt = new System.Windows.Forms.Button();
            this.btnKilepes = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLista)).BeginInit();
            this.SuspendLayout();
            this.lblKereses.Location = new System.Drawing.Point(12, 15);
            this.lblKereses.Name = "lblKereses";
            this.lblKereses.Size = new System.Drawing.Size(70, 20);
            this.lblKereses.Text = "Keresés:";
            this.txtKereses.Location = new System.Drawing.Point(90, 12);
            this.txtKereses.Name = "txtKereses";
            this.txtKereses.Size = new System.Drawing.Size(582, 24);
            this.txtKereses.TabIndex = 1;
            this.txtKereses.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtKereses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Lista_KeyDown);
            this.txtKereses.TextChanged += new System.EventHandler(this.TxtKereses_TextChanged);
            this.dgvLista.Location = new System.Drawing.Point(12, 44);
            this.dgvLista.Name = "dgvLista";
            this.dgvLista.Size = new System.Drawing.Size(660, 340);
            this.dgvLista.TabIndex = 2;
            this.dgvLista.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvLista.AllowUserToAddRows = false;
            this.dgvLista.AllowUserToDeleteRows = false;
            this.dgvLista.ReadOnly = true;
            this.dgvLista.RowHeadersVisible = false;
            this.dgvLista.MultiSelect = false;
            this.dgvLista.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLista.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvLista.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Lista_KeyDown);
            this.dgvLista.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvLista_CellDoubleClick);
            this.dgvLista.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DgvLista_DataBindingComplete);
            this.btnUj.Location = new System.Drawing.Point(12, 394);
            this.btnUj.Name = "btnUj";
            this.btnUj.Size = new System.Drawing.Size(120, 28);
            this.btnUj.TabIndex = 3;
            this.btnUj.Text = "Új partner";
            this.btnUj.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnUj.Visible = false;
            this.btnKivalaszt.Location = new System.Drawing.Point(466, 394);
            this.btnKivalaszt.Name = "btnKivalaszt";
            this.btnKivalaszt.Size = new System.Drawing.Size(100, 28);
            this.btnKivalaszt.TabIndex = 4;
            this.btnKivalaszt.Text = "Kiválaszt";
            this.btnKivalaszt.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnKivalaszt.Click += new System.EventHandler(this.BtnKivalaszt_Click);
            this.btnKilepes.Location = new System.Drawing.Point(572, 394);
            this.btnKilepes.Name = "btnKilepes";
            this.btnKilepes.Size = new System.Drawing.Size(100, 28);
            this.btnKilepes.TabIndex = 5;
            this.btnKilepes.Text = "Kilépés";
            this.btnKilepes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnKilepes.Click += new System.EventHandler(this.BtnKilepes_Click);
            //
            // KeresoForm
            //
            this.CancelButton = this.btnKilepes;
            this.ClientSize = new System.Drawing.Size(684, 434);
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Keresés";
            this.Controls.Add(this.lblKereses);
            this.Controls.Add(this.txtKereses);
            this.Controls.Add(this.dgvLista);
            this.Controls.Add(this.btnUj);
            this.Controls.Add(this.btnKivalaszt);
            this.Controls.Add(this.btnKilepes);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLista)).EndInit();
            this.Name = "KeresoForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
