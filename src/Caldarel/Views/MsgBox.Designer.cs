namespace Konverter.Caldarel.Views
{
    partial class MsgBox
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblSzoveg = new System.Windows.Forms.Label { Dock = System.Windows.Forms.DockStyle.Fill, Padding = new System.Windows.Forms.Padding(10) };
            this.pnlGombok = new System.Windows.Forms.FlowLayoutPanel { AutoSize = true, Dock = System.Windows.Forms.DockStyle.Bottom, FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft };
            this.btnMasodik = new System.Windows.Forms.Button { AutoSize = true, DialogResult = System.Windows.Forms.DialogResult.Cancel };
            this.btnElso = new System.Windows.Forms.Button { AutoSize = true, DialogResult = System.Windows.Forms.DialogResult.OK };
            this.pnlGombok.SuspendLayout();
            this.SuspendLayout();
            this.pnlGombok.Controls.Add(this.btnMasodik);
            this.pnlGombok.Controls.Add(this.btnElso);
            this.AcceptButton = this.btnElso;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 140);
            this.Controls.Add(this.lblSzoveg);
            this.Controls.Add(this.pnlGombok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MsgBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnlGombok.ResumeLayout(false);
            this.pnlGombok.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSzoveg;
        private System.Windows.Forms.FlowLayoutPanel pnlGombok;
        private System.Windows.Forms.Button btnElso;
        private System.Windows.Forms.Button btnMasodik;
    }
}
