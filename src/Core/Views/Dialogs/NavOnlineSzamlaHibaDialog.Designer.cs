namespace Konverter.Core.Views.Dialogs
{
    partial class NavOnlineSzamlaHibaDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblUzenet;
        private System.Windows.Forms.Button btnOk;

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
            this.lblUzenet = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblUzenet.Location = new System.Drawing.Point(12, 12);
            this.lblUzenet.Name = "lblUzenet";
            this.lblUzenet.Size = new System.Drawing.Size(420, 90);
            this.lblUzenet.Text = "A NAV Online Számla rendszer nem elérhető! Ellenőrizze az internetkapcsolatot és a cég technikai felhasználójának adatait, majd próbálja meg később!";
            this.btnOk.Location = new System.Drawing.Point(332, 110);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 28);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            //
            // NavOnlineSzamlaHibaDialog
            //
            this.CancelButton = this.btnOk;
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(444, 150);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NAV Online Számla";
            this.Controls.Add(this.lblUzenet);
            this.Controls.Add(this.btnOk);
            this.Name = "NavOnlineSzamlaHibaDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
