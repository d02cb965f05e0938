/*
 * A Windows Forms dialog for matching settings, as its labels show: how many characters of
 * identifiers in the remittance text to compare, whether the payment due date counts and within
 * how many days, and how partner names are stripped before comparison. Each property only reads or
 * writes one control. The Apply and Restore buttons, and their Enter and V shortcuts, only call
 * the Presenter.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Konverter.Bank.Presenters;
using Konverter.Bank.Views.Interfaces;
using Konverter.Core;

namespace Konverter.Bank.Views
{
	public class EgyezesVizsgalatBeallitasForm : Form, IEgyezesVizsgalatBeallitasView
	{
		public EgyezesVizsgalatBeallitasForm()
		{
			InitializeComponent();
			// This is set after InitializeComponent so the shared font replaces the designer font
			// on the form and on any child control that sets no font of its own.
			Font = GlobalSettings.Instance.Font;
		}

		/// <summary>
		/// This must be assigned before any click or shortcut, because the handlers call it without
		/// a null check.
		/// </summary>
		public EgyezesVizsgalatBeallitasPresenter Presenter { get; set; }

		/// <summary>
		/// Both radio buttons sit in groupBox1, so checking one clears the other. Setting false
		/// does not check the other one. The full-length option starts checked.
		/// </summary>
		public bool KozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVeteleRdoChecked
		{
			get { return rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele.Checked; }
			set { rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele.Checked = value; }
		}

		public bool KozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVeteleChecked
		{
			get { return rdoKozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele.Checked; }
			set { rdoKozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele.Checked = value; }
		}

		/// <summary>
		/// Minimum and default are both 4. Setting a value outside the control's range throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int KozlemenybolFigyelembeVettKarakterekSzamaNudValue
		{
			get { return (int)nudKozlemenybolFigyelembeVettKarakterekSzama.Value; }
			set { nudKozlemenybolFigyelembeVettKarakterekSzama.Value = value; }
		}

		public bool FizetesiHataridoFigyelembeVeteleChkChecked
		{
			get { return chkFizetesiHataridoFigyelembeVetele.Checked; }
			set { chkFizetesiHataridoFigyelembeVetele.Checked = value; }
		}

		/// <summary>
		/// No minimum or maximum is set in the designer, so the NumericUpDown defaults of 0 to 100
		/// apply.
		/// </summary>
		public int FizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzamaNudValue
		{
			get { return (int)nudFizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama.Value; }
			set { nudFizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama.Value = value; }
		}

		public bool NevekOsszehasonlitasaVallalkozasTipusNelkulChkChecked
		{
			get { return chkNevekOsszehasonlitasaVallalkozasTipusNelkul.Checked; }
			set { chkNevekOsszehasonlitasaVallalkozasTipusNelkul.Checked = value; }
		}

		public bool NevekOsszehasonlitasaSzokozokNelkulChkChecked
		{
			get { return chkNevekOsszehasonlitasaSzokozokNelkul.Checked; }
			set { chkNevekOsszehasonlitasaSzokozokNelkul.Checked = value; }
		}

		public bool NevekOsszehasonlitasaSpecialisKarakterekNelkulChkChecked
		{
			get { return chkNevekOsszehasonlitasaSpecialisKarakterekNelkul.Checked; }
			set { chkNevekOsszehasonlitasaSpecialisKarakterekNelkul.Checked = value; }
		}

		private void BtnAlkamaz_Click(object sender, System.EventArgs e)
		{
			Presenter.BeallitasokAlkalmazasa();
		}

		private void BtnVisszaallit_Click(object sender, System.EventArgs e)
		{
			Presenter.BeallitasokVisszallitasa();
		}

		/// <summary>
		/// Returning true keeps the key from reaching the focused control. Because keyData must
		/// equal Keys.V exactly, Shift+V and Ctrl+V pass through, but a plain V typed into a
		/// numeric box also triggers Restore.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Return)
			{
				btnOk.PerformClick();
				return true;
			}

			if (keyData == Keys.V)
			{
				btnVisszaallit.PerformClick();
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		#region IEgyezesVizsgalatBeallitasView Members


		/// <summary>
		/// With ControlBox off, the form has no title-bar close button, so the presenter closes it
		/// through this interface.
		/// </summary>
		void IEgyezesVizsgalatBeallitasView.Close()
		{
			Close();
		}

		void IEgyezesVizsgalatBeallitasView.Show()
		{
			Show();
		}
		#endregion





		#region Windows Form Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private GroupBox groupBox1;
		private Button btnOk;
		private RadioButton rdoKozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele;
		private RadioButton rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele;
		private GroupBox groupBox2;
		private CheckBox chkNevekOsszehasonlitasaSpecialisKarakterekNelkul;
		private CheckBox chkNevekOsszehasonlitasaSzokozokNelkul;
		private CheckBox chkNevekOsszehasonlitasaVallalkozasTipusNelkul;
		private NumericUpDown nudKozlemenybolFigyelembeVettKarakterekSzama;
		private Label label1;
		private Button btnVisszaallit;
		private GroupBox groupBox3;
		private NumericUpDown nudFizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama;
		private CheckBox chkFizetesiHataridoFigyelembeVetele;
		private Label label2;

		/// <summary>
		/// The designer never assigns components in InitializeComponent, so the null check is what
		/// lets disposal go on to the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nudKozlemenybolFigyelembeVettKarakterekSzama = new System.Windows.Forms.NumericUpDown();
            this.rdoKozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele = new System.Windows.Forms.RadioButton();
            this.rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkNevekOsszehasonlitasaSpecialisKarakterekNelkul = new System.Windows.Forms.CheckBox();
            this.chkNevekOsszehasonlitasaSzokozokNelkul = new System.Windows.Forms.CheckBox();
            this.chkNevekOsszehasonlitasaVallalkozasTipusNelkul = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.nudFizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama = new System.Windows.Forms.NumericUpDown();
            this.chkFizetesiHataridoFigyelembeVetele = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnVisszaallit = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudKozlemenybolFigyelembeVettKarakterekSzama)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.nudKozlemenybolFigyelembeVettKarakterekSzama);
            this.groupBox1.Controls.Add(this.rdoKozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele);
            this.groupBox1.Controls.Add(this.rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(516, 75);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Közlemény";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(355, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "karakterének figyelembe vétele";
            // 
            // nudKozlemenybolFigyelembeVettKarakterekSzama
            // 
            this.nudKozlemenybolFigyelembeVettKarakterekSzama.Location = new System.Drawing.Point(309, 43);
            this.nudKozlemenybolFigyelembeVettKarakterekSzama.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudKozlemenybolFigyelembeVettKarakterekSzama.Name = "nudKozlemenybolFigyelembeVettKarakterekSzama";
            this.nudKozlemenybolFigyelembeVettKarakterekSzama.Size = new System.Drawing.Size(40, 20);
            this.nudKozlemenybolFigyelembeVettKarakterekSzama.TabIndex = 2;
            this.nudKozlemenybolFigyelembeVettKarakterekSzama.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // rdoKozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele
            // 
            this.rdoKozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele.AutoSize = true;
            this.rdoKozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele.Location = new System.Drawing.Point(7, 43);
            this.rdoKozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele.Name = "rdoKozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele";
            this.rdoKozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele.Size = new System.Drawing.Size(305, 17);
            this.rdoKozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele.TabIndex = 1;
            this.rdoKozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele.Text = "Közleményben szereplő azonosítók (pl. számlaszám) utolsó ";
            this.rdoKozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele.UseVisualStyleBackColor = true;
            // 
            // rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele
            // 
            this.rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele.AutoSize = true;
            this.rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele.Checked = true;
            this.rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele.Location = new System.Drawing.Point(7, 20);
            this.rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele.Name = "rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele";
            this.rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele.Size = new System.Drawing.Size(437, 17);
            this.rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele.TabIndex = 0;
            this.rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele.TabStop = true;
            this.rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele.Text = "Közleményben szereplő azonosítók (pl. számlaszám) teljes hosszának figyelembe vét" +
                "ele";
            this.rdoKozlemenybenSzereploAzonositokTeljesHosszanakFigyelembeVetele.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkNevekOsszehasonlitasaSpecialisKarakterekNelkul);
            this.groupBox2.Controls.Add(this.chkNevekOsszehasonlitasaSzokozokNelkul);
            this.groupBox2.Controls.Add(this.chkNevekOsszehasonlitasaVallalkozasTipusNelkul);
            this.groupBox2.Location = new System.Drawing.Point(12, 182);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(516, 100);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Partnernév";
            // 
            // chkNevekOsszehasonlitasaSpecialisKarakterekNelkul
            // 
            this.chkNevekOsszehasonlitasaSpecialisKarakterekNelkul.AutoSize = true;
            this.chkNevekOsszehasonlitasaSpecialisKarakterekNelkul.Location = new System.Drawing.Point(7, 68);
            this.chkNevekOsszehasonlitasaSpecialisKarakterekNelkul.Name = "chkNevekOsszehasonlitasaSpecialisKarakterekNelkul";
            this.chkNevekOsszehasonlitasaSpecialisKarakterekNelkul.Size = new System.Drawing.Size(306, 17);
            this.chkNevekOsszehasonlitasaSpecialisKarakterekNelkul.TabIndex = 2;
            this.chkNevekOsszehasonlitasaSpecialisKarakterekNelkul.Text = "Partner nevek összehasonlítása speciális karakterek nélkül";
            this.chkNevekOsszehasonlitasaSpecialisKarakterekNelkul.UseVisualStyleBackColor = true;
            // 
            // chkNevekOsszehasonlitasaSzokozokNelkul
            // 
            this.chkNevekOsszehasonlitasaSzokozokNelkul.AutoSize = true;
            this.chkNevekOsszehasonlitasaSzokozokNelkul.Location = new System.Drawing.Point(7, 44);
            this.chkNevekOsszehasonlitasaSzokozokNelkul.Name = "chkNevekOsszehasonlitasaSzokozokNelkul";
            this.chkNevekOsszehasonlitasaSzokozokNelkul.Size = new System.Drawing.Size(257, 17);
            this.chkNevekOsszehasonlitasaSzokozokNelkul.TabIndex = 1;
            this.chkNevekOsszehasonlitasaSzokozokNelkul.Text = "Partner nevek összehasonlítása szóközök nélkül";
            this.chkNevekOsszehasonlitasaSzokozokNelkul.UseVisualStyleBackColor = true;
            // 
            // chkNevekOsszehasonlitasaVallalkozasTipusNelkul
            // 
            this.chkNevekOsszehasonlitasaVallalkozasTipusNelkul.AutoSize = true;
            this.chkNevekOsszehasonlitasaVallalkozasTipusNelkul.Location = new System.Drawing.Point(7, 20);
            this.chkNevekOsszehasonlitasaVallalkozasTipusNelkul.Name = "chkNevekOsszehasonlitasaVallalkozasTipusNelkul";
            this.chkNevekOsszehasonlitasaVallalkozasTipusNelkul.Size = new System.Drawing.Size(350, 17);
            this.chkNevekOsszehasonlitasaVallalkozasTipusNelkul.TabIndex = 0;
            this.chkNevekOsszehasonlitasaVallalkozasTipusNelkul.Text = "Partner nevek összehasonlítása vállalkozás típus (Kft., Bt., ...) nélkül";
            this.chkNevekOsszehasonlitasaVallalkozasTipusNelkul.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.nudFizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama);
            this.groupBox3.Controls.Add(this.chkFizetesiHataridoFigyelembeVetele);
            this.groupBox3.Location = new System.Drawing.Point(12, 94);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(516, 82);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Fizetési határidő figyelmebe vétele";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(257, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Fizetési határidő és tranzakció napjai közötti távolság";
            // 
            // nudFizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama
            // 
            this.nudFizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama.Location = new System.Drawing.Point(270, 41);
            this.nudFizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama.Name = "nudFizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama";
            this.nudFizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama.Size = new System.Drawing.Size(40, 20);
            this.nudFizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama.TabIndex = 2;
            // 
            // chkFizetesiHataridoFigyelembeVetele
            // 
            this.chkFizetesiHataridoFigyelembeVetele.AutoSize = true;
            this.chkFizetesiHataridoFigyelembeVetele.Location = new System.Drawing.Point(7, 20);
            this.chkFizetesiHataridoFigyelembeVetele.Name = "chkFizetesiHataridoFigyelembeVetele";
            this.chkFizetesiHataridoFigyelembeVetele.Size = new System.Drawing.Size(247, 17);
            this.chkFizetesiHataridoFigyelembeVetele.TabIndex = 0;
            this.chkFizetesiHataridoFigyelembeVetele.Text = "Számla fizetési határidejének figyelembe vétele";
            this.chkFizetesiHataridoFigyelembeVetele.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(439, 288);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(89, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Alkalmaz  (Ent)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnAlkamaz_Click);
            // 
            // btnVisszaallit
            // 
            this.btnVisszaallit.Location = new System.Drawing.Point(12, 288);
            this.btnVisszaallit.Name = "btnVisszaallit";
            this.btnVisszaallit.Size = new System.Drawing.Size(90, 23);
            this.btnVisszaallit.TabIndex = 4;
            this.btnVisszaallit.Text = "Visszaállít (V)";
            this.btnVisszaallit.UseVisualStyleBackColor = true;
            this.btnVisszaallit.Click += new System.EventHandler(this.BtnVisszaallit_Click);
            // 
            // EgyezesVizsgalatBeallitasForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(533, 311);
            this.ControlBox = false;
            this.Controls.Add(this.btnVisszaallit);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EgyezesVizsgalatBeallitasForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Egyezés vizsgálat beállítása";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudKozlemenybolFigyelembeVettKarakterekSzama)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion


	}
}
