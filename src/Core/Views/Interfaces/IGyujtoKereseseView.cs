/*
 * The same search shape as the account search view: a data source, the chosen row as a
 * DataRowView, and Show and Close.
 */
using Konverter.Core.Presenters;
using System.Data;

namespace Konverter.Core.Views.Interfaces
{
    public interface IGyujtoKereseseView
    {
        GyujtoKeresesePresenter Presenter { get; set; }
        DataRowView KivalasztottSor { get; }
        object DataGridViewDataSource { set; get; }

        void Show();
        void Close();
    }
}
