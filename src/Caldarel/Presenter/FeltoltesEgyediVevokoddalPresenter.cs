/*
 * Drives the window for filling in custom customer codes. The constructor wires the view's four
 * events, MegjelenitView disables the parent and shows the window, and cancelling re-enables the
 * parent before closing.
 */
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Views.Interfaces;
using System;

namespace Konverter.Caldarel.Presenter
{
    public class FeltoltesEgyediVevokoddalPresenter
    {
        private readonly IFeltoltesEgyediVevokoddalView view;
        private readonly IFeltoltesEgyediVevokoddalModel model;

        public FeltoltesEgyediVevokoddalPresenter(IFeltoltesEgyediVevokoddalView view, IFeltoltesEgyediVevokoddalModel model)
        {
            this.view = view;
            this.model = model;

            view.KijelolesMegforditasa += KijelolesMegforditasa;
            view.Megszakit += Megszakit;
            view.Kihagy += Kihagy;
            view.Tovabb += Tovabb;
        }

        public void MegjelenitView()
        {
            view.SzuloView?.Letilt();
            view.Megjelenit();
        }

        private void KijelolesMegforditasa(object sender, EventArgs e)
        { 
        }

        private void Megszakit(object sender, EventArgs e)
        {
            // The parent is re-enabled before this window closes, undoing the disable in
            // MegjelenitView.
            view.SzuloView?.Engedelyez();
            view.Bezar();
        }

        private void Kihagy(object sender, EventArgs e)
        { 
        }

        private void Tovabb(object sender, EventArgs e)
        { 
        }
    }
}
