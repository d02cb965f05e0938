/*
 * A search grid view: the presenter sets the data source and reads the chosen row as a
 * DataRowView.
 */
using Konverter.Core.Presenters;
using System.Data;

namespace Konverter.Core.Views.Interfaces
{
    public interface IFokonyviSzamlaszamKereseseView
    {
        object DataGridViewDataSource { set; get; }
        DataRowView KivalasztottSor { get; }
        FokonyviSzamlaszamKeresesePresenter Presenter { set; get; }

        void Show();
        void Close();
    }
}
