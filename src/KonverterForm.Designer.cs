namespace Konverter
{
    partial class KonverterForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiBeallitasok;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.ToolStripMenuItem tsmiRegisztracio;
        private System.Windows.Forms.ToolStripMenuItem tsmiManual;
        private System.ComponentModel.BackgroundWorker checkUpdateBackgroundWorker;
        private System.Windows.Forms.ToolStripMenuItem tsmiFeladas;
        private System.Windows.Forms.ToolStripMenuItem tsmiKimenoSzamlakSzamlazzHuCsvFajlbol;
        private System.Windows.Forms.ToolStripMenuItem tsmiKimenoSzamlakAdohatosagiXmlFajlbol;
        private System.Windows.Forms.ToolStripMenuItem tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem tsmiCegKivalasztasa;
        private System.Windows.Forms.ToolStripMenuItem tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel tslVerzioszam;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tslRegisztraltFelhasznalo;
        private System.Windows.Forms.ToolStripLabel tslFolyamJelzo;
        private System.Windows.Forms.ToolStripMenuItem tsmiBankiTetelek;
        private System.Windows.Forms.ToolStripMenuItem tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol;
        private System.Windows.Forms.ToolStripMenuItem tsmiPenztargepAdatokOpfRendszerbol;

        private System.Windows.Forms.ToolStripMenuItem tsmiAutomata;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tslAutomataLetoltes;
        private System.Windows.Forms.Timer automataDownloadToolStripLabelUpdateTimer;
        private System.Windows.Forms.ToolStripMenuItem tsmiPenztargepPtgadatEafa;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmiKimenoSzamlakAdohatosagiXmlFajlbolUj;
        private System.Windows.Forms.ToolStripMenuItem tsmiKimenoSzamlakSzamlazzHuCsvFajlbolUj;
        private System.Windows.Forms.ToolStripMenuItem tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbolUj;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KonverterForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmiCegKivalasztasa = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBeallitasok = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAutomata = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFeladas = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKimenoSzamlakAdohatosagiXmlFajlbol = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbol = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiBankiTetelek = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPenztargepPtgadatEafa = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPenztargepAdatokOpfRendszerbol = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiKimenoSzamlakAdohatosagiXmlFajlbolUj = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbolUj = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbolUj = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRegisztracio = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiManual = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.checkUpdateBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tslVerzioszam = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslRegisztraltFelhasznalo = new System.Windows.Forms.ToolStripLabel();
            this.tslFolyamJelzo = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tslAutomataLetoltes = new System.Windows.Forms.ToolStripLabel();
            this.automataDownloadToolStripLabelUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip1
            //
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCegKivalasztasa,
            this.tsmiBeallitasok,
            this.tsmiAutomata,
            this.tsmiFeladas,
            this.tsmiRegisztracio,
            this.tsmiManual,
            this.tsmiExit});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            //
            // tsmiCegKivalasztasa
            //
            this.tsmiCegKivalasztasa.Name = "tsmiCegKivalasztasa";
            resources.ApplyResources(this.tsmiCegKivalasztasa, "tsmiCegKivalasztasa");
            this.tsmiCegKivalasztasa.Click += new System.EventHandler(this.TsmiCegKivalasztasa_Click);
            //
            // tsmiBeallitasok
            //
            this.tsmiBeallitasok.Name = "tsmiBeallitasok";
            resources.ApplyResources(this.tsmiBeallitasok, "tsmiBeallitasok");
            this.tsmiBeallitasok.Click += new System.EventHandler(this.TsmiBeallitasok_Click);
            //
            // tsmiAutomata
            //
            this.tsmiAutomata.Name = "tsmiAutomata";
            resources.ApplyResources(this.tsmiAutomata, "tsmiAutomata");
            this.tsmiAutomata.Click += new System.EventHandler(this.TsmiAutomata_Click);
            //
            // tsmiFeladas
            //
            this.tsmiFeladas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiKimenoSzamlakAdohatosagiXmlFajlbol,
            this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbol,
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0,
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0,
            this.tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol,
            this.tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol,
            this.toolStripMenuItem2,
            this.tsmiBankiTetelek,
            this.toolStripMenuItem3,
            this.tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol,
            this.toolStripMenuItem4,
            this.tsmiPenztargepPtgadatEafa,
            this.tsmiPenztargepAdatokOpfRendszerbol,
            this.toolStripMenuItem1,
            this.tsmiKimenoSzamlakAdohatosagiXmlFajlbolUj,
            this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbolUj,
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbolUj});
            resources.ApplyResources(this.tsmiFeladas, "tsmiFeladas");
            this.tsmiFeladas.Name = "tsmiFeladas";
            //
            // tsmiKimenoSzamlakAdohatosagiXmlFajlbol
            //
            this.tsmiKimenoSzamlakAdohatosagiXmlFajlbol.Name = "tsmiKimenoSzamlakAdohatosagiXmlFajlbol";
            resources.ApplyResources(this.tsmiKimenoSzamlakAdohatosagiXmlFajlbol, "tsmiKimenoSzamlakAdohatosagiXmlFajlbol");
            this.tsmiKimenoSzamlakAdohatosagiXmlFajlbol.Click += new System.EventHandler(this.TsmiKimenoSzamlakAdohatosagiXmlFajlbol_Click);
            //
            // tsmiKimenoSzamlakSzamlazzHuCsvFajlbol
            //
            this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbol.Name = "tsmiKimenoSzamlakSzamlazzHuCsvFajlbol";
            resources.ApplyResources(this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbol, "tsmiKimenoSzamlakSzamlazzHuCsvFajlbol");
            this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbol.Click += new System.EventHandler(this.TsmiKimenoSzamlakSzamlazzHuCsvFajlbol_Click);
            //
            // tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0
            //
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0.Name = "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0";
            resources.ApplyResources(this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0, "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0");
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0.Click += new System.EventHandler(this.TsmiKimenoSzamlakNavOnlineXmlFajlbol2_0_Click);
            //
            // tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0
            //
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0.Name = "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0";
            resources.ApplyResources(this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0, "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0");
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0.Click += new System.EventHandler(this.TsmiKimenoSzamlakNavOnlineXmlFajlbol3_0_Click);
            //
            // tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol
            //
            this.tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol.Name = "tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol";
            resources.ApplyResources(this.tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol, "tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol");
            this.tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol.Click += new System.EventHandler(this.TsmiDevizaKimenoSzamlakAdohatosagiXmlFajlbol_Click);
            //
            // tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol
            //
            this.tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol.Name = "tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol";
            resources.ApplyResources(this.tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol, "tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol");
            this.tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol.Click += new System.EventHandler(this.TsmiKimenoSzamlakNavOnlineSzamlaRendszerbol_Click);
            //
            // toolStripMenuItem2
            //
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            //
            // tsmiBankiTetelek
            //
            this.tsmiBankiTetelek.Name = "tsmiBankiTetelek";
            resources.ApplyResources(this.tsmiBankiTetelek, "tsmiBankiTetelek");
            this.tsmiBankiTetelek.Click += new System.EventHandler(this.TsmiBankiTetelek_Click);
            //
            // toolStripMenuItem3
            //
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            //
            // tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol
            //
            this.tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol.Name = "tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol";
            resources.ApplyResources(this.tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol, "tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol");
            this.tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol.Click += new System.EventHandler(this.TsmiBejovoSzamlakNavOnlineSzamlaRendszerbolt_Click);
            //
            // toolStripMenuItem4
            //
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            //
            // tsmiPenztargepPtgadatEafa
            //
            this.tsmiPenztargepPtgadatEafa.Name = "tsmiPenztargepPtgadatEafa";
            resources.ApplyResources(this.tsmiPenztargepPtgadatEafa, "tsmiPenztargepPtgadatEafa");
            this.tsmiPenztargepPtgadatEafa.Click += new System.EventHandler(this.TsmiPenztargepPtgadatEafa_Click);
            //
            // tsmiPenztargepAdatokOpfRendszerbol
            //
            this.tsmiPenztargepAdatokOpfRendszerbol.Name = "tsmiPenztargepAdatokOpfRendszerbol";
            resources.ApplyResources(this.tsmiPenztargepAdatokOpfRendszerbol, "tsmiPenztargepAdatokOpfRendszerbol");
            this.tsmiPenztargepAdatokOpfRendszerbol.Click += new System.EventHandler(this.TsmiPenztargepAdatokOpfRendszerbol_Click);
            //
            // toolStripMenuItem1
            //
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            //
            // tsmiKimenoSzamlakAdohatosagiXmlFajlbolUj
            //
            this.tsmiKimenoSzamlakAdohatosagiXmlFajlbolUj.Name = "tsmiKimenoSzamlakAdohatosagiXmlFajlbolUj";
            resources.ApplyResources(this.tsmiKimenoSzamlakAdohatosagiXmlFajlbolUj, "tsmiKimenoSzamlakAdohatosagiXmlFajlbolUj");
            this.tsmiKimenoSzamlakAdohatosagiXmlFajlbolUj.Click += new System.EventHandler(this.TsmiKimenoSzamlakAdohatosagiXmlFajlbolUj_Click);
            //
            // tsmiKimenoSzamlakSzamlazzHuCsvFajlbolUj
            //
            this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbolUj.Name = "tsmiKimenoSzamlakSzamlazzHuCsvFajlbolUj";
            resources.ApplyResources(this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbolUj, "tsmiKimenoSzamlakSzamlazzHuCsvFajlbolUj");
            this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbolUj.Click += new System.EventHandler(this.TsmiKimenoSzamlakSzamlazzHuCsvFajlbolUj_Click);
            //
            // tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbolUj
            //
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbolUj.Name = "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbolUj";
            resources.ApplyResources(this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbolUj, "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbolUj");
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbolUj.Click += new System.EventHandler(this.TsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbolUj_Click);
            //
            // tsmiRegisztracio
            //
            this.tsmiRegisztracio.Name = "tsmiRegisztracio";
            resources.ApplyResources(this.tsmiRegisztracio, "tsmiRegisztracio");
            this.tsmiRegisztracio.Click += new System.EventHandler(this.TsmiRegisztracio_Click);
            //
            // tsmiManual
            //
            this.tsmiManual.Name = "tsmiManual";
            resources.ApplyResources(this.tsmiManual, "tsmiManual");
            this.tsmiManual.Click += new System.EventHandler(this.TsmiKezelesiLeiras_Click);
            //
            // tsmiExit
            //
            this.tsmiExit.Name = "tsmiExit";
            resources.ApplyResources(this.tsmiExit, "tsmiExit");
            this.tsmiExit.Click += new System.EventHandler(this.TsmiKilepes_Click);
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.BackgroundImage = global::Konverter.Properties.Resources.hatter;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            //
            // toolStrip1
            //
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslVerzioszam,
            this.toolStripSeparator1,
            this.tslRegisztraltFelhasznalo,
            this.tslFolyamJelzo,
            this.toolStripSeparator2,
            this.tslAutomataLetoltes});
            this.toolStrip1.Name = "toolStrip1";
            //
            // tslVerzioszam
            //
            this.tslVerzioszam.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslVerzioszam.IsLink = true;
            this.tslVerzioszam.Name = "tslVerzioszam";
            resources.ApplyResources(this.tslVerzioszam, "tslVerzioszam");
            this.tslVerzioszam.Click += new System.EventHandler(this.TslVerzioszam_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            //
            // tslRegisztraltFelhasznalo
            //
            this.tslRegisztraltFelhasznalo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslRegisztraltFelhasznalo.DoubleClickEnabled = true;
            this.tslRegisztraltFelhasznalo.Name = "tslRegisztraltFelhasznalo";
            resources.ApplyResources(this.tslRegisztraltFelhasznalo, "tslRegisztraltFelhasznalo");
            this.tslRegisztraltFelhasznalo.DoubleClick += new System.EventHandler(this.TslRegisztraltFelhasznalo_DoubleClick);
            //
            // tslFolyamJelzo
            //
            this.tslFolyamJelzo.Name = "tslFolyamJelzo";
            resources.ApplyResources(this.tslFolyamJelzo, "tslFolyamJelzo");
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            //
            // tslAutomataLetoltes
            //
            this.tslAutomataLetoltes.Name = "tslAutomataLetoltes";
            resources.ApplyResources(this.tslAutomataLetoltes, "tslAutomataLetoltes");
            //
            // automataDownloadToolStripLabelUpdateTimer
            //
            this.automataDownloadToolStripLabelUpdateTimer.Interval = 60000; 
            this.automataDownloadToolStripLabelUpdateTimer.Tick += new System.EventHandler(this.AutomataDownloadToolStripLabelUpdateTimer_Tick);
            //
            // KonverterForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Konverter.Properties.Resources.ProgramHáttér_v02;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "KonverterForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KonverterForm_FormClosing);
            this.Load += new System.EventHandler(this.KonverterForm_Load);
            this.Resize += new System.EventHandler(this.KonverterForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
