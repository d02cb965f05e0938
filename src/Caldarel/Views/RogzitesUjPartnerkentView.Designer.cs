namespace Konverter.Caldarel.Views
{
    partial class RogzitesUjPartnerkentView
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
            this.tlpMezok = new System.Windows.Forms.TableLayoutPanel();
            this.lblPartnerKod = new System.Windows.Forms.Label { AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left, Text = "Partnerkód:" };
            this.tbxPartnerKod = new System.Windows.Forms.TextBox { Width = 300 };
            this.lblNev = new System.Windows.Forms.Label { AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left, Text = "Név:" };
            this.tbxNev = new System.Windows.Forms.TextBox { Width = 300 };
            this.lblCim = new System.Windows.Forms.Label { AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left, Text = "Cím:" };
            this.tbxCim = new System.Windows.Forms.TextBox { Width = 300, ReadOnly = true };
            this.lblAdoszam = new System.Windows.Forms.Label { AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left, Text = "Adószám:" };
            this.tbxAdoszam = new System.Windows.Forms.TextBox { Width = 300, ReadOnly = true };
            this.lblKozossegiAdoszam = new System.Windows.Forms.Label { AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left, Text = "Közösségi adószám:" };
            this.tbxKozossegiAdoszam = new System.Windows.Forms.TextBox { Width = 300, ReadOnly = true };
            this.lblHarmadikOrszagbeliAdoazonosito = new System.Windows.Forms.Label { AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left, Text = "Harmadik országbeli adóazonosító:" };
            this.tbxHarmadikOrszagbeliAdoazonosito = new System.Windows.Forms.TextBox { Width = 300, ReadOnly = true };
            this.btnMentes = new System.Windows.Forms.Button { AutoSize = true, Text = "Mentés" };
            this.btnMegse = new System.Windows.Forms.Button { AutoSize = true, Text = "Mégse" };
            this.tlpMezok.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMezok
            // 
            this.tlpMezok.AutoSize = true;
            this.tlpMezok.ColumnCount = 2;
            this.tlpMezok.Controls.Add(this.lblPartnerKod, 0, 0);
            this.tlpMezok.Controls.Add(this.tbxPartnerKod, 1, 0);
            this.tlpMezok.Controls.Add(this.lblNev, 0, 1);
            this.tlpMezok.Controls.Add(this.tbxNev, 1, 1);
            this.tlpMezok.Controls.Add(this.lblCim, 0, 2);
            this.tlpMezok.Controls.Add(this.tbxCim, 1, 2);
            this.tlpMezok.Controls.Add(this.lblAdoszam, 0, 3);
            this.tlpMezok.Controls.Add(this.tbxAdoszam, 1, 3);
            this.tlpMezok.Controls.Add(this.lblKozossegiAdoszam, 0, 4);
            this.tlpMezok.Controls.Add(this.tbxKozossegiAdoszam, 1, 4);
            this.tlpMezok.Controls.Add(this.lblHarmadikOrszagbeliAdoazonosito, 0, 5);
            this.tlpMezok.Controls.Add(this.tbxHarmadikOrszagbeliAdoazonosito, 1, 5);
            this.tlpMezok.Controls.Add(this.btnMentes, 0, 6);
            this.tlpMezok.Controls.Add(this.btnMegse, 1, 6);
            this.tlpMezok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMezok.Name = "tlpMezok";
            this.tlpMezok.Padding = new System.Windows.Forms.Padding(10);
            this.tlpMezok.RowCount = 7;
            this.btnMentes.Click += new System.EventHandler(this.BtnMentes_Click);
            this.btnMegse.Click += new System.EventHandler(this.BtnMegse_Click);
            // 
            // RogzitesUjPartnerkentView
            // 
            this.AcceptButton = this.btnMentes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 240);
            this.Controls.Add(this.tlpMezok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "RogzitesUjPartnerkentView";
            this.Text = "Rögzítés új partnerként";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RogzitesUjPartnerkentView_FormClosing);
            this.tlpMezok.ResumeLayout(false);
            this.tlpMezok.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tlpMezok;
        private System.Windows.Forms.Label lblPartnerKod;
        private System.Windows.Forms.TextBox tbxPartnerKod;
        private System.Windows.Forms.Label lblNev;
        private System.Windows.Forms.TextBox tbxNev;
        private System.Windows.Forms.Label lblCim;
        private System.Windows.Forms.TextBox tbxCim;
        private System.Windows.Forms.Label lblAdoszam;
        private System.Windows.Forms.TextBox tbxAdoszam;
        private System.Windows.Forms.Label lblKozossegiAdoszam;
        private System.Windows.Forms.TextBox tbxKozossegiAdoszam;
        private System.Windows.Forms.Label lblHarmadikOrszagbeliAdoazonosito;
        private System.Windows.Forms.TextBox tbxHarmadikOrszagbeliAdoazonosito;
        private System.Windows.Forms.Button btnMentes;
        private System.Windows.Forms.Button btnMegse;
    }
}
