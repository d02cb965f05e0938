namespace Konverter.Caldarel.Views
{
    partial class FokonyviSzamokBeallitasaView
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
            this.pnlFo = new System.Windows.Forms.FlowLayoutPanel();
            this.chkFizetesiMod = new System.Windows.Forms.CheckBox { AutoSize = true, Text = "Árbevétel bontása fizetési mód szerint" };
            this.grpFizetesiMod = new System.Windows.Forms.GroupBox { AutoSize = true, AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink, Text = "Árbevétel fizetési mód szerint" };
            this.tlpFizetesiMod = new System.Windows.Forms.TableLayoutPanel { AutoSize = true, AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink, ColumnCount = 2, Location = new System.Drawing.Point(3, 16) };
            this.grpAfaKulcs = new System.Windows.Forms.GroupBox { AutoSize = true, AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink, Text = "Árbevétel áfakulcs szerint (főkönyvi szám, gyűjtő, áfa-gyűjtő)" };
            this.tlpAfaKulcs = new System.Windows.Forms.TableLayoutPanel { AutoSize = true, AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink, ColumnCount = 4, Location = new System.Drawing.Point(3, 16) };
            this.grpEgyeb = new System.Windows.Forms.GroupBox { AutoSize = true, AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink, Text = "Vevők, áfa, pénztár" };
            this.tlpEgyeb = new System.Windows.Forms.TableLayoutPanel { AutoSize = true, AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink, ColumnCount = 2, Location = new System.Drawing.Point(3, 16) };
            this.chkAtvettFokszam = new System.Windows.Forms.CheckBox { AutoSize = true, Text = "Könyvelésből átvett vevő és árbevétel főkönyvi számok használata" };
            this.chkAfaMentes = new System.Windows.Forms.CheckBox { AutoSize = true, Text = "Áfamentes tételek feladása áfa-paraméterek nélkül" };
            this.btnTovabb = new System.Windows.Forms.Button { AutoSize = true, Text = "Tovább" };
            this.pnlFo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFo
            // 
            this.pnlFo.AutoScroll = true;
            this.pnlFo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFo.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlFo.Name = "pnlFo";
            this.pnlFo.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.chkFizetesiMod, this.grpFizetesiMod, this.grpAfaKulcs, this.grpEgyeb, this.chkAtvettFokszam, this.chkAfaMentes, this.btnTovabb});
            this.grpFizetesiMod.Controls.Add(this.tlpFizetesiMod);
            this.grpAfaKulcs.Controls.Add(this.tlpAfaKulcs);
            this.grpEgyeb.Controls.Add(this.tlpEgyeb);
            this.chkFizetesiMod.CheckedChanged += new System.EventHandler(this.ChkFizetesiMod_CheckedChanged);
            this.btnTovabb.Click += new System.EventHandler(this.BtnTovabb_Click);
            // 
            // FokonyviSzamokBeallitasaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 700);
            this.Controls.Add(this.pnlFo);
            this.Name = "FokonyviSzamokBeallitasaView";
            this.Text = "Főkönyvi számok beállítása";
            this.pnlFo.ResumeLayout(false);
            this.pnlFo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel pnlFo;
        private System.Windows.Forms.CheckBox chkFizetesiMod;
        private System.Windows.Forms.GroupBox grpFizetesiMod;
        private System.Windows.Forms.TableLayoutPanel tlpFizetesiMod;
        private System.Windows.Forms.GroupBox grpAfaKulcs;
        private System.Windows.Forms.TableLayoutPanel tlpAfaKulcs;
        private System.Windows.Forms.GroupBox grpEgyeb;
        private System.Windows.Forms.TableLayoutPanel tlpEgyeb;
        private System.Windows.Forms.CheckBox chkAtvettFokszam;
        private System.Windows.Forms.CheckBox chkAfaMentes;
        private System.Windows.Forms.Button btnTovabb;
    }
}
