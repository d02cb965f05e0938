namespace Konverter.Core.Views
{
    partial class RegisztracioForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblCegnev;
        private System.Windows.Forms.TextBox txtCegnev;
        private System.Windows.Forms.Label lblAdoszam;
        private System.Windows.Forms.TextBox txtAdoszam;
        private System.Windows.Forms.Label lblProgramVerzio;
        private System.Windows.Forms.ComboBox cmbProgramVerzio;
        private System.Windows.Forms.Button btnAktivalas;
        private System.Windows.Forms.Button btnKilepes;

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
            this.lblCegnev = new System.Windows.Forms.Label();
            this.txtCegnev = new System.Windows.Forms.TextBox();
            this.lblAdoszam = new System.Windows.Forms.Label();
            this.txtAdoszam = new System.Windows.Forms.TextBox();
            this.lblProgramVerzio = new System.Windows.Forms.Label();
            this.cmbProgramVerzio = new System.Windows.Forms.ComboBox();
            this.btnAktivalas = new System.Windows.Forms.Button();
            this.btnKilepes = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblCegnev.Location = new System.Drawing.Point(12, 18);
            this.lblCegnev.Name = "lblCegnev";
            this.lblCegnev.Size = new System.Drawing.Size(120, 20);
            this.lblCegnev.Text = "Cégnév:";
            this.txtCegnev.Location = new System.Drawing.Point(140, 15);
            this.txtCegnev.Name = "txtCegnev";
            this.txtCegnev.Size = new System.Drawing.Size(300, 24);
            this.txtCegnev.TabIndex = 1;
            this.lblAdoszam.Location = new System.Drawing.Point(12, 51);
            this.lblAdoszam.Name = "lblAdoszam";
            this.lblAdoszam.Size = new System.Drawing.Size(120, 20);
            this.lblAdoszam.Text = "Adószám:";
            this.txtAdoszam.Location = new System.Drawing.Point(140, 48);
            this.txtAdoszam.Name = "txtAdoszam";
            this.txtAdoszam.Size = new System.Drawing.Size(150, 24);
            this.txtAdoszam.TabIndex = 3;
            this.txtAdoszam.MaxLength = 13;
            this.lblProgramVerzio.Location = new System.Drawing.Point(12, 84);
            this.lblProgramVerzio.Name = "lblProgramVerzio";
            this.lblProgramVerzio.Size = new System.Drawing.Size(120, 20);
            this.lblProgramVerzio.Text = "Program verzió:";
            this.cmbProgramVerzio.Location = new System.Drawing.Point(140, 81);
            this.cmbProgramVerzio.Name = "cmbProgramVerzio";
            this.cmbProgramVerzio.Size = new System.Drawing.Size(150, 24);
            this.cmbProgramVerzio.TabIndex = 5;
            this.cmbProgramVerzio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.btnAktivalas.Location = new System.Drawing.Point(234, 120);
            this.btnAktivalas.Name = "btnAktivalas";
            this.btnAktivalas.Size = new System.Drawing.Size(100, 28);
            this.btnAktivalas.TabIndex = 6;
            this.btnAktivalas.Text = "Aktiválás";
            this.btnAktivalas.Click += new System.EventHandler(this.BtnAktivalas_Click);
            this.btnKilepes.Location = new System.Drawing.Point(340, 120);
            this.btnKilepes.Name = "btnKilepes";
            this.btnKilepes.Size = new System.Drawing.Size(100, 28);
            this.btnKilepes.TabIndex = 7;
            this.btnKilepes.Text = "Kilépés";
            this.btnKilepes.Click += new System.EventHandler(this.BtnKilepes_Click);
            //
            // RegisztracioForm
            //
            this.CancelButton = this.btnKilepes;
            this.ClientSize = new System.Drawing.Size(454, 200);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Regisztráció";
            this.Controls.Add(this.lblCegnev);
            this.Controls.Add(this.txtCegnev);
            this.Controls.Add(this.lblAdoszam);
            this.Controls.Add(this.txtAdoszam);
            this.Controls.Add(this.lblProgramVerzio);
            this.Controls.Add(this.cmbProgramVerzio);
            this.Controls.Add(this.btnAktivalas);
            this.Controls.Add(this.btnKilepes);
            this.Name = "RegisztracioForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
