/*
 * Runs the posting of incoming invoices end to end: NAV XML fragments get generated postings
 * through Generalt, and a BejovoSzamlakFeladasaModel built from the result first generates the
 * posting and then writes the dBASE tables, which Dbf reads back. Double entry is checked for a
 * normal invoice with its credit note and for a VAT-exempt company. Single entry is checked for
 * one invoice. One test checks only the first generated posting of a cash reverse-charge invoice.
 */
using System.IO;
using System.Linq;
using Konverter.Caldarel;
using Konverter.Caldarel.Models;
using Konverter.Data;
using Xunit;

namespace Konverter.Tests.Invoice;

/// <summary>
/// Incoming invoices posted in double and in single entry.
/// </summary>
public class BejovoSzamlakFeladasaTests : FeladasTestBase
{
    [Fact]
    public void BejovoSzamlak_KettosKonyvelesFeladasa()
    {
        var ceg = UjCeg(CalsaVelAzonosito.Wujegyke);
        ceg.InternetesVevokKodja = "00007";
        // The second invoice is a credit note of -1000 net referring to B-1, so the file holds one
        // invoice of 1270 gross and one of -1270.
        var model = Generalt(ceg, false, NavInvoiceDataFajl("b1.xml", NavSzamla("B-1", "2024-03-02", "HUF", 1, 1000)),
            NavInvoiceDataFajl("b2.xml", NavSzamla("B-2", "2024-03-05", "HUF", 1, -1000, "B-1")));

        var feladas = new BejovoSzamlakFeladasaModel(ceg, model.Szamlak, model.KonyvelesbolAtvettAdatok);
        var beallitas = Beallitas();
        // Generation must run before file creation, and both read the same settings object, which
        // is why it is kept in a variable.
        feladas.KettosKonyvelesFeladasGeneralasa(beallitas);
        feladas.KettosKonyvelesFeladasiFajlokLetrehozasa(beallitas);

        // Domestic forint invoices go to the forint analytics, posted against the supplier account.
        var besz = Dbf(ceg, "felbesz.dbf");
        // Invoice numbers are given in order from ForintosKezdoSzamlasorszam, 100 in Beallitas, so
        // B-1 gets 100 and B-2 gets 101.
        Assert.Equal(new[] { "100", "101" }, besz.Select(b => b["SZAMLA"]));
        Assert.Equal(("B-2", "-1270.00", "T"), (besz[1]["SZALLSZAM"], besz[1]["VEGOSSZ"], besz[1]["M65KJEL"]));
        // Both invoices are in forint, so felkulb.dbf is written but is expected to hold no rows.
        Assert.Empty(Dbf(ceg, "felkulb.dbf"));
        var nt = Dbf(ceg, "felnt.dbf").Where(t => t["SORSZAM"] == "1").Select(t => (t["TK"], t["FOKSZAM"], t["OSSZ"]));
        // For 1000 net at 27%, the supplier account 454 set in UjCeg is credited with 1270,
        // account 5 is debited with the 1000 net, and the deductible VAT account 466 with the 270
        // VAT.
        Assert.Equal(new[] { ("K", "454", "1270.00"), ("T", "5", "1000.00"), ("T", "466", "270.00") }, nt);
    }

    [Fact]
    public void BejovoSzamlak_AlanyiMentesCegBruttoKoltsegetAfaSorNelkulAdFel()
    {
        var ceg = UjCeg(CalsaVelAzonosito.Wujegyke);
        ceg.InternetesVevokKodja = "00007";
        ceg.AfaElszamolasMod = AfaElszamolasMod.Mentes;
        var model = Generalt(ceg, false, NavInvoiceDataFajl("b1.xml", NavSzamla("B-1", "2024-03-02", "HUF", 1, 1000)));

        var feladas = new BejovoSzamlakFeladasaModel(ceg, model.Szamlak, model.KonyvelesbolAtvettAdatok);
        var beallitas = Beallitas();
        feladas.KettosKonyvelesFeladasGeneralasa(beallitas);
        feladas.KettosKonyvelesFeladasiFajlokLetrehozasa(beallitas);

        // The cost carries the VAT, so no deductible VAT line follows it.
        var nt = Dbf(ceg, "felnt.dbf").Select(t => (t["TK"], t["FOKSZAM"], t["OSSZ"]));
        Assert.Equal(new[] { ("K", "454", "1270.00"), ("T", "5", "1270.00") }, nt);
    }

    [Fact]
    public void BejovoSzamlak_CsakPenztarNaplosCegForditottAfasKpSzamlajaElsoreIsSzallitoraKerul()
    {
        var ceg = UjCeg(CalsaVelAzonosito.Wujegyke);
        ceg.InternetesVevokKodja = "00007";
        ceg.KpSzamlaKonyvelesMod = KpSzamlaKonyvelesMod.RogzitesCsakPenztarNaplora;
        ceg.PenztarFokszam_BSz = "381";
        // The first Replace turns only the summary's VAT rate into a domestic reverse-charge one,
        // because the line's rate is closed by lineVatRate. 1270.00 must be replaced before
        // 270.00, or the gross 1270.00 would become 10; afterwards the gross is 1000 and the VAT
        // 0.
        var fa = NavSzamla("B-1", "2024-03-02", "HUF", 1, 1000, fizmod: "CASH").Replace("<vatPercentage>0.27</vatPercentage></vatRate>", "<vatDomesticReverseCharge>true</vatDomesticReverseCharge></vatRate>")
            .Replace("1270.00", "1000").Replace("270.00", "0");
        var model = Generalt(ceg, false, NavInvoiceDataFajl("b1.xml", fa));

        // An invoice with a reverse-charge row is not a cash-journal-only one, so its first posting
        // is credited to the supplier account like its open-invoice analytics.
        var kontir = model.Szamlak.Single().Kontirozas[0];
        // With the VAT at 0, the supplier account 454 is credited with the 1000 net as the first
        // posting.
        Assert.Equal((TK.Kovetel, "454", 1000m), (kontir.TK, kontir.FokonyviSzam, kontir.Osszeg));
    }

    [Fact]
    public void BejovoSzamlak_EgyszeresKonyvelesFeladasa()
    {
        var ceg = UjCeg(CalsaVelAzonosito.Ujegysz);
        ceg.InternetesVevokKodja = "00007";
        var model = Generalt(ceg, false, NavInvoiceDataFajl("b1.xml", NavSzamla("B-1", "2024-03-02", "HUF", 1, 1000)));

        var feladas = new BejovoSzamlakFeladasaModel(ceg, model.Szamlak, model.KonyvelesbolAtvettAdatok);
        var beallitas = Beallitas();
        feladas.EgyszeresKonyvelesFeladasGeneralasa(beallitas);
        feladas.EgyszeresKonyvelesFeladasiFajlokLetrehozasa(beallitas);

        // After one invoice numbered 100, the starting number in the settings is expected to have
        // moved on to 101.
        Assert.Equal(101, beallitas.ForintosKezdoSzamlasorszam);
        var szall = Dbf(ceg, "felszall.dbf").Single();
        // The partner code comes from InternetesVevokKodja; the tax number is joined from the
        // supplier's taxpayerId, vatCode and countyCode in NavSzamla.
        Assert.Equal(("00007", "Szállító Kft.", "11111111-2-41"), (szall["VSZ"], szall["VSZNEV"], szall["ADOSZAM"]));
        Assert.Equal("1270.00", Dbf(ceg, "felbesz.dbf").Single()["VEGOSSZ"]);
        // Single entry is expected to write no felnf.dbf table.
        Assert.False(File.Exists(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "felnf.dbf")));
    }
}
