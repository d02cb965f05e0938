/*
 * Partner search window built on KeresoForm that turns its user actions into events for a
 * presenter. Loading the form raises BetoltView, the Új button raises
 * MegjelenitRogzitesUjPartnerkentView, and the base class's select and close actions raise
 * Kivalaszt and BezarView. The presenter drives it back through Letilt, Engedelyez, Megjelenit,
 * Bezar and SorKivalasztasa.
 */
using System;
using System.Windows.Forms;
using Konverter.Caldarel.Views.Interfaces;

// Konverter.Caldarel, not Konverter.Caldarel.Views: SzamlakFeldolgozasaPresenter imports both
// Konverter.Core.Views and Konverter.Caldarel.Views, and the enclosing namespace wins over both.
namespace Konverter.Caldarel
{
    /// <summary>
    /// Partner look-up of the invoice processing screen, with registering a new partner.
    /// </summary>
    public class PartnerKereseseView : Konverter.Core.Views.KeresoForm, IPartnerKereseseView
    {
        public PartnerKereseseView()
        {
            Text = "Partner keresése";
            BtnUj.Visible = true;
            BtnUj.Click += (s, e) => MegjelenitRogzitesUjPartnerkentView?.Invoke(this, EventArgs.Empty);
            Load += (s, e) => BetoltView?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler BetoltView;

        public event EventHandler MegjelenitRogzitesUjPartnerkentView;

        public event EventHandler Kivalaszt;

        public event EventHandler BezarView;

        public IView SzuloView { get; set; }

        public bool KerdesMegjelenitese(string uzenet, bool kijeloltIgenGomb = true)
        {
            return MessageBox.Show(this, uzenet, "Figyelem!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                kijeloltIgenGomb ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        /// <summary>
        /// Picks the row by partner code through the base class's two-argument overload, always
        /// with "vsz" as the first argument.
        /// </summary>
        public void SorKivalasztasa(string partnerkod) => SorKivalasztasa("vsz", partnerkod);

        public void Letilt() => Enabled = false;

        public void Engedelyez() => Enabled = true;

        public void Megjelenit()
        {
            // Joining the parent's MDI container has to happen before Show; a parent that is not a
            // Form, or has no MdiParent, leaves this window standalone.
            if (SzuloView is Form szulo && szulo.MdiParent != null)
                MdiParent = szulo.MdiParent;
            Show();
        }

        public void Bezar() => Close();

        protected override void Kivalasztas() => Kivalaszt?.Invoke(this, EventArgs.Empty);

        protected override void Bezaras() => BezarView?.Invoke(this, EventArgs.Empty);
    }
}
