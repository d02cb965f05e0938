/*
 * Search window that sets its caption and hands selecting and closing to Presenter; Presenter must
 * be assigned before either happens, or the call throws.
 */
using Konverter.Core.Presenters;
using Konverter.Core.Views.Interfaces;

namespace Konverter.Core.Views
{
    public class GyujtoKeresesView : KeresoForm, IGyujtoKereseseView
    {
        public GyujtoKeresesView()
        {
            Text = "Gyűjtő keresése";
        }

        public GyujtoKeresesePresenter Presenter { get; set; }

        protected override void Kivalasztas() => Presenter.Kivalaszt();

        protected override void Bezaras() => Presenter.ViewBezarasa();
    }
}
