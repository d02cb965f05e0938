/*
 * Drives an invoice grid and a posting grid. It raises one event per action and reports the
 * selected Szamla, the selected KontirTetel and the full multi-selection. Its header, analytics
 * and posting user controls are fed through write-only model properties. Many Beallit methods
 * switch buttons and controls on or off. It keeps its concrete SzamlakFeldolgozasaPresenter.
 */
using System;
using System.Collections.Generic;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Presenter;
using System.Windows.Forms;
namespace Konverter.Caldarel.Views.Interfaces
{
    public interface ISzamlakFeldolgozasaView : IView
    {
        event EventHandler BezarView;
        event EventHandler MegjelenitSzamlakKezeleseView;
        event EventHandler GeneralKonyveles;
        event EventHandler FrissitView;
        event EventHandler MegtekintSzamla;
        event EventHandler GridRendezes;
        event EventHandler KitoltPartnerkodok;
        event EventHandler KihagyasraJelolSzamlat;
        object SzamlakDataGridViewDataSource { get; set; }
        Szamla KivalasztottSzamla { get; }
        KontirTetel KivalasztottKontirTetel { get; }
        /// <summary>
        /// These three properties are write-only: the view receives a Szamla, an Analitika and a
        /// Kontirozas to display and returns nothing through them.
        /// </summary>
        Szamla AnalitikaFejlecUserControlModel { set; }
        Analitika AnalitikaUserControlModel { set; }
        Kontirozas KontirozasUserControlModel { set; }
        SzamlakFeldolgozasaPresenter Presenter { get; set; }
        string Info { set; }
        /// <summary>
        /// Accepts any object as the choice source for this column;
        /// BeallitUgyletIranyOszlopCsakOlvashatora can also make that column read-only.
        /// </summary>
        object UgyelIranyDataSource { set; }
        bool LathatoPartnerKodokAutomatikusKitolteseGomb { set; }
        List<Szamla> KivalasztottSzamlak { get; }
        bool HarmadikOrszagbeliAdoazonositoOszlopVisible { set; }
        bool BtnTallozEnabled { get; set; }
        bool BtnTallozVisible { get; set; }
        bool BtnSzamlakKezeleseEnabled { get; set; }
        bool BtnSzamlakKezeleseVisible { get; set; }
        /// <summary>
        /// A read-write limit on input length in the Gyujto column of the posting control;
        /// GyujtoOszlopAktiv reports whether that column is the active one.
        /// </summary>
        int KontirozasUserControlColGyujtoMaxInputLength { get; set; }
        bool GyujtoOszlopAktiv { get; }
        bool KerdesMegjelenitese(string uzenet, bool kijeloltIgenGomb = true);
        void InfoMegjelenitese(string uzenet, bool figyelmeztetes = false);
        void HibauzenetMegjelenitese(string uzenet);
        void CursorBeallitasa(bool varakozik);
        void BeallitBtnAdatokKonyvelesbolEnabled(bool engedelyezve);
        void BeallitBtnSzamlakKezeleseEnabled(bool engedelyezve);
        void BeallitBtnKonyvelesEnabled(bool engedelyezve);
        void BeallitBtnExportEnabled(bool engedelyezve);
        void BeallitBtnTorzsadatokKereseseEnabled(bool engedelyezve);
        void BeallitBtnMuveletekEnabled(bool engedelyezve);
        void BeallitBtnFeladasEnabled(bool engedelyezve);
        void BeallitAnalitikaFejlecControlEnabled(bool engedelyezve);
        void BeallitKontirozasControlEnabled(bool engedelyezve);
        void BeallitAnalitikaTorzsControlEnabeld(bool engedelyezve);
        void BeallitBtnTesztAdatok(bool engedelyezve);
        void BeallitTsmiKeszpenzesSzamlakKerekiteseEnabled(bool engedelyezve);
        bool AktivSzamlakGrid();
        bool AktivKontirozasGrid();
        string SaveFileDialogMegjelenitese(string fajlnev, string fajlKiterjesztes, string filter);
        void AktivalSzamlakGrid();
        void AktivalKontirozasGrid();
        void Visszaallit();
        void BeallitUgyletIranyOszlopCsakOlvashatora();
        /// <summary>
        /// Returns file names as string[], the type that the model's file-taking BetoltTesztSzamlak
        /// overload accepts.
        /// </summary>
        string[] MegjelenitFajlValasztoDialogusAblak(string filter);
        void BeallitBtnPartnerKodokAutomatikusKitolteseEnabled(bool engedelyezve);
        void FrissitGrid();
        void BeallitTsmiFizetisModModositasaEnabled(bool v);
        void AnalitikaGridRefresh();
        void KontirozasGridRefresh();
        /// <summary>
        /// Takes the total count and the count marked for skipping as separate values, for example
        /// 40 and 3, so both can be shown.
        /// </summary>
        void SzamlakSzamaLblTextFrissitese(int osszesSzamlaSzama, int kihagyasraJeloltSzamlakSzama);
    }
}
