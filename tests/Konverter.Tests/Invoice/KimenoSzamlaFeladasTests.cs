using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CsvHelper;
using Konverter.Caldarel;
using Konverter.Caldarel.CsvClassMaps;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Services;
using Konverter.Caldarel.Services.Interfaces;
using Konverter.Data;
using Konverter.Data.Entities;
using Xunit;

namespace Konverter.Tests.Invoice;

/// <summary>
/// Outgoing invoice posting; it needs the felvevo/felkisz/felkulk writers of DbfFajlGeneralo.
/// </summary>
public class KimenoSzamlaFeladasTests : FeladasTestBase
{
    [Fact]
    public void KimenoSzamlak_ForintosEsDevizasFeladasa()
    {
        var ceg = UjCeg(CalsaVelAzonosito.Wujegyke);
        ceg.InternetesVevokKodja = "00042";
        var model = Generalt(ceg, true, NavInvoiceDataFajl("huf.xml", NavSzamla("K-1", "2024-03-02", "HUF", 1, 1000)),
            NavInvoiceDataFajl("eur.xml", NavSzamla("K-2", "2024-03-03", "EUR", 400, 100)));

        var feladas = new KimenoSzamlaFeladasModel(ceg, model.Szamlak, model.KonyvelesbolAtvettAdatok);
        var beallitas = Beallitas();
        feladas.KettosKonyvelesFeladasGeneralasa(beallitas);
        feladas.KettosKonyvelesFeladasiFajlokLetrehozasa(beallitas);

        Assert.Equal((1, 1), (feladas.FeladandoForintosSzamlakSzama, feladas.FeladandoDevizasSzamlakSzama));
        var kisz = Dbf(ceg, "felkisz.dbf").Single();
        Assert.Equal(("100", "K-1", "00042", "27", "1000.00", "270.00", "1270.00"), (kisz["SZAMLA"], kisz["AZON"], kisz["VSZ"], kisz["AFAKOD1"], kisz["ALAP1"], kisz["AFA1"], kisz["VEGOSSZ"]));
        var kulk = Dbf(ceg, "felkulk.dbf").Single();
        Assert.Equal(("500", "EUR", "100.00", "27.00", "50800.00"), (kulk["SZAMLA"], kulk["PENZNEM"], kulk["DEVALAP1"], kulk["DEVAFA1"], kulk["VEGOFT"]));
        Assert.Single(Dbf(ceg, "felvevo.dbf"));
        Assert.Equal(new[] { "V", "D" }, Dbf(ceg, "felnf.dbf").Select(n => n["NAPLO"]));
        var nt = Dbf(ceg, "felnt.dbf").Where(t => t["NAPLO"] == "V").Select(t => (t["TK"], t["FOKSZAM"], t["OSSZ"]));
        Assert.Equal(new[] { ("T", "311", "1270.00"), ("K", "911", "1000.00"), ("K", "467", "270.00") }, nt);
    }
}
