/*
 * Unit tests for the bank services that use no database. They cover matching a statement item to
 * invoices and linking them, filling items from a company's stored rules, and turning items into
 * export rows and a CSV file. The invoices are built as SzamlaDto objects by Dto and converted by
 * BankImportService, so the first test also depends on how that conversion fills the invoice
 * number. Each test builds its own objects, and the tests share no state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Konverter.Bank.CsvClassMaps;
using Konverter.Bank.Dtos;
using Konverter.Bank.Models;
using Konverter.Bank.Services;
using Konverter.Core.Services;
using Konverter.Data;
using Konverter.Data.Entities;
using Xunit;

namespace Konverter.Tests.Bank;

public class BankServiceTests
{
    /// <summary>
    /// A credit is matched to the outgoing invoice named in its remark, a debit to the incoming
    /// one; linking settles both balances, and a second run over a link zeroed on the screen ends.
    /// </summary>
    [Theory]
    [InlineData(12500, PartnerTipus.V, true)]
    [InlineData(-3400, PartnerTipus.S, false)]
    public void EgyezesEsParositas(int osszeg, PartnerTipus tipus, bool kimeno)
    {
        // Invoice amounts use the absolute value, so in the debit case of -3400 the incoming
        // invoice is 3400 and the item settles it in full.
        decimal abs = Math.Abs(osszeg);
        // Three invoices of one partner. The first carries the number quoted in the remark and the
        // exact amount, the second another number and amount, and the third the exact amount but
        // no number. The list is converted as outgoing or incoming by the same flag the DTOs were
        // built with, and a number-less outgoing invoice is expected to take its serial 0000125 as
        // its number.
        var szamlak = new BankImportService().AtalakitSzamlaListTipusra(new List<SzamlaDto>
        {
            Dto("0000123", "SZ-2024-001", abs, kimeno),
            Dto("0000124", "SZ-2024-777", 99000, kimeno),
            Dto("0000125", null, abs, kimeno),
        }, kimeno);
        var tetel = new BankiTetel(osszeg) { Datum = new DateTime(2024, 3, 5), Nev = "Alfa Kft", Kozlemeny = "Szla SZ-2024-001", Partnerkod = "A01", PartnerTipus = tipus };
        tetel.ElsoEllenszamlaFokonyviSzamlaszama = "311";

        // Scores every invoice against the item. The test only requires the invoice named in the
        // remark to score above 98, and the one differing in both number and amount to score below
        // it.
        new BankFeldolgozasService().EgyezesMertekenekBeallitasa(tetel, szamlak, new EgyezesVizsgalatBeallitas());

        Assert.True(szamlak[0].Egyezes > 98);
        Assert.True(szamlak[1].Egyezes < 98);
        // An incoming invoice without a supplier number is matched with an empty number.
        Assert.Equal(kimeno ? "0000125" : "", szamlak[2].Szamlaszam);

        // The pairing gets outgoing invoices for a customer item and incoming ones for a supplier
        // item, with the other list empty.
        var szolgaltatas = new BankiTetelFeltoltesService(new BankFeldolgozasService(), new EgyezesVizsgalatBeallitas());
        var kimenok = kimeno ? szamlak : new List<Szamla>();
        var bejovok = kimeno ? new List<Szamla>() : szamlak;
        var parositott = szolgaltatas.PenzugyiTeljesitesekParositasa(new List<BankiTetel> { tetel }, kimenok, bejovok);

        // The returned list holds the linked items themselves, here the one item, linked to
        // invoice 0000123 by its serial. Paying the whole amount leaves 0 on both the item and the
        // invoice, and the first booking line carries the paid amount.
        Assert.Same(tetel, parositott.Single());
        var pt = tetel.PenzugyiTeljesitesek.Single();
        Assert.Equal("0000123", pt.AnalitikaSorszam);
        Assert.Equal(0m, tetel.Egyenleg);
        Assert.Equal(0m, szamlak[0].Egyenleg);
        Assert.Equal(abs, tetel.KonyvelesiTetelsorok[0].Osszeg);

        // The linked payment is zeroed and the pairing runs again on a task with a five-second
        // limit, so a run that never ends fails this test instead of stalling the suite. The
        // expected result is no newly paired item and still one payment on the item.
        pt.Osszeg = 0;
        var ujra = Task.Run(() => szolgaltatas.PenzugyiTeljesitesekParositasa(new List<BankiTetel> { tetel }, kimenok, bejovok));
        Assert.True(ujra.Wait(5000), "the pairing of an already linked invoice did not end");
        Assert.Empty(ujra.Result);
        Assert.Single(tetel.PenzugyiTeljesitesek);
    }

    [Fact]
    public void FeltetelekAlapjanFeltoltes()
    {
        // Two stored rules: a credit rule on the remark with a padded account, partner code and a
        // text template, and a debit rule on the partner name.
        var ceg = new Ceg { Konyveloprogram = CalsaVelAzonosito.Ujegyke };
        // The rule editor saves credit rules as Jovarias.
        ceg.BankiFeltetelek.Add(new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.KOZLEMENY, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Jovarias, Value = "sz-2024", LedgerAccount = "311     ", Partnerkod = "A01  ", ReplacementText = "Befizetés {partner_nev} {kozlemeny}" });
        ceg.BankiFeltetelek.Add(new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.PARTNER_NEVE, Action = MuveletTipus.Egyenlo, TransactionType = TranzakcioTipus.Terheles, Value = "gödör bt", LedgerAccount = "52" });
        // The credit's remark SZ-2024-001 contains sz-2024 only when case is ignored, and the
        // debit's name equals gödör bt the same way.
        var jova = new BankiTetel(12500) { Nev = "Alfa Kft", Kozlemeny = "SZ-2024-001", Bankszamlaszam = "", Szoveg = "x" };
        var terheles = new BankiTetel(-3400) { Nev = "Gödör Bt", Kozlemeny = "SZ-2024-002", Bankszamlaszam = "", Szoveg = "eredeti" };
        // This credit would also meet the first rule, so only its NemKerulFeladasba flag keeps it
        // unfilled.
        var kihagyott = new BankiTetel(500) { Nev = "Gödör Bt", Kozlemeny = "SZ-2024-003", Bankszamlaszam = "", Szoveg = "", NemKerulFeladasba = true };

        int db = new BankiTetelFeltoltesService(new BankFeldolgozasService(), new EgyezesVizsgalatBeallitas())
            .FeltetelekAlapjanFeltoltes(new List<BankiTetel> { jova, terheles, kihagyott }, ceg);

        // The count covers only the two filled items. The padding is trimmed to 311 and A01, and
        // the template fills in the partner name and remark. The text is then cut to 25
        // characters: Befizetés (9), space, Alfa Kft (8), space, SZ-202 (6).
        Assert.Equal(2, db);
        Assert.Equal(("311", "A01", "Befizetés Alfa Kft SZ-202"), (jova.ElsoEllenszamlaFokonyviSzamlaszama, jova.Partnerkod, jova.Szoveg));
        // The debit rule has no replacement text, so the item keeps its original text.
        Assert.Equal(("52", "eredeti"), (terheles.ElsoEllenszamlaFokonyviSzamlaszama, terheles.Szoveg));
        Assert.Null(kihagyott.ElsoEllenszamlaFokonyviSzamlaszama);
    }

    [Fact]
    public void ExportSorok()
    {
        // A customer invoice of 10000 and a supplier invoice of 2500 are both paid from one item,
        // and the item also gets five booking lines, 381 to 385, of 100 each.
        var vevoi = new Szamla { KimenoSzamla = true, Sorszam = "0000123", Szamlaszam = "SZ-1", Cegnev = "Alfa Kft", Partnerkod = "A01", Osszeg = 10000 };
        var szallitoi = new Szamla { KimenoSzamla = false, Sorszam = "B1", Szamlaszam = "B-77", Cegnev = "Gödör Bt", Partnerkod = "S01", Osszeg = 2500 };
        var tetel = new BankiTetel(12500) { Datum = new DateTime(2024, 3, 5), Nev = "Alfa Kft", Kozlemeny = "SZ-1", PartnerTipus = PartnerTipus.V, Partnerkod = "A01", Bankszamlaszam = "1177" };
        tetel.ElsoEllenszamlaFokonyviSzamlaszama = "311";
        for (int i = 1; i <= 5; i++)
            tetel.KonyvelesiTetelsorok.Add(new KonyvelesiTetelsor { FokonyviSzamlaszam = "38" + i, Gyujto = i == 5 ? "G" : null, Osszeg = 100 });
        tetel.PenzugyiTeljesitesek.Add(new PenzugyiTeljesites(vevoi, 10000));
        tetel.PenzugyiTeljesitesek.Add(new PenzugyiTeljesites(szallitoi, 2500));
        var tetelek = new List<BankiTetel> { tetel, new BankiTetel(-50) { NemKerulFeladasba = true } };
        var szolgaltatas = new BankiTetelExportService();

        var sorok = szolgaltatas.BankiTetelExport3ListGeneralasa(tetelek);

        // The item serial is 1 on both payment rows and 2 on the skipped item's row. Payment type
        // and partner code are filled only on payment rows, and the code is the type letter plus
        // the code: V plus A01 gives VA01. The item date is set only on an item's first row, is
        // null on its second payment row and is empty for the undated item.
        Assert.Equal(new[] { "1", "1", "2" }, sorok.Select(s => s.PtSorszam1));
        Assert.Equal(new[] { "V", "S", null }, sorok.Select(s => s.PtTipus));
        Assert.Equal(new[] { "VA01", "SS01", null }, sorok.Select(s => s.PtPartnerkod));
        Assert.Equal(new[] { "2024-03-05", null, "" }, sorok.Select(s => s.Datum));
        Assert.Equal(("=\"SZ-1\"", "=\"1177\"", "VA01"), (sorok[0].PtBizonylatszam, sorok[0].Bankszamlaszam, sorok[0].Partnerkod));
        // As in the first test, the first booking line comes from the counter-account 311 with the
        // full 12500. The expected columns put 381 to 383 in slots 2 to 4 and fold 384 and 385
        // into slot 5, joined, with 100 + 100 = 200 and the single collector G.
        Assert.Equal(("311", "12500", "384, 385", "G", "200"), (sorok[0].Ellenszamla1, sorok[0].Osszeg1, sorok[0].Ellenszamla5, sorok[0].Gyujto5, sorok[0].Osszeg5));
        // The skipped item keeps its own row, marked igen, with its sign.
        Assert.Equal(("igen", "-50"), (sorok[2].FeladasbolKihagyva, sorok[2].Osszeg));
        // The payment layout writes the Export2 columns, then the payment columns.
        string fajl = Path.Combine(Path.GetTempPath(), "bank_export3.csv");
        new FajlService().BankiTetelExportCsvLetrehozasa<BankiTetelExport3, BankiTetelExport3ClassMap>(fajl, sorok);
        string[] csv = File.ReadAllLines(fajl);
        // The header row is taken to start with the Feladásból kihagyva column, so the character
        // right after its length is the delimiter, whatever the class map uses.
        char elvalaszto = csv[0]["Feladásból kihagyva".Length];
        // The file holds a header plus three rows. The header has 33 fields, with the supplier
        // payment sum at index 25 and the payment partner last at index 32.
        Assert.Equal(4, csv.Length);
        Assert.Equal(33, csv[0].Split(elvalaszto).Length);
        Assert.Equal(("Szállítói pénzügyi teljesítések összege", "PT partner"), (csv[0].Split(elvalaszto)[25], csv[0].Split(elvalaszto)[32]));
        Assert.EndsWith(elvalaszto + "VA01", csv[1]);

        // The Export2 layout sums the payments per side, 10000 customer and 2500 supplier, and
        // Export1 keeps the first counter-account.
        var export2 = szolgaltatas.BankiTetelExport2ListGeneralasa(tetelek);
        Assert.Equal((10000m, 2500m), (export2[0].VevoiPenzugyiTeljesitesekOsszege, export2[0].SzallitoiPenzugyiTeljesitesekOsszege));
        Assert.Equal("311", szolgaltatas.BankiTetelExport1ListGeneralasa(tetelek)[0].Ellenszamla1);
    }

    /// <summary>
    /// Puts the number in Azon for an outgoing invoice and in Szallszam for an incoming one,
    /// leaving the other field null. Every invoice belongs to partner A01 and falls due on the
    /// statement item's date.
    /// </summary>
    private static SzamlaDto Dto(string sorszam, string szamlaszam, decimal osszeg, bool kimeno) => new SzamlaDto
    {
        Szamla = sorszam,
        Azon = kimeno ? szamlaszam : null,
        Szallszam = kimeno ? null : szamlaszam,
        Vsz = "A01",
        Vsznev = "Alfa Kft",
        Vegossz = osszeg,
        Kibdat = new DateTime(2024, 2, 20),
        Esedat = new DateTime(2024, 3, 5),
    };
}
