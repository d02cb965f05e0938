namespace Konverter.Bank.Views
{
    partial class BankszamlaszamValasztoForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblCim;
        private System.Windows.Forms.ListBox lbxBankszamlaszamok;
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

        private void InitializeComponent()
        {
            this.lblCim = new System.Windows.Forms.Label();
            this.lbxBankszamlaszamok = new System.Windows.Forms.ListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnMegse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblCim.Location = new System.Drawing.Point(12, 9);
            this.lblCim.Name = "lblCim";
            this.lblCim.Size = new System.Drawing.Size(360, 20);
            this.lblCim.Text = "Válassza ki a feldolgozandó bankszámlaszámot:";
            this.lbxBankszamlaszamok.Location = new System.Drawing.Point(12, 32);
            this.lbxBankszamlaszamok.Name = "lbxBankszamlaszamok";
            this.lbxBankszamlaszamok.Size = new System.Drawing.Size(360, 160);
            this.lbxBankszamlaszamok.TabIndex = 0;
            this.lbxBankszamlaszamok.DoubleClick += new System.EventHandler(this.LbxBankszamlaszamok_DoubleClick);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(186, 202);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnMegse.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnMegse.Location = new System.Drawing.Point(282, 202);
            this.btnMegse.Name = "btnMegse";
            this.btnMegse.Size = new System.Drawing.Size(90, 28);
            this.btnMegse.TabIndex = 2;
            this.btnMegse.Text = "Mégse";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnMegse;
            this.ClientSize = new System.Drawing.Size(384, 242);
            this.Controls.Add(this.lblCim);
            this.Controls.Add(this.lbxBankszamlaszamok);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnMegse);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BankszamlaszamValasztoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bankszámlaszám választása";
            this.ResumeLayout(false);
        }
    }
}
