using Konverter.Bank.Presenters;

namespace Konverter.Bank.Views.Interfaces
{
    /// <summary>
    /// Posting settings of the bank items; the presenter reads them and writes them back to the
    /// company after a successful posting.
    /// </summary>
    public interface IBankFeladasView
    {
        BankFeladasPresenter Presenter { set; }
        string NaploTxtText { get; }
        bool HaviKivonatChkChecked { get; }
        bool SorszamFeltolteseBalrol0kalChkChecked { get; }
        decimal SorszamHosszaNudValue { get; }
        /// <summary>
        /// True: BIZV/FINV, false: FINV/BIZV.
        /// </summary>
        bool BizonylatszamFormatum1RdoChecked { get; }
        string SzovegTxtText { get; }
        string BankFokonyviSzamlaSzamTxtText { get; }
        string TevesUtalasTxtText { get; }
        string KerekitesNyeresegTxtText { get; }
        string KerekitesVesztesegTxtText { get; }
        string KezdoSorszamTxtText { get; }
        string EvTxtText { get; }

        void ControlokAllapotanakBeallitasa(bool engedelyezve);
        void CursorBeallitasa(bool varakozik);
    }
}
