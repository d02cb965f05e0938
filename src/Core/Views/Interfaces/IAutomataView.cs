/*
 * Describes the view of the automatic download log. It is bound to a BindingList of entries and
 * reaches its parent window through SzuloView.
 */
using Konverter.Core.Presenters;
using Konverter.Data.Entities;
using System.ComponentModel;

namespace Konverter.Core.Views.Interfaces
{
    public interface IAutomataView
    {
        AutomataPresenter Presenter { get; set; }
        IMainView SzuloView { get; }
        BindingList<AutomataLetoltesNaplo> AutomataLetoltesNaplobejegyzesek { set; }
        void ClearAutomataDownloadToolStripLabel();
        void MenuEngedelyezese();
        void Close();
        void Show();
    }
}
