/*
 * Registration view: supplies company name, tax number and ProgramVerzio, and can refresh
 * registered user data and re-enable the menu.
 */
using Konverter.Core.Presenters;

namespace Konverter.Core.Views.Interfaces
{
    public interface IRegisztracioView
    {
        RegisztracioPresenter Presenter { get; set; }
        string Cegnev { get; }
        string Adoszam { get; }
        ProgramVerzio ProgramVerzio { get; }
        bool Enabled { get; set; }

        void Close();
        void MenuEngedelyezese();
        void RegisztraltFelhasznaloAdatainakFrissitese();
        void Show();
    }
}
