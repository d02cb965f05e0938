namespace Konverter.Bank.Views
{
    partial class AutomatikusFeltoltesForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton rdoBankiTetelekAutomatikusFeltoltese;
        private System.Windows.Forms.Panel pnlFeltoltesMod;
        private System.Windows.Forms.RadioButton rdoFeltoltesFeltetelTablazatAlapjan;
        private System.Windows.Forms.RadioButton rdoFeltoltesTerhelesJovairasAlapjan;
        private System.Windows.Forms.Label lblTerheles;
        private System.Windows.Forms.TextBox txtTerheles;
        private System.Windows.Forms.Label lblJovairas;
        private System.Windows.Forms.TextBox txtJovairas;
        private System.Windows.Forms.RadioButton rdoFeltoltesBankszamlaszamAlapjan;
        private System.Windows.Forms.RadioButton rdoGyujto;
        private System.Windows.Forms.TextBox txtGyujto;
        private System.Windows.Forms.RadioButton rdoPenzugyiTeljesitesekParositasa;
        private System.Windows.Forms.Button btnFeltoltes;
        private System.Windows.Forms.Button btnMegse;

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
            this.rdoBankiTetelekAutomatikusFeltoltese = new System.Windows.Forms.RadioButton();
            this.pnlFeltoltesMod = new System.Windows.Forms.Panel();
            this.rdoFeltoltesFeltetelTablazatAlapjan = new System.Windows.Forms.RadioButton();
            this.rdoFeltoltesTerhelesJovairasAlapjan = new System.Windows.Forms.RadioButton();
            this.lblTerheles = new System.Windows.Forms.Label();
            this.txtTerheles = new System.Windows.Forms.TextBox();
            this.lblJovairas = new System.Windows.Forms.Label();
            this.txtJovairas = new System.Windows.Forms.TextBox();
            this.rdoFeltoltesBankszamlaszamAlapjan = new System.Windows.Forms.RadioButton();
            this.rdoGyujto = new System.Windows.Forms.RadioButton();
            this.txtGyujto = new System.Windows.Forms.TextBox();
            this.rdoPenzugyiTeljesitesekParositasa = new System.Windows.Forms.RadioButton();
            this.btnFeltoltes = new System.Windows.Forms.Button();
            this.btnMegse = new System.Windows.Forms.Button();
            this.pnlFeltoltesMod.SuspendLayout();
            this.SuspendLayout();
            this.rdoBankiTetelekAutomatikusFeltoltese.Location = new System.Drawing.Point(12, 12);
            this.rdoBankiTetelekAutomatikusFeltoltese.Name = "rdoBankiTetelekAutomatikusFeltoltese";
            this.rdoBankiTetelekAutomatikusFeltoltese.Size = new System.Drawing.Size(420, 24);
            this.rdoBankiTetelekAutomatikusFeltoltese.Text = "Főkönyvi számlaszámok automatikus feltöltése";
            this.rdoBankiTetelekAutomatikusFeltoltese.Checked = true;
            this.rdoBankiTetelekAutomatikusFeltoltese.CheckedChanged += new System.EventHandler(this.VezerlokAllapota);
            this.rdoBankiTetelekAutomatikusFeltoltese.TabIndex = 0;
            this.pnlFeltoltesMod.Location = new System.Drawing.Point(30, 40);
            this.pnlFeltoltesMod.Name = "pnlFeltoltesMod";
            this.pnlFeltoltesMod.Size = new System.Drawing.Size(410, 130);
            this.pnlFeltoltesMod.TabIndex = 1;
            this.rdoFeltoltesFeltetelTablazatAlapjan.Location = new System.Drawing.Point(0, 0);
            this.rdoFeltoltesFeltetelTablazatAlapjan.Name = "rdoFeltoltesFeltetelTablazatAlapjan";
            this.rdoFeltoltesFeltetelTablazatAlapjan.Size = new System.Drawing.Size(400, 24);
            this.rdoFeltoltesFeltetelTablazatAlapjan.Text = "Feltételtáblázat alapján";
            this.rdoFeltoltesFeltetelTablazatAlapjan.Checked = true;
            this.rdoFeltoltesFeltetelTablazatAlapjan.CheckedChanged += new System.EventHandler(this.VezerlokAllapota);
            this.rdoFeltoltesFeltetelTablazatAlapjan.TabIndex = 2;
            this.rdoFeltoltesTerhelesJovairasAlapjan.Location = new System.Drawing.Point(0, 28);
            this.rdoFeltoltesTerhelesJovairasAlapjan.Name = "rdoFeltoltesTerhelesJovairasAlapjan";
            this.rdoFeltoltesTerhelesJovairasAlapjan.Size = new System.Drawing.Size(400, 24);
            this.rdoFeltoltesTerhelesJovairasAlapjan.Text = "Terhelés és jóváírás alapján";
            this.rdoFeltoltesTerhelesJovairasAlapjan.CheckedChanged += new System.EventHandler(this.VezerlokAllapota);
            this.rdoFeltoltesTerhelesJovairasAlapjan.TabIndex = 3;
            this.lblTerheles.Location = new System.Drawing.Point(20, 59);
            this.lblTerheles.Name = "lblTerheles";
            this.lblTerheles.Size = new System.Drawing.Size(120, 20);
            this.lblTerheles.Text = "Terhelés főkönyvi sz.:";
            this.lblTerheles.TabIndex = 4;
            this.txtTerheles.Location = new System.Drawing.Point(145, 56);
            this.txtTerheles.Name = "txtTerheles";
            this.txtTerheles.Size = new System.Drawing.Size(80, 22);
            this.txtTerheles.MaxLength = 8;
            this.txtTerheles.TabIndex = 5;
            this.lblJovairas.Location = new System.Drawing.Point(235, 59);
            this.lblJovairas.Name = "lblJovairas";
            this.lblJovairas.Size = new System.Drawing.Size(90, 20);
            this.lblJovairas.Text = "Jóváírás:";
            this.lblJovairas.TabIndex = 6;
            this.txtJovairas.Location = new System.Drawing.Point(325, 56);
            this.txtJovairas.Name = "txtJovairas";
            this.txtJovairas.Size = new System.Drawing.Size(80, 22);
            this.txtJovairas.MaxLength = 8;
            this.txtJovairas.TabIndex = 7;
            this.rdoFeltoltesBankszamlaszamAlapjan.Location = new System.Drawing.Point(0, 88);
            this.rdoFeltoltesBankszamlaszamAlapjan.Name = "rdoFeltoltesBankszamlaszamAlapjan";
            this.rdoFeltoltesBankszamlaszamAlapjan.Size = new System.Drawing.Size(400, 24);
            this.rdoFeltoltesBankszamlaszamAlapjan.Text = "Bankszámlaszám alapján (vevő- és szállítótörzs)";
            this.rdoFeltoltesBankszamlaszamAlapjan.CheckedChanged += new System.EventHandler(this.VezerlokAllapota);
            this.rdoFeltoltesBankszamlaszamAlapjan.TabIndex = 8;
            this.rdoGyujto.Location = new System.Drawing.Point(12, 176);
            this.rdoGyujto.Name = "rdoGyujto";
            this.rdoGyujto.Size = new System.Drawing.Size(200, 24);
            this.rdoGyujto.Text = "Gyűjtő feltöltése:";
            this.rdoGyujto.CheckedChanged += new System.EventHandler(this.VezerlokAllapota);
            this.rdoGyujto.TabIndex = 9;
            this.txtGyujto.Location = new System.Drawing.Point(220, 176);
            this.txtGyujto.Name = "txtGyujto";
            this.txtGyujto.Size = new System.Drawing.Size(90, 22);
            this.txtGyujto.MaxLength = 8;
            this.txtGyujto.TabIndex = 10;
            this.rdoPenzugyiTeljesitesekParositasa.Location = new System.Drawing.Point(12, 208);
            this.rdoPenzugyiTeljesitesekParositasa.Name = "rdoPenzugyiTeljesitesekParositasa";
            this.rdoPenzugyiTeljesitesekParositasa.Size = new System.Drawing.Size(420, 24);
            this.rdoPenzugyiTeljesitesekParositasa.Text = "Pénzügyi teljesítések automatikus párosítása";
            this.rdoPenzugyiTeljesitesekParositasa.CheckedChanged += new System.EventHandler(this.VezerlokAllapota);
            this.rdoPenzugyiTeljesitesekParositasa.TabIndex = 11;
            this.btnFeltoltes.Location = new System.Drawing.Point(240, 248);
            this.btnFeltoltes.Name = "btnFeltoltes";
            this.btnFeltoltes.Size = new System.Drawing.Size(95, 28);
            this.btnFeltoltes.Text = "Feltöltés";
            this.btnFeltoltes.Click += new System.EventHandler(this.BtnFeltoltes_Click);
            this.btnFeltoltes.TabIndex = 12;
            this.btnMegse.Location = new System.Drawing.Point(340, 248);
            this.btnMegse.Name = "btnMegse";
            this.btnMegse.Size = new System.Drawing.Size(95, 28);
            this.btnMegse.Text = "Mégse";
            this.btnMegse.Click += new System.EventHandler(this.BtnMegse_Click);
            this.btnMegse.TabIndex = 13;
            this.Controls.Add(this.rdoBankiTetelekAutomatikusFeltoltese);
            this.Controls.Add(this.pnlFeltoltesMod);
            this.pnlFeltoltesMod.Controls.Add(this.rdoFeltoltesFeltetelTablazatAlapjan);
            this.pnlFeltoltesMod.Controls.Add(this.rdoFeltoltesTerhelesJovairasAlapjan);
            this.pnlFeltoltesMod.Controls.Add(this.lblTerheles);
            this.pnlFeltoltesMod.Controls.Add(this.txtTerheles);
            this.pnlFeltoltesMod.Controls.Add(this.lblJovairas);
            this.pnlFeltoltesMod.Controls.Add(this.txtJovairas);
            this.pnlFeltoltesMod.Controls.Add(this.rdoFeltoltesBankszamlaszamAlapjan);
            this.Controls.Add(this.rdoGyujto);
            this.Controls.Add(this.txtGyujto);
            this.Controls.Add(this.rdoPenzugyiTeljesitesekParositasa);
            this.Controls.Add(this.btnFeltoltes);
            this.Controls.Add(this.btnMegse);
            this.AcceptButton = this.btnFeltoltes;
            this.CancelButton = this.btnMegse;
            this.ClientSize = new System.Drawing.Size(448, 288);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutomatikusFeltoltesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Automatikus feltöltés";
            this.pnlFeltoltesMod.ResumeLayout(false);
            this.pnlFeltoltesMod.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
