/*
 * Shows a DataTable in a search grid. A picked row's underlying DataRow is wrapped in a
 * PartnerDbfRekord and passed through KivalasztEvent. Unlike the other search presenters, these
 * events carry no presenter argument, and a pick also raises BezarEvent.
 */
namespace Konverter.Core.Presenters
{
    using System.Data;

    using Konverter.Core.Models.Dbf;
    using Konverter.Core.Views;

    public class PartnerKeresesePresenter
    {
        private readonly IPartnerKereseseView view;
        private readonly DataTable model;

        public PartnerKeresesePresenter(IPartnerKereseseView view, DataTable model)
        {
            this.view = view;
            this.model = model;
            view.Presenter = this;
        }

        public delegate void KivalasztEventHander(PartnerDbfRekord partnerDbfSor);

        public delegate void BezarEventHandler();

        public event KivalasztEventHander KivalasztEvent;

        public event BezarEventHandler BezarEvent;

        public void ViewMegjelenitese()
        {
            view.DataGridViewDataSource = model;
            view.Show();
        }

        public void ViewBezarasa()
        {
            this.BezarEvent?.Invoke();
            view.Close();
        }

        public void Kivalaszt()
        {
            // With no selected row, no event is raised and the view stays open.
            if (view.KivalasztottSor == null)
            {
                return;
            }

            // Row is the DataRow behind the selected grid row. It is handed to PartnerDbfRekord
            // rather than copied into text values.
            this.KivalasztEvent?.Invoke(new PartnerDbfRekord(view.KivalasztottSor.Row));
            // BezarEvent also fires after a pick, so subscribers hear about the close on both exit
            // paths.
            this.BezarEvent?.Invoke();
            view.Close();
        }
    }
}
