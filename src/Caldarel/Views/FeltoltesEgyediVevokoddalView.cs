/*
 * A form that only relays input: each of its four buttons raises its own event with the form as
 * sender, and the two radio-button properties report which partner code option is checked, so
 * whoever subscribes decides what each click does. Letilt and Engedelyez switch the whole form off
 * and on, and Megjelenit opens it as an MDI child of Program.FoForm.
 */
using System;
using System.Windows.Forms;
using Konverter.Caldarel.Views.Interfaces;

namespace Konverter.Caldarel.Views
{
    /// <summary>
    /// Filling in individual customer codes: an existing code or a new one per customer.
    /// </summary>
    public partial class FeltoltesEgyediVevokoddalView : Form, IFeltoltesEgyediVevokoddalView
    {
        public FeltoltesEgyediVevokoddalView()
        {
            InitializeComponent();
        }

        public event EventHandler KijelolesMegforditasa;
        public event EventHandler Megszakit;
        public event EventHandler Kihagy;
        public event EventHandler Tovabb;

        public IView SzuloView { get; set; }

        public bool RogzitettPartnerkodHasznalata => rbRogzitett.Checked;

        public bool UjPartnerkodHasznalata => rbUj.Checked;

        public void Letilt() => Enabled = false;

        public void Engedelyez() => Enabled = true;

        public void Megjelenit()
        {
            MdiParent = Program.FoForm;
            Show();
        }

        public void Bezar() => Close();

        /// <summary>
        /// The null-conditional invoke makes a click with no subscriber do nothing.
        /// </summary>
        private void BtnKijeloles_Click(object sender, EventArgs e) => KijelolesMegforditasa?.Invoke(this, e);
        private void BtnMegszakit_Click(object sender, EventArgs e) => Megszakit?.Invoke(this, e);
        private void BtnKihagy_Click(object sender, EventArgs e) => Kihagy?.Invoke(this, e);
        private void BtnTovabb_Click(object sender, EventArgs e) => Tovabb?.Invoke(this, e);
    }
}
