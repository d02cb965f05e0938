namespace Konverter.Core.Views.Dialogs
{
    partial class IdoszakValasztoDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTol;
        private System.Windows.Forms.DateTimePicker dtpTol;
        private System.Windows.Forms.Label lblIg;
        private System.Windows.Forms.DateTimePicker dtpIg;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnMegse;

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
            this.lblTol = new System.Windows.Forms.Label();
            this.dtpTol = new System.Windows.Forms.DateTimePicker();
            this.lblIg = new System.Windows.Forms.Label();
            this.dtpIg = new System.Windows.Forms.DateTimePicker();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnMegse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblTol.Location = new System.Drawing.Point(12, 18);
            this.lblTol.Name = "lblTol";
            this.lblTol.Size = new System.Drawing.Size(60, 20);
            this.lblTol.Text = "Kezdete:";
            this.dtpTol.Location = new System.Drawing.Point(80, 15);
            this.dtpTol.Name = "dtpTol";
            this.dtpTol.Size = new System.Drawing.Size(150, 24);
            this.dtpTol.TabIndex = 1;
            this.dtpTol.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.lblIg.Location = new System.Drawing.Point(12, 51);
            this.lblIg.Name = "lblIg";
            this.lblIg.Size = new System.Drawing.Size(60, 20);
            this.lblIg.Text = "Vége:";
            this.dtpIg.Location = new System.Drawing.Point(80, 48);
            this.dtpIg.Name = "dtpIg";
            this.dtpIg.Size = new System.Drawing.Size(150, 24);
            this.dtpIg.TabIndex = 3;
            this.dtpIg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.btnOk.Location = new System.Drawing.Point(24, 88);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 28);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnMegse.Location = new System.Drawing.Point(130, 88);
            this.btnMegse.Name = "btnMegse";
            this.btnMegse.Size = new System.Drawing.Size(100, 28);
            this.btnMegse.TabIndex = 5;
            this.btnMegse.Text = "Mégse";
            this.btnMegse.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            //
            // IdoszakValasztoDialog
            //
            this.CancelButton = this.btnMegse;
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(244, 128);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Időszak";
            this.Controls.Add(this.lblTol);
            this.Controls.Add(this.dtpTol);
            this.Controls.Add(this.lblIg);
            this.Controls.Add(this.dtpIg);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnMegse);
            this.Name = "IdoszakValasztoDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
