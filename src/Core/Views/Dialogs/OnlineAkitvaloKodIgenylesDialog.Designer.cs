namespace Konverter.Core.Views.Dialogs
{
    partial class OnlineAkitvaloKodIgenylesDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblJelszo;
        private System.Windows.Forms.TextBox txtJelszo;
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
            this.lblJelszo = new System.Windows.Forms.Label();
            this.txtJelszo = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnMegse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblJelszo.Location = new System.Drawing.Point(12, 18);
            this.lblJelszo.Name = "lblJelszo";
            this.lblJelszo.Size = new System.Drawing.Size(80, 20);
            this.lblJelszo.Text = "Jelszó:";
            this.txtJelszo.Location = new System.Drawing.Point(100, 15);
            this.txtJelszo.Name = "txtJelszo";
            this.txtJelszo.Size = new System.Drawing.Size(230, 24);
            this.txtJelszo.TabIndex = 1;
            this.txtJelszo.UseSystemPasswordChar = true;
            this.btnOk.Location = new System.Drawing.Point(124, 52);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 28);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnMegse.Location = new System.Drawing.Point(230, 52);
            this.btnMegse.Name = "btnMegse";
            this.btnMegse.Size = new System.Drawing.Size(100, 28);
            this.btnMegse.TabIndex = 3;
            this.btnMegse.Text = "Mégse";
            this.btnMegse.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            //
            // OnlineAkitvaloKodIgenylesDialog
            //
            this.CancelButton = this.btnMegse;
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(344, 92);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Online aktiválás";
            this.Controls.Add(this.lblJelszo);
            this.Controls.Add(this.txtJelszo);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnMegse);
            this.Name = "OnlineAkitvaloKodIgenylesDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
