namespace Konverter.Core.Views
{
    partial class ValtozasokForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblVerzio;
        private System.Windows.Forms.TextBox txtValtozasok;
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
            this.lblVerzio = new System.Windows.Forms.Label();
            this.txtValtozasok = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblVerzio.Location = new System.Drawing.Point(12, 12);
            this.lblVerzio.Name = "lblVerzio";
            this.lblVerzio.Size = new System.Drawing.Size(560, 20);
            this.txtValtozasok.Location = new System.Drawing.Point(12, 38);
            this.txtValtozasok.Name = "txtValtozasok";
            this.txtValtozasok.Size = new System.Drawing.Size(560, 280);
            this.txtValtozasok.TabIndex = 1;
            this.txtValtozasok.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtValtozasok.Multiline = true;
            this.txtValtozasok.ReadOnly = true;
            this.txtValtozasok.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.btnOk.Location = new System.Drawing.Point(472, 326);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 28);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            //
            // ValtozasokForm
            //
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(584, 364);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Változások";
            this.Shown += new System.EventHandler(this.ValtozasokForm_Shown);
            this.Controls.Add(this.lblVerzio);
            this.Controls.Add(this.txtValtozasok);
            this.Controls.Add(this.btnOk);
            this.Name = "ValtozasokForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
