/*
 * Runs one outgoing EUR invoice through the posting model and checks the DBF files it writes. The
 * invoice counts only as a foreign-currency invoice, and the forint invoice file stays empty. The
 * journal lines carry the file's own HUF VAT rather than a recomputed one.
 */
using System;
using System.Linq;
using Konverter.Caldarel;
using Konverter.Caldarel.Models;
using Konverter.Data;
using Konverter.Data.Entities;
using Xunit;

namespace Konverter.Tests.Invoice;

/// <summary>
/// Outgoing invoices in a foreign currency (the forint path runs in InvoiceUi through the screens).
/// </summary>
public class KimenoSzamlaFeladasTests : FeladasTestBase
{
    [Fact]
    public void KimenoSzamlak_DevizasFeladasa()
    {
        var ceg = UjCeg(CalsaVelAzonosito.Wujegyke);
        ceg.InternetesVevokKodja = "00042";
        // The file's own HUF VAT (10799) is not amount × rate (10800): both files take the file's.
        var model = Generalt(ceg, true, NavInvoiceDataFajl("eur.xml", NavSzamla("K-2", "2024-03-03", "EUR", 400, 100).Replace("10800.00<", "10799.00<").Replace("50800.00<", "50799.00<")));

        var feladas = new KimenoSzamlaFeladasModel(ceg, model.Szamlak, model.KonyvelesbolAtvettAdatok);
        var beallitas = Beallitas();
        // Generation runs before the files are written, and it fills the counts checked below.
        feladas.KettosKonyvelesFeladasGeneralasa(beallitas);
        feladas.KettosKonyvelesFeladasiFajlokLetrehozasa(beallitas);

        Assert.Equal((0, 1), (feladas.FeladandoForintosSzamlakSzama, feladas.FeladandoDevizasSzamlakSzama));
        Assert.Empty(Dbf(ceg, "felkisz.dbf"));
        var kulk = Dbf(ceg, "felkulk.dbf").Single();
        Assert.Equal(("500", "EUR", "100.00", "27.00", "50799.00"), (kulk["SZAMLA"], kulk["PENZNEM"], kulk["DEVALAP1"], kulk["DEVAFA1"], kulk["VEGOFT"]));
        Assert.Equal("D", Dbf(ceg, "felnf.dbf").Single()["NAPLO"]);
        var nt = Dbf(ceg, "felnt.dbf").Select(t => (t["TK"], t["FOKSZAM"], t["OSSZ"]));
        Assert.Equal(new[] { ("T", "312", "50799.00"), ("K", "911", "40000.00"), ("K", "467", "10799.00") }, nt);
    }
}
