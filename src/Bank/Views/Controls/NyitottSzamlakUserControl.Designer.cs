namespace Konverter.Bank.Views.Controls
{
    partial class NyitottSzamlakUserControl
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.chkOsszesNyitottSzamla = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.colSzamlaszam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCegnev = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOsszeg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEgyenleg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHozzaadas = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colEgyezes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKibocsatas = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFizetesiHatarido = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSorszam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPartnerkod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPenzugyiTeljesitesOsszege = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.transparentPictureBox = new Konverter.Bank.Views.Controls.TransparentPictureBox();
            this.chkTeljesitettSzamlak = new System.Windows.Forms.CheckBox();
            this.txtKereso = new Konverter.Caldarel.UserControls.KeresesTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transparentPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // chkOsszesNyitottSzamla
            // 
            this.chkOsszesNyitottSzamla.AutoSize = true;
            this.chkOsszesNyitottSzamla.Enabled = false;
            this.chkOsszesNyitottSzamla.Location = new System.Drawing.Point(3, 3);
            this.chkOsszesNyitottSzamla.Name = "chkOsszesTeljesitetlenEsTulteljesitettSzamla";
            this.chkOsszesNyitottSzamla.Size = new System.Drawing.Size(211, 17);
            this.chkOsszesNyitottSzamla.TabIndex = 4;
            this.chkOsszesNyitottSzamla.Text = "Összes teljesítetlen/túlteljesített számla";
            this.chkOsszesNyitottSzamla.UseVisualStyleBackColor = true;
            this.chkOsszesNyitottSzamla.CheckedChanged += new System.EventHandler(this.ChkOsszesNyitottSzamla_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Keresés (Ctrl-K):";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSzamlaszam,
            this.colCegnev,
            this.colOsszeg,
            this.colEgyenleg,
            this.colHozzaadas,
            this.colEgyezes,
            this.colKibocsatas,
            this.colFizetesiHatarido,
            this.colSorszam,
            this.colPartnerkod,
            this.colPenzugyiTeljesitesOsszege});
            this.dataGridView.DataSource = this.bindingSource;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(3, 3);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowHeadersWidth = 10;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(385, 216);
            this.dataGridView.TabIndex = 7;
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellContentClick);
            this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGridView_CellFormatting);
            this.dataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DataGridView_RowPostPaint);
            this.dataGridView.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.DataGridView_RowPrePaint);
            this.dataGridView.Scroll += new System.Windows.Forms.ScrollEventHandler(this.DataGridView_Scroll);
            this.dataGridView.Enter += new System.EventHandler(this.DataGridView_Enter);
            this.dataGridView.Leave += new System.EventHandler(this.DataGridView_Leave);
            // 
            // colSzamlaszam
            // 
            this.colSzamlaszam.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colSzamlaszam.HeaderText = "Számlaszám";
            this.colSzamlaszam.Name = "colSzamlaszam";
            this.colSzamlaszam.ReadOnly = true;
            this.colSzamlaszam.ToolTipText = "A számla eredeti száma.";
            this.colSzamlaszam.Width = 90;
            // 
            // colCegnev
            // 
            this.colCegnev.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colCegnev.HeaderText = "Cégnév";
            this.colCegnev.MinimumWidth = 100;
            this.colCegnev.Name = "colCegnev";
            this.colCegnev.ReadOnly = true;
            // 
            // colOsszeg
            // 
            this.colOsszeg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Format = "N0";
            dataGridViewCellStyle1.NullValue = null;
            this.colOsszeg.DefaultCellStyle = dataGridViewCellStyle1;
            this.colOsszeg.HeaderText = "Összeg";
            this.colOsszeg.Name = "colOsszeg";
            this.colOsszeg.ReadOnly = true;
            this.colOsszeg.Width = 67;
            // 
            // colEgyenleg
            // 
            this.colEgyenleg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N0";
            dataGridViewCellStyle2.NullValue = null;
            this.colEgyenleg.DefaultCellStyle = dataGridViewCellStyle2;
            this.colEgyenleg.HeaderText = "Egyenleg";
            this.colEgyenleg.Name = "colEgyenleg";
            this.colEgyenleg.ReadOnly = true;
            this.colEgyenleg.ToolTipText = "A számlából még kiegyenlítetlen összeg. Pénzügyi teljesítés hozzáadásával újraszámolódik.";
            this.colEgyenleg.Width = 76;
            // 
            // colHozzaadas
            // 
            this.colHozzaadas.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colHozzaadas.HeaderText = "";
            this.colHozzaadas.Name = "colHozzaadas";
            this.colHozzaadas.ReadOnly = true;
            this.colHozzaadas.Text = "+";
            this.colHozzaadas.UseColumnTextForButtonValue = true;
            this.colHozzaadas.Width = 5;
            // 
            // colEgyezes
            // 
            this.colEgyezes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N1";
            dataGridViewCellStyle3.NullValue = null;
            this.colEgyezes.DefaultCellStyle = dataGridViewCellStyle3;
            this.colEgyezes.HeaderText = "%";
            this.colEgyezes.Name = "colEgyezes";
            this.colEgyezes.ReadOnly = true;
            this.colEgyezes.ToolTipText = "Annak valószínűsége (0-100% közötti érték), hogy a banki tételből az adott számla került kiegyenlítésre. 100% a teljesen biztos egyezőség.";
            this.colEgyezes.Width = 40;
            // 
            // colKibocsatas
            // 
            this.colKibocsatas.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.colKibocsatas.HeaderText = "Kibocsátás";
            this.colKibocsatas.Name = "colKibocsatas";
            this.colKibocsatas.ReadOnly = true;
            this.colKibocsatas.Width = 5;
            // 
            // colFizetesiHatarido
            // 
            this.colFizetesiHatarido.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colFizetesiHatarido.HeaderText = "Fiz. hat.";
            this.colFizetesiHatarido.Name = "colFizetesiHatarido";
            this.colFizetesiHatarido.ReadOnly = true;
            this.colFizetesiHatarido.Width = 64;
            // 
            // colSorszam
            // 
            this.colSorszam.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colSorszam.HeaderText = "Sorszám";
            this.colSorszam.Name = "colSorszam";
            this.colSorszam.ReadOnly = true;
            this.colSorszam.ToolTipText = "A könyvelőprogramban lévő belső sorszám (analitika sorszáma).";
            this.colSorszam.Width = 72;
            // 
            // colPartnerkod
            // 
            this.colPartnerkod.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colPartnerkod.HeaderText = "Partnerkód";
            this.colPartnerkod.Name = "colPartnerkod";
            this.colPartnerkod.ReadOnly = true;
            this.colPartnerkod.Width = 84;
            // 
            // colPenzugyiTeljesitesOsszege
            // 
            this.colPenzugyiTeljesitesOsszege.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = null;
            this.colPenzugyiTeljesitesOsszege.DefaultCellStyle = dataGridViewCellStyle4;
            this.colPenzugyiTeljesitesOsszege.HeaderText = "Pénz. telj. össz.";
            this.colPenzugyiTeljesitesOsszege.Name = "colPenzugyiTeljesitesOsszege";
            this.colPenzugyiTeljesitesOsszege.ReadOnly = true;
            this.colPenzugyiTeljesitesOsszege.Width = 75;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.transparentPictureBox);
            this.panel1.Controls.Add(this.dataGridView);
            this.panel1.Location = new System.Drawing.Point(6, 75);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(391, 222);
            this.panel1.TabIndex = 8;
            // 
            // transparentPictureBox
            // 
            this.transparentPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.transparentPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.transparentPictureBox.Image = global::Konverter.Properties.Resources.loading;
            this.transparentPictureBox.Location = new System.Drawing.Point(3, 3);
            this.transparentPictureBox.Name = "transparentPictureBox";
            this.transparentPictureBox.Size = new System.Drawing.Size(385, 216);
            this.transparentPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.transparentPictureBox.TabIndex = 9;
            this.transparentPictureBox.TabStop = false;
            // 
            // chkTeljesitettSzamlak
            // 
            this.chkTeljesitettSzamlak.AutoSize = true;
            this.chkTeljesitettSzamlak.Enabled = false;
            this.chkTeljesitettSzamlak.Location = new System.Drawing.Point(3, 26);
            this.chkTeljesitettSzamlak.Name = "chkTeljesitettSzamlak";
            this.chkTeljesitettSzamlak.Size = new System.Drawing.Size(114, 17);
            this.chkTeljesitettSzamlak.TabIndex = 9;
            this.chkTeljesitettSzamlak.Text = "Teljesített számlák";
            this.chkTeljesitettSzamlak.UseVisualStyleBackColor = true;
            this.chkTeljesitettSzamlak.CheckedChanged += new System.EventHandler(this.ChkTeljesitettSzamlak_CheckedChanged);
            // 
            // txtKereso
            // 
            this.txtKereso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKereso.BackColor = System.Drawing.SystemColors.Window;
            this.txtKereso.Enabled = false;
            this.txtKereso.Location = new System.Drawing.Point(91, 49);
            this.txtKereso.Name = "txtKereso";
            this.txtKereso.Size = new System.Drawing.Size(306, 20);
            this.txtKereso.TabIndex = 6;
            this.txtKereso.TextChanged += new System.EventHandler(this.TxtKereses_TextChanged);
            // 
            // NyitottSzamlakUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkTeljesitettSzamlak);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtKereso);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkOsszesNyitottSzamla);
            this.Name = "NyitottSzamlakUserControl";
            this.Size = new System.Drawing.Size(400, 300);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.transparentPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkOsszesNyitottSzamla;
        private System.Windows.Forms.Label label3;
        private Konverter.Caldarel.UserControls.KeresesTextBox txtKereso;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.BindingSource bindingSource;
        private TransparentPictureBox transparentPictureBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSzamlaszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCegnev;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOsszeg;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEgyenleg;
        private System.Windows.Forms.DataGridViewButtonColumn colHozzaadas;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEgyezes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKibocsatas;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFizetesiHatarido;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSorszam;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPartnerkod;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPenzugyiTeljesitesOsszege;
        private System.Windows.Forms.CheckBox chkTeljesitettSzamlak;
    }
}
