/*
 * Shows a DataTable in a search grid. When a row is picked, its "fokszam" and "defgyujt" values go
 * as text in a FokszamDto through FokonyviSzamlaszamKivalasztvaEvent, and the view closes. Closing
 * without a pick raises ViewBezarvaEvent instead. Both events pass the presenter, so a subscriber
 * can tell which search ended.
 */
namespace Konverter.Core.Presenters
{
    using System.Data;

    using Konverter.Core.Dtos;
    using Konverter.Core.Views.Interfaces;

    public class FokonyviSzamlaszamKeresesePresenter
    {
        private readonly IFokonyviSzamlaszamKereseseView view;
        private readonly DataTable model;

        public FokonyviSzamlaszamKeresesePresenter(IFokonyviSzamlaszamKereseseView view, DataTable model)
        {
            this.view = view;
            this.model = model;
            view.Presenter = this;
        }

        public delegate void KivalasztEventHandler(FokonyviSzamlaszamKeresesePresenter presenter, FokszamDto fokszamDto);

        public delegate void BezarEventHandler(FokonyviSzamlaszamKeresesePresenter presenter);

        public event KivalasztEventHandler FokonyviSzamlaszamKivalasztvaEvent;

        public event BezarEventHandler ViewBezarvaEvent;

        public void ViewMegjelenitese()
        {
            view.DataGridViewDataSource = model;
            view.Show();
        }

        public void ViewBezarasa()
        {
            this.ViewBezarvaEvent?.Invoke(this);
            view.Close();
        }

        public void Kivalaszt()
        {
            // With no selected row, nothing happens and the view stays open.
            if (view.KivalasztottSor == null)
            {
                return;
            }

            // The bound table must contain both columns. A DBNull value becomes an empty string
            // through ToString.
            var fokszamDto = new FokszamDto()
            {
                Fokszam = view.KivalasztottSor["fokszam"].ToString(),
                Defgyujt = view.KivalasztottSor["defgyujt"].ToString()
            };

            // The subscriber gets the result before the view closes. Kivalaszt itself does not
            // raise ViewBezarvaEvent.
            FokonyviSzamlaszamKivalasztvaEvent?.Invoke(this, fokszamDto);
            view.Close();
        }
    }
}
