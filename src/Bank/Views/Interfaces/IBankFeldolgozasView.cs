/*
 * Defines how BankFeldolgozasPresenter and its view talk to each other. Set-only members let the
 * presenter push state into the view: data sources, enabled and visible flags, read-only columns
 * and label texts. Get-only members let it read back the current selection, the chosen filter and
 * which grid column holds the current cell. The Letrehozasa methods return other view interfaces,
 * so child screens are opened through this view. The remaining void methods are commands to
 * refresh or focus grids, restore panels, run timers and animations, and show messages.
 */
using Konverter.Bank.Models;
using Konverter.Bank.Presenters;
using Konverter.Core.Views;
using Konverter.Core.Views.Interfaces;
using System.Collections.Generic;

namespace Konverter.Bank.Views.Interfaces
{
    public interface IBankFeldolgozasView
    {
        /// <summary>
        /// Get and set, so the presenter can be assigned after the view is built and read back from
        /// the view later.
        /// </summary>
        BankFeldolgozasPresenter Presenter { get; set; }
        int ColSzovegMaxInputLength { set; }
        int ColGyujtokMaxInputhLength { set; }
        bool NagybetusGyujto { set; }
        /// <summary>
        /// Typed as object, so the compiler accepts any data source here, unlike the typed
        /// selection getters below.
        /// </summary>
        object BankiTetelekDataSource { set; }
        bool Enabled { set; }
        /// <summary>
        /// One getter returns a single BankiTetel and the next returns a list, so single-row and
        /// multi-row selections are read separately.
        /// </summary>
        BankiTetel KijeloltBankiTetel { get; }
        List<BankiTetel> KijeloltBankiTetelek { get; }

        Szurok KivalasztottSzuro { get; }
        KonyvelesiTetelsor KivalasztottEllenszamla { get; }
        bool OsszecsukBtnVisible { set; }
        bool SplitContainerPanel2Collapsed { set; }
        bool TorzsadatKeresesBtnEnabled { set; }
        bool EllenszamlaHozzaadasaBtnEnabled { set; }
        bool KimenoSzamlakUserControlEnabled { set; }
        bool BejovoSzamlakUserControlEnabled { set; }
        bool FeltetelekBeallitasaBtnEnabled { set; }
        bool UjFeltetelBankszamlaszamBtnEnabled { set; }
        bool UjFeltetelPartnernevBtnEnabled { set; }
        bool AutomatikusFeltoltesBtnEnabled { set; }
        bool SzuroCmbEnabled { set; }
        bool ExportBtnEnabled { set; }
        bool MuvetelekBtnEnabled { set; }
        bool FeladasBtnEnabled { set; }
        /// <summary>
        /// The Enabled pair is get-only, while the Checked pair below has both get and set. The
        /// presenter can therefore read whether each checkbox is usable, but it can change only the
        /// checked state.
        /// </summary>
        bool KimenoSzamlakUserControl_OsszesSzamlaLathatoChkEnabled { get; }
        bool BejovoSzamlakUserControl_OsszesSzamlaLathatoChkEnabled { get; }
        bool KimenoSzamlakUserControl_OsszesSzamlaLathatoChkChecked { set; get; }
        bool BejovoSzamlakUserControl_OsszesSzamlaLathatoChkChecked { set; get; }
        bool SzuresTxtEnabled { get; set; }
        string SzuresTxtText { get; }
        string EllenszamlakOsszegeLblText { set; }
        string PenzugyiTeljesitesOsszegeLblText { set; }
        /// <summary>
        /// These getters report which column holds the current cell. The set-only ReadOnly flags
        /// further down lock columns instead.
        /// </summary>
        bool BankiTetelekDgv_PartnerColKivalasztva { get; }
        bool BankiTetelekDgv_EllenszamlaColKivalasztva { get; }
        bool BankiTetelekDgv_GyujtoColKivalasztva { get; }
        bool BankiTetelekDgv_FokonyviSzamlaszamColReadOnly { set; }
        bool BankiTetelekDgv_GyujtoColReadOnly { set; }
        bool EllenszamlakDgv_FokonyviSzamlaszamColKivalasztva { get; }
        bool EllenszamlakDgv_GyujtoColKivalasztva { get; }
        bool EllenszamlakDgvElsoSoraKivalasztva { get; }
        bool Export1TsmiEnabled { get; set; }
        bool Export2TsmiEnabled { get; set; }
        bool Export3TsmiEnabeld { get; set; }
        bool TobbPartnerhezTartozoTetelChkChecked { get; set; }
        bool EgyezesVizsgalatBeallitasaTsmiVisible { get; set; }

