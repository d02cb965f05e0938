/*
 * Windowless implementations of the invoice-screen view interfaces, which tests hand to presenters
 * in place of forms. The shared base puts every message, question and error text into one list and
 * stubs out the dialogs. Each screen class adds methods that raise its events directly, plus
 * fields or properties that capture what the presenter switched on or off. A test builds a view,
 * wires it to a presenter, fires events through these methods, then inspects the recorded texts,
 * the captured flags and the bound data sources.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Konverter.Caldarel;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Presenter;
using Konverter.Caldarel.Views.Interfaces;
using Konverter.Data;

namespace Konverter.Tests.InvoiceUi;

/// <summary>
/// Views of the invoice screens without windows: every question is answered yes, messages are recorded.
/// </summary>
public abstract class TesztNezet : IView
{
    /// <summary>
    /// Texts from questions, infos and errors (and, on TesztFeladasView, from UzenetMegjelenitese)
    /// land here in call order. A test can then assert that a run produced no text at all, or
    /// search for a given one.
    /// </summary>
    public readonly List<string> Uzenetek = new List<string>();
    public IView SzuloView { get; set; }
    /// <summary>
    /// Starts true and is flipped only by Letilt and Engedelyez, so a test can poll it to tell when
    /// a presenter has re-enabled the view after work that began by disabling it.
    /// </summary>
    public bool Enabled { get; set; } = true;
    public void Letilt() => Enabled = false;
    public void Engedelyez() => Enabled = true;
    public void Megjelenit() { } public void Bezar() { }
    public bool KerdesMegjelenitese(string uzenet, bool kijeloltIgenGomb = true) { Uzenetek.Add(uzenet); return true; }
    public void InfoMegjelenitese(string uzenet, bool figyelmeztetes = false) => Uzenetek.Add(uzenet);
    public void HibauzenetMegjelenitese(string uzenet) => Uzenetek.Add(uzenet);
    public void CursorBeallitasa(bool varakozik) { }
    /// <summary>
    /// Both file dialogs return null, so any presenter path that needs a chosen folder or file
    /// receives no path.
    /// </summary>
    public string FolderBrowserDialogMegjelenitese() => null;
    public string SaveFileDialogMegjelenitese(string fajlnev, string kiterjesztes, string filter) => null;
}

public class TesztSzamlakFeldolgozasaView : TesztNezet, ISzamlakFeldolgozasaView
{
    public event EventHandler BezarView, MegjelenitSzamlakKezeleseView, GeneralKonyveles, FrissitView, MegtekintSzamla, GridRendezes, KitoltPartnerkodok, KihagyasraJelolSzamlat;
    public void Kivalt(string esemeny)
    {
        // Only GeneralKonyveles and KitoltPartnerkodok are selected by name; any other string
        // raises FrissitView. For example, Kivalt("GridRendezes") refreshes the view instead of
        // sorting it.
        var e = esemeny == nameof(GeneralKonyveles) ? GeneralKonyveles : esemeny == nameof(KitoltPartnerkodok) ? KitoltPartnerkodok : FrissitView;
        e?.Invoke(this, EventArgs.Empty);
    }
    public object SzamlakDataGridViewDataSource { get; set; }
    public Szamla KivalasztottSzamla { get; set; }
    public KontirTetel KivalasztottKontirTetel => null;
    public Szamla AnalitikaFejlecUserControlModel { set { } } public Analitika AnalitikaUserControlModel { set { } } public Kontirozas KontirozasUserControlModel { set { } }
    public SzamlakFeldolgozasaPresenter Presenter { get; set; }
    public string Info { set { } } public object UgyelIranyDataSource { set { } } public bool LathatoPartnerKodokAutomatikusKitolteseGomb { set { } }
    /// <summary>
    /// Starts empty and has no setter, so a test simulates a multi-row selection by adding invoices
    /// to this list itself.
    /// </summary>
    public List<Szamla> KivalasztottSzamlak { get; } = new List<Szamla>();
    public bool HarmadikOrszagbeliAdoazonositoOszlopVisible { set { } } public bool BtnTallozEnabled { get; set; } public bool BtnTallozVisible { get; set; }
    public bool BtnSzamlakKezeleseEnabled { get; set; } public bool BtnSzamlakKezeleseVisible { get; set; }
    public int KontirozasUserControlColGyujtoMaxInputLength { get; set; }
    public bool GyujtoOszlopAktiv => false;
    /// <summary>
    /// Holds the last value the presenter passed to BeallitBtnFeladasEnabled, and stays false until
    /// that method is called.
    /// </summary>
    public bool FeladasEngedelyezve;
    public void BeallitBtnAdatokKonyvelesbolEnabled(bool engedelyezve) { } public void BeallitBtnSzamlakKezeleseEnabled(bool engedelyezve) { } public void BeallitBtnKonyvelesEnabled(bool engedelyezve) { }
    public void BeallitBtnExportEnabled(bool engedelyezve) { } public void BeallitBtnTorzsadatokKereseseEnabled(bool engedelyezve) { } public void BeallitBtnMuveletekEnabled(bool engedelyezve) { }
    public void BeallitBtnFeladasEnabled(bool engedelyezve) => FeladasEngedelyezve = engedelyezve;
    public void BeallitAnalitikaFejlecControlEnabled(bool engedelyezve) { } public void BeallitKontirozasControlEnabled(bool engedelyezve) { } public void BeallitAnalitikaTorzsControlEnabeld(bool engedelyezve) { }
    public void BeallitBtnTesztAdatok(bool engedelyezve) { } public void BeallitTsmiKeszpenzesSzamlakKerekiteseEnabled(bool engedelyezve) { } public bool AktivSzamlakGrid() => true;
    public bool AktivKontirozasGrid() => false; public void AktivalSzamlakGrid() { } public void AktivalKontirozasGrid() { }
    public void Visszaallit() { } public void BeallitUgyletIranyOszlopCsakOlvashatora() { }
    public string[] MegjelenitFajlValasztoDialogusAblak(string filter) => null;
    public void BeallitBtnPartnerKodokAutomatikusKitolteseEnabled(bool engedelyezve) { } public void FrissitGrid() { } public void BeallitTsmiFizetisModModositasaEnabled(bool v) { }
    public void AnalitikaGridRefresh() { } public void KontirozasGridRefresh() { } public void SzamlakSzamaLblTextFrissitese(int osszesSzamlaSzama, int kihagyasraJeloltSzamlakSzama) { }
}

public class TesztFeladasView : TesztNezet, IFeladasView
{
    public event EventHandler BezarView, Feladas;
    /// <summary>
    /// Raises Feladas as if the posting button were pressed; nothing happens until a presenter has
    /// subscribed.
    /// </summary>
    public void Indit() => Feladas?.Invoke(this, EventArgs.Empty);
    public bool HasznalKonyveloProgrambolAtvettNevek { get; set; }
    public string ForintosKezdoSzamlasorszam { get; set; }
    public string ForintosPartnerNaplo { get; set; }
    public string ForintosPenztarNaplo { get; set; }
    public string DevizasKezdoSzamlasorszam { get; set; }
    public string DevizasPartnerNaplo { get; set; }
    /// <summary>
    /// The three journal-enabled flags start true and change only through their Beallit methods, so
    /// a test can see which journal fields the presenter locked.
    /// </summary>
    public bool ForintosPartnerNaploEnabled { get; private set; } = true;
    public bool ForintosPenztarNaploEnabled { get; private set; } = true;
    public bool DevizasPartnerNaploEnabled { get; private set; } = true;
    public void BeallitForintosKezdoSzamlasorszamEnabeld(bool allapot) { }
    public void BeallitForintosPartnerNaploEnabled(bool allapot) => ForintosPartnerNaploEnabled = allapot;
    public void BeallitForintosPenztarNaploEnabled(bool allapot) => ForintosPenztarNaploEnabled = allapot;
    public void BeallitDevizasKezdoSzamlasorszamEnabled(bool allapot) { }
    public void BeallitDevizasPartnerNaploEnabled(bool allapot) => DevizasPartnerNaploEnabled = allapot;
    public void UzenetMegjelenitese(string szoveg, bool figyelmeztetes = false) => Uzenetek.Add(szoveg);
    public void Show() { } public void Close() { }
}

public class TesztLetoltesView : TesztNezet, ISzamlakLetolteseView
{
    /// <summary>
    /// A real grid that is never shown. Its own BindingContext lets a DataSource binding generate
    /// columns and rows without a parent form, and AllowUserToAddRows off keeps the blank new-row
    /// out of GridSorok, so the row count equals the number of bound items.
    /// </summary>
    private readonly DataGridView grid = new DataGridView { BindingContext = new BindingContext(), AllowUserToAddRows = false };
    public bool Kesz;
    public event EventHandler BezarView, LetoltSzamlaKivonatok, LetoltSzamlak, Leallit, BetoltView;
    public DateTime Tol { get; set; }
    public DateTime Ig { get; set; }
    public bool MindenSzamlaKivonatBetoltese => false;
    public object DataGridViewDataSource { get => grid.DataSource; set => grid.DataSource = value; }
    public DataGridViewRowCollection GridSorok => grid.Rows;
    /// <summary>
    /// Finds the column by the SzamlaKivonat.Letoltendo property name, so it works only after a
    /// data source exposing that property has been bound; before that the indexer finds no column.
    /// </summary>
    public int LetoltendoOszlopIndex => grid.Columns[nameof(SzamlaKivonat.Letoltendo)].Index;
    public void BeallitDtpTolEnabled(bool engedelyezve) { } public void BeallitDtpIgEnabled(bool engedelyezve) { } public void BeallitBtnSzamlakKivonatosLekereseEnabled(bool engedelyezve) { }
    public void BeallitBtnSzamlakLetolteseEnabled(bool engedelyezve) { }
    /// <summary>
    /// Kesz records whether the presenter enabled the continue button, which a test reads to see
    /// that downloading has ended.
    /// </summary>
    public void BeallitBtnTovabbEnabled(bool engedelyezve) => Kesz = engedelyezve;
    public void BeallitGridRendezhetoseg(bool rendezheto) { }
}

public class TesztAdatokKezeleseView : TesztNezet, ICaldarelAdatokKezeleseView
{
    public event EventHandler BezarView, BetoltView, MegjelenitSzamlakLetolteseView, FeldolgozSzamlak, EltavolitFeldolgozandoCaldarelAdatbol, TorolOsszesCaldarelAdat,
        ModositCaldarelAdatokAllapotatLetoltottre, ModositCaldarelAdatokAllapotatElutasitotra, ModositCaldarelAdatokAllapotatFeldolgozottra, ModositCaldarelAdatokAllapotatKonyveltre,
        ModositCaldarelAdatokAllapotatFeldolgozatlanra, ModositCaldarelAdatokAllapotatToroltre, MentCsvFormatumban, MentXmlFormatumban, Szures, ModositCaldarelAdatAllapot, MegtekintSzamla;
    /// <summary>
    /// These four methods raise the matching events directly, acting as the screen's load, reject,
    /// filter and delete-all controls.
    /// </summary>
    public void Betolt() => BetoltView?.Invoke(this, EventArgs.Empty);
    public void Elutasit() => ModositCaldarelAdatokAllapotatElutasitotra?.Invoke(this, EventArgs.Empty);
    public void Szur() => Szures?.Invoke(this, EventArgs.Empty);
    public void TorolMindet() => TorolOsszesCaldarelAdat?.Invoke(this, EventArgs.Empty);
    public object LetoltottCaldarelAdatDataGridViewDataSource { get; set; }
    public object FeldolgozandoCaldarelAdatDataGridViewDataSource { get; set; }
    /// <summary>
    /// Filter state the presenter reads: search text starts empty; the downloaded and unprocessed
    /// boxes count as ticked; processed, posted and deleted count as unticked. Only Kereses and the
    /// downloaded and rejected boxes can be changed by a test.
    /// </summary>
    public string Kereses { get; set; } = "";
    public bool LetoltottAllapotJelolt { get; set; } = true;
    public bool ElutasitottAllapotJelolt { get; set; }
    public bool FeldolgozottAllapotJelolt => false;
    public bool KonyveltAllapotJelolt => false;
    public bool FeldolgozatlanAllapotJelolt => true;
    public bool ToroltAllapotJelolt => false;
    public ICaldarelAdat KivalasztottCaldarelAdat => null;
    public CaldarelAdatokKezelesePresenter Presenter { get; set; }
    /// <summary>
    /// The selection reported from the downloaded-invoices grid: a test adds rows here before
    /// raising an event. The processable grid always reports a new empty list, and
    /// KivalasztottCaldarelAdat is always null.
    /// </summary>
    public List<ICaldarelAdat> Kijelolt = new List<ICaldarelAdat>();
    public List<ICaldarelAdat> GetKijeloltCaldarelAdatokLetoltottSzamlakGridbol() => Kijelolt;
    public List<ICaldarelAdat> GetKijeloltCaldarelAdatokFeldolgozandoSzamlakGridbol() => new List<ICaldarelAdat>();
}
