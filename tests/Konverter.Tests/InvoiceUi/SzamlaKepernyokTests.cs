/*
 * Drives the invoice screens through their presenters, with test views in place of windows,
 * sharing one test database and the program's main window. One test loads an outgoing NAV XML
 * file, generates postings through the ledger account screen, fills partner codes, and posts into
 * dBASE tables with a backup. Another fetches digests and invoices from a NavHelyettesitoSzerver
 * given a folder of invoice XML. A third rejects and deletes stored rows, and the last checks the
 * analytics header control. Async presenter handlers run through UiSzalon, which runs their
 * continuations on the test thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Konverter.Caldarel;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Presenter;
using Konverter.Caldarel.Services;
using Konverter.Caldarel.Views;
using Konverter.Core.Services;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Tests.CoreUi;
using Konverter.Tests.Data;
using Konverter.Tests.Invoice;
using Konverter.Tests.Nav;
using Xunit;

namespace Konverter.Tests.InvoiceUi;

/// <summary>
/// The invoice screens' presenters with window-less views: file source to posted dBASE files and the
/// management of the stored NAV rows (the download runs in Nav).
/// </summary>
[Collection("Adatbazis")]
public class SzamlaKepernyokTests : FeladasTestBase
{
    /// <summary>
    /// A test database is created for each test, while the MDI main window is created only if none
    /// exists yet, because the posting screens open as its children.
    /// </summary>
    public SzamlaKepernyokTests()
    {
        TesztAdatbazis.Letrehoz();
        Program.FoForm ??= new KonverterForm { IsMdiContainer = true };
    }

    /// <summary>A dBASE III table of the bookkeeping program with character fields ("NAME:LENGTH").</summary>
    internal static void DbfIras(Ceg ceg, string nev, string[] mezok, params string[][] sorok) =>
        Konverter.Tests.Dbf.DbfTests.DbfIras(ceg.KonyvelesiAllomanyEleresiUtvonala, nev, mezok.Select(x => x.Replace(":", " C ")).ToArray(),
            sorok.Select(sor => new[] { "" }.Concat(sor).Concat(Enumerable.Repeat("", mezok.Length - sor.Length)).ToArray()).ToArray());

    /// <summary>
    /// Stores company T01 and returns it through Find on the same context, so the tests work with
    /// the entity that context tracks.
    /// </summary>
    private static Ceg MentettCeg()
    {
        var db = KonverterDbContext.GetDb();
        db.Cegek.Add(new Ceg { Id = "T01", Nev = "Teszt Kft.", Adoszam = "12345678241", TevesUtalas = "0", _0SzazalekosAfaKulcsKod = "0" });
        db.SaveChanges();
        return db.Cegek.Find("T01");
    }

    [Fact]
    public void KimenoSzamlakFajlbol_KonyvelesGeneralasaEsFeladasDbfFajlokba()
    {
        var ceg = UjCeg(CalsaVelAzonosito.Wujegyke);
        ceg.InternetesVevokKodja = "00042";
        // Journals V, D and P match the journal codes entered on the posting view later. kisz.dbf
        // already holds invoice 99, right-aligned in the 7-character number field, and kulkisz.dbf
        // has no rows.
        DbfIras(ceg, "naplo.dbf", new[] { "NAPLO:1", "NAPLONEV:30", "NAPLOFOK:8", "NAPLOTK:1", "ATLEPSZLA:8" }, new[] { "V" }, new[] { "D" }, new[] { "P" });
        DbfIras(ceg, "kisz.dbf", new[] { "SZAMLA:7", "AZON:20" }, new[] { "     99", "K-0" });
        DbfIras(ceg, "kulkisz.dbf", new[] { "SZAMLA:7", "AZON:20" });
        string Elem(string s) => $"<i:invoice xmlns=\"{DataNs}\" xmlns:base=\"{BaseNs}\">{s}</i:invoice>";
        string fajl = Fajl("nav.xml", "<i:Invoices xmlns:i=\"http://schemas.nav.gov.hu/dto/invoices\">" + Elem(NavSzamla("K-1", "2024-03-02", "HUF", 1, 1000)) + "</i:Invoices>");
        // The dialog service answers the file and period prompts with these values, and its folder
        // is also where the backup is expected to go.
        var dialog = new TesztDialogService { Fajl = fajl, Idoszak = (new DateTime(2024, 3, 1), new DateTime(2024, 3, 31)), Mappa = Path.Combine(mappa, "mentes") };
        Directory.CreateDirectory(dialog.Mappa);
        // The backup goes to the backup folder setting (internal Settings class), here the test folder; not saved.
        var beallitasok = (System.Configuration.ApplicationSettingsBase)typeof(Program).Assembly.GetType("Konverter.Properties.Settings").GetProperty("Default").GetValue(null);
        // The old value is kept so the finally block can restore it after the posting.
        object mentesHelye = beallitasok["BiztonsagiMentesHelye"];
        beallitasok["BiztonsagiMentesHelye"] = dialog.Mappa;
        var view = new TesztSzamlakFeldolgozasaView();
        var model = new SzamlakFeldolgozasaModel(ceg, true);
        // The factory picks the reader for the chosen NAV XML source.
        var presenter = new SzamlakFeldolgozasaPresenter(view, model, Program.FoForm, dialog, new SegedprogramokService(), new DbfReaderService(ceg.Konyveloprogram))
        {
            AdatszolgaltatasForrasa = AdatszolgaltatasForrasa.NavOnlineSzamlaXmlFajl,
            SzamlaImportFajlBeolvasoServiceFactory = new SzamlaImportFajlBeolvasoServiceFactory()
        };
        presenter.BetoltView();
        // Reads the file through the dialog's file and period; only K-1 is in it.
        presenter.SzamlakBeolvasasaFajlbol();
        Assert.Equal("K-1", Assert.Single(model.Szamlak).Sorszam);

        // Outgoing postings open the ledger account screen first; its Tovább button starts the generation.
        view.Kivalt(nameof(view.GeneralKonyveles));
        var fokonyviSzamok = Program.FoForm.MdiChildren.OfType<FokonyviSzamokBeallitasaView>().Single();
        // The private click handler is invoked by reflection because there is no button the test
        // can press.
        typeof(FokonyviSzamokBeallitasaView).GetMethod("BtnTovabb_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fokonyviSzamok, new object[] { null, EventArgs.Empty });
        view.Kivalt(nameof(view.KitoltPartnerkodok));
        Assert.True(view.FeladasEngedelyezve);
        // The partner code comes from InternetesVevokKodja set above.
        Assert.Equal("00042", model.Szamlak[0].Partnerkod);

        var feladasView = new TesztFeladasView();
        var feladasModel = new KimenoSzamlaFeladasModel(ceg, model.Szamlak, model.KonyvelesbolAtvettAdatok);
        var feladas = new FeladasPresenter(feladasView, feladasModel, new DbfReaderService(ceg.Konyveloprogram), new FeladasService(), dialog, new FajlService(),
            new BackupService(new FileOperationWrapper(), ceg, int.Parse(Program.KivalasztottKonyvelesiEv), Program.verzioszam), new ProgramInfoService(), new RendszerInfoService());
        feladas.MegjelenitView();
        (feladasView.ForintosKezdoSzamlasorszam, feladasView.DevizasKezdoSzamlasorszam) = ("100", "500");
        (feladasView.ForintosPartnerNaplo, feladasView.ForintosPenztarNaplo, feladasView.DevizasPartnerNaplo) = ("V", "P", "D");
        // Indit runs the posting with the starting numbers and journals set on the view just
        // before.
        try { feladasView.Indit(); }
        finally { beallitasok["BiztonsagiMentesHelye"] = mentesHelye; }

        Assert.Empty(feladasView.Uzenetek);
        Assert.True(File.Exists(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "felkisz.dbf")), string.Join("\n", dialog.Uzenetek));
        var kisz = Dbf(ceg, "felkisz.dbf").Single();
        // The first forint invoice gets the starting number 100, and its gross is 1000 net plus
        // 270 VAT.
        Assert.Equal(("100", "K-1", "00042", "1270.00"), (kisz["SZAMLA"], kisz["AZON"], kisz["VSZ"], kisz["VEGOSSZ"]));
        var nt = Dbf(ceg, "felnt.dbf").Select(t => (t["TK"], t["FOKSZAM"], t["OSSZ"]));
        // Account 311 is debited with 1270, the 27% revenue account 911 is credited with 1000, and
        // the payable VAT account 467 with 270, all as set in UjCeg.
        Assert.Equal(new[] { ("T", "311", "1270.00"), ("K", "911", "1000.00"), ("K", "467", "270.00") }, nt);
        // A non-empty folder shows that a backup was written there; if not, the dialog messages
        // are shown.
        Assert.True(Directory.GetFileSystemEntries(dialog.Mappa).Length > 0, string.Join("\n", dialog.Uzenetek));
    }

    [Fact]
    public void SzamlakLetoltese_NavHelyettesitoSzerverrol()
    {
        string szamlak = Path.Combine(mappa, "nav");
        Directory.CreateDirectory(szamlak);
        // The supplier taxpayer ID is changed to 12345678, the first eight digits of the saved
        // company's tax number.
        File.WriteAllText(Path.Combine(szamlak, "K-1.xml"), $"<InvoiceData xmlns=\"{DataNs}\" xmlns:base=\"{BaseNs}\">" +
            NavSzamla("K-1", "2024-03-02", "HUF", 1, 1000).Replace("11111111", "12345678") + "</InvoiceData>");
        var ceg = MentettCeg();
        using var szerver = new NavHelyettesitoSzerver(szamlak);
        // The client sends its requests through the server's HttpClient, built for the company's
        // taxpayer ID and the server's user.
        var model = new KimenoSzamlakLetolteseModel(new CaldarelHttpClient(szerver.Http, new KeresFactory(ceg.TaxpayerId, NavHelyettesitoSzerver.Felhasznalo, true)), ceg, new KonyvelesbolAtvettAdatok());
        var view = new TesztLetoltesView();
        var presenter = new SzamlakLetoltesePresenter(view, model) { DialogService = new TesztDialogService() };
        presenter.BetoltView(view, EventArgs.Empty);
        (view.Tol, view.Ig) = (new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));

        // Digests are fetched first and the invoices downloaded after; each step waits until the
        // view reports Kesz.
        UiSzalon(() => view.Kesz, () => presenter.LekerSzamlaKivonatokAsync(view, EventArgs.Empty), () => presenter.LetoltSzamlakAsync(view, EventArgs.Empty));

        Assert.Empty(view.Uzenetek);
        Assert.Equal(SzamlaKivonat.SzamlaKivonatAllapot.Letolve, Assert.Single(model.SzamlaKivonatok).Allapot);
        var adat = Assert.Single(KonverterDbContext.GetDb().CaldarelAdatok.ToList());
        // The stored row carries the invoice number, the 1270 gross and the downloaded state.
        Assert.Equal(("K-1", 1270m, CaldarelAdatAllapot.Letoltott), (adat.SzamlaSorszam, adat.BruttoVegosszeg, adat.Allapot));
    }

    /// <summary>
    /// Runs async void presenter handlers one after the other as the program does: their continuations on this
    /// thread, with its own main window, until kesz. Not WindowsFormsSynchronizationContext: under Mono every
    /// instance posts to the thread that created the first one, which is another, idle test thread (a hang).
    /// </summary>
    internal static void UiSzalon(Func<bool> kesz, params Action[] lepesek)
    {
        // The previous context and main window are saved so the finally block can put them back
        // even after a failed wait.
        var (elozo, foForm, szal) = (SynchronizationContext.Current, Program.FoForm, new TesztSzal());
        // Creating a control installs Mono's WindowsFormsSynchronizationContext, so the window comes first.
        Program.FoForm = new KonverterForm();
        SynchronizationContext.SetSynchronizationContext(szal);
        try
        {
            foreach (var lepes in lepesek)
            {
                lepes();
                // Each pass runs at most one queued continuation, waiting up to 100 ms for one,
                // until kesz returns true; passing 30 seconds fails the test.
                for (var ora = Stopwatch.StartNew(); !kesz(); szal.Futtat())
                    Assert.True(ora.Elapsed < TimeSpan.FromSeconds(30), "időtúllépés");
            }
        }
        finally
        {
            Program.FoForm.Dispose();
            Program.FoForm = foForm;
            SynchronizationContext.SetSynchronizationContext(elozo);
        }
    }

    /// <summary>
    /// Collects posted callbacks in a queue that the test thread drains with Futtat; Send is left
    /// to the base class.
    /// </summary>
    private sealed class TesztSzal : SynchronizationContext
    {
        private readonly BlockingCollection<Action> sor = new BlockingCollection<Action>();
        /// <summary>
        /// Callbacks are only queued here; nothing runs until Futtat is called.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state) => sor.Add(() => d(state));
        public void Futtat() { if (sor.TryTake(out var lepes, 100)) lepes(); }
    }

    [Fact]
    public void SzamlakKezelese_AllapotModositasEsTorles()
    {
        var ceg = MentettCeg();
        var db = KonverterDbContext.GetDb();
        // Two downloaded rows with empty XML are enough for listing, rejecting and deleting.
        foreach (var sorszam in new[] { "A-1", "A-2" })
            db.CaldarelAdatok.Add(new KSzOsaAdat { SzamlaSorszam = sorszam, Partnernev = "Vevő", Devizanem = "HUF", KibocsatasDatuma = new DateTime(2024, 3, 1), Allapot = CaldarelAdatAllapot.Letoltott, Xml = new byte[0], Ceg = ceg });
        db.SaveChanges();
        var view = new TesztAdatokKezeleseView();
        var model = new CaldarelAdatokKezeleseModel(ceg, new KonyvelesbolAtvettAdatok(), true);
        new CaldarelAdatokKezelesePresenter(view, model, new SegedprogramokService(), new TesztDialogService()).MegjelenitView();
        view.Betolt();
        Assert.Equal(2, model.LetoltottCaldarelAdatok.Count);

        view.Kijelolt.Add(model.LetoltottCaldarelAdatok.First(a => a.SzamlaSorszam == "A-2"));
        // Rejecting the selected A-2 and filtering again leaves only A-1 in the downloaded list.
        view.Elutasit();
        view.Szur();
        Assert.Equal("A-1", Assert.Single(model.LetoltottCaldarelAdatok).SzamlaSorszam);
        // AsNoTracking reads the stored state from the database instead of the context's cached
        // entity.
        Assert.Equal(CaldarelAdatAllapot.Elutasitott, db.CaldarelAdatok.AsNoTracking().Single(a => a.SzamlaSorszam == "A-2").Allapot);

        // Deleting all empties both the list and the table.
        view.TorolMindet();
        Assert.Empty(model.LetoltottCaldarelAdatok);
        Assert.Empty(db.CaldarelAdatok.AsNoTracking().ToList());
    }

    [Fact]
    public void AnalitikaFejlec_UresreAllitasNemIrjaAzElozoSzamlat()
    {
        // Onellenorzes starts as true, so a reset written into the invoice by the control would
        // show up as false.
        var szamla = new Szamla(true) { Onellenorzes = true };
        szamla.Analitika = new Analitika(szamla);
        var fejlec = new Konverter.Caldarel.UserControls.AnalitikaFejlecUserControl { Model = szamla };

        // Clearing the model must leave the previously bound invoice unchanged.
        fejlec.Model = null;

        Assert.True(szamla.Onellenorzes);
    }
}
