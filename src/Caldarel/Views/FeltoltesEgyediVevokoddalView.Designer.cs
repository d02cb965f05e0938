namespace Konverter.Caldarel.Views
{
    partial class FeltoltesEgyediVevokoddalView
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
            this.pnlFo = new System.Windows.Forms.FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Fill, FlowDirection = System.Windows.Forms.FlowDirection.TopDown };
            this.rbRogzitett = new System.Windows.Forms.RadioButton { AutoSize = true, Checked = true, Text = "Rögzített partnerkód használata" };
            this.rbUj = new System.Windows.Forms.RadioButton { AutoSize = true, Text = "Új partnerkód használata" };
            this.pnlGombok = new System.Windows.Forms.FlowLayoutPanel { AutoSize = true };
            this.btnKijeloles = new System.Windows.Forms.Button { AutoSize = true, Text = "Kijelölés megfordítása" };
            this.btnKihagy = new System.Windows.Forms.Button { AutoSize = true, Text = "Kihagy" };
            this.btnTovabb = new System.Windows.Forms.Button { AutoSize = true, Text = "Tovább" };
            this.btnMegszakit = new System.Windows.Forms.Button { AutoSize = true, Text = "Megszakít" };
            this.pnlFo.SuspendLayout();
            this.SuspendLayout();
            this.pnlGombok.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnKijeloles, this.btnKihagy, this.btnTovabb, this.btnMegszakit });
            this.pnlFo.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbRogzitett, this.rbUj, this.pnlGombok });
            this.pnlFo.Name = "pnlFo";
            this.btnKijeloles.Click += new System.EventHandler(this.BtnKijeloles_Click);
            this.btnKihagy.Click += new System.EventHandler(this.BtnKihagy_Click);
            this.btnTovabb.Click += new System.EventHandler(this.BtnTovabb_Click);
            this.btnMegszakit.Click += new System.EventHandler(this.BtnMegszakit_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 120);
            this.Controls.Add(this.pnlFo);
            this.Name = "FeltoltesEgyediVevokoddalView";
            this.Text = "Feltöltés egyedi vevőkóddal";
            this.pnlFo.ResumeLayout(false);
            this.pnlFo.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel pnlFo;
        private System.Windows.Forms.RadioButton rbRogzitett;
        private System.Windows.Forms.RadioButton rbUj;
        private System.Windows.Forms.FlowLayoutPanel pnlGombok;
        private System.Windows.Forms.Button btnKijeloles;
        private System.Windows.Forms.Button btnKihagy;
        private System.Windows.Forms.Button btnTovabb;
        private System.Windows.Forms.Button btnMegszakit;
    }
}
