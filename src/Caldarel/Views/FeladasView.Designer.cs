namespace Konverter.Caldarel.Views
{
    partial class FeladasView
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
            this.lblForintosKezdoSorszam = new System.Windows.Forms.Label { AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left, Text = "Forintos kezdő számlasorszám:" };
            this.tbxForintosKezdoSorszam = new System.Windows.Forms.TextBox { Width = 100 };
            this.lblForintosPartnerNaplo = new System.Windows.Forms.Label { AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left };
            this.tbxForintosPartnerNaplo = new System.Windows.Forms.TextBox { Width = 100 };
            this.lblForintosPenztarNaplo = new System.Windows.Forms.Label { AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left, Text = "Pénztár napló:" };
            this.tbxForintosPenztarNaplo = new System.Windows.Forms.TextBox { Width = 100 };
            this.lblDevizasKezdoSorszam = new System.Windows.Forms.Label { AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left, Text = "Devizás kezdő számlasorszám:" };
            this.tbxDevizasKezdoSorszam = new System.Windows.Forms.TextBox { Width = 100 };
            this.lblDevizasPartnerNaplo = new System.Windows.Forms.Label { AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left };
            this.tbxDevizasPartnerNaplo = new System.Windows.Forms.TextBox { Width = 100 };
            this.chkAtvettNevek = new System.Windows.Forms.CheckBox { AutoSize = true, Text = "Könyvelő programból átvett partnernevek használata" };
            this.btnFeladas = new System.Windows.Forms.Button { AutoSize = true, Text = "Feladás" };
            this.btnMegse = new System.Windows.Forms.Button { AutoSize = true, Text = "Mégse" };
            this.tlpMezok.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMezok
            // 
            this.tlpMezok.AutoSize = true;
            this.tlpMezok.ColumnCount = 2;
            this.tlpMezok.Controls.Add(this.lblForintosKezdoSorszam, 0, 0);
            this.tlpMezok.Controls.Add(this.tbxForintosKezdoSorszam, 1, 0);
            this.tlpMezok.Controls.Add(this.lblForintosPartnerNaplo, 0, 1);
            this.tlpMezok.Controls.Add(this.tbxForintosPartnerNaplo, 1, 1);
            this.tlpMezok.Controls.Add(this.lblForintosPenztarNaplo, 0, 2);
            this.tlpMezok.Controls.Add(this.tbxForintosPenztarNaplo, 1, 2);
            this.tlpMezok.Controls.Add(this.lblDevizasKezdoSorszam, 0, 3);
            this.tlpMezok.Controls.Add(this.tbxDevizasKezdoSorszam, 1, 3);
            this.tlpMezok.Controls.Add(this.lblDevizasPartnerNaplo, 0, 4);
            this.tlpMezok.Controls.Add(this.tbxDevizasPartnerNaplo, 1, 4);
            this.tlpMezok.Controls.Add(this.chkAtvettNevek, 0, 5);
            this.tlpMezok.SetColumnSpan(this.chkAtvettNevek, 2);
            this.tlpMezok.Controls.Add(this.btnFeladas, 0, 6);
            this.tlpMezok.Controls.Add(this.btnMegse, 1, 6);
            this.tlpMezok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMezok.Name = "tlpMezok";
            this.tlpMezok.Padding = new System.Windows.Forms.Padding(10);
            this.tlpMezok.RowCount = 7;
            this.btnFeladas.Click += new System.EventHandler(this.BtnFeladas_Click);
            this.btnMegse.Click += new System.EventHandler(this.BtnMegse_Click);
            // 
            // FeladasView
            // 
            this.AcceptButton = this.btnFeladas;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 250);
            this.Controls.Add(this.tlpMezok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FeladasView";
            this.Text = "Feladás";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FeladasView_FormClosing);
            this.tlpMezok.ResumeLayout(false);
            this.tlpMezok.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tlpMezok;
        private System.Windows.Forms.Label lblForintosKezdoSorszam;
        private System.Windows.Forms.TextBox tbxForintosKezdoSorszam;
        private System.Windows.Forms.Label lblForintosPartnerNaplo;
        private System.Windows.Forms.TextBox tbxForintosPartnerNaplo;
        private System.Windows.Forms.Label lblForintosPenztarNaplo;
        private System.Windows.Forms.TextBox tbxForintosPenztarNaplo;
        private System.Windows.Forms.Label lblDevizasKezdoSorszam;
        private System.Windows.Forms.TextBox tbxDevizasKezdoSorszam;
        private System.Windows.Forms.Label lblDevizasPartnerNaplo;
        private System.Windows.Forms.TextBox tbxDevizasPartnerNaplo;
        private System.Windows.Forms.CheckBox chkAtvettNevek;
        private System.Windows.Forms.Button btnFeladas;
        private System.Windows.Forms.Button btnMegse;
    }
}
