/*
 * Round-trips a company through the shared KonverterDbContext. A company with enum values, a bank
 * condition, a cash register record, an OPG record and an incoming invoice is saved together with
 * a download log entry. The context is then reset, and a fresh context must return equal values
 * from the database. The test also checks the schema version row, lazy loading of navigation
 * collections, and that Bezar leaves no database connection.
 */
using System;
using System.Linq;
using System.Text;
using Konverter.Data;
using Konverter.Data.Entities;
using Xunit;

namespace Konverter.Tests.Data
{
    [Collection("Adatbazis")]
    public class KonverterDbContextTests
    {
        [Fact]
        public void CegTarolasaEsVisszaolvasasaResetUtan()
        {
            TesztAdatbazis.Letrehoz();
            // Kitolt puts "1" in every string property so the required columns are filled, and the
            // fields checked later are set afterwards.
            var ceg = TesztAdatbazis.Kitolt(new Ceg());
            ceg.Id = "T01";
            ceg.Nev = "Teszt Kft.";
            ceg.Konyveloprogram = CalsaVelAzonosito.Wujegyke;
            ceg.UtoljaraHasznaltBankImport = BankImportFormatum.RevolutCsv;
            ceg.BankSorszamHossza = 5;
            ceg.PenzugyiTeljesitesekFeladasa = true;
            // The initializer runs before Kitolt, so only its non-string values survive, and Value
            // is overwritten on the next line.
            ceg.BankiFeltetelek.Add(TesztAdatbazis.Kitolt(new BankiFeltetel { Action = MuveletTipus.Kezdete, TransactionType = TranzakcioTipus.Terheles }));
            ceg.BankiFeltetelek.Last().Value = "NAV";
            ceg.PenztargepTorzsek.Add(TesztAdatbazis.Kitolt(new PenztargepTorzs()));
            ceg.PenztargepTorzsek.Last().ApSzam = "A12345678";
            ceg.OpgAdatok.Add(TesztAdatbazis.Kitolt(new OpgAdat { Idopont = new DateTime(2026, 1, 2, 18, 30, 0), NapiForgalom = 1234.5m }));
            // The invoice XML is stored as raw bytes.
            ceg.BejovoSzamlak.Add(TesztAdatbazis.Kitolt(new BSzOdaAdat { Xml = Encoding.UTF8.GetBytes("<x/>"), KibocsatasDatuma = new DateTime(2026, 1, 5), Allapot = CaldarelAdatAllapot.Konyvelt }));
            var db = KonverterDbContext.GetDb();
            db.Cegek.Add(ceg);
            db.AutomaticDownloadLogEntries.Add(new AutomataLetoltesNaplo { Datum = DateTime.Now, Cegnev = "Teszt", Uzenet = "ok" });
            db.SaveChanges();

            KonverterDbContext.Reset();
            db = KonverterDbContext.GetDb();

            // The version row comes from the schema script, not from this test.
            Assert.Equal(2, db.AdatbazisVerzioszam.First().Verzio);
            var olvasott = db.Cegek.Where(c => c.Nev == "Teszt Kft.").Single();
            // A different instance proves that the values came back from the database and not from
            // the first context's cache.
            Assert.NotSame(ceg, olvasott);
            Assert.Equal(CalsaVelAzonosito.Wujegyke, olvasott.Konyveloprogram);
            Assert.Equal(BankImportFormatum.RevolutCsv, olvasott.UtoljaraHasznaltBankImport);
            Assert.Equal(5, olvasott.BankSorszamHossza);
            Assert.True(olvasott.PenzugyiTeljesitesekFeladasa);
            // Read from its own set by the foreign key, independently of the company's navigation.
            var feltetel = db.BankiFeltetelek.Where(f => f.CompanyId == "T01").Single();
            Assert.Equal(MuveletTipus.Kezdete, feltetel.Action);
            Assert.Equal(TranzakcioTipus.Terheles, feltetel.TransactionType);
            Assert.Equal("NAV", feltetel.Value);
            // This collection is loaded explicitly; the collections below are read without
            // loading.
            db.Entry(olvasott).Collection(c => c.PenztargepTorzsek).Load();
            Assert.Equal("A12345678", olvasott.PenztargepTorzsek.Single().ApSzam);
            // Lazy loading of the navigations the callers read without loading.
            Assert.Equal(1234.5m, olvasott.OpgAdatok.Single().NapiForgalom);
            Assert.Equal(new DateTime(2026, 1, 2, 18, 30, 0), olvasott.OpgAdatok.Single().Idopont);
            ICaldarelAdat szamla = olvasott.BejovoSzamlak.Single();
            Assert.Equal(CaldarelAdatAllapot.Konyvelt, szamla.Allapot);
            // Never set, so it must read back as null.
            Assert.Null(szamla.TeljesitesDatuma);
            Assert.Empty(olvasott.CaldarelAdatok);
            // Takes the newest entry first, in case the log holds others.
            Assert.Equal("ok", db.AutomaticDownloadLogEntries.OrderByDescending(x => x.Datum).First().Uzenet);
            // After Bezar, VanAdatbazisKapcsolat must report that no connection is left.
            KonverterDbContext.Bezar();
            Assert.False(KonverterDbContext.VanAdatbazisKapcsolat());
        }
    }
}
