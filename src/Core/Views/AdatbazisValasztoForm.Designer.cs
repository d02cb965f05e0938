namespace Konverter.Core.Views
{
    partial class AdatbazisValasztoForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblAdatbazis;
        private System.Windows.Forms.TextBox txtAdatbazis;
        private System.Windows.Forms.Button btnTallozas;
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
            this.lblAdatbazis = new System.Windows.Forms.Label();
            this.txtAdatbazis = new System.Windows.Forms.TextBox();
            this.btnTallozas = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnMegse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblAdatbazis.Location = new System.Drawing.Point(12, 18);
            this.lblAdatbazis.Name = "lblAdatbazis";
            this.lblAdatbazis.Size = new System.Drawing.Size(100, 20);
            this.lblAdatbazis.Text = "Adatbázis:";
            this.txtAdatbazis.Location = new System.Drawing.Point(110, 15);
            this.txtAdatbazis.Name = "txtAdatbazis";
            this.txtAdatbazis.Size = new System.Drawing.Size(400, 24);
            this.txtAdatbazis.TabIndex = 1;
            this.btnTallozas.Location = new System.Drawing.Point(516, 14);
            this.btnTallozas.Name = "btnTallozas";
            this.btnTallozas.Size = new System.Drawing.Size(30, 26);
            this.btnTallozas.TabIndex = 2;
            this.btnTallozas.Text = "...";
            this.btnTallozas.Click += new System.EventHandler(this.BtnTallozas_Click);
            this.btnOk.Location = new System.Drawing.Point(340, 52);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 28);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnMegse.Location = new System.Drawing.Point(446, 52);
            this.btnMegse.Name = "btnMegse";
            this.btnMegse.Size = new System.Drawing.Size(100, 28);
            this.btnMegse.TabIndex = 4;
            this.btnMegse.Text = "Mégse";
            this.btnMegse.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            //
            // AdatbazisValasztoForm
            //
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnMegse;
            this.ClientSize = new System.Drawing.Size(560, 92);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Adatbázis kiválasztása";
            this.Controls.Add(this.lblAdatbazis);
            this.Controls.Add(this.txtAdatbazis);
            this.Controls.Add(this.btnTallozas);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnMegse);
            this.Name = "AdatbazisValasztoForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
