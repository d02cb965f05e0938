/*
 * Drives the bank screens through their forms and presenters against a freshly created test
 * database. The tests cover importing a statement into the processing list, posting to the
 * accounting tables with a backup, saving rules from a selected item or from the rule grid, and
 * the privacy notice shown on load. Each test gets its own temp folder, which the constructor
 * makes both the working directory and the company's drive, so the dbf tables written by Dbf and
 * read by Olvas live under it. The factory singleton's dialog service is replaced by a
 * TesztDialogService, whose Uzenetek list lets tests check the messages shown. Dispose closes the
 * database context, restores the working directory and removes the folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Konverter.Bank.Models;
using Konverter.Bank.Presenters;
using Konverter.Bank.Views;
using Konverter.Bank.Views.Interfaces;
using Konverter.Core;
using Konverter.Core.Presenters;
using Konverter.Core.Services;
using Konverter.Core.Services.Interfaces;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Tests.CoreUi;
using Konverter.Tests.Data;
using Xunit;

namespace Konverter.Tests.BankUi;

/// <summary>
/// Sharing this collection with the other database tests makes xUnit run them one after another
/// rather than in parallel.
/// </summary>
[Collection("Adatbazis")]
public class BankUiTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets a folder of its own.
    /// </summary>
    private readonly string mappa = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bankui-" + Guid.NewGuid().ToString("N"))).FullName;
    private readonly TesztDialogService dialog = new TesztDialogService();
    private readonly Ceg ceg;
    /// <summary>
    /// Captured before the constructor changes the working directory, so that Dispose can restore
    /// it.
    /// </summary>
    private readonly string munkakonyvtar = Environment.CurrentDirectory;

    public BankUiTests()
    {
        // The database must exist before the company is saved into it.
        TesztAdatbazis.Letrehoz();
        // The factory's message boxes would block the test run.
        typeof(BasePresenterFactory).GetField("_dialogService", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(BankPresenterFactory.Instace, dialog);
        ceg = CoreUiSegitok.CegMentese("B01", false);
        ceg.Konyveloprogram = CalsaVelAzonosito.Ujegyke;
        // The stored company's drive column holds 3 characters, so the temp folder is reached as ".".
        Environment.CurrentDirectory = mappa;
        ceg.Meghajto = ".";
        ceg.CegKodjaKonyvelesben = "B01";
        ceg.Adoszam = "12345678241";
        ceg.BankSorszamHossza = 3;
        // The books folder under the temp folder, where Dbf writes, Olvas reads and the posting
        // writes its tables.
        Directory.CreateDirectory(ceg.KonyvelesiAllomanyEleresiUtvonala);
    }

    public void Dispose()
    {
        KonverterDbContext.Bezar();
        // Restored before the delete, so the folder being removed is no longer the working
        // directory.
        Environment.CurrentDirectory = munkakonyvtar;
        Directory.Delete(mappa, true);
    }

    [Fact]
    public void Kivonat_beolvasasa_a_feldolgozo_kepernyo_listajaba_kerul()
    {
        // Minimal accounting tables for the import: one ledger account, one collector, and one
        // customer and one supplier whose bank account numbers equal those in the statement.
        Dbf("fokszam.dbf", new[] { "FOKSZAM C 8", "FOKNEV C 30", "FOKNEV2 C 30", "FOKNEV3 C 30", "KONYVEL C 1", "KAPCSAFA C 1", "AFAFOKSZ C 8", "AFAGYKOD C 2", "AFAKOD C 2", "DEFGYUJT C 8" },
            new[] { "384", "Bank", "", "", "1", "N", "", "", "", "" });
        Dbf("gyujto.dbf", new[] { "GYUJTO C 8", "GYUJTNEV C 30", "KONYVEL C 1" }, new[] { "G1", "Gyűjtő", "1" });
        string[] partner = { "VSZ C 5", "VSZNEV C 40", "FOKSZAM C 8", "ADOSZAM C 13", "EUADOSZ C 15", "ADOSZ3O C 15", "BANKSZ95 C 34" };
        Dbf("vevo.dbf", partner, new[] { "1", "Alfa Kft", "311", "", "", "", "11773016-11111018" });
        Dbf("szall.dbf", partner, new[] { "2", "Gödör Bt", "454", "", "", "", "10918001-00000012" });
        string kivonat = Path.Combine(mappa, "kivonat.csv");
        // A two-line statement, a 12500 credit and a -3400 debit, both inside the date range set
        // below, written without a byte-order mark.
        File.WriteAllText(kivonat, "Tranzakció dátuma,Partner neve,Partner számlaszáma,Közlemény,Tranzakció devizaneme,Tranzakció összege\n" +
            "2026-03-05,Alfa Kft,11773016-11111018,SZ-2026-001,HUF,12500\n2026-03-02,Gödör Bt,10918001-00000012,Bérleti díj,HUF,-3400\n", new UTF8Encoding(false));
        // A format with no reader is refused with a message and the import window stays open.
        ceg.UtoljaraHasznaltBankImport = BankImportFormatum.PayPalCsv;

        using var ablak = new BankFeldolgozasForm(new TesztFoAblak(), ceg);
        // The presenter is created by the same factory whose dialog service was replaced, so its
        // messages land in dialog.
        var presenter = BankPresenterFactory.Instace.BankFeldolgozasPresenterLetrehozasa(ablak, ceg);
        ablak.Show();
        presenter.Import();
        var importAblak = Application.OpenForms.OfType<BankiTetelekBeolvasasaForm>().Single();
        // While the import window is open, the processing window is disabled.
        Assert.False(ablak.Enabled);
        ((DateTimePicker)importAblak.Controls.Find("dtpTol", true)[0]).Value = new DateTime(2026, 3, 1);
        ((DateTimePicker)importAblak.Controls.Find("dtpIg", true)[0]).Value = new DateTime(2026, 3, 31);
        var fajlok = ((ListBox)importAblak.Controls.Find("lbxFajlok", true)[0]).Items;
        fajlok.Add(kivonat);
        importAblak.Presenter.ImportEsAdatatvetel();
        // The refusal message names the format.
        Assert.Contains("PayPalCsv", dialog.Uzenetek.Last());
        Assert.False(importAblak.IsDisposed);
        ((RadioButton)importAblak.Controls.Find("rbtnErste1", true)[0]).Checked = true;
        fajlok.Add(kivonat);
        importAblak.Presenter.ImportEsAdatatvetel();

        // Both rows reach the presenter's list, and sorting by amount in descending order puts the
        // credit first.
        Assert.Equal(new[] { "Alfa Kft", "Gödör Bt" }, presenter.BankiTetelek.OrderByDescending(t => t.Osszeg).Select(t => t.Nev));
        Assert.Equal(BankImportFormatum.Erste1Csv, presenter.BankImportTipus);
        // A successful import records the format, marks the data as taken from the accounts,
        // closes the import window and enables the processing window again.
        Assert.True(presenter.AdatokKonyvelesbolAtveve);
        Assert.True(ablak.Enabled);
        Assert.True(importAblak.IsDisposed);

        // Export writes every item, so it switches a filter off first.
        ((ComboBox)ablak.Controls.Find("cmbSzuro", true)[0]).SelectedIndex = (int)Szurok.PartnerNeve;
        ablak.Controls.Find("txtSzures", true)[0].Text = "Alfa";
        Assert.Single(presenter.BankiTetelek.ToList());
        presenter.Export(BankiTetelExportTipus.BankiTetelExport1);
        Assert.Equal(2, presenter.BankiTetelek.ToList().Count);

        // A new partner type clears the code, so a partner-code filter hides the item.
        var alfa = presenter.BankiTetelek.Single(t => t.Nev == "Alfa Kft");
        alfa.Partnerkod = "1";
        ((ComboBox)ablak.Controls.Find("cmbSzuro", true)[0]).SelectedIndex = (int)Szurok.Partnerkod;
        ablak.Controls.Find("txtSzures", true)[0].Text = "1";
        presenter.PartnerTipusModositasa();
        Assert.Null(alfa.Partnerkod);
    }

    [Fact]
    public void Feladas_mentes_utan_felnf_felnt_es_felpuki_fajlokat_ir_a_ceg_mappajaba()
    {
        // A journal table with journal B on account 384 for the posting to look up.
        Dbf("naplo.dbf", new[] { "NAPLO C 1", "NAPLONEV C 30", "NAPLOFOK C 8", "NAPLOTK C 1" }, new[] { "B", "Bank", "384", "T" });
        // Payment posting is on, with bank journal B on account 384 and three-digit document
        // numbers padded with zeros.
        ceg.PenzugyiTeljesitesekFeladasa = true;
        ceg.BankNaplo = "B";
        ceg.BankFokszam = "384";
        ceg.BankSorszamFeltoltese0kal = true;
        ceg.BankNumberFormat = SorszamFormatumok.BizvFinv;
        ceg.BankText = "";
        // The backup goes to the backup folder setting (internal Settings class), here the test folder; not saved.
        string mentes = Directory.CreateDirectory(Path.Combine(mappa, "mentes")).FullName;
        // The Settings class is internal, so its Default instance is reached by reflection, and
        // the old value is put back in finally.
        var beallitasok = (System.Configuration.ApplicationSettingsBase)typeof(Program).Assembly.GetType("Konverter.Properties.Settings").GetProperty("Default").GetValue(null);
        object mentesHelye = beallitasok["BiztonsagiMentesHelye"];
        beallitasok["BiztonsagiMentesHelye"] = mentes;
        // One customer invoice with serial 42, paid in full by a 12500 item with counter-account
        // 311.
        var szamla = new Szamla { KimenoSzamla = true, Szamlaszam = "SZ-1", Sorszam = "42", Osszeg = 12500, Partnerkod = "1" };
        var tetel = new BankiTetel(12500) { Datum = new DateTime(2026, 3, 5), Nev = "Alfa Kft", Partnerkod = "1", PartnerTipus = PartnerTipus.V, Szoveg = "SZ-1" };
        tetel.ElsoEllenszamlaFokonyviSzamlaszama = "311";
        tetel.PenzugyiTeljesitesek.Add(new PenzugyiTeljesites(szamla, 12500));
        var tetelek = new ExtendedBindingList<BankiTetel> { tetel };

        using (var feladasAblak = new BankFeladasForm(ceg))
        {
            try
            {
                BankPresenterFactory.Instace.BankFeladasPresenterLetrehozasa(feladasAblak, ceg, tetelek, BankImportFormatum.Erste1Csv).Feladas();
            }
            finally
            {
                beallitasok["BiztonsagiMentesHelye"] = mentesHelye;
            }
        }

        // Exactly one backup archive, named after the company code B01, is expected in the backup
        // folder.
        Assert.Single(Directory.GetFiles(mentes, "B01_*.zip"));
        DataTable nf = Olvas("felnf"), nt = Olvas("felnt"), puki = Olvas("felpuki");
        // The expected header document number is 1 padded to three digits, 001, and the partner
        // field is the type letter plus the code, V1. The lines are tk T with 384 and then K with
        // 311, and the payment row ties invoice serial 42 to 12500.
        Assert.Equal("001", nf.Rows.Cast<DataRow>().Single()["bizszam"].ToString().Trim());
        Assert.Equal("V1", nf.Rows[0]["nfvsz"].ToString().Replace(" ", ""));
        Assert.Equal(new[] { "T384", "K311" }, nt.Rows.Cast<DataRow>().Select(s => s["tk"].ToString().Trim() + s["fokszam"].ToString().Trim()));
        Assert.Equal(("42", 12500m), (puki.Rows.Cast<DataRow>().Single()["szamla"].ToString().Trim(), Convert.ToDecimal(puki.Rows[0]["fizossz"])));
        // The posting also saves the company's bank account to the database.
        Assert.Equal("384", KonverterDbContext.GetDb().Cegek.Single(c => c.Id == "B01").BankFokszam);
    }

    [Fact]
    public void Feltetel_rogzitese_bankszamlaszam_alapjan_egyszer_menti_a_szabalyt()
    {
        // A debit item with a bank account number and counter-account 454, which the window
        // reports as the only selected item.
        var tetel = new BankiTetel(-3400) { Datum = new DateTime(2026, 3, 2), Nev = "Gödör Bt", Bankszamlaszam = "10918001-00000012" };
        tetel.ElsoEllenszamlaFokonyviSzamlaszama = "454";
        using var ablak = new KijeloltTetelesAblak(ceg, tetel);
        var presenter = BankPresenterFactory.Instace.BankFeldolgozasPresenterLetrehozasa(ablak, ceg);

        // Called twice with the same selection, the test expects a single stored debit rule keyed
        // on the account number and using the item's counter-account.
        presenter.FeltetelRogziteseBankszamlaszamAlapjan();
        presenter.FeltetelRogziteseBankszamlaszamAlapjan();

        var feltetel = KonverterDbContext.GetDb().BankiFeltetelek.Single(f => f.CompanyId == "B01");
        Assert.Equal(("10918001-00000012", "454", TranzakcioTipus.Terheles), (feltetel.Value, feltetel.LedgerAccount, feltetel.TransactionType));
        Assert.StartsWith("A feltételek hozzáadása során", dialog.Uzenetek.Last());
    }

    [Fact]
    public void Beallitasokban_mentett_adatvedelmi_elfogadast_a_bank_kepernyo_ujrainditas_nelkul_latja()
    {
        // The settings screen saves through the core factory's service.
        var beallitasok = (ISettingsService)typeof(BasePresenterFactory).GetField("_settingsService", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(CorePresenterFactory.Instance);
        string fajl = new SegedprogramokService().BallitasokJsonEleresiUtvonala();
        // The test saves the settings file, so its content is kept and restored in finally, or the
        // file is deleted if it did not exist before.
        string eredeti = File.Exists(fajl) ? File.ReadAllText(fajl) : null;
        ceg.PenzugyiTeljesitesekFeladasa = true;
        try
        {
            // The first pass is not accepted and the second is accepted. Each pass saves the flag,
            // clears the messages and loads a new bank window, which should show the privacy
            // notice only in the not-accepted pass.
            foreach (bool elfogadva in new[] { false, true })
            {
                beallitasok.AdatvedelmiTajekoztatoElfogadva = elfogadva;
                beallitasok.Mentes();
                dialog.Uzenetek.Clear();
                using var ablak = new BankFeldolgozasForm(new TesztFoAblak(), ceg);
                BankPresenterFactory.Instace.BankFeldolgozasPresenterLetrehozasa(ablak, ceg).ViewLoad();
                Assert.Equal(!elfogadva, dialog.Uzenetek.Any(u => u.Contains("adatvédelmi tájékoztatót")));
            }
        }
        finally
        {
            if (eredeti == null) File.Delete(fajl);
            else File.WriteAllText(fajl, eredeti);
        }
    }

    [Fact]
    public void Feltetel_tablazatban_valasztott_muvelet_es_tranzakcio_mentodik()
    {
        using var ablak = new FeltetelTablazatForm();
        // Three empty tables and the test database are passed in. ViewInicializalasa and then
        // ViewMegjelenitese prepare the grid, and Hozzaad adds the one row that is edited.
        var presenter = new BankFeltetelTablazatBeallitasaPresenter(ablak, new DataTable(), new DataTable(), new DataTable(), ceg, KonverterDbContext.GetDb());
        presenter.ViewInicializalasa();
        presenter.ViewMegjelenitese();
        presenter.Hozzaad();
        var racs = (DataGridView)ablak.Controls.Find("dgvFeltetelek", true)[0];
        // As a user's edit ends: the current cell's editor (EditOnEnter) gets the choice, then the edit ends.
        foreach (var (oszlop, ertek) in new (string, object)[] { ("colAction", MuveletTipus.Vege), ("colTransactionType", TranzakcioTipus.Terheles), ("colValue", "Irodaszer") })
        {
            racs.CurrentCell = racs.Rows[0].Cells[oszlop];
            racs.BeginEdit(true);
            if (racs.EditingControl is ComboBox combo)
                combo.SelectedValue = ertek;
            else
                racs.EditingControl.Text = (string)ertek;
            // Ending the edit commits the cell, and the test expects that to store the row in the
            // database.
            racs.EndEdit();
        }

        // AsNoTracking reads the row from the database rather than returning the context's tracked
        // copy, so the check sees what was saved.
        var feltetel = KonverterDbContext.GetDb().BankiFeltetelek.AsNoTracking().Single(f => f.CompanyId == "B01");
        // The test never sets PARTNER_NEVE, so it is the column type a new row starts with.
        Assert.Equal((BankiFeltetelOszlopTipus.PARTNER_NEVE, MuveletTipus.Vege, TranzakcioTipus.Terheles, "Irodaszer"), (feltetel.ColumnType, feltetel.Action, feltetel.TransactionType, feltetel.Value));
        // The action cell shows the display text for Vege.
        Assert.Equal("Vége", racs.Rows[0].Cells["colAction"].FormattedValue);
    }

    /// <summary>
    /// Reads a whole dbf table from the books folder through an OLE DB connection string.
    /// </summary>
    private DataTable Olvas(string tabla) => Segedprogramok.BeolvasDbf("Provider=VFPOLEDB;Data Source=" + ceg.KonyvelesiAllomanyEleresiUtvonala, "SELECT * FROM " + tabla);

    /// <summary>Writes a dBASE III table in the company folder; mezok are "NAME TYPE LENGTH".</summary>
    private void Dbf(string nev, string[] mezok, params string[][] sorok) =>
        Konverter.Tests.Dbf.DbfTests.DbfIras(ceg.KonyvelesiAllomanyEleresiUtvonala, nev, mezok, sorok.Select(s => s.Prepend("").ToArray()).ToArray());

    /// <summary>
    /// A minimal main window in which a hidden Form supplies Controls and the menu calls do
    /// nothing.
    /// </summary>
    private class TesztFoAblak : IMainView
    {
        private readonly Form form = new Form();
        public string FolyamatJelzo { get; set; }
        public Control ElmentettControl { get; set; } = new Panel();
        public Control.ControlCollection Controls => form.Controls;
        public void BeallitMenuAllapot(bool allapot) { }
        public void MenuEngedelyezese() { }
        public void ClearAutomataDonwloadToolStripLabel() { }
    }

    /// <summary>The bank screen with a fixed selection instead of the grid's.</summary>
    private class KijeloltTetelesAblak : BankFeldolgozasForm, IBankFeldolgozasView
    {
        private readonly BankiTetel tetel;
        public KijeloltTetelesAblak(Ceg ceg, BankiTetel tetel) : base(new TesztFoAblak(), ceg) => this.tetel = tetel;
        /// <summary>
        /// Because the derived class lists IBankFeldolgozasView again, this explicit member
        /// replaces the base class's mapping, so the presenter's calls through the interface get
        /// the fixed item.
        /// </summary>
        List<BankiTetel> IBankFeldolgozasView.KijeloltBankiTetelek => new List<BankiTetel> { tetel };
    }
}
