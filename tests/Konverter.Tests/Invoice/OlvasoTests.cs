/*
 * Feeds three invoice file formats through their reader services: tax-authority audit XML, a
 * Számlázz.hu CSV export and NAV Online Számla v3 XML. It checks which invoices fall in March 2024
 * and what the reader builds from them. Every test writes one file holding an invoice outside the
 * period and a modifying invoice that points to an earlier one. The file is read through Beolvas,
 * which loads it before asking for the invoices. Amounts use a 27% VAT rate throughout, so 1000
 * net shows up as 270 VAT and 1270 gross.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Konverter.Caldarel;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Services;
using Konverter.Caldarel.Services.Interfaces;
using Konverter.Data;
using Konverter.Data.Entities;
using Xunit;

namespace Konverter.Tests.Invoice;

/// <summary>
/// The three invoice file readers, and the correction and out-of-period invoices they meet.
/// </summary>
public class OlvasoTests : InvoiceTestBase
{
    /// <summary>
    /// The query period for all three readers; invoices dated before 1 March or after 31 March are
    /// expected to be left out.
    /// </summary>
    private static readonly DateTime Tol = new DateTime(2024, 3, 1), Ig = new DateTime(2024, 3, 31);

    /// <summary>
    /// The reader must load the file first; its own payment methods and currencies are then passed
    /// back as the filters of the query.
    /// </summary>
    private static List<Szamla> Beolvas(ISzamlaImportFajlBeolvasoService olvaso, string fajl)
    {
        olvaso.FajlBeolvasasa(fajl);
        return olvaso.SzamlakLekerese(Tol, Ig, olvaso.FizetesiModokLekerese(), olvaso.DevizanemekLekerese());
    }

    // ---- tax-authority audit XML ----

    private static string AuditSzamla(string sorszam, string datum, decimal netto, string modositott = null) => FormattableString.Invariant($@"
<szamla><fejlec><szlasorszam>{sorszam}</szlasorszam><szlatipus>1</szlatipus><szladatum>{datum}</szladatum><teljdatum>{datum}</teljdatum></fejlec>
<szamlakibocsato><adoszam>11111111-2-41</adoszam><nev>Kibocsátó Kft.</nev><cim><iranyitoszam>1111</iranyitoszam><telepules>Budapest</telepules><kozterulet_neve>Fő</kozterulet_neve></cim></szamlakibocsato>
<vevo><adoszam>22222222-2-42</adoszam><nev>Vevő Kft.</nev><cim><iranyitoszam>2222</iranyitoszam><telepules>Vác</telepules><kozterulet_neve>Út</kozterulet_neve></cim></vevo>
{(modositott == null ? "" : $"<modosito_szla><eredeti_sorszam>{modositott}</eredeti_sorszam></modosito_szla>")}
<termek_szolgaltatas_tetelek><termeknev>Áru</termeknev><menny>2</menny><mertekegys>db</mertekegys><nettoar>{netto}</nettoar><nettoegysar>{netto / 2}</nettoegysar><adokulcs>27</adokulcs></termek_szolgaltatas_tetelek>
<nem_kotelezo><fiz_hatarido>{datum}</fiz_hatarido><fiz_mod>Készpénz</fiz_mod><penznem>HUF</penznem></nem_kotelezo>
<osszesites><afarovat><nettoar>{netto}</nettoar><adokulcs>27</adokulcs><adoertek>{netto * 0.27m}</adoertek><bruttoar>{netto * 1.27m}</bruttoar></afarovat>
<vegosszeg><nettoarossz>{netto}</nettoarossz><afaertekossz>{netto * 0.27m}</afaertekossz><bruttoarossz>{netto * 1.27m}</bruttoarossz></vegosszeg></osszesites></szamla>");

    [Fact]
    public void AdohatosagiXml_BeolvasasIdoszakraEsHelyesbitoSzamlaval()
    {
        string fajl = Fajl("audit.xml", "<szamlak xmlns=\"http://schemas.nav.gov.hu/2013/szamla\"><export_szla_db>3</export_szla_db>"
            + AuditSzamla("A-1", "2024-03-05", 1000) + AuditSzamla("A-2", "2024-03-20", -1000, "A-1") + AuditSzamla("A-3", "2024-04-02", 500) + "</szamlak>");

        var szamlak = Beolvas(new AdohatosagiXmlBeolvasoService(false), fajl);

        // A-3 is dated in April, so only A-1 and A-2 are expected.
        Assert.Equal(new[] { "A-1", "A-2" }, szamlak.Select(s => s.Sorszam));
        var elso = szamlak[0];
        // The tax number is taken from the buyer, not from the issuer.
        Assert.Equal("22222222-2-42", elso.Adoszam);
        Assert.Equal(PartnerTipus.BelfoldiAdoalany, elso.Vevo.Tipus);
        Assert.Equal(FizetesModTipus.KESZPENZ, elso.FizetesiMod);
        Assert.Equal(1270m, elso.Osszesito["27"].Brutto);
        Assert.Equal(1000m, elso.Tetelek.Single().Osszeg);
        Assert.True(szamlak[1].ModositoVagyErvenytelenitoSzamla);
        Assert.Equal("A-1", szamlak[1].ElozmenySzamlaSorszama);
        // The -1000 net correction gives -1270 gross.
        Assert.Equal(-1270m, szamlak[1].BruttoHufOsszesen);
    }

    // ---- Számlázz.hu CSV ----

    private static readonly string[] CsvFejlec =
    {
        "Számlaszám", "Számla típus", "Hivatkozási számlaszám", "Számla kelte", "Telj. időpontja", "Fiz. határidő", "Fizetés módja", "Rendelésszám", "Nyelv", "Devizanem",
        "Árfolyam bank", "Árfolyam", "Vevő neve", "Vevő azonosító", "Vevő országa.", "Vevő irsz.", "Vevő város", "Vevő utca", "Vevő adószám", "Vevő adószám EU",
        "Nettó összesen", "Áfa összesen", "Bruttó összesen", "Kifizetett összeg", "Kifizetés dátuma", "Főkönyv vevő", "Főkönyv vevő azonosító", "Főkönyvi dátum", "Futárcég",
        "Termék, szolgáltatás", "Termék, szolgáltatás azonosító", "Mennyiség", "Mennyiségi egység", "Nettó egységár", "Áfakulcs", "Tétel nettó érték", "Tétel áfa érték",
        "Tétel bruttó érték", "Tétel árbevétel főkönyv", "Tétel árbevétel áfa", "Tétel gazdasági esemény", "Tétel áfa gazdasági esemény", "Tétel megjegyzés",
        "Tétel árrés áfaalap", "Folyamatos teljesítés", "Elszámolási időszak kezdete", "Elszámolási időszak vége", "Áfa típusa", "Vevő csop. adószám"
    };

    /// <summary>
    /// Values follow the order of CsvFejlec, with the date used for issue, delivery and due date.
    /// Each row holds one item: osszNetto fills the invoice totals and tetelNetto the item amounts,
    /// both at 27%.
    /// </summary>
    private static string CsvSor(string szam, string tipus, string hivatkozas, string datum, decimal osszNetto, decimal tetelNetto, string termek) =>
        string.Join(";", new[] { szam, tipus, hivatkozas, datum, datum, datum, "átutalás", "", "hu", "HUF", "MNB", "1", "Vevő Bt.", "V1", "HU", "1111", "Budapest", "Fő u. 1.",
            "33333333-2-43", "", Inv(osszNetto), Inv(osszNetto * 0.27m), Inv(osszNetto * 1.27m), "", "", "", "", "", "", termek, "", "1", "db", Inv(tetelNetto), "27",
            Inv(tetelNetto), Inv(tetelNetto * 0.27m), Inv(tetelNetto * 1.27m), "", "", "GE", "AGE", "", "", "", "", "", "", "" });

    /// <summary>
    /// Invariant culture keeps the decimal point, so 100 * 0.27 is written as 27.00.
    /// </summary>
    private static string Inv(decimal d) => d.ToString(CultureInfo.InvariantCulture);

    [Fact]
    public void SzamlazzHuCsv_TetelenkentiOsszegEsHelyesbitoSzamla()
    {
        // The two rows of E-1 are two items of one invoice, E-2 corrects E-1, and E-3 lies in
        // April. The file is written with Encoding.Default rather than the helper's UTF-8.
        string fajl = Fajl("szamlazz.csv", string.Join("\r\n", new[]
        {
            string.Join(";", CsvFejlec),
            CsvSor("E-1", "Normál", "", "2024-03-04", 300, 100, "Első"),
            CsvSor("E-1", "Normál", "", "2024-03-04", 300, 200, "Második"),
            CsvSor("E-2", "Helyesbítő", "E-1", "2024-03-10", -100, -100, "Első"),
            CsvSor("E-3", "Normál", "", "2024-04-10", 50, 50, "Első"),
        }) + "\r\n", Encoding.Default);

        var szamlak = Beolvas(new SzamlazzHuCsvBeolvasoService(false), fajl);

        Assert.Equal(new[] { "E-1", "E-2" }, szamlak.Select(s => s.Sorszam));
        Assert.Equal(new[] { 100m, 200m }, szamlak[0].Tetelek.Select(t => t.Osszeg));
        // The 300 net of E-1 at 27% gives 381 gross.
        Assert.Equal(381m, szamlak[0].BruttoHufOsszesen);
        Assert.Equal(-127m, szamlak[1].BruttoOsszesen);
        // The CSV's buyer tax number becomes the invoice's tax number.
        Assert.Equal("33333333-2-43", szamlak[1].Adoszam);
    }

    // ---- NAV Online Számla v3 XML ----

    [Fact]
    public void NavOnlineXml_BeolvasasIdoszakraEsHelyesbitoSzamlaval()
    {
        // Each invoice element declares the data namespace as default and the base prefix that the
        // NavSzamla fragment uses.
        string Elem(string s) => $"<i:invoice xmlns=\"{DataNs}\" xmlns:base=\"{BaseNs}\">{s}</i:invoice>";
        // N-1 is 100 EUR at rate 400, N-2 is a HUF correction of an invoice N-0 that is not in the
        // file, and N-3 falls in February.
        string fajl = Fajl("nav.xml", "<i:Invoices xmlns:i=\"http://schemas.nav.gov.hu/dto/invoices\">"
            + Elem(NavSzamla("N-1", "2024-03-02", "EUR", 400, 100, fizmod: "CASH")) + Elem(NavSzamla("N-2", "2024-03-09", "HUF", 1, -1000, "N-0"))
            + Elem(NavSzamla("N-3", "2024-02-28", "HUF", 1, 10)) + "</i:Invoices>");

        var szamlak = Beolvas(new NavOnlineSzamlaXmlBeolvasoService(), fajl);

        Assert.Equal(new[] { "N-1", "N-2" }, szamlak.Select(s => s.Sorszam));
        var devizas = szamlak[0];
        // 100 net plus 27 VAT gives 127 EUR gross, and times 400 that is 50800 HUF.
        Assert.Equal(("EUR", 400m, 127m, 50800m), (devizas.Devizanem, devizas.Arfolyam, devizas.BruttoOsszesen, devizas.BruttoHufOsszesen));
        Assert.Equal(FizetesModTipus.KESZPENZ, devizas.FizetesiMod);
        Assert.Equal(UgyletIrany.X, devizas.UgyletIrany);
        Assert.Equal("22222222-2-42", devizas.Adoszam);
        Assert.True(szamlak[1].ModositoVagyErvenytelenitoSzamla);
        Assert.Equal("N-0", szamlak[1].ElozmenySzamlaSorszama);
        // The correction's VAT in forint is -1000 * 0.27 = -270.
        Assert.Equal(-270m, szamlak[1].Osszesito["27"].AfaHuf);
    }
}
