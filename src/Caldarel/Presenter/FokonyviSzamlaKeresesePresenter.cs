/*
 * Runs a lookup dialog for general-ledger accounts. On load it binds the model's FokszamDbf to the
 * grid, and choosing a row passes that DataRowView to FrissitFokonyviSzamEvent subscribers, which
 * must attach before the choice. Both closing paths re-enable the parent, reactivate its booking
 * grid and close. The parent view must implement ISzamlakFeldolgozasaView, or the cast throws
 * InvalidCastException.
 */
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Views;
using Konverter.Caldarel.Views.Interfaces;
using System;
using System.Data;

namespace Konverter.Caldarel.Presenter
{
    public class FokonyviSzamlaKeresesePresenter
    {
        public event FrissitFokonyviSzamEventHander FrissitFokonyviSzamEvent;

        private readonly IFokonyviSzamlaKereseseView view;
        private readonly IFokonyviSzamlaKereseseModel model;

        public FokonyviSzamlaKeresesePresenter(IFokonyviSzamlaKereseseView view, IFokonyviSzamlaKereseseModel model)
        {
            this.view = view;
            this.model = model;

            view.BetoltView += BetoltView;
            view.Kivalaszt += Kivalaszt;
            view.BezarView += BezarView;
        }

        private void BetoltView(object sender, EventArgs e)
        {
            view.DataGridViewDataSource = model.FokszamDbf;
        }

        public void MegjelenitView()
        {
            view.SzuloView?.Letilt();
            view.Megjelenit();
        }

        private void BezarView(object sender, EventArgs e)
        {
            view.SzuloView?.Engedelyez();
            ((ISzamlakFeldolgozasaView)view.SzuloView).AktivalKontirozasGrid();
            view.Bezar();
        }

        private void Kivalaszt(object sender, EventArgs e)
        {
            // With no row selected, the dialog stays open and no event is raised.
            if (view.KivalasztottSor == null)
                return;

            var row = view.KivalasztottSor;
            view.SzuloView?.Engedelyez();
            ((ISzamlakFeldolgozasaView)view.SzuloView).AktivalKontirozasGrid();
            // Subscribers run after the parent has been re-enabled and before this dialog closes.
            FrissitFokonyviSzamEvent?.Invoke(row);
            view.Bezar();
        }

        public delegate void FrissitFokonyviSzamEventHander(DataRowView fokonyiSzam);
    }
}
