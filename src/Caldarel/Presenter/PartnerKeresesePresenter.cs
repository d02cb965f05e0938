/*
 * Runs a partner picker dialog over a grid of rows from KonyvelesbolAtvettAdatok and reports the
 * chosen row through FrissitPartnerAdatEvent. The view's events drive the flow: loading fills the
 * grid, Kivalaszt checks the selection and reports it, and closing restores the parent. A
 * new-partner request opens a RogzitesUjPartnerkentPresenter, which calls back into HozzaadGridhez
 * to add and select the new row. The parent view stays disabled while the dialog is open and is
 * re-enabled on both paths that close it.
 */
using System.Data;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Views;
using Konverter.Caldarel.Views.Interfaces;

namespace Konverter.Caldarel.Presenter
{
    public class PartnerKeresesePresenter
    {
        private readonly IPartnerKereseseView view;
        private readonly IPartnerKereseseModel model;

        public delegate void FrissitPartnerAdatEventHander(DataRow partner, bool hozzarendelCsakKivalasztottSzamlahoz);

        public event FrissitPartnerAdatEventHander FrissitPartnerAdatEvent;
        public PartnerKeresesePresenter(IPartnerKereseseView view, IPartnerKereseseModel model)
        {
            this.view = view;
            this.model = model;
            view.BetoltView += BetoltView;
            view.BezarView += BezarView;
            view.MegjelenitRogzitesUjPartnerkentView += MegjelenitRogzitesUjPartnerkentView;
            view.Kivalaszt += Kivalaszt;
        }

        public void MegjelenitView()
        {
            view.SzuloView?.Letilt();
            view.Megjelenit();
        }

        /// <summary>
        /// Binds the grid to VevoDbf when KimenoSzamlaFeldolgozas is set and to SzallDbf otherwise,
        /// both taken from the same KonyvelesbolAtvettAdatok.
        /// </summary>
        private void BetoltView(object sender, System.EventArgs e)
        {
            if (model.KimenoSzamlaFeldolgozas)
            {
                view.DataGridViewDataSource = model.KonyvelesbolAtvettAdatok.VevoDbf;
            }
            else
            {
                view.DataGridViewDataSource = model.KonyvelesbolAtvettAdatok.SzallDbf;
            }
        }

        private void BezarView(object sender, System.EventArgs e)
        {
            // When SzuloView is null, the cast below also yields null and both parent calls are
            // skipped. A non-null parent must implement ISzamlakFeldolgozasaView, because the
            // explicit cast throws otherwise.
            view.SzuloView?.Engedelyez();
            ((ISzamlakFeldolgozasaView)view.SzuloView)?.AktivalSzamlakGrid();
            view.Bezar();
        }

        /// <summary>
        /// This presenter is passed to the child so the child's save can call HozzaadGridhez. This
        /// dialog becomes the child's parent, and the child disables it while open.
        /// </summary>
        private void MegjelenitRogzitesUjPartnerkentView(object sender, System.EventArgs e)
        {
            var rogzitesUjPartnerkentView = new RogzitesUjPartnerkentView();
            rogzitesUjPartnerkentView.SzuloView = view;
            var rogzitesUjPartnerkentModel = new RogzitesUjPartnerkentModel(model.Partner, model.KonyvelesbolAtvettAdatok, model.KimenoSzamlaFeldolgozas);
            var rogzitesUjPartnerkentPresenter = new RogzitesUjPartnerkentPresenter(rogzitesUjPartnerkentView, rogzitesUjPartnerkentModel, this);
            rogzitesUjPartnerkentPresenter.MegjelenitView();
        }

        /// <summary>
        /// Both overloads add the row through the model and then select it by partnerkod, so the
        /// new partner is already selected when Kivalaszt runs.
        /// </summary>
        public void HozzaadGridhez(string partnerkod, Partner partner)
        {
            model.HozzaadPartnerekhez(partnerkod, partner);
            view.SorKivalasztasa(partnerkod);
        }

        public void HozzaadGridhez(string partnerkod, string nev)
        {
            model.HozzaadPartnerekhez(partnerkod, nev);
            view.SorKivalasztasa(partnerkod);
        }

        /// <summary>
        /// Returns without closing when no row is selected. If PartnerMaganszemelykentKezelendo
        /// holds, the partner is assigned only to the selected invoice. If ElteroAdoszamok reports
        /// differing tax numbers, the user must confirm: declining keeps the dialog open, and
        /// confirming also limits the assignment to the selected invoice. In every other case the
        /// flag passed on is false.
        /// </summary>
        private void Kivalaszt(object sender, System.EventArgs e)
        {
            if (view.KivalasztottSor == null)
            {
                return;
            }

            var partner = view.KivalasztottSor;

            var hozzarendelCsakKivalasztottSzamlahoz = false;

            if (model.PartnerMaganszemelykentKezelendo(view.KivalasztottSor.Row))
            {
                hozzarendelCsakKivalasztottSzamlahoz = true;
            }
            else if (model.ElteroAdoszamok(partner.Row))
            {
                if (!view.KerdesMegjelenitese("A kiválasztott partner és a számlán szereplő partner adószáma nem egyezik! Biztos, hogy hozzárendeli a partnert a számlához ? ", false))
                {
                    return;
                }

                hozzarendelCsakKivalasztottSzamlahoz = true;
            }

            view.SzuloView?.Engedelyez();
            ((ISzamlakFeldolgozasaView)view.SzuloView)?.AktivalSzamlakGrid();
            // Raised before Bezar, with the parent already re-enabled. The null-conditional lets
            // the dialog close even when nobody has subscribed.
            FrissitPartnerAdatEvent?.Invoke(partner.Row, hozzarendelCsakKivalasztottSzamlahoz);
            view.Bezar();
        }
    }
}
