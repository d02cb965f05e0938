using Konverter.Bank.Presenters;

namespace Konverter.Bank.Views.Interfaces
{
    /// <summary>
    /// Choice of the automatic fill mode for the bank items.
    /// </summary>
    public interface IAutomatikusFeltoltesView
    {
        AutomatikusFeltoltesPresenter Presenter { set; }
        int GyujtoTxtMaxLength { set; }
        /// <summary>
        /// True turns the collector box to upper case.
        /// </summary>
        bool GyujtoTxtCharacterCasing { set; }
        bool PenzugyiTeljesitesekParositasaRdoVisible { set; }
        bool BankiTetelekAutomatikusFeltolteseRdoChecked { get; }
        bool FeltoltesFeltetelTablazatAlapjanRdoChecked { get; }
        bool FeltoltesTerhelesJovairasAlapjanRdoChecked { get; }
        bool GyujtoRdoChecked { get; }
        string TerhelesTxtText { get; }
        string JovairasTxtText { get; }
        string GyujtoTxtText { get; }

        void Show();
        void Close();
        void CursorBeallitasa(bool varakozik);
        void FokuszBeallitasaUresTextBoxra();
    }
}
