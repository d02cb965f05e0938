/*
 * Search window for ledger numbers that only sets its caption and sends selecting and closing to
 * Presenter, so Presenter must be assigned before the user acts or the call throws.
 */
using Konverter.Core.Presenters;
using Konverter.Core.Views.Interfaces;

namespace Konverter.Core.Views
{
    public class FokonyviSzamlaKereseseView : KeresoForm, IFokonyviSzamlaszamKereseseView
    {
        public FokonyviSzamlaKereseseView()
        {
            Text = "Főkönyvi szám keresése";
        }

        public FokonyviSzamlaszamKeresesePresenter Presenter { get; set; }

        protected override void Kivalasztas() => Presenter.Kivalaszt();

        protected override void Bezaras() => Presenter.ViewBezarasa();
    }
}
