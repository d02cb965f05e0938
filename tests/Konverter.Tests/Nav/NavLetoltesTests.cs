/*
 * Runs the program's NAV download models against the local server process. Each test writes
 * invoice XML files into a fresh temp folder; the server lists and serves them, and the models
 * store the results in the test database. Letolt follows the presenter's order: fetch digests for
 * a period, build the summary rows, set each row's state, then download the data of rows still
 * marked for download. Assertions cover which rows were listed, their states and what was stored.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Konverter.Caldarel;
using Konverter.Caldarel.Models;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Tests.Data;
using Xunit;

namespace Konverter.Tests.Nav;

/// <summary>
/// Downloads from the NAV Online Számla stand-in (stubs/servers/nav) through the program's client and models.
/// </summary>
[Collection("Adatbazis")]
public class NavLetoltesTests : IDisposable
{
    private const string SajatAdoszam = "11111111";
    private static readonly TechnikaiFelhasznalo Felhasznalo = NavHelyettesitoSzerver.Felhasznalo;

    /// <summary>
    /// A unique folder for each test instance, deleted with its contents in Dispose.
    /// </summary>
    private readonly string mappa = Path.Combine(Path.GetTempPath(), "navtest_" + Guid.NewGuid().ToString("N"));
    private readonly NavHelyettesitoSzerver szerver;
    private readonly HttpClient http;
    private readonly Ceg ceg;

    public NavLetoltesTests()
    {
        Directory.CreateDirectory(mappa);
        TesztAdatbazis.Letrehoz();
        // The stored tax number is the eight-digit own number followed by three more digits; the
        // test files use only the eight digits as seller or buyer.
        KonverterDbContext.GetDb().Cegek.Add(new Ceg { Id = "T01", Nev = "Teszt Kft.", Adoszam = SajatAdoszam + "241", TevesUtalas = "0", _0SzazalekosAfaKulcsKod = "0" });
        KonverterDbContext.GetDb().SaveChanges();
        // Reset discards the context that saved the company, so Find loads it from the database
        // instead of returning the tracked instance.
        KonverterDbContext.Reset();
        ceg = KonverterDbContext.GetDb().Cegek.Find("T01");
        // A page size of 1 puts one digest on each page, so listing two invoices only works if the
        // client follows the paging.
        szerver = new NavHelyettesitoSzerver(mappa, lapMeret: 1);
        http = szerver.Http;
    }

    public void Dispose()
    {
        szerver.Dispose();
        KonverterDbContext.Bezar();
        Directory.Delete(mappa, true);
    }

    private void SzamlaFajl(string sorszam, string datum, string elado, string vevo, string fizMod, bool tomoritett = false)
    {
        // Every file carries a net amount of 1000 and VAT of 270, which is why the stored gross
        // amount is asserted as 1270.
        string xml = $@"<?xml version=""1.0"" encoding=""UTF-8""?>
<InvoiceData xmlns=""http://schemas.nav.gov.hu/OSA/3.0/data"" xmlns:base=""http://schemas.nav.gov.hu/OSA/3.0/base"">
<invoiceNumber>{sorszam}</invoiceNumber><invoiceIssueDate>{datum}</invoiceIssueDate><completenessIndicator>false</completenessIndicator>
<invoiceMain><invoice><invoiceHead>
<supplierInfo><supplierTaxNumber><base:taxpayerId>{elado}</base:taxpayerId></supplierTaxNumber><supplierName>Eladó {elado}</supplierName></supplierInfo>
<customerInfo><customerVatStatus>DOMESTIC</customerVatStatus><customerVatData><customerTaxNumber><base:taxpayerId>{vevo}</base:taxpayerId></customerTaxNumber></customerVatData><customerName>Vevő {vevo}</customerName></customerInfo>
<invoiceDetail><invoiceCategory>NORMAL</invoiceCategory><invoiceDeliveryDate>{datum}</invoiceDeliveryDate><currencyCode>HUF</currencyCode><paymentMethod>{fizMod}</paymentMethod></invoiceDetail>
</invoiceHead><invoiceSummary><summaryNormal><invoiceNetAmount>1000</invoiceNetAmount><invoiceVatAmount>270</invoiceVatAmount></summaryNormal></invoiceSummary>
</invoice></invoiceMain></InvoiceData>";
        string fajl = Path.Combine(mappa, sorszam + ".xml");
        if (!tomoritett)
        {
            File.WriteAllText(fajl, xml);
            return;
        }
        // Compressed files get .gz appended after .xml, so the server has to serve both plain and
        // gzipped files.
        using (var gz = new GZipStream(File.Create(fajl + ".gz"), CompressionMode.Compress))
        {
            byte[] b = Encoding.UTF8.GetBytes(xml);
            gz.Write(b, 0, b.Length);
        }
    }

    /// <summary>The steps SzamlakLetoltesePresenter takes: digests, states, then the data of the rows to download.</summary>
    private static async Task Letolt(SzamlaLetoltesModel model)
    {
        await model.LetoltInvoiceDigestsAsync(new Idoszak(new DateTime(2024, 1, 1), new DateTime(2024, 2, 29)), CancellationToken.None);
        // The digest fetch has to come first: FeltoltSzamlaKivonatok and the state update work on
        // the digests it collected, and only rows left Letoltendo are then fetched in full.
        model.FeltoltSzamlaKivonatok(false);
        foreach (var kivonat in model.SzamlaKivonatok)
            model.FrissitSzamlaKivonatAllapot(kivonat);
        // ToList takes a snapshot of the rows to download before any download changes their state.
        foreach (var kivonat in model.SzamlaKivonatok.Where(k => k.Letoltendo).ToList())
            await model.LetoltInvoiceDataAsync(kivonat, CancellationToken.None);
    }

    [Fact]
    public async Task KimenoSzamlak_LetoltesEgySorSzamlankent_TaroltatKihagyja()
    {
        SzamlaFajl("KI-1", "2024-01-10", SajatAdoszam, "22222222", "TRANSFER");
        SzamlaFajl("KI-2", "2024-02-20", SajatAdoszam, "22222222", "CASH", tomoritett: true);
        SzamlaFajl("BE-1", "2024-01-15", "33333333", SajatAdoszam, "CARD");
        var db = KonverterDbContext.GetDb();
        // KI-1 is already stored as processed. Its digest must therefore come out as already
        // downloaded, and its stored state must stay Feldolgozott.
        db.CaldarelAdatok.Add(new KSzOsaAdat { SzamlaSorszam = "KI-1", PartnerAdoszam = "22222222", KibocsatasDatuma = new DateTime(2024, 1, 10), Allapot = CaldarelAdatAllapot.Feldolgozott, Ceg = ceg });
        db.SaveChanges();

        var model = new KimenoSzamlakLetolteseModel(new CaldarelHttpClient(http, new KeresFactory(ceg.TaxpayerId, Felhasznalo, true)), ceg, new KonyvelesbolAtvettAdatok());
        await Letolt(model);

        // BE-1 has the own number as buyer, so it is absent from the outgoing list even though its
        // file is served.
        Assert.Equal(new[] { "KI-1", "KI-2" }, model.SzamlaKivonatok.Select(k => k.SzamlaSorszam));
        Assert.Equal(SzamlaKivonat.SzamlaKivonatAllapot.Letoltott, model.SzamlaKivonatok[0].Allapot);
        Assert.Equal(SzamlaKivonat.SzamlaKivonatAllapot.Letolve, model.SzamlaKivonatok[1].Allapot);
        var sorok = KonverterDbContext.GetDb().CaldarelAdatok.OrderBy(x => x.SzamlaSorszam).ToList();
        Assert.Equal(2, sorok.Count);
        Assert.Equal(CaldarelAdatAllapot.Feldolgozott, sorok[0].Allapot);
        var uj = sorok[1];
        // CASH arrives as KESZPENZ, 1000 + 270 gives 1270, and the delivery date supplies the
        // performance date. The test expects the gzipped file to be stored as the raw XML.
        Assert.Equal(("22222222", 1270m, FizetesModTipus.KESZPENZ, CaldarelAdatAllapot.Letoltott), (uj.PartnerAdoszam, uj.BruttoVegosszeg, uj.FizetiMod.Value, uj.Allapot));
        Assert.Equal(new DateTime(2024, 2, 20), uj.TeljesitesDatuma);
        Assert.Contains("<invoiceNumber>KI-2</invoiceNumber>", Encoding.UTF8.GetString(uj.Xml));
    }

    [Fact]
    public async Task BejovoSzamlak_KonyveltSzamlaKonyveltAllapotu()
    {
        SzamlaFajl("BE-1", "2024-01-15", "33333333", SajatAdoszam, "CARD");
        SzamlaFajl("BE-2", "2024-02-01", "44444444", SajatAdoszam, "VOUCHER");
        SzamlaFajl("KI-1", "2024-01-10", SajatAdoszam, "22222222", "TRANSFER");
        // The books table lists BE-1 in the szallszam column; the test expects this to mark that
        // incoming invoice as posted, while BE-2 stays merely downloaded.
        var konyvelesbol = new KonyvelesbolAtvettAdatok { BeszDbf = new System.Data.DataTable() };
        konyvelesbol.BeszDbf.Columns.Add("szallszam");
        konyvelesbol.BeszDbf.Rows.Add("BE-1");

        var model = new BejovoSzamlakLetolteseModel(new CaldarelHttpClient(http, new KeresFactory(ceg.TaxpayerId, Felhasznalo, false)), ceg, konyvelesbol);
        await Letolt(model);

        var sorok = KonverterDbContext.GetDb().BejovoSzamlaCaldarelAdatok.OrderBy(x => x.SzamlaSorszam).ToList();
        // The outgoing KI-1 file is not stored among incoming invoices, and both incoming digests
        // end up as downloaded.
        Assert.Equal(new[] { ("BE-1", "33333333", CaldarelAdatAllapot.Konyvelt), ("BE-2", "44444444", CaldarelAdatAllapot.Letoltott) },
            sorok.Select(s => (s.SzamlaSorszam, s.PartnerAdoszam, s.Allapot)));
        Assert.All(model.SzamlaKivonatok, k => Assert.Equal(SzamlaKivonat.SzamlaKivonatAllapot.Letolve, k.Allapot));
    }

    [Fact]
    public async Task HibasJelszo_CaldarelResponseException()
    {
        SzamlaFajl("KI-1", "2024-01-10", SajatAdoszam, "22222222", "TRANSFER");
        var rossz = new TechnikaiFelhasznalo { Nev = Felhasznalo.Nev, Jelszo = "rossz", Alairokulcs = Felhasznalo.Alairokulcs };
        var model = new KimenoSzamlakLetolteseModel(new CaldarelHttpClient(http, new KeresFactory(ceg.TaxpayerId, rossz, true)), ceg, new KonyvelesbolAtvettAdatok());

        // With a wrong password, the first request fails with INVALID_SECURITY_USER and nothing is
        // added to InvoiceDigests.
        var ex = await Assert.ThrowsAsync<CaldarelResponseException>(() => model.LetoltInvoiceDigestsAsync(new Idoszak(new DateTime(2024, 1, 1), new DateTime(2024, 1, 31)), CancellationToken.None));
        Assert.Equal("INVALID_SECURITY_USER", ex.GeneralErrorResponse.result.errorCode);
        Assert.Empty(model.InvoiceDigests);
    }
}
