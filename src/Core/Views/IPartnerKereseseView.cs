/*
 * A search grid view: the presenter sets the data source, reads the chosen row as a DataRowView,
 * and can ask a question.
 */
using System.Data;
using Konverter.Core.Presenters;

namespace Konverter.Core.Views
{
    public interface IPartnerKereseseView
    {
        object DataGridViewDataSource { set; get; }
        DataRowView KivalasztottSor { get; }
        PartnerKeresesePresenter Presenter { set; get; }

        void Show();
        void Close();
        bool KerdesMegjelenitese(string uzenet, bool kijeloltIgenGomb = true);
    }
}
