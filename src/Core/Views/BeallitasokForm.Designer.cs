namespace Konverter.Core.Views
{
    partial class BeallitasokForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chkFrissitesEllenorzese;
        private System.Windows.Forms.Label lblBetumeret;
        private System.Windows.Forms.ComboBox cmbBetumeret;
        private System.Windows.Forms.CheckBox chkAutomataLetoltesKerdes;
        private System.Windows.Forms.CheckBox chkAtlepettJeloles;
        private System.Windows.Forms.CheckBox chkAdatvedelmiTajekoztato;
        private System.Windows.Forms.LinkLabel lnkAdatvedelmiTajekoztato;
        private System.Windows.Forms.Label lblBiztonsagiMentesHelye;
        private System.Windows.Forms.TextBox txtBiztonsagiMentesHelye;
        private System.Windows.Forms.Button btnBiztonsagiMentesHelye;
        private System.Windows.Forms.Label lblAdatbazisAllomanyHelye;
        private System.Windows.Forms.TextBox txtAdatbazisAllomanyHelye;
        private System.Windows.Forms.Button btnAdatbazisAllomanyHelye;
        private System.Windows.Forms.Button btnKapcsolodas;
        private System.Windows.Forms.Label lblElozoEviDbUtvonal;
        private System.Windows.Forms.TextBox txtElozoEviDbUtvonal;
        private System.Windows.Forms.Button btnElozoEviDbUtvonal;
        private System.Windows.Forms.Button btnAdatokAtvetele;
        private System.Windows.Forms.TextBox txtAtveteliRiport;
        private System.Windows.Forms.Button btnLicenszTorlese;
        private System.Windows.Forms.Button btnMentes;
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
            this.chkFrissitesEllenorzese = new System.Windows.Forms.CheckBox();
            this.lblBetumeret = new System.Windows.Forms.Label();
            this.cmbBetumeret = new System.Windows.Forms.ComboBox();
            this.chkAutomataLetoltesKerdes = new System.Windows.Forms.CheckBox();
            this.chkAtlepettJeloles = new System.Windows.Forms.CheckBox();
            this.chkAdatvedelmiTajekoztato = new System.Windows.Forms.CheckBox();
            this.lnkAdatvedelmiTajekoztato = new System.Windows.Forms.LinkLabel();
            this.lblBiztonsagiMentesHelye = new System.Windows.Forms.Label();
            this.txtBiztonsagiMentesHelye = new System.Windows.Forms.TextBox();
            this.btnBiztonsagiMentesHelye = new System.Windows.Forms.Button();
            this.lblAdatbazisAllomanyHelye = new System.Windows.Forms.Label();
            this.txtAdatbazisAllomanyHelye = new System.Windows.Forms.TextBox();
            this.btnAdatbazisAllomanyHelye = new System.Windows.Forms.Button();
            this.btnKapcsolodas = new System.Windows.Forms.Button();
            this.lblElozoEviDbUtvonal = new System.Windows.Forms.Label();
            this.txtElozoEviDbUtvonal = new System.Windows.Forms.TextBox();
            this.btnElozoEviDbUtvonal = new System.Windows.Forms.Button();
            this.btnAdatokAtvetele = new System.Windows.Forms.Button();
            this.txtAtveteliRiport = new System.Windows.Forms.TextBox();
            this.btnLicenszTorlese = new System.Windows.Forms.Button();
            this.btnMentes = new System.Windows.Forms.Button();
            this.btnKilepes = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.chkFrissitesEllenorzese.Location = new System.Drawing.Point(12, 15);
            this.chkFrissitesEllenorzese.Name = "chkFrissitesEllenorzese";
            this.chkFrissitesEllenorzese.Size = new System.Drawing.Size(584, 24);
            this.chkFrissitesEllenorzese.TabIndex = 0;
            this.chkFrissitesEllenorzese.Text = "Frissítések keresése a program indításakor";
            this.lblBetumeret.Location = new System.Drawing.Point(12, 48);
            this.lblBetumeret.Name = "lblBetumeret";
            this.lblBetumeret.Size = new System.Drawing.Size(140, 20);
            this.lblBetumeret.Text = "Betűméret:";
            this.cmbBetumeret.Location = new System.Drawing.Point(160, 45);
            this.cmbBetumeret.Name = "cmbBetumeret";
            this.cmbBetumeret.Size = new System.Drawing.Size(200, 24);
            this.cmbBetumeret.TabIndex = 2;
            this.cmbBetumeret.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chkAutomataLetoltesKerdes.Location = new System.Drawing.Point(12, 78);
            this.chkAutomataLetoltesKerdes.Name = "chkAutomataLetoltesKerdes";
            this.chkAutomataLetoltesKerdes.Size = new System.Drawing.Size(584, 24);
            this.chkAutomataLetoltesKerdes.TabIndex = 3;
            this.chkAutomataLetoltesKerdes.Text = "Adatok letöltésének felajánlása a NAV-tól a program indításakor";
            this.chkAtlepettJeloles.Location = new System.Drawing.Point(12, 108);
            this.chkAtlepettJeloles.Name = "chkAtlepettJeloles";
            this.chkAtlepettJeloles.Size = new System.Drawing.Size(584, 24);
            this.chkAtlepettJeloles.TabIndex = 4;
            this.chkAtlepettJeloles.Text = "Átlépett jelölés az analitikában";
            this.chkAdatvedelmiTajekoztato.Location = new System.Drawing.Point(12, 138);
            this.chkAdatvedelmiTajekoztato.Name = "chkAdatvedelmiTajekoztato";
            this.chkAdatvedelmiTajekoztato.Size = new System.Drawing.Size(300, 24);
            this.chkAdatvedelmiTajekoztato.TabIndex = 5;
            this.chkAdatvedelmiTajekoztato.Text = "Az adatvédelmi tájékoztatót elfogadom";
            this.lnkAdatvedelmiTajekoztato.Location = new System.Drawing.Point(320, 142);
            this.lnkAdatvedelmiTajekoztato.Name = "lnkAdatvedelmiTajekoztato";
            this.lnkAdatvedelmiTajekoztato.Size = new System.Drawing.Size(276, 20);
            this.lnkAdatvedelmiTajekoztato.TabIndex = 6;
            this.lnkAdatvedelmiTajekoztato.Text = "Adatvédelmi tájékoztató megnyitása";
            this.lnkAdatvedelmiTajekoztato.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkAdatvedelmiTajekoztato_LinkClicked);
            this.lblBiztonsagiMentesHelye.Location = new System.Drawing.Point(12, 175);
            this.lblBiztonsagiMentesHelye.Name = "lblBiztonsagiMentesHelye";
            this.lblBiztonsagiMentesHelye.Size = new System.Drawing.Size(140, 20);
            this.lblBiztonsagiMentesHelye.Text = "Biztonsági mentés helye:";
            this.txtBiztonsagiMentesHelye.Location = new System.Drawing.Point(160, 172);
            this.txtBiztonsagiMentesHelye.Name = "txtBiztonsagiMentesHelye";
            this.txtBiztonsagiMentesHelye.Size = new System.Drawing.Size(400, 24);
            this.txtBiztonsagiMentesHelye.TabIndex = 8;
            this.btnBiztonsagiMentesHelye.Location = new System.Drawing.Point(566, 171);
            this.btnBiztonsagiMentesHelye.Name = "btnBiztonsagiMentesHelye";
            this.btnBiztonsagiMentesHelye.Size = new System.Drawing.Size(30, 26);
            this.btnBiztonsagiMentesHelye.TabIndex = 9;
            this.btnBiztonsagiMentesHelye.Text = "...";
            this.btnBiztonsagiMentesHelye.Click += new System.EventHandler(this.BtnBiztonsagiMentesHelye_Click);
            this.lblAdatbazisAllomanyHelye.Location = new System.Drawing.Point(12, 210);
            this.lblAdatbazisAllomanyHelye.Name = "lblAdatbazisAllomanyHelye";
            this.lblAdatbazisAllomanyHelye.Size = new System.Drawing.Size(140, 20);
            this.lblAdatbazisAllomanyHelye.Text = "Adatbázis állomány:";
            this.txtAdatbazisAllomanyHelye.Location = new System.Drawing.Point(160, 207);
            this.txtAdatbazisAllomanyHelye.Name = "txtAdatbazisAllomanyHelye";
            this.txtAdatbazisAllomanyHelye.Size = new System.Drawing.Size(400, 24);
            this.txtAdatbazisAllomanyHelye.TabIndex = 11;
            this.btnAdatbazisAllomanyHelye.Location = new System.Drawing.Point(566, 206);
            this.btnAdatbazisAllomanyHelye.Name = "btnAdatbazisAllomanyHelye";
            this.btnAdatbazisAllomanyHelye.Size = new System.Drawing.Size(30, 26);
            this.btnAdatbazisAllomanyHelye.TabIndex = 12;
            this.btnAdatbazisAllomanyHelye.Text = "...";
            this.btnAdatbazisAllomanyHelye.Click += new System.EventHandler(this.BtnAdatbazisAllomanyHelye_Click);
            this.btnKapcsolodas.Location = new System.Drawing.Point(160, 237);
            this.btnKapcsolodas.Name = "btnKapcsolodas";
            this.btnKapcsolodas.Size = new System.Drawing.Size(160, 28);
            this.btnKapcsolodas.TabIndex = 13;
            this.btnKapcsolodas.Text = "Kapcsolódás";
            this.btnKapcsolodas.Click += new System.EventHandler(this.BtnKapcsolodas_Click);
            this.lblElozoEviDbUtvonal.Location = new System.Drawing.Point(12, 283);
            this.lblElozoEviDbUtvonal.Name = "lblElozoEviDbUtvonal";
            this.lblElozoEviDbUtvonal.Size = new System.Drawing.Size(140, 20);
            this.lblElozoEviDbUtvonal.Text = "Előző évi adatbázis:";
            this.txtElozoEviDbUtvonal.Location = new System.Drawing.Point(160, 280);
            this.txtElozoEviDbUtvonal.Name = "txtElozoEviDbUtvonal";
            this.txtElozoEviDbUtvonal.Size = new System.Drawing.Size(400, 24);
            this.txtElozoEviDbUtvonal.TabIndex = 15;
            this.btnElozoEviDbUtvonal.Location = new System.Drawing.Point(566, 279);
            this.btnElozoEviDbUtvonal.Name = "btnElozoEviDbUtvonal";
            this.btnElozoEviDbUtvonal.Size = new System.Drawing.Size(30, 26);
            this.btnElozoEviDbUtvonal.TabIndex = 16;
            this.btnElozoEviDbUtvonal.Text = "...";
            this.btnElozoEviDbUtvonal.Click += new System.EventHandler(this.BtnElozoEviDbUtvonal_Click);
            this.btnAdatokAtvetele.Location = new System.Drawing.Point(160, 310);
            this.btnAdatokAtvetele.Name = "btnAdatokAtvetele";
            this.btnAdatokAtvetele.Size = new System.Drawing.Size(160, 28);
            this.btnAdatokAtvetele.TabIndex = 17;
            this.btnAdatokAtvetele.Text = "Adatok átvétele";
            this.btnAdatokAtvetele.Click += new System.EventHandler(this.BtnAdatokAtvetele_Click);
            this.txtAtveteliRiport.Location = new System.Drawing.Point(12, 346);
            this.txtAtveteliRiport.Name = "txtAtveteliRiport";
            this.txtAtveteliRiport.Size = new System.Drawing.Size(584, 120);
            this.txtAtveteliRiport.TabIndex = 18;
            this.txtAtveteliRiport.Multiline = true;
            this.txtAtveteliRiport.ReadOnly = true;
            this.txtAtveteliRiport.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.btnLicenszTorlese.Location = new System.Drawing.Point(12, 478);
            this.btnLicenszTorlese.Name = "btnLicenszTorlese";
            this.btnLicenszTorlese.Size = new System.Drawing.Size(140, 28);
            this.btnLicenszTorlese.TabIndex = 19;
            this.btnLicenszTorlese.Text = "Licensz törlése";
            this.btnLicenszTorlese.Click += new System.EventHandler(this.BtnLicenszTorlese_Click);
            this.btnMentes.Location = new System.Drawing.Point(390, 478);
            this.btnMentes.Name = "btnMentes";
            this.btnMentes.Size = new System.Drawing.Size(100, 28);
            this.btnMentes.TabIndex = 20;
            this.btnMentes.Text = "Mentés";
            this.btnMentes.Click += new System.EventHandler(this.BtnMentes_Click);
            this.btnKilepes.Location = new System.Drawing.Point(496, 478);
            this.btnKilepes.Name = "btnKilepes";
            this.btnKilepes.Size = new System.Drawing.Size(100, 28);
            this.btnKilepes.TabIndex = 21;
            this.btnKilepes.Text = "Kilépés";
            this.btnKilepes.Click += new System.EventHandler(this.BtnKilepes_Click);
            //
            // BeallitasokForm
            //
            this.CancelButton = this.btnKilepes;
            this.ClientSize = new System.Drawing.Size(610, 560);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Beállítások";
            this.Controls.Add(this.chkFrissitesEllenorzese);
            this.Controls.Add(this.lblBetumeret);
            this.Controls.Add(this.cmbBetumeret);
            this.Controls.Add(this.chkAutomataLetoltesKerdes);
            this.Controls.Add(this.chkAtlepettJeloles);
            this.Controls.Add(this.chkAdatvedelmiTajekoztato);
            this.Controls.Add(this.lnkAdatvedelmiTajekoztato);
            this.Controls.Add(this.lblBiztonsagiMentesHelye);
            this.Controls.Add(this.txtBiztonsagiMentesHelye);
            this.Controls.Add(this.btnBiztonsagiMentesHelye);
            this.Controls.Add(this.lblAdatbazisAllomanyHelye);
            this.Controls.Add(this.txtAdatbazisAllomanyHelye);
            this.Controls.Add(this.btnAdatbazisAllomanyHelye);
            this.Controls.Add(this.btnKapcsolodas);
            this.Controls.Add(this.lblElozoEviDbUtvonal);
            this.Controls.Add(this.txtElozoEviDbUtvonal);
            this.Controls.Add(this.btnElozoEviDbUtvonal);
            this.Controls.Add(this.btnAdatokAtvetele);
            this.Controls.Add(this.txtAtveteliRiport);
            this.Controls.Add(this.btnLicenszTorlese);
            this.Controls.Add(this.btnMentes);
            this.Controls.Add(this.btnKilepes);
            this.Name = "BeallitasokForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
