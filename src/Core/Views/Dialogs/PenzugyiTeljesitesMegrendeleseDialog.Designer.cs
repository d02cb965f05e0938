namespace Konverter.Core.Views.Dialogs
{
    partial class PenzugyiTeljesitesMegrendeleseDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtSzoveg;
        private System.Windows.Forms.Button btnMegrendelem;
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
            this.txtSzoveg = new System.Windows.Forms.TextBox();
            this.btnMegrendelem = new System.Windows.Forms.Button();
            this.btnMegse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.txtSzoveg.Location = new System.Drawing.Point(12, 12);
            this.txtSzoveg.Name = "txtSzoveg";
            this.txtSzoveg.Size = new System.Drawing.Size(460, 200);
            this.txtSzoveg.TabIndex = 0;
            this.txtSzoveg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtSzoveg.Multiline = true;
            this.txtSzoveg.ReadOnly = true;
            this.txtSzoveg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.btnMegrendelem.Location = new System.Drawing.Point(266, 222);
            this.btnMegrendelem.Name = "btnMegrendelem";
            this.btnMegrendelem.Size = new System.Drawing.Size(100, 28);
            this.btnMegrendelem.TabIndex = 1;
            this.btnMegrendelem.Text = "Megrendelem";
            this.btnMegrendelem.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnMegrendelem.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnMegse.Location = new System.Drawing.Point(372, 222);
            this.btnMegse.Name = "btnMegse";
            this.btnMegse.Size = new System.Drawing.Size(100, 28);
            this.btnMegse.TabIndex = 2;
            this.btnMegse.Text = "Mégse";
            this.btnMegse.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnMegse.DialogResult = System.Windows.Forms.DialogResult.No;
            //
            // PenzugyiTeljesitesMegrendeleseDialog
            //
            this.CancelButton = this.btnMegse;
            this.AcceptButton = this.btnMegrendelem;
            this.ClientSize = new System.Drawing.Size(484, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pénzügyi teljesítések";
            this.Controls.Add(this.txtSzoveg);
            this.Controls.Add(this.btnMegrendelem);
            this.Controls.Add(this.btnMegse);
            this.Name = "PenzugyiTeljesitesMegrendeleseDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
