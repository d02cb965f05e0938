/*
 * Shows a DataTable in a search grid. A picked row's "gyujto" value is passed as text through
 * GyujtoKivalasztvaEvent, and then the view closes. ViewBezarasa raises ViewBezarvaEvent before
 * closing, and both events pass the presenter itself.
 */
namespace Konverter.Core.Presenters
{
    using System.Data;

    using Konverter.Core.Views.Interfaces;

    public class GyujtoKeresesePresenter
    {
        private readonly IGyujtoKereseseView view;
        private readonly DataTable model;

        public GyujtoKeresesePresenter(IGyujtoKereseseView view, DataTable model)
        {
            this.view = view;
            this.model = model;
            view.Presenter = this;
        }

        /// <summary>
        /// Ha bezárórjuk a nézetet
        /// </summary>
        /// <param name="presenter">Gyűjtő keresése presenter</param>
        public delegate void BezarEventHandler(GyujtoKeresesePresenter presenter);

        public delegate void KivalasztEventHandler(GyujtoKeresesePresenter presenter, string ertek);

        public event KivalasztEventHandler GyujtoKivalasztvaEvent;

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
            // With no selected row, nothing is raised and the view stays open.
            if (view.KivalasztottSor == null)
            {
                return;
            }

            // The table must have a "gyujto" column. A DBNull value becomes an empty string.
            var ertek = view.KivalasztottSor["gyujto"].ToString();
            this.GyujtoKivalasztvaEvent?.Invoke(this, ertek);
            view.Close();
        }
    }
}
