/*
 * Tests the cash-register flow in three ways: posting stored daily closures into books files,
 * doing the same through the screen presenter, and downloading register journals from a local
 * server into the database. A helper builds a company with every string setting filled and one
 * register master record whose account numbers are all distinct. Tests write dbf files into temp
 * folders and read them back, either with the shared helper or through Segedprogramok.BeolvasDbf
 * over a VFPOLEDB connection.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Text;
using Konverter.Core;
using Konverter.Core.Services;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Opf.Model;
using Konverter.Opf.Presenter;
using Konverter.Tests.CoreUi;
using Konverter.Tests.Data;
using Konverter.Tests.InvoiceUi;
using Xunit;

namespace Konverter.Tests.Opf
{
    [Collection("Adatbazis")]
    public class OpfTests
    {
        private static Ceg Ceg()
        {
            var ceg = new Ceg();
            // Every writable string property gets "1", so no setting the posting reads is left
            // empty; Id, company code and accounting program are then overwritten with specific
            // values.
            foreach (var p in typeof(Ceg).GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite)) p.SetValue(ceg, "1");
            (ceg.Id, ceg.CegKodjaKonyvelesben, ceg.Konyveloprogram) = ("T02", "ABC", CalsaVelAzonosito.Wujegyke);
            var torzs = new PenztargepTorzs { ApSzam = "A12345678", Naplo = "P" };
            int i = 100;
            // Each property ending in Fokszam gets its own number from 100 upward, so a posted
            // line can be traced back to exactly one account through its FOKSZAM.
            foreach (var p in typeof(PenztargepTorzs).GetProperties().Where(p => p.Name.EndsWith("Fokszam"))) p.SetValue(torzs, (i++).ToString());
            ceg.PenztargepTorzsek.Add(torzs);
            return ceg;
        }

        [Fact]
        public void FeladasARegiszterSzamlairaKiegyenlitettBizonylattal()
        {
            var ceg = Ceg();
            ceg.Meghajto = OpfTesztSegedek.TempMappa();
            Directory.CreateDirectory(ceg.KonyvelesiAllomanyEleresiUtvonala);
            ceg.OpgAdatok.Add(new OpgAdat { ApSzam = "A12345678", ZarasSorszam = "0001", Idopont = new DateTime(2026, 1, 5, 20, 0, 0), NapiForgalom = 1273, Arbevetel27 = 1000, Arbevetel05 = 200, ArbevetelTam = 73, Bankkartya = 300, Visszaru27 = 127 });
            // This closure falls outside the queried month, so only 0001 is posted: one header row
            // in felnf, and FeladottKonyvelesiTelekSzama of 1.
            ceg.OpgAdatok.Add(new OpgAdat { ApSzam = "A12345678", ZarasSorszam = "0002", Idopont = new DateTime(2026, 2, 1), NapiForgalom = 10 });
            var model = new PenztargepAdatokOpfRendszerbolModel(ceg);
            var adatok = model.GetPenztargepAdatok(new DateTime(2026, 1, 1), new DateTime(2026, 1, 31));
            // Item2 of GetApSzamok supplies the register numbers that are passed in together with
            // the closures.
            model.FeltoltPenztargepAdatok(adatok, model.GetApSzamok(adatok).Item2);

            model.Feladas(false);

            var torzs = ceg.PenztargepTorzsek.Single();
            var nf = Assert.Single(OpfTesztSegedek.DbfOlvasas(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "felnf.dbf")));
            Assert.Equal(("P", "0001"), (nf["NAPLO"], nf["BIZSZAM"]));
            var nt = OpfTesztSegedek.DbfOlvasas(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "felnt.dbf"));
            var t = Assert.Single(nt, s => s["TK"] == "T");
            // The cash line of 845 is the 1273 daily total less 300 paid by card, 127 returned and
            // the 1 booked as rounding loss; the debit lines sum to the same 845.
            Assert.Equal((torzs.PenztarFokszam, 845m), (t["FOKSZAM"], t.Osszeg()));
            Assert.Equal(845m, nt.Where(s => s["TK"] == "K").Sum(s => s.Osszeg()));
            Assert.Equal(-300m, nt.Single(s => s["FOKSZAM"] == torzs.BankkartyaFokszam).Osszeg());
            // 787 matches the 1000 of 27% revenue divided by 1.27 and rounded.
            Assert.Equal(787m, nt.Single(s => s["FOKSZAM"] == torzs.Arbevetel27Fokszam).Osszeg());
            Assert.Equal(-1m, nt.Single(s => s["FOKSZAM"] == torzs.KerekitesVesztesegFokszam).Osszeg());
            Assert.Equal(1, model.FeladottKonyvelesiTelekSzama);
        }

        [Fact]
        public void KepernyoBetoltiATaroltZarasokatEsFeladja()
        {
            TesztAdatbazis.Letrehoz();
            var ceg = Ceg();
            ceg.OpgAdatok.Add(new OpgAdat { ApSzam = "A12345678", ZarasSorszam = "0001", Idopont = new DateTime(2026, 1, 5, 20, 0, 0), NapiForgalom = 1270, Arbevetel27 = 1270 });
            ceg.OpgAdatok.Add(new OpgAdat { ApSzam = "A12345678", ZarasSorszam = "0002", Idopont = new DateTime(2026, 2, 1), NapiForgalom = 10, Arbevetel27 = 10 });
            KonverterDbContext.GetDb().Cegek.Add(ceg);
            KonverterDbContext.GetDb().SaveChanges();
            // The books folder in the test folder is no drive (3 characters): kept out of the saved company.
            ceg.Meghajto = OpfTesztSegedek.TempMappa();
            // DetectChanges registers the new Meghajto, and AcceptChanges makes it the original
            // value. The entry then counts as unchanged, so later saves leave the stored company
            // as it was while the posting still uses the test folder.
            KonverterDbContext.GetDb().ChangeTracker.DetectChanges();
            ((IObjectContextAdapter)KonverterDbContext.GetDb()).ObjectContext.ObjectStateManager.GetObjectStateEntry(ceg).AcceptChanges();
            Directory.CreateDirectory(ceg.KonyvelesiAllomanyEleresiUtvonala);
            // The journal table lists P, the same journal set as Naplo in the register master
            // record.
            SzamlaKepernyokTests.DbfIras(ceg, "naplo.dbf", ["NAPLO:1", "NAPLONEV:30", "NAPLOFOK:8", "NAPLOTK:1", "ATLEPSZLA:8"], ["P"]);
            var view = new TesztOpfView { Tol = new DateTime(2026, 1, 1), Ig = new DateTime(2026, 1, 31) };
            new PenztargepAdatokOpfRendszerbolPresenter(view, new PenztargepAdatokOpfRendszerbolModel(ceg), new TesztDialogService(), new FajlService(),
                new BackupService(new FileOperationWrapper(), ceg, int.Parse(Program.KivalasztottKonyvelesiEv), Program.verzioszam),
                new ProgramInfoService(), new RendszerInfoService(), new DbfReaderService(ceg.Konyveloprogram));

            SzamlaKepernyokTests.UiSzalon(() => view.Enabled, view.Betolt, view.Felad);

            // No question, info or error was recorded while loading and posting.
            Assert.Empty(view.Uzenetek);
            string kapcsolat = "Provider=VFPOLEDB;Data Source=" + ceg.KonyvelesiAllomanyEleresiUtvonala;
            Assert.Equal(["0001"], Segedprogramok.BeolvasDbf(kapcsolat, "SELECT * FROM felnf").Rows.Cast<DataRow>().Select(s => ((string)s["bizszam"]).Trim()));
            var t = Segedprogramok.BeolvasDbf(kapcsolat, "SELECT * FROM felnt").Rows.Cast<DataRow>().Single(s => ((string)s["tk"]) == "T");
            Assert.Equal((ceg.PenztargepTorzsek.Single().PenztarFokszam, 1270m), (((string)t["fokszam"]).Trim(), (decimal)t["ossz"]));
            KonverterDbContext.Reset();
            // After reloading, only closure 0001, the one inside the queried month, is marked as
            // posted.
            Assert.Equal([true, false], KonverterDbContext.GetDb().OpgAdatok.OrderBy(o => o.ZarasSorszam).Select(o => o.Feladva));
        }

        /// <summary>
        /// Wraps the XML between fixed leading bytes and two trailing zero bytes, producing the
        /// .p7b journal files that the server and the file reader receive.
        /// </summary>
        private static void Naplo(string mappa, string nev, string xml) =>
            File.WriteAllBytes(Path.Combine(mappa, nev), [0x30, 0x80, 0x06, 0x09, .. Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml), 0x00, 0x00]);

        [Fact]
        public void OpfLetoltesMindenZarastEgyszerTarol()
        {
            string mappa = OpfTesztSegedek.TempMappa();
            Directory.CreateDirectory(Path.Combine(mappa, "A12345678"));
            Directory.CreateDirectory(Path.Combine(mappa, "B00000001"));
            Naplo(Path.Combine(mappa, "A12345678"), "0001.p7b", "<ROWS xmlns=\"urn:aee-naplo:2\"><NYN><NSZ>1</NSZ><DTS>2026-01-05T10:00:00</DTS><SUM>1273</SUM><VFT>250</VFT></NYN>" +
                "<PJN><DTS>2026-01-05T19:00:00</DTS><KP>900</KP><BK>373</BK></PJN><NFN><AP>A12345678</AP><ZSZ>0001</ZSZ><DTS>2026-01-05T20:00:00</DTS><NFO>1273</NFO><GYU><VC>C</VC><FO>1273</FO></GYU></NFN></ROWS>");
            Naplo(Path.Combine(mappa, "A12345678"), "0002.p7b", "<ROWS xmlns=\"urn:aee-naplo:1\"><PJN><DTS>2026-01-06T19:00:00</DTS><KP>600</KP></PJN>" +
                "<NFN><AP>A12345678</AP><ZSZ>0002</ZSZ><DTS>2026-01-06T20:00:00</DTS><NFO>500</NFO><GYU><VC>A</VC><FO>500</FO></GYU></NFN>" +
                "<NFN><AP>A12345678</AP><ZSZ>0002</ZSZ><DTS>2026-01-06T20:00:00</DTS><NFO>100</NFO><GYU><VC>A</VC><FO>100</FO></GYU></NFN></ROWS>");
            // A file that is not a journal, under the second register; that register is still
            // listed.
            File.WriteAllText(Path.Combine(mappa, "B00000001", "0001.p7b"), "nem napló");
            TesztAdatbazis.Letrehoz();
            var db = KonverterDbContext.GetDb();
            var ceg = db.Cegek.Add(Ceg());
            db.SaveChanges();
            var szerver = OpfTesztSegedek.OpfSzerverInditasa(mappa, ceg.Alairokulcs, out string cim);
            // The service address is a setting (internal Settings class): pointed at this server, not saved.
            var beallitasok = (ApplicationSettingsBase)typeof(OpfService).Assembly.GetType("Konverter.Properties.Settings").GetProperty("Default").GetValue(null);
            object regiCim = beallitasok["OpfSzolgaltatasCime"];
            beallitasok["OpfSzolgaltatasCime"] = cim;
            try
            {
                var model = new PenztargepAdatokLekereseModel(ceg, false, db);
                model.PenztargepekLekerese();
                // Each listed register is asked for its journals, starting from its first
                // available file number.
                foreach (var p in model.Penztargepek.ToList()) model.LekerNaploallomanyok(p.ApSzam, p.ElsoElerhetoAllomanySorszama);
                Assert.Equal(["A12345678", "B00000001"], model.Penztargepek.Select(p => p.ApSzam));
                // Collecting and saving twice, then reading 0002 again from disk and saving, must
                // still leave exactly two closures; the checks after Reset confirm that no round
                // stored a duplicate.
                Assert.Empty(model.BizonylatokOsszegyujtese());
                model.BizonylatokMentese();
                model.BizonylatokOsszegyujtese();
                model.BizonylatokMentese();
                // The same journal read from disk: the register number comes from the file.
                model.P7bFajlokBeolvasasa([Path.Combine(mappa, "A12345678", "0002.p7b")]);
                Assert.Empty(model.BizonylatokOsszegyujtese());
                model.BizonylatokMentese();
            }
            finally { szerver.Kill(); beallitasok["OpfSzolgaltatasCime"] = regiCim; }

            KonverterDbContext.Reset();
            var zarasok = KonverterDbContext.GetDb().OpgAdatok.OrderBy(o => o.ZarasSorszam).ToList();
            Assert.Equal(["0001", "0002"], zarasok.Select(o => o.ZarasSorszam));
            Assert.All(zarasok, o => Assert.Equal("A12345678", o.ApSzam));
            // For 0001, VC C lands in 27% revenue, KP in cash, BK in card and VFT in foreign
            // currency. For 0002, VC A lands in 5% revenue and KP 600 in cash.
            Assert.Equal((1273m, 1273m, 900m, 373m, 250m), (zarasok[0].NapiForgalom, zarasok[0].Arbevetel27, zarasok[0].Keszpenz, zarasok[0].Bankkartya, zarasok[0].Valuta));
            Assert.Equal((600m, 600m, 600m), (zarasok[1].NapiForgalom, zarasok[1].Arbevetel05, zarasok[1].Keszpenz));
        }
    }
}
