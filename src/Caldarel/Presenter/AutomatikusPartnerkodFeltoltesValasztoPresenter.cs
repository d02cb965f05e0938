/*
 * Lets the user choose how partner codes get filled in: either the model fills them itself, or a
 * second window opens for entering custom codes. The view raises two events, start and close,
 * which the constructor wires up. The parent window stays disabled while this one is shown, and it
 * is re-enabled on close or after the model fill.
 */
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Views;
using Konverter.Caldarel.Views.Interfaces;
using System;

namespace Konverter.Caldarel.Presenter
{
    public class AutomatikusPartnerkodFeltoltesValasztoPresenter
    {
        private IAutomatikusPartnerkodFeltoltesValasztoView view;
        private IAutomatikusPartnerkodFeltoltesValasztoModel model;

        public AutomatikusPartnerkodFeltoltesValasztoPresenter(IAutomatikusPartnerkodFeltoltesValasztoView view, IAutomatikusPartnerkodFeltoltesValasztoModel model)
        {
            this.view = view;
            this.model = model;

            view.BezarView += BezarView;
            view.FeltoltesInditasa += FeltoltesInditasa;
        }

        public void MegjelenitView()
        {
            view.SzuloView?.Letilt();
            view.Megjelenit();
        }

        /// <summary>
        /// The view's InternetesPartnerkod flag picks the path. On the custom-code path this window
        /// stays open.
        /// </summary>
        private void FeltoltesInditasa(object sender, EventArgs e)
        {
            if (view.InternetesPartnerkod)
            {
                FeltoltInternetesPartnerkoddal();
            }
            else
            {
                FoltoltEgyediPartnerKoddal();
            }
        }

        /// <summary>
        /// If the model fill throws, Bezar is skipped, this view stays disabled and the exception
        /// goes to the caller after the finally block has run.
        /// </summary>
        private void FeltoltInternetesPartnerkoddal()
        {
            try
            {
                view.Letilt();
                view.BeallitCursor(true);
                model.FeltoltInternetesPartnerkoddal();
                view.Bezar();
            }
            finally
            {
                view.BeallitCursor(false);
                // The parent is re-enabled even when the fill fails. Like the other paths, this
                // one checks SzuloView for null.
                view.SzuloView?.Engedelyez();
            }
        }

        private void FoltoltEgyediPartnerKoddal()
        { 
            var view = new FeltoltesEgyediVevokoddalView();
            // The nested model gets the same Szamlak as this presenter's model.
            var model = new FeltoltesEgyediVevokoddalModel(this.model.Szamlak);
            var presenter = new FeltoltesEgyediVevokoddalPresenter(view, model);
            presenter.MegjelenitView();
        }

        private void BezarView(object sender, EventArgs e)
        {
            view.SzuloView?.Engedelyez();
            view.Bezar();
        }
    }
}
