namespace Konverter.Core.Views.Dialogs
{
    partial class DevizanemBeallitasDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvDevizanemek;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnMegse;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNev;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTipus;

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
            this.dgvDevizanemek = new System.Windows.Forms.DataGridView();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnMegse = new System.Windows.Forms.Button();
            this.colNev = new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "Devizanem a fájlban", ReadOnly = true, AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill };
            this.colTipus = new System.Windows.Forms.DataGridViewTextBoxColumn { HeaderText = "Devizanem kódja", Width = 150, MaxInputLength = 3 };
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevizanemek)).BeginInit();
            this.SuspendLayout();
            this.dgvDevizanemek.Location = new System.Drawing.Point(12, 12);
            this.dgvDevizanemek.Name = "dgvDevizanemek";
            this.dgvDevizanemek.Size = new System.Drawing.Size(420, 260);
            this.dgvDevizanemek.TabIndex = 0;
            this.dgvDevizanemek.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvDevizanemek.AllowUserToAddRows = false;
            this.dgvDevizanemek.AllowUserToDeleteRows = false;
            this.dgvDevizanemek.RowHeadersVisible = false;
            this.dgvDevizanemek.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colNev, this.colTipus });
            this.btnOk.Location = new System.Drawing.Point(226, 282);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 28);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            this.btnMegse.Location = new System.Drawing.Point(332, 282);
            this.btnMegse.Name = "btnMegse";
            this.btnMegse.Size = new System.Drawing.Size(100, 28);
            this.btnMegse.TabIndex = 2;
            this.btnMegse.Text = "Mégse";
            this.btnMegse.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnMegse.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            //
            // DevizanemBeallitasDialog
            //
            this.CancelButton = this.btnMegse;
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(444, 322);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Devizanemek";
            this.Controls.Add(this.dgvDevizanemek);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnMegse);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevizanemek)).EndInit();
            this.Name = "DevizanemBeallitasDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
