namespace Konverter.Core.Views
{
    partial class AutomataForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvNaplo;
        private System.Windows.Forms.Button btnLetoltes;
        private System.Windows.Forms.Button btnKilepes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDatum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCegnev;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKategoria;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUzenet;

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
            this.dgvNaplo = new System.Windows.Forms.DataGridView();
            this.btnLetoltes = new System.Windows.Forms.Button();
            this.btnKilepes = new System.Windows.Forms.Button();
            this.colDatum = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Datum", HeaderText = "Dátum", Width = 130 };
            this.colCegnev = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Cegnev", HeaderText = "Cég", Width = 200 };
            this.colKategoria = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Kategoria", HeaderText = "Kategória", Width = 110 };
            this.colUzenet = new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Uzenet", HeaderText = "Üzenet", AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill };
            ((System.ComponentModel.ISupportInitialize)(this.dgvNaplo)).BeginInit();
            this.SuspendLayout();
            this.dgvNaplo.Location = new System.Drawing.Point(12, 12);
            this.dgvNaplo.Name = "dgvNaplo";
            this.dgvNaplo.Size = new System.Drawing.Size(860, 400);
            this.dgvNaplo.TabIndex = 0;
            this.dgvNaplo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvNaplo.AllowUserToAddRows = false;
            this.dgvNaplo.AllowUserToDeleteRows = false;
            this.dgvNaplo.ReadOnly = true;
            this.dgvNaplo.RowHeadersVisible = false;
            this.dgvNaplo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNaplo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colDatum, this.colCegnev, this.colKategoria, this.colUzenet });
            this.btnLetoltes.Location = new System.Drawing.Point(666, 422);
            this.btnLetoltes.Name = "btnLetoltes";
            this.btnLetoltes.Size = new System.Drawing.Size(100, 28);
            this.btnLetoltes.TabIndex = 1;
            this.btnLetoltes.Text = "Letöltés";
            this.btnLetoltes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnLetoltes.Click += new System.EventHandler(this.BtnLetoltes_Click);
            this.btnKilepes.Location = new System.Drawing.Point(772, 422);
            this.btnKilepes.Name = "btnKilepes";
            this.btnKilepes.Size = new System.Drawing.Size(100, 28);
            this.btnKilepes.TabIndex = 2;
            this.btnKilepes.Text = "Kilépés";
            this.btnKilepes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnKilepes.Click += new System.EventHandler(this.BtnKilepes_Click);
            //
            // AutomataForm
            //
            this.CancelButton = this.btnKilepes;
            this.ClientSize = new System.Drawing.Size(884, 461);
            this.ControlBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Automatikus letöltés";
            this.Controls.Add(this.dgvNaplo);
            this.Controls.Add(this.btnLetoltes);
            this.Controls.Add(this.btnKilepes);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNaplo)).EndInit();
            this.Name = "AutomataForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