        /// <summary>
        /// Each factory returns an interface rather than a form, so code that holds only
        /// IBankFeldolgozasView can still create child views.
        /// </summary>
        IBankiTetelekBeolvasasaView BankImportViewLetrehozasa();
        IFeltetelTablazatView FeltetelTablazatViewLetrehozasa();
        IFokonyviSzamlaszamKereseseView FokonyviSzamlaKeresesViewLetrehozasa();
        IGyujtoKereseseView GyujtoKeresesViewLetrehozasa();
        /// <summary>
        /// Unlike the other factories, this one needs a string argument, cim, for each call.
        /// </summary>
        IPartnerKereseseView PartnerKeresesViewLetrehozasa(string cim);
        IAutomatikusFeltoltesView AutomatikusFeltoltesViewLetrehozasa();
        
        void BankFeladasViewMegjelenitese();
        void BankiTetelekDgvRefresh();
        void BankiTetelekDgvFocused();
        void PenzugyiTeljesitesekDgvRefresh();
        void EllenszamlakDgvRefresh();
        void EllenszamlakDgvFocused();
        void KimenoSzamlakUserControlDgvRefresh();
        void BejovoSzamlakUserControlDgvRefresh();
        
        void SzuresKikapcsolasa();
        void PenzugyiTeljesitesekFeladasaPanelVisszaallitasa();
        void EllenszamlakPanelVisszaallitasa();
        void NyitottSzamlakPanelVisszaallitasa();
        void BankiTetelKivalasztasaTimerLeallitasa();
        
        void BankiTetelekDgvFocus();
        void ToltesAnimacioElinditasa();
        void ToltesAnimacioElrejtese();
        void BankiTetelekKivalasztasTimerInditasa();
        void PenzugyiTeljesitesekPanelFrissitese();
        void EllenszamlakPanelFrissitese();
        void BankiTetelekKivalasztasTimerLeallitasa();
        /// <summary>
        /// vsz is optional and defaults to null. The same three-parameter shape recurs in the
        /// Bejovo variant and in both ...Feltoltese methods.
        /// </summary>
        void KimenoSzamlakUserControlFrissitese(bool torzsadatValtozikVanChecked, bool osszesSzamlaLathatoValtozikVanChecked, string vsz = null);
        void BejovoSzamlakUserControlFrissitese(bool torzsadatValtozikVanChecked, bool osszesSzamlaLathatoValtozikVanChecked, string vsz = null);
        void DgvEllenszamlaColFokonyviSzamlaszamValidalasa();
        void OszlopSzelessegekBeallitasa();
        void CmsMuveletekElrejtese();
        void CmsMuveletekEngedelyezese();
        void PenzugyiTeljesitesekAutomatikusParositasaRiportFormMegjelenitese(List<BankiTetel> bankiTetelek);
        void NyitottKimenoSzamlakTabPageMegjelenitese();
        void NyitottBejovoSzamlakTabPageMegjelenitese();
        void KimenoSzamlakDataGridViewFeltoltese(List<Szamla> kimenoSzamlak);
        void BejovoSzamlakDataGridViewFeltoltse(List<Szamla> bejovoSzamlak);
        /// <summary>
        /// Returns a bool answer. igenGombKijelolve defaults to true, so a one-argument call gets
        /// that default.
        /// </summary>
        bool KerdesMegjelenitese(string uzenet, bool igenGombKijelolve = true);
        string SaveFileDialogMegjelenitese(string fajlnev, string fajlKiterjesztes, string filter);
        void HibauzenetMegjelenitese(string uzenet);
        void InfoMegjelenitese(string uzenet, bool figyelmeztetes = false);
        void CursorBeallitasa(bool cursorWait);
        /// <summary>
        /// Takes plain ints, while BankiTetelekDgvCurrentCell returns int? values. A caller
        /// restoring a position read from that tuple and ScrollingRowIndex must therefore resolve a
        /// null row or column before calling.
        /// </summary>
        void CurrentCellBeallitasa(int previousRowIndex, int currentColumnIndex, int scrollIndex);
        void KimenoSzamlakUserControlFeltoltese(bool torzsadatValtozikVanChecked, bool osszesSzamlaLathatoValtozikVanChecked, string vsz = null);
        void BejovoSzamlakUserControlFeltoltese(bool torzsadatValtozikVanChecked, bool osszesSzamlaLathatoValtozikVanChecked, string vsz = null);
        /// <summary>
        /// This method and the next both name the grid's SelectionChanged event, one leaving it and
        /// one joining it. A caller that detaches must reattach afterwards.
        /// </summary>
        void BankiTetelekDgvSelectionChangedEsemenyrolLeiraktozas();
        void BankiTetelekDgvSelectionChangedEsemenyreFeliratkozas();
        void ElofizetesEllenorzeseAnimacioMegjelenitese();
        void ElofizetesEllenorzeseAnimacioElrejtese();


        (int? CurrentRowIndex, int? CurrentColumnIndex) BankiTetelekDgvCurrentCell { get; }
        int ScrollingRowIndex { get; }
        PenzugyiTeljesites KijeloltPenzugyiTeljesites { get; }
    }


}
