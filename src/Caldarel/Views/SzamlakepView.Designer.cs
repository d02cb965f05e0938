namespace Konverter.Caldarel.Views
{
    partial class SzamlakepView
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
            this.tbxSzamlakep = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.tbxSzamlakep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxSzamlakep.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            this.tbxSzamlakep.Multiline = true;
            this.tbxSzamlakep.Name = "tbxSzamlakep";
            this.tbxSzamlakep.ReadOnly = true;
            this.tbxSzamlakep.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxSzamlakep.WordWrap = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.tbxSzamlakep);
            this.Name = "SzamlakepView";
            this.Text = "Számlakép";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tbxSzamlakep;
    }
}
