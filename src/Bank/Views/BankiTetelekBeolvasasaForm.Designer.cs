namespace Konverter.Bank.Views
{
    partial class BankiTetelekBeolvasasaForm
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.rbtnPartnernevSzokozKozlemeny = new System.Windows.Forms.RadioButton();
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev = new System.Windows.Forms.RadioButton();
            this.rbtnKozlemeny = new System.Windows.Forms.RadioButton();
            this.rbtnPartnernev = new System.Windows.Forms.RadioButton();
            this.rbtnKozlemenyPluszSzokozPluszPartnernev = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtnIBanFirstCsv = new System.Windows.Forms.RadioButton();
            this.rbtnRevolutCsv = new System.Windows.Forms.RadioButton();
            this.rbtnKhWebElectraCsv = new System.Windows.Forms.RadioButton();
            this.rbtnBinXCsv = new System.Windows.Forms.RadioButton();
            this.rbtnOtpInternetBankXlsx = new System.Windows.Forms.RadioButton();
            this.rbtnRaiffeisenMyRaiffeisenCsv = new System.Windows.Forms.RadioButton();
            this.rdoRaiffeisenElectraXml = new System.Windows.Forms.RadioButton();
            this.rbtnMagyarAllamkincstarCsv = new System.Windows.Forms.RadioButton();
            this.cbxMkbStmKarakterKodolas = new System.Windows.Forms.ComboBox();
            this.btnInfo = new System.Windows.Forms.Button();
            this.rbtnUniCreditSpectraNetCsv = new System.Windows.Forms.RadioButton();
            this.rbtnBarion = new System.Windows.Forms.RadioButton();
            this.rbtnMkbStm = new System.Windows.Forms.RadioButton();
            this.rbtnErsteGeorge = new System.Windows.Forms.RadioButton();
            this.rbtnUniCreditCam = new System.Windows.Forms.RadioButton();
            this.rbtnErste1 = new System.Windows.Forms.RadioButton();
            this.cbxErste2KarakterKodolas = new System.Windows.Forms.ComboBox();
            this.rbtnGranitBankXml = new System.Windows.Forms.RadioButton();
            this.rbtnTransferwise = new System.Windows.Forms.RadioButton();
            this.rbtnCibInternetbankXls = new System.Windows.Forms.RadioButton();
            this.rbtnErste2 = new System.Windows.Forms.RadioButton();
            this.rbtnKhXls = new System.Windows.Forms.RadioButton();
            this.rbtnRaiffeisenCsv = new System.Windows.Forms.RadioButton();
            this.rbtnCibBusinessTerminalXls = new System.Windows.Forms.RadioButton();
            this.rbtnKhElectra = new System.Windows.Forms.RadioButton();
            this.rbtnPolgariBankXml = new System.Windows.Forms.RadioButton();
            this.rbtnKinizsiBank = new System.Windows.Forms.RadioButton();
            this.rbtnCibBusinessOnlineCsv = new System.Windows.Forms.RadioButton();
            this.rbtnMagnetXls = new System.Windows.Forms.RadioButton();
            this.rbtnOtpCsv = new System.Windows.Forms.RadioButton();
            this.rbtnBudapestBankTerminalCsv = new System.Windows.Forms.RadioButton();
            this.rbtnMkbCsv = new System.Windows.Forms.RadioButton();
            this.rbtnOtpXls = new System.Windows.Forms.RadioButton();
            this.rbtnBudapestBankCsv = new System.Windows.Forms.RadioButton();
            this.rbtnCibXls = new System.Windows.Forms.RadioButton();
            this.rbtnTakarekbankStm = new System.Windows.Forms.RadioButton();
            this.rbtnOszfCsv = new System.Windows.Forms.RadioButton();
            this.rbtnOberbankSta = new System.Windows.Forms.RadioButton();
            this.dtpIg = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpTol = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnEltavolit = new System.Windows.Forms.Button();
            this.btnTalloz = new System.Windows.Forms.Button();
            this.btnKilepes = new System.Windows.Forms.Button();
            this.lbxFajlok = new System.Windows.Forms.ListBox();
            this.btnImportalas = new System.Windows.Forms.Button();
            this.cmbTetelSorrend = new System.Windows.Forms.ComboBox();
            this.rbtnPayPalCsv = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSize = true;
            this.groupBox2.Controls.Add(this.tableLayoutPanel5);
            this.groupBox2.Location = new System.Drawing.Point(667, 21);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(175, 134);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Szöveg képzésének módja";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.rbtnPartnernevSzokozKozlemeny, 0, 4);
            this.tableLayoutPanel5.Controls.Add(this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.rbtnKozlemeny, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.rbtnPartnernev, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.rbtnKozlemenyPluszSzokozPluszPartnernev, 0, 3);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 5;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(169, 115);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // rbtnPartnernevSzokozKozlemeny
            // 
            this.rbtnPartnernevSzokozKozlemeny.AutoSize = true;
            this.rbtnPartnernevSzokozKozlemeny.Location = new System.Drawing.Point(3, 95);
            this.rbtnPartnernevSzokozKozlemeny.Name = "rbtnPartnernevSzokozKozlemeny";
            this.rbtnPartnernevSzokozKozlemeny.Size = new System.Drawing.Size(163, 17);
            this.rbtnPartnernevSzokozKozlemeny.TabIndex = 3;
            this.rbtnPartnernevSzokozKozlemeny.Text = "partnernév + \" \" + közlemény";
            this.rbtnPartnernevSzokozKozlemeny.UseVisualStyleBackColor = true;
            // 
            // rbtnKozlemenyPluszPontosvesszoPluszPartnernev
            // 
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.AutoSize = true;
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.Checked = true;
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.Location = new System.Drawing.Point(3, 3);
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.Name = "rbtnKozlemenyPluszPontosvesszoPluszPartnernev";
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.Size = new System.Drawing.Size(153, 17);
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.TabIndex = 0;
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.TabStop = true;
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.Text = "közlemény + ; + partnernév";
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.UseVisualStyleBackColor = true;
            // 
            // rbtnKozlemeny
            // 
            this.rbtnKozlemeny.AutoSize = true;
            this.rbtnKozlemeny.Location = new System.Drawing.Point(3, 26);
            this.rbtnKozlemeny.Name = "rbtnKozlemeny";
            this.rbtnKozlemeny.Size = new System.Drawing.Size(90, 17);
            this.rbtnKozlemeny.TabIndex = 1;
            this.rbtnKozlemeny.Text = "közlemény + ;";
            this.rbtnKozlemeny.UseVisualStyleBackColor = true;
            // 
            // rbtnPartnernev
            // 
            this.rbtnPartnernev.AutoSize = true;
            this.rbtnPartnernev.Location = new System.Drawing.Point(3, 49);
            this.rbtnPartnernev.Name = "rbtnPartnernev";
            this.rbtnPartnernev.Size = new System.Drawing.Size(76, 17);
            this.rbtnPartnernev.TabIndex = 2;
            this.rbtnPartnernev.Text = "partnernév";
            this.rbtnPartnernev.UseVisualStyleBackColor = true;
            // 
            // rbtnKozlemenyPluszSzokozPluszPartnernev
            // 
            this.rbtnKozlemenyPluszSzokozPluszPartnernev.AutoSize = true;
            this.rbtnKozlemenyPluszSzokozPluszPartnernev.Location = new System.Drawing.Point(3, 72);
            this.rbtnKozlemenyPluszSzokozPluszPartnernev.Name = "rbtnKozlemenyPluszSzokozPluszPartnernev";
            this.rbtnKozlemenyPluszSzokozPluszPartnernev.Size = new System.Drawing.Size(163, 17);
            this.rbtnKozlemenyPluszSzokozPluszPartnernev.TabIndex = 2;
            this.rbtnKozlemenyPluszSzokozPluszPartnernev.Text = "közlemény + \" \" + partnernév";
            this.rbtnKozlemenyPluszSzokozPluszPartnernev.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtnPayPalCsv);
            this.groupBox1.Controls.Add(this.rbtnIBanFirstCsv);
            this.groupBox1.Controls.Add(this.rbtnRevolutCsv);
            this.groupBox1.Controls.Add(this.rbtnKhWebElectraCsv);
            this.groupBox1.Controls.Add(this.rbtnBinXCsv);
            this.groupBox1.Controls.Add(this.rbtnOtpInternetBankXlsx);
            this.groupBox1.Controls.Add(this.rbtnRaiffeisenMyRaiffeisenCsv);
            this.groupBox1.Controls.Add(this.rdoRaiffeisenElectraXml);
            this.groupBox1.Controls.Add(this.rbtnMagyarAllamkincstarCsv);
            this.groupBox1.Controls.Add(this.cbxMkbStmKarakterKodolas);
            this.groupBox1.Controls.Add(this.btnInfo);
            this.groupBox1.Controls.Add(this.rbtnUniCreditSpectraNetCsv);
            this.groupBox1.Controls.Add(this.rbtnBarion);
            this.groupBox1.Controls.Add(this.rbtnMkbStm);
            this.groupBox1.Controls.Add(this.rbtnErsteGeorge);
            this.groupBox1.Controls.Add(this.rbtnUniCreditCam);
            this.groupBox1.Controls.Add(this.rbtnErste1);
            this.groupBox1.Controls.Add(this.cbxErste2KarakterKodolas);
            this.groupBox1.Controls.Add(this.rbtnGranitBankXml);
            this.groupBox1.Controls.Add(this.rbtnTransferwise);
            this.groupBox1.Controls.Add(this.rbtnCibInternetbankXls);
            this.groupBox1.Controls.Add(this.rbtnErste2);
            this.groupBox1.Controls.Add(this.rbtnKhXls);
            this.groupBox1.Controls.Add(this.rbtnRaiffeisenCsv);
            this.groupBox1.Controls.Add(this.rbtnCibBusinessTerminalXls);
            this.groupBox1.Controls.Add(this.rbtnKhElectra);
            this.groupBox1.Controls.Add(this.rbtnPolgariBankXml);
            this.groupBox1.Controls.Add(this.rbtnKinizsiBank);
            this.groupBox1.Controls.Add(this.rbtnCibBusinessOnlineCsv);
            this.groupBox1.Controls.Add(this.rbtnMagnetXls);
            this.groupBox1.Controls.Add(this.rbtnOtpCsv);
            this.groupBox1.Controls.Add(this.rbtnBudapestBankTerminalCsv);
            this.groupBox1.Controls.Add(this.rbtnMkbCsv);
            this.groupBox1.Controls.Add(this.rbtnOtpXls);
            this.groupBox1.Controls.Add(this.rbtnBudapestBankCsv);
            this.groupBox1.Controls.Add(this.rbtnCibXls);
            this.groupBox1.Controls.Add(this.rbtnTakarekbankStm);
            this.groupBox1.Controls.Add(this.rbtnOszfCsv);
            this.groupBox1.Controls.Add(this.rbtnOberbankSta);
            this.groupBox1.Location = new System.Drawing.Point(9, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(652, 434);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Bank import típusa";
            // 
            // rbtnIBanFirstCsv
            // 
            this.rbtnIBanFirstCsv.AutoSize = true;
            this.rbtnIBanFirstCsv.Location = new System.Drawing.Point(7, 249);
            this.rbtnIBanFirstCsv.Name = "rbtnIBanFirstCsv";
            this.rbtnIBanFirstCsv.Size = new System.Drawing.Size(91, 17);
            this.rbtnIBanFirstCsv.TabIndex = 11;
            this.rbtnIBanFirstCsv.TabStop = true;
            this.rbtnIBanFirstCsv.Text = "iBanFirst (csv)";
            this.rbtnIBanFirstCsv.UseVisualStyleBackColor = true;
            // 
            // rbtnRevolutCsv
            // 
            this.rbtnRevolutCsv.AutoSize = true;
            this.rbtnRevolutCsv.Location = new System.Drawing.Point(263, 340);
            this.rbtnRevolutCsv.Name = "rbtnRevolutCsv";
            this.rbtnRevolutCsv.Size = new System.Drawing.Size(88, 17);
            this.rbtnRevolutCsv.TabIndex = 34;
            this.rbtnRevolutCsv.TabStop = true;
            this.rbtnRevolutCsv.Text = "Revolut (csv)";
            this.rbtnRevolutCsv.UseVisualStyleBackColor = true;
            // 
            // rbtnKhWebElectraCsv
            // 
            this.rbtnKhWebElectraCsv.AutoSize = true;
            this.rbtnKhWebElectraCsv.Location = new System.Drawing.Point(7, 319);
            this.rbtnKhWebElectraCsv.Name = "rbtnKhWebElectraCsv";
            this.rbtnKhWebElectraCsv.Size = new System.Drawing.Size(134, 17);
            this.rbtnKhWebElectraCsv.TabIndex = 14;
            this.rbtnKhWebElectraCsv.TabStop = true;
            this.rbtnKhWebElectraCsv.Tag = "";
            this.rbtnKhWebElectraCsv.Text = "K&&H Web Electra (csv)";
            this.rbtnKhWebElectraCsv.UseVisualStyleBackColor = true;
            // 
            // rbtnBinXCsv
            // 
            this.rbtnBinXCsv.AutoSize = true;
            this.rbtnBinXCsv.Location = new System.Drawing.Point(7, 42);
            this.rbtnBinXCsv.Name = "rbtnBinXCsv";
            this.rbtnBinXCsv.Size = new System.Drawing.Size(73, 17);
            this.rbtnBinXCsv.TabIndex = 1;
            this.rbtnBinXCsv.TabStop = true;
            this.rbtnBinXCsv.Text = "BinX (csv)";
            this.rbtnBinXCsv.UseVisualStyleBackColor = true;
            // 
            // rbtnOtpInternetBankXlsx
            // 
            this.rbtnOtpInternetBankXlsx.AutoSize = true;
            this.rbtnOtpInternetBankXlsx.Location = new System.Drawing.Point(263, 181);
            this.rbtnOtpInternetBankXlsx.Name = "rbtnOtpInternetBankXlsx";
            this.rbtnOtpInternetBankXlsx.Size = new System.Drawing.Size(137, 17);
            this.rbtnOtpInternetBankXlsx.TabIndex = 27;
            this.rbtnOtpInternetBankXlsx.TabStop = true;
            this.rbtnOtpInternetBankXlsx.Text = "OTP InternetBank (xlsx)";
            this.rbtnOtpInternetBankXlsx.UseVisualStyleBackColor = true;
            // 
            // rbtnRaiffeisenMyRaiffeisenCsv
            // 
            this.rbtnRaiffeisenMyRaiffeisenCsv.AutoSize = true;
            this.rbtnRaiffeisenMyRaiffeisenCsv.Location = new System.Drawing.Point(263, 318);
            this.rbtnRaiffeisenMyRaiffeisenCsv.Name = "rbtnRaiffeisenMyRaiffeisenCsv";
            this.rbtnRaiffeisenMyRaiffeisenCsv.Size = new System.Drawing.Size(161, 17);
            this.rbtnRaiffeisenMyRaiffeisenCsv.TabIndex = 33;
            this.rbtnRaiffeisenMyRaiffeisenCsv.TabStop = true;
            this.rbtnRaiffeisenMyRaiffeisenCsv.Text = "Raiffeisen myRaiffeisen (csv)";
            this.rbtnRaiffeisenMyRaiffeisenCsv.UseVisualStyleBackColor = false;
            // 
            // rdoRaiffeisenElectraXml
            // 
            this.rdoRaiffeisenElectraXml.AutoSize = true;
            this.rdoRaiffeisenElectraXml.Location = new System.Drawing.Point(263, 295);
            this.rdoRaiffeisenElectraXml.Name = "rdoRaiffeisenElectraXml";
            this.rdoRaiffeisenElectraXml.Size = new System.Drawing.Size(132, 17);
            this.rdoRaiffeisenElectraXml.TabIndex = 32;
            this.rdoRaiffeisenElectraXml.TabStop = true;
            this.rdoRaiffeisenElectraXml.Text = "Raiffeisen Electra (xml)";
            this.rdoRaiffeisenElectraXml.UseVisualStyleBackColor = false;
            // 
            // rbtnMagyarAllamkincstarCsv
            // 
            this.rbtnMagyarAllamkincstarCsv.AutoSize = true;
            this.rbtnMagyarAllamkincstarCsv.Location = new System.Drawing.Point(7, 388);
            this.rbtnMagyarAllamkincstarCsv.Name = "rbtnMagyarAllamkincstarCsv";
            this.rbtnMagyarAllamkincstarCsv.Size = new System.Drawing.Size(151, 17);
            this.rbtnMagyarAllamkincstarCsv.TabIndex = 17;
            this.rbtnMagyarAllamkincstarCsv.TabStop = true;
            this.rbtnMagyarAllamkincstarCsv.Tag = "";
            this.rbtnMagyarAllamkincstarCsv.Text = "Magyar Államkincstár (csv)";
            this.rbtnMagyarAllamkincstarCsv.UseVisualStyleBackColor = true;
            // 
            // cbxMkbStmKarakterKodolas
            // 
            this.cbxMkbStmKarakterKodolas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMkbStmKarakterKodolas.FormattingEnabled = true;
            this.cbxMkbStmKarakterKodolas.Items.AddRange(new object[] {
            "windows-1250",
            "ibm852"});
            this.cbxMkbStmKarakterKodolas.Location = new System.Drawing.Point(469, 41);
            this.cbxMkbStmKarakterKodolas.Name = "cbxMkbStmKarakterKodolas";
            this.cbxMkbStmKarakterKodolas.Size = new System.Drawing.Size(100, 21);
            this.cbxMkbStmKarakterKodolas.TabIndex = 21;
            // 
            // btnInfo
            // 
            this.btnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInfo.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnInfo.Image = global::Konverter.Properties.Resources.banki_modul_informacio_50x50;
            this.btnInfo.Location = new System.Drawing.Point(597, 10);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(50, 50);
            this.btnInfo.TabIndex = 38;
            this.btnInfo.UseVisualStyleBackColor = false;
            this.btnInfo.Click += new System.EventHandler(this.BtnInfo_Click);
            // 
            // rbtnUniCreditSpectraNetCsv
            // 
            this.rbtnUniCreditSpectraNetCsv.AutoSize = true;
            this.rbtnUniCreditSpectraNetCsv.Location = new System.Drawing.Point(262, 386);
            this.rbtnUniCreditSpectraNetCsv.Name = "rbtnUniCreditSpectraNetCsv";
            this.rbtnUniCreditSpectraNetCsv.Size = new System.Drawing.Size(151, 17);
            this.rbtnUniCreditSpectraNetCsv.TabIndex = 36;
            this.rbtnUniCreditSpectraNetCsv.TabStop = true;
            this.rbtnUniCreditSpectraNetCsv.Text = "UniCredit SpectraNet (csv)";
            this.rbtnUniCreditSpectraNetCsv.UseVisualStyleBackColor = true;
            // 
            // rbtnBarion
            // 
            this.rbtnBarion.AutoSize = true;
            this.rbtnBarion.Location = new System.Drawing.Point(7, 20);
            this.rbtnBarion.Name = "rbtnBarion";
            this.rbtnBarion.Size = new System.Drawing.Size(81, 17);
            this.rbtnBarion.TabIndex = 0;
            this.rbtnBarion.TabStop = true;
            this.rbtnBarion.Tag = "";
            this.rbtnBarion.Text = "Barion (csv)";
            this.rbtnBarion.UseVisualStyleBackColor = true;
            // 
            // rbtnMkbStm
            // 
            this.rbtnMkbStm.AutoSize = true;
            this.rbtnMkbStm.Location = new System.Drawing.Point(263, 43);
            this.rbtnMkbStm.Name = "rbtnMkbStm";
            this.rbtnMkbStm.Size = new System.Drawing.Size(200, 17);
            this.rbtnMkbStm.TabIndex = 20;
            this.rbtnMkbStm.TabStop = true;
            this.rbtnMkbStm.Tag = "";
            this.rbtnMkbStm.Text = "MBH (volt MKB+Takarékbank, STM)";
            this.rbtnMkbStm.UseVisualStyleBackColor = true;
            // 
            // rbtnErsteGeorge
            // 
            this.rbtnErsteGeorge.AutoSize = true;
            this.rbtnErsteGeorge.Location = new System.Drawing.Point(7, 203);
            this.rbtnErsteGeorge.Name = "rbtnErsteGeorge";
            this.rbtnErsteGeorge.Size = new System.Drawing.Size(113, 17);
            this.rbtnErsteGeorge.TabIndex = 9;
            this.rbtnErsteGeorge.TabStop = true;
            this.rbtnErsteGeorge.Tag = "";
            this.rbtnErsteGeorge.Text = "Erste George (csv)";
            this.rbtnErsteGeorge.UseVisualStyleBackColor = true;
            // 
            // rbtnUniCreditCam
            // 
            this.rbtnUniCreditCam.AutoSize = true;
            this.rbtnUniCreditCam.Location = new System.Drawing.Point(262, 363);
            this.rbtnUniCreditCam.Name = "rbtnUniCreditCam";
            this.rbtnUniCreditCam.Size = new System.Drawing.Size(100, 17);
            this.rbtnUniCreditCam.TabIndex = 35;
            this.rbtnUniCreditCam.TabStop = true;
            this.rbtnUniCreditCam.Text = "UniCredit (CAM)";
            this.rbtnUniCreditCam.UseVisualStyleBackColor = true;
            // 
            // rbtnErste1
            // 
            this.rbtnErste1.AutoSize = true;
            this.rbtnErste1.Location = new System.Drawing.Point(7, 158);
            this.rbtnErste1.Name = "rbtnErste1";
            this.rbtnErste1.Size = new System.Drawing.Size(84, 17);
            this.rbtnErste1.TabIndex = 6;
            this.rbtnErste1.TabStop = true;
            this.rbtnErste1.Tag = "";
            this.rbtnErste1.Text = "Erste 1 (csv)";
            this.rbtnErste1.UseVisualStyleBackColor = true;
            // 
            // cbxErste2KarakterKodolas
            // 
            this.cbxErste2KarakterKodolas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxErste2KarakterKodolas.FormattingEnabled = true;
            this.cbxErste2KarakterKodolas.Items.AddRange(new object[] {
            "windows-1250",
            "ibm852"});
            this.cbxErste2KarakterKodolas.Location = new System.Drawing.Point(147, 177);
            this.cbxErste2KarakterKodolas.Name = "cbxErste2KarakterKodolas";
            this.cbxErste2KarakterKodolas.Size = new System.Drawing.Size(100, 21);
            this.cbxErste2KarakterKodolas.TabIndex = 8;
            // 
            // rbtnGranitBankXml
            // 
            this.rbtnGranitBankXml.AutoSize = true;
            this.rbtnGranitBankXml.Location = new System.Drawing.Point(7, 226);
            this.rbtnGranitBankXml.Name = "rbtnGranitBankXml";
            this.rbtnGranitBankXml.Size = new System.Drawing.Size(105, 17);
            this.rbtnGranitBankXml.TabIndex = 10;
            this.rbtnGranitBankXml.TabStop = true;
            this.rbtnGranitBankXml.Tag = "";
            this.rbtnGranitBankXml.Text = "Gránit Bank (xml)";
            this.rbtnGranitBankXml.UseVisualStyleBackColor = true;
            // 
            // rbtnTransferwise
            // 
            this.rbtnTransferwise.AutoSize = true;
            this.rbtnTransferwise.Location = new System.Drawing.Point(262, 409);
            this.rbtnTransferwise.Name = "rbtnTransferwise";
            this.rbtnTransferwise.Size = new System.Drawing.Size(158, 17);
            this.rbtnTransferwise.TabIndex = 37;
            this.rbtnTransferwise.TabStop = true;
            this.rbtnTransferwise.Text = "Wise (volt Transferwise csv)";
            this.rbtnTransferwise.UseVisualStyleBackColor = true;
            // 
            // rbtnCibInternetbankXls
            // 
            this.rbtnCibInternetbankXls.AutoSize = true;
            this.rbtnCibInternetbankXls.Location = new System.Drawing.Point(7, 135);
            this.rbtnCibInternetbankXls.Name = "rbtnCibInternetbankXls";
            this.rbtnCibInternetbankXls.Size = new System.Drawing.Size(130, 17);
            this.rbtnCibInternetbankXls.TabIndex = 5;
            this.rbtnCibInternetbankXls.TabStop = true;
            this.rbtnCibInternetbankXls.Tag = "";
            this.rbtnCibInternetbankXls.Text = "CIB Internet Bank (xls)";
            this.rbtnCibInternetbankXls.UseVisualStyleBackColor = true;
            // 
            // rbtnErste2
            // 
            this.rbtnErste2.AutoSize = true;
            this.rbtnErste2.Location = new System.Drawing.Point(7, 180);
            this.rbtnErste2.Name = "rbtnErste2";
            this.rbtnErste2.Size = new System.Drawing.Size(134, 17);
            this.rbtnErste2.TabIndex = 7;
            this.rbtnErste2.TabStop = true;
            this.rbtnErste2.Tag = "";
            this.rbtnErste2.Text = "Erste 2 - Netbank (csv)";
            this.rbtnErste2.UseVisualStyleBackColor = true;
            // 
            // rbtnKhXls
            // 
            this.rbtnKhXls.AutoSize = true;
            this.rbtnKhXls.Location = new System.Drawing.Point(7, 273);
            this.rbtnKhXls.Name = "rbtnKhXls";
            this.rbtnKhXls.Size = new System.Drawing.Size(103, 17);
            this.rbtnKhXls.TabIndex = 12;
            this.rbtnKhXls.Tag = "";
            this.rbtnKhXls.Text = "K&&H e-bank (xls)";
            this.rbtnKhXls.UseVisualStyleBackColor = true;
            // 
            // rbtnRaiffeisenCsv
            // 
            this.rbtnRaiffeisenCsv.AutoSize = true;
            this.rbtnRaiffeisenCsv.Location = new System.Drawing.Point(263, 272);
            this.rbtnRaiffeisenCsv.Name = "rbtnRaiffeisenCsv";
            this.rbtnRaiffeisenCsv.Size = new System.Drawing.Size(98, 17);
            this.rbtnRaiffeisenCsv.TabIndex = 31;
            this.rbtnRaiffeisenCsv.TabStop = true;
            this.rbtnRaiffeisenCsv.Text = "Raiffeisen (csv)";
            this.rbtnRaiffeisenCsv.UseVisualStyleBackColor = true;
            // 
            // rbtnCibBusinessTerminalXls
            // 
            this.rbtnCibBusinessTerminalXls.AutoSize = true;
            this.rbtnCibBusinessTerminalXls.Location = new System.Drawing.Point(7, 112);
            this.rbtnCibBusinessTerminalXls.Name = "rbtnCibBusinessTerminalXls";
            this.rbtnCibBusinessTerminalXls.Size = new System.Drawing.Size(151, 17);
            this.rbtnCibBusinessTerminalXls.TabIndex = 4;
            this.rbtnCibBusinessTerminalXls.TabStop = true;
            this.rbtnCibBusinessTerminalXls.Tag = "";
            this.rbtnCibBusinessTerminalXls.Text = "CIB Business Terminál (xls)";
            this.rbtnCibBusinessTerminalXls.UseVisualStyleBackColor = true;
            // 
            // rbtnKhElectra
            // 
            this.rbtnKhElectra.AutoSize = true;
            this.rbtnKhElectra.Location = new System.Drawing.Point(7, 296);
            this.rbtnKhElectra.Name = "rbtnKhElectra";
            this.rbtnKhElectra.Size = new System.Drawing.Size(108, 17);
            this.rbtnKhElectra.TabIndex = 13;
            this.rbtnKhElectra.TabStop = true;
            this.rbtnKhElectra.Tag = "";
            this.rbtnKhElectra.Text = "K&&H Electra (csv)";
            this.rbtnKhElectra.UseVisualStyleBackColor = true;
            // 
            // rbtnPolgariBankXml
            // 
            this.rbtnPolgariBankXml.AutoSize = true;
            this.rbtnPolgariBankXml.Location = new System.Drawing.Point(263, 249);
            this.rbtnPolgariBankXml.Name = "rbtnPolgariBankXml";
            this.rbtnPolgariBankXml.Size = new System.Drawing.Size(109, 17);
            this.rbtnPolgariBankXml.TabIndex = 30;
            this.rbtnPolgariBankXml.TabStop = true;
            this.rbtnPolgariBankXml.Text = "Polgári Bank (xml)";
            this.rbtnPolgariBankXml.UseVisualStyleBackColor = true;
            // 
            // rbtnKinizsiBank
            // 
            this.rbtnKinizsiBank.AutoSize = true;
            this.rbtnKinizsiBank.Location = new System.Drawing.Point(7, 342);
            this.rbtnKinizsiBank.Name = "rbtnKinizsiBank";
            this.rbtnKinizsiBank.Size = new System.Drawing.Size(108, 17);
            this.rbtnKinizsiBank.TabIndex = 15;
            this.rbtnKinizsiBank.TabStop = true;
            this.rbtnKinizsiBank.Tag = "";
            this.rbtnKinizsiBank.Text = "Kinizsi Bank (csv)";
            this.rbtnKinizsiBank.UseVisualStyleBackColor = true;
            // 
            // rbtnCibBusinessOnlineCsv
            // 
            this.rbtnCibBusinessOnlineCsv.AutoSize = true;
            this.rbtnCibBusinessOnlineCsv.Location = new System.Drawing.Point(7, 89);
            this.rbtnCibBusinessOnlineCsv.Name = "rbtnCibBusinessOnlineCsv";
            this.rbtnCibBusinessOnlineCsv.Size = new System.Drawing.Size(146, 17);
            this.rbtnCibBusinessOnlineCsv.TabIndex = 3;
            this.rbtnCibBusinessOnlineCsv.TabStop = true;
            this.rbtnCibBusinessOnlineCsv.Tag = "";
            this.rbtnCibBusinessOnlineCsv.Text = "CIB Business Online (csv)";
            this.rbtnCibBusinessOnlineCsv.UseVisualStyleBackColor = true;
            // 
            // rbtnMagnetXls
            // 
            this.rbtnMagnetXls.AutoSize = true;
            this.rbtnMagnetXls.Location = new System.Drawing.Point(7, 365);
            this.rbtnMagnetXls.Name = "rbtnMagnetXls";
            this.rbtnMagnetXls.Size = new System.Drawing.Size(110, 17);
            this.rbtnMagnetXls.TabIndex = 16;
            this.rbtnMagnetXls.TabStop = true;
            this.rbtnMagnetXls.Tag = "";
            this.rbtnMagnetXls.Text = "Magnet Bank (xls)";
            this.rbtnMagnetXls.UseVisualStyleBackColor = true;
            // 
            // rbtnOtpCsv
            // 
            this.rbtnOtpCsv.AutoSize = true;
            this.rbtnOtpCsv.Location = new System.Drawing.Point(263, 204);
            this.rbtnOtpCsv.Name = "rbtnOtpCsv";
            this.rbtnOtpCsv.Size = new System.Drawing.Size(99, 17);
            this.rbtnOtpCsv.TabIndex = 28;
            this.rbtnOtpCsv.TabStop = true;
            this.rbtnOtpCsv.Text = "OTPdirekt (csv)";
            this.rbtnOtpCsv.UseVisualStyleBackColor = true;
            // 
            // rbtnBudapestBankTerminalCsv
            // 
            this.rbtnBudapestBankTerminalCsv.AutoSize = true;
            this.rbtnBudapestBankTerminalCsv.Location = new System.Drawing.Point(7, 411);
            this.rbtnBudapestBankTerminalCsv.Name = "rbtnBudapestBankTerminalCsv";
            this.rbtnBudapestBankTerminalCsv.Size = new System.Drawing.Size(193, 17);
            this.rbtnBudapestBankTerminalCsv.TabIndex = 18;
            this.rbtnBudapestBankTerminalCsv.TabStop = true;
            this.rbtnBudapestBankTerminalCsv.Tag = "";
            this.rbtnBudapestBankTerminalCsv.Text = "MBH (Budapest Bank terminál, csv)";
            this.rbtnBudapestBankTerminalCsv.UseVisualStyleBackColor = true;
            // 
            // rbtnMkbCsv
            // 
            this.rbtnMkbCsv.AutoSize = true;
            this.rbtnMkbCsv.Location = new System.Drawing.Point(263, 20);
            this.rbtnMkbCsv.Name = "rbtnMkbCsv";
            this.rbtnMkbCsv.Size = new System.Drawing.Size(124, 17);
            this.rbtnMkbCsv.TabIndex = 19;
            this.rbtnMkbCsv.TabStop = true;
            this.rbtnMkbCsv.Tag = "";
            this.rbtnMkbCsv.Text = "MBH (volt MKB, csv)";
            this.rbtnMkbCsv.UseVisualStyleBackColor = true;
            // 
            // rbtnOtpXls
            // 
            this.rbtnOtpXls.AutoSize = true;
            this.rbtnOtpXls.Location = new System.Drawing.Point(263, 158);
            this.rbtnOtpXls.Name = "rbtnOtpXls";
            this.rbtnOtpXls.Size = new System.Drawing.Size(104, 17);
            this.rbtnOtpXls.TabIndex = 26;
            this.rbtnOtpXls.TabStop = true;
            this.rbtnOtpXls.Tag = "";
            this.rbtnOtpXls.Text = "OTP Electra (xls)";
            this.rbtnOtpXls.UseVisualStyleBackColor = true;
            // 
            // rbtnBudapestBankCsv
            // 
            this.rbtnBudapestBankCsv.AutoSize = true;
            this.rbtnBudapestBankCsv.Location = new System.Drawing.Point(263, 66);
            this.rbtnBudapestBankCsv.Name = "rbtnBudapestBankCsv";
            this.rbtnBudapestBankCsv.Size = new System.Drawing.Size(199, 17);
            this.rbtnBudapestBankCsv.TabIndex = 22;
            this.rbtnBudapestBankCsv.TabStop = true;
            this.rbtnBudapestBankCsv.Tag = "";
            this.rbtnBudapestBankCsv.Text = "MBH (volt MKB/Budapest Bank csv)";
            this.rbtnBudapestBankCsv.UseVisualStyleBackColor = true;
            // 
            // rbtnCibXls
            // 
            this.rbtnCibXls.AutoSize = true;
            this.rbtnCibXls.Location = new System.Drawing.Point(7, 66);
            this.rbtnCibXls.Name = "rbtnCibXls";
            this.rbtnCibXls.Size = new System.Drawing.Size(63, 17);
            this.rbtnCibXls.TabIndex = 2;
            this.rbtnCibXls.Tag = "";
            this.rbtnCibXls.Text = "CIB (xls)";
            this.rbtnCibXls.UseVisualStyleBackColor = true;
            // 
            // rbtnTakarekbankStm
            // 
            this.rbtnTakarekbankStm.AutoSize = true;
            this.rbtnTakarekbankStm.Location = new System.Drawing.Point(263, 89);
            this.rbtnTakarekbankStm.Name = "rbtnTakarekbankStm";
            this.rbtnTakarekbankStm.Size = new System.Drawing.Size(253, 17);
            this.rbtnTakarekbankStm.TabIndex = 23;
            this.rbtnTakarekbankStm.TabStop = true;
            this.rbtnTakarekbankStm.Tag = "";
            this.rbtnTakarekbankStm.Text = "MBH (volt Takarékbank Netbank, kivonat STM)";
            this.rbtnTakarekbankStm.UseVisualStyleBackColor = true;
            // 
            // rbtnOszfCsv
            // 
            this.rbtnOszfCsv.AutoSize = true;
            this.rbtnOszfCsv.Location = new System.Drawing.Point(263, 135);
            this.rbtnOszfCsv.Name = "rbtnOszfCsv";
            this.rbtnOszfCsv.Size = new System.Drawing.Size(188, 17);
            this.rbtnOszfCsv.TabIndex = 25;
            this.rbtnOszfCsv.TabStop = true;
            this.rbtnOszfCsv.Tag = "";
            this.rbtnOszfCsv.Text = "Országos Fizetési Szolgáltató (csv)";
            this.rbtnOszfCsv.UseVisualStyleBackColor = true;
            // 
            // rbtnOberbankSta
            // 
            this.rbtnOberbankSta.AutoSize = true;
            this.rbtnOberbankSta.Location = new System.Drawing.Point(263, 112);
            this.rbtnOberbankSta.Name = "rbtnOberbankSta";
            this.rbtnOberbankSta.Size = new System.Drawing.Size(102, 17);
            this.rbtnOberbankSta.TabIndex = 24;
            this.rbtnOberbankSta.TabStop = true;
            this.rbtnOberbankSta.Tag = "";
            this.rbtnOberbankSta.Text = "Oberbank (STA)";
            this.rbtnOberbankSta.UseVisualStyleBackColor = true;
            // 
            // dtpIg
            // 
            this.dtpIg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpIg.Location = new System.Drawing.Point(171, 451);
            this.dtpIg.Name = "dtpIg";
            this.dtpIg.Size = new System.Drawing.Size(84, 20);
            this.dtpIg.TabIndex = 5;
            this.dtpIg.ValueChanged += new System.EventHandler(this.DtpIg_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(157, 451);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "-";
            // 
            // dtpTol
            // 
            this.dtpTol.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTol.Location = new System.Drawing.Point(67, 451);
            this.dtpTol.Name = "dtpTol";
            this.dtpTol.Size = new System.Drawing.Size(84, 20);
            this.dtpTol.TabIndex = 3;
            this.dtpTol.ValueChanged += new System.EventHandler(this.DtpTol_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 457);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Időszak:";
            // 
            // btnEltavolit
            // 
            this.btnEltavolit.AutoSize = true;
            this.btnEltavolit.Location = new System.Drawing.Point(103, 477);
            this.btnEltavolit.Name = "btnEltavolit";
            this.btnEltavolit.Size = new System.Drawing.Size(90, 23);
            this.btnEltavolit.TabIndex = 7;
            this.btnEltavolit.Text = "Eltávolít (Ctrl-E)";
            this.btnEltavolit.UseVisualStyleBackColor = true;
            this.btnEltavolit.Click += new System.EventHandler(this.BtnEltavolit_Click);
            // 
            // btnTalloz
            // 
            this.btnTalloz.AutoSize = true;
            this.btnTalloz.Location = new System.Drawing.Point(9, 477);
            this.btnTalloz.Name = "btnTalloz";
            this.btnTalloz.Size = new System.Drawing.Size(88, 23);
            this.btnTalloz.TabIndex = 6;
            this.btnTalloz.Text = "Tallóz... (Ctrl-T)";
            this.btnTalloz.UseVisualStyleBackColor = true;
            this.btnTalloz.Click += new System.EventHandler(this.BtnTalloz_Click);
            // 
            // btnKilepes
            // 
            this.btnKilepes.AutoSize = true;
            this.btnKilepes.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnKilepes.Location = new System.Drawing.Point(663, 581);
            this.btnKilepes.Name = "btnKilepes";
            this.btnKilepes.Size = new System.Drawing.Size(78, 23);
            this.btnKilepes.TabIndex = 10;
            this.btnKilepes.Text = "Kilépés (Esc)";
            this.btnKilepes.UseVisualStyleBackColor = true;
            this.btnKilepes.Click += new System.EventHandler(this.BtnKilepes_Click);
            // 
            // lbxFajlok
            // 
            this.lbxFajlok.Location = new System.Drawing.Point(9, 506);
            this.lbxFajlok.MinimumSize = new System.Drawing.Size(4, 80);
            this.lbxFajlok.Name = "lbxFajlok";
            this.lbxFajlok.Size = new System.Drawing.Size(833, 69);
            this.lbxFajlok.TabIndex = 9;
            // 
            // btnImportalas
            // 
            this.btnImportalas.AutoSize = true;
            this.btnImportalas.Location = new System.Drawing.Point(747, 581);
            this.btnImportalas.Name = "btnImportalas";
            this.btnImportalas.Size = new System.Drawing.Size(95, 23);
            this.btnImportalas.TabIndex = 9;
            this.btnImportalas.Text = "Importálás (Ctrl-I)";
            this.btnImportalas.UseVisualStyleBackColor = true;
            this.btnImportalas.Click += new System.EventHandler(this.BtnImportalas_Click);
            // 
            // cmbTetelSorrend
            // 
            this.cmbTetelSorrend.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTetelSorrend.FormattingEnabled = true;
            this.cmbTetelSorrend.Items.AddRange(new object[] {
            "Fájlban szereplő sorrend megtartása",
            "Fájlban szereplő sorrend szerint fordított beolvasás",
            "Tranzakció dátuma szerinti sorrend",
            "Tranzakció dátuma szerint sorrendben, a napi sorrendet megfordítva"});
            this.cmbTetelSorrend.Location = new System.Drawing.Point(199, 479);
            this.cmbTetelSorrend.Name = "cmbTetelSorrend";
            this.cmbTetelSorrend.Size = new System.Drawing.Size(400, 21);
            this.cmbTetelSorrend.TabIndex = 8;
            // 
            // rbtnPayPalCsv
            // 
            this.rbtnPayPalCsv.AutoSize = true;
            this.rbtnPayPalCsv.Location = new System.Drawing.Point(263, 226);
            this.rbtnPayPalCsv.Name = "rbtnPayPalCsv";
            this.rbtnPayPalCsv.Size = new System.Drawing.Size(84, 17);
            this.rbtnPayPalCsv.TabIndex = 29;
            this.rbtnPayPalCsv.TabStop = true;
            this.rbtnPayPalCsv.Text = "PayPal (csv)";
            this.rbtnPayPalCsv.UseVisualStyleBackColor = true;
            // 
            // BankiTetelekBeolvasasaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(854, 611);
            this.Controls.Add(this.cmbTetelSorrend);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dtpIg);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpTol);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnEltavolit);
            this.Controls.Add(this.btnTalloz);
            this.Controls.Add(this.btnKilepes);
            this.Controls.Add(this.lbxFajlok);
            this.Controls.Add(this.btnImportalas);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BankiTetelekBeolvasasaForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Banki tételek beolvasása";
            this.Load += new System.EventHandler(this.BankImportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnKilepes;
        private System.Windows.Forms.Button btnImportalas;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpTol;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpIg;
        private System.Windows.Forms.Button btnTalloz;
        private System.Windows.Forms.Button btnEltavolit;
        private System.Windows.Forms.ListBox lbxFajlok;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.RadioButton rbtnKozlemenyPluszPontosvesszoPluszPartnernev;
        private System.Windows.Forms.RadioButton rbtnKozlemeny;
        private System.Windows.Forms.RadioButton rbtnPartnernev;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbtnRaiffeisenCsv;
        private System.Windows.Forms.RadioButton rbtnUniCreditSpectraNetCsv;
        private System.Windows.Forms.RadioButton rbtnKinizsiBank;
        private System.Windows.Forms.RadioButton rbtnGranitBankXml;
        private System.Windows.Forms.RadioButton rbtnBudapestBankCsv;
        private System.Windows.Forms.RadioButton rbtnKhElectra;
        private System.Windows.Forms.RadioButton rbtnErste2;
        private System.Windows.Forms.RadioButton rbtnErste1;
        private System.Windows.Forms.RadioButton rbtnOtpCsv;
        private System.Windows.Forms.RadioButton rbtnCibXls;
        private System.Windows.Forms.RadioButton rbtnKhXls;
        private System.Windows.Forms.RadioButton rbtnOtpXls;
        private System.Windows.Forms.RadioButton rbtnUniCreditCam;
        private System.Windows.Forms.RadioButton rbtnMagnetXls;
        private System.Windows.Forms.RadioButton rbtnPolgariBankXml;
        private System.Windows.Forms.RadioButton rbtnOszfCsv;
        private System.Windows.Forms.RadioButton rbtnTakarekbankStm;
        private System.Windows.Forms.RadioButton rbtnOberbankSta;
        private System.Windows.Forms.RadioButton rbtnCibBusinessTerminalXls;
        private System.Windows.Forms.RadioButton rbtnMkbCsv;
        private System.Windows.Forms.RadioButton rbtnMkbStm;
        private System.Windows.Forms.RadioButton rbtnBudapestBankTerminalCsv;
        private System.Windows.Forms.RadioButton rbtnTransferwise;
        private System.Windows.Forms.RadioButton rbtnKozlemenyPluszSzokozPluszPartnernev;
        private System.Windows.Forms.RadioButton rbtnBarion;
        private System.Windows.Forms.RadioButton rbtnCibBusinessOnlineCsv;
        private System.Windows.Forms.ComboBox cbxErste2KarakterKodolas;
        private System.Windows.Forms.ComboBox cbxMkbStmKarakterKodolas;
        private System.Windows.Forms.RadioButton rbtnErsteGeorge;
        private System.Windows.Forms.Button btnInfo;
        private System.Windows.Forms.RadioButton rbtnCibInternetbankXls;
        private System.Windows.Forms.RadioButton rbtnMagyarAllamkincstarCsv;
        private System.Windows.Forms.ComboBox cmbTetelSorrend;
        private System.Windows.Forms.RadioButton rdoRaiffeisenElectraXml;
        private System.Windows.Forms.RadioButton rbtnRaiffeisenMyRaiffeisenCsv;
        private System.Windows.Forms.RadioButton rbtnOtpInternetBankXlsx;
        private System.Windows.Forms.RadioButton rbtnBinXCsv;
        private System.Windows.Forms.RadioButton rbtnKhWebElectraCsv;
        private System.Windows.Forms.RadioButton rbtnRevolutCsv;
        private System.Windows.Forms.RadioButton rbtnPartnernevSzokozKozlemeny;
        private System.Windows.Forms.RadioButton rbtnIBanFirstCsv;
        private System.Windows.Forms.RadioButton rbtnPayPalCsv;
    }
}
