/*
 * Describes the view of BankFeltetelTablazatBeallitasaPresenter: a grid of BankiFeltetel rows, the
 * selected row, column-selection flags and error display.
 */
using Konverter.Bank.Presenters;
using Konverter.Data.Entities;
using System.ComponentModel;

namespace Konverter.Bank.Views.Interfaces
{
    public interface IFeltetelTablazatView
    {
        BankFeltetelTablazatBeallitasaPresenter Presenter { get; set; }
        /// <summary>
        /// Has both get and set, so the presenter can replace the whole bound list, not just edit
        /// its rows.
        /// </summary>
        BindingList<BankiFeltetel> BsFeltetelek { get; set; }
        BankiFeltetel KivalasztottFeltetel { get; }
        bool ColFokonyviSzamKivalasztva { get; }
        bool ColPartnerkodKivalasztva { get; }
        bool Enabled { get; set; }
        void Close();
        void DgvFeltetelekRefresh();
        void HibauzenetMegjelenitese(string v);
        void OszlopSzelessegekBeallitasa();
        void Show();
    }
}
