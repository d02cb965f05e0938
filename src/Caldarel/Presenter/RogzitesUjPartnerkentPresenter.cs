/*
 * Shows a form for recording a partner under a new partner code, prefilled from the model's
 * Partner, and passes the result to the PartnerKeresesePresenter that opened it. Saving rejects a
 * code that is already in use; otherwise it adds the row to the picker's grid and closes the form.
 * Closing without saving only re-enables the parent.
 */
using System;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Views.Interfaces;

namespace Konverter.Caldarel.Presenter
{
    public class RogzitesUjPartnerkentPresenter
    {
        private readonly IRogzitesUjPartnerkentView view;
        private readonly IRogzitesUjPartnerkentModel model;
        private readonly PartnerKeresesePresenter partnerKeresesePresenter;

        public delegate void HozzaadPartnerEventHandler(String partnerKod, Partner partner);

        public RogzitesUjPartnerkentPresenter(IRogzitesUjPartnerkentView view, IRogzitesUjPartnerkentModel model, PartnerKeresesePresenter partnerKeresesePresenter)
        {
            this.view = view;
            this.model = model;
            this.partnerKeresesePresenter = partnerKeresesePresenter;
            view.BezarView += BezarView;
            view.Ment += Ment;
        }

        /// <summary>
        /// The name field is enabled only for a Maganszemely partner. This matches Ment, which uses
        /// the typed Nev only in that case and otherwise passes the model's Partner unchanged.
        /// </summary>
        public void MegjelenitView()
        {
            view.PartnerKod = model.GetPartnerKod();
            
            view.BeallitNevEnabled(model.Partner.Maganszemely);

            view.Nev = model.Partner.Nev;
            view.Adoszam = model.Partner.Adoszam;
            view.KozossegiAdoszam = model.Partner.KozossegiAdoszam;
            view.Cim = model.Partner.Cim.ToString();
            view.HarmadikOrszagbeliAdoazonosito = model.Partner.HarmadikOrszagbeliAdoazonosito;
            view.SzuloView?.Letilt();
            view.Megjelenit();
        }

        private void BezarView(object sender, System.EventArgs e)
        {
            view.SzuloView?.Engedelyez();
            view.Bezar();
        }

        private void Ment(object sender, EventArgs e)
        {
            view.SzuloView?.Engedelyez();

            // If HasznaltPartnerKod reports the code as in use, an info message is shown and the
            // form stays open so another code can be entered.
            if (model.HasznaltPartnerKod(view.PartnerKod))
            {
                view.InfoMegjelenitese("A megadott kóddal már van rögzítve egy partner! Kérem, adjon meg egy másik kódot!", true);
                return;
            }

            if (model.Partner.Maganszemely)
            {
                partnerKeresesePresenter.HozzaadGridhez(view.PartnerKod, view.Nev);
            }
            else
            {
                partnerKeresesePresenter.HozzaadGridhez(view.PartnerKod, model.Partner);
            }

            // Only a numeric code updates UtoljaraKiosztottPartnerKod: "1042" stores 1042, while
            // "A12" leaves the previous value in place.
            if (int.TryParse(view.PartnerKod, out int temp))
            {
                model.KonyvelesbolAtvettAdatok.UtoljaraKiosztottPartnerKod = temp;
            }
            view.Bezar();
        }
    }
}
