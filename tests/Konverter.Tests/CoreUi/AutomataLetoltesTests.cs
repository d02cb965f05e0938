/*
 * Tests the automatic download against the shared test database. In the free version the run only
 * logs that the feature needs MAX; in MAX it downloads outgoing and incoming invoice data and
 * cash-register closings for the one eligible company and logs each category. Invoice XML files
 * are served by NavHelyettesitoSzerver and the closing file by a server started through
 * OpfTesztSegedek. The static HTTP client, program version and service address are swapped in and
 * restored in finally. A second test checks that showing the log view keeps only the newest
 * entries.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Konverter.Core;
using Konverter.Core.Models;
using Konverter.Core.Presenters;
using Konverter.Core.Views.Interfaces;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Tests.Data;
using Konverter.Tests.InvoiceUi;
using Konverter.Tests.Nav;
using Konverter.Tests.Opf;
using Xunit;

namespace Konverter.Tests.CoreUi
{
    [Collection("Adatbazis")]
    public class AutomataLetoltesTests
    {
        private class TesztAutomataView : IAutomataView
        {
            /// <summary>
            /// Receives the list the presenter assigns through the write-only property.
            /// </summary>
            public BindingList<AutomataLetoltesNaplo> Naplok;
            public AutomataPresenter Presenter { get; set; }
            public IMainView SzuloView => null;
            public BindingList<AutomataLetoltesNaplo> AutomataLetoltesNaplobejegyzesek { set => Naplok = value; }
            public void ClearAutomataDownloadToolStripLabel() { }
            public void MenuEngedelyezese() { }
            public void Close() { }
            public void Show() { }
        }

        /// <summary>
        /// Starts the worker once and blocks until its completed event fires, failing after 60
        /// seconds. The handler is removed before the event object is disposed, and the shared
        /// context is reset before the test reads what the run wrote.
        /// </summary>
        private static void Futtat()
        {
            using (var kesz = new ManualResetEventSlim())
            {
                Action jelzes = () => kesz.Set();
                AutomataLetoltesWorker.Instance.CompletedEvent += jelzes;
                AutomataLetoltesWorker.Instance.Elindit();
                Assert.True(kesz.Wait(TimeSpan.FromSeconds(60)));
                AutomataLetoltesWorker.Instance.CompletedEvent -= jelzes;
            }

            Assert.False(AutomataLetoltesWorker.Instance.Fut);
            KonverterDbContext.Reset();
        }

        [Fact]
        public void LetoltesCsakMaxVerziobanCegenkentEsKategoriankentNaploz()
        {
            TesztAdatbazis.Letrehoz();
            // Three companies are saved with different flags, and only A01 is expected in the
            // later download log.
            CoreUiSegitok.CegMentese("A01", true, true);
            CoreUiSegitok.CegMentese("B01", false, true);
            CoreUiSegitok.CegMentese("C01", true, false);
            var eredetiVerzio = Program.PROGRAM_VERZIO;
            string navMappa = OpfTesztSegedek.TempMappa(), opfMappa = OpfTesztSegedek.TempMappa(), nap = DateTime.Today.ToString("yyyy-MM-dd");
            // KI-1 has taxpayer 11111111 as seller and BE-1 has it as buyer. A01 is later given a
            // tax number starting with 11111111, and the test expects KI-1 as outgoing data and
            // BE-1 as incoming data.
            foreach (var (sorszam, elado, vevo) in new[] { ("KI-1", "11111111", "22222222"), ("BE-1", "33333333", "11111111") })
                File.WriteAllText(Path.Combine(navMappa, sorszam + ".xml"), "<InvoiceData xmlns=\"http://schemas.nav.gov.hu/OSA/3.0/data\" xmlns:base=\"http://schemas.nav.gov.hu/OSA/3.0/base\">" +
                    $"<invoiceNumber>{sorszam}</invoiceNumber><invoiceIssueDate>{nap}</invoiceIssueDate><completenessIndicator>false</completenessIndicator><invoiceMain><invoice><invoiceHead>" +
                    $"<supplierInfo><supplierTaxNumber><base:taxpayerId>{elado}</base:taxpayerId></supplierTaxNumber><supplierName>Eladó</supplierName></supplierInfo>" +
                    $"<customerInfo><customerVatStatus>DOMESTIC</customerVatStatus><customerVatData><customerTaxNumber><base:taxpayerId>{vevo}</base:taxpayerId></customerTaxNumber></customerVatData><customerName>Vevő</customerName></customerInfo>" +
                    $"<invoiceDetail><invoiceCategory>NORMAL</invoiceCategory><invoiceDeliveryDate>{nap}</invoiceDeliveryDate><currencyCode>HUF</currencyCode><paymentMethod>CASH</paymentMethod></invoiceDetail>" +
                    "</invoiceHead><invoiceSummary><summaryNormal><invoiceNetAmount>1000</invoiceNetAmount><invoiceVatAmount>270</invoiceVatAmount></summaryNormal></invoiceSummary></invoice></invoiceMain></InvoiceData>");
            // One closing, number 0001, for cash register A12345678, stored as a .p7b file.
            Directory.CreateDirectory(Path.Combine(opfMappa, "A12345678"));
            File.WriteAllBytes(Path.Combine(opfMappa, "A12345678", "0001.p7b"), [0x30, 0x80, 0x06, 0x09, .. Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?><ROWS xmlns=\"urn:aee-naplo:2\">" +
                "<NFN><AP>A12345678</AP><ZSZ>0001</ZSZ><DTS>2026-01-05T20:00:00</DTS><NFO>1270</NFO><GYU><VC>C</VC><FO>1270</FO></GYU></NFN></ROWS>"), 0x00, 0x00]);
            var felhasznalo = NavHelyettesitoSzerver.Felhasznalo;
            var beallitasok = (ApplicationSettingsBase)typeof(Program).Assembly.GetType("Konverter.Properties.Settings").GetProperty("Default").GetValue(null);
            var (kliensMezo, regiOpfCim) = (typeof(Program).GetField(nameof(Program.HttpClient)), beallitasok["OpfSzolgaltatasCime"]);
            var regiKliens = kliensMezo.GetValue(null);
            using var nav = new NavHelyettesitoSzerver(navMappa);
            var opf = OpfTesztSegedek.OpfSzerverInditasa(opfMappa, felhasznalo.Alairokulcs, out string opfCim);
            try
            {
                // In the free version the run is expected to write exactly one log row, carrying
                // the MAX-only message.
                Program.PROGRAM_VERZIO = ProgramVerzio.FREE;
                Futtat();
                var naplo = Assert.Single(KonverterDbContext.GetDb().AutomaticDownloadLogEntries.ToList());
                Assert.Equal("Ez a funkció a Konverter program MAX verziójában érhető el!", naplo.Uzenet);

                // The company's books folder (no drive: kept out of the database) holds the empty tables the run reads.
                var ceg = KonverterDbContext.GetDb().Cegek.Find("A01");
                (ceg.Adoszam, ceg.Meghajto, ceg.TechnikaiFelhNev, ceg.Alairokulcs) = ("11111111241", OpfTesztSegedek.TempMappa(), felhasznalo.Nev, felhasznalo.Alairokulcs);
                ceg.TechnikaiFelhJelszo = Segedprogramok.EncryptOrDecrypt(felhasznalo.Jelszo);
                // DetectChanges followed by AcceptChanges marks the edited company as unchanged,
                // so the tracked entity keeps these values while a later SaveChanges finds nothing
                // to write for it.
                KonverterDbContext.GetDb().ChangeTracker.DetectChanges();
                ((IObjectContextAdapter)KonverterDbContext.GetDb()).ObjectContext.ObjectStateManager.GetObjectStateEntry(ceg).AcceptChanges();
                Directory.CreateDirectory(ceg.KonyvelesiAllomanyEleresiUtvonala);
                foreach (var tabla in "vevo szall sorszam nf kisz besz kulkisz kulbesz fokszam gyujto".Split(' '))
                    SzamlaKepernyokTests.DbfIras(ceg, tabla + ".dbf", ["BIZSZAM:10", "NFVSZ:5"]);
                (Program.PROGRAM_VERZIO, beallitasok["OpfSzolgaltatasCime"]) = (ProgramVerzio.MAX, opfCim);
                // Program.HttpClient is replaced by the invoice server's client, and the original
                // is kept in regiKliens for finally.
                kliensMezo.SetValue(null, nav.Http);
                // Starts the worker through UiSzalon with a condition that holds once Fut turns
                // false.
                SzamlaKepernyokTests.UiSzalon(() => !AutomataLetoltesWorker.Instance.Fut, AutomataLetoltesWorker.Instance.Elindit);
                KonverterDbContext.Reset();
                // All rows other than the free-version row, in the order of their Id.
                var naplok = KonverterDbContext.GetDb().AutomaticDownloadLogEntries.Where(n => n.Id != naplo.Id).OrderBy(n => n.Id).ToList();
                Assert.Equal("Automatikus letöltés elindítva.", naplok.First().Uzenet);
                Assert.Equal("Automatikus letöltés befejeződött.", naplok.Last().Uzenet);
                var cegSorok = naplok.Where(n => n.Kategoria != AutomataLetoltesNaplobejegyzesKategoria.Altalanos).ToList();
                Assert.All(cegSorok, n => Assert.Equal("A01 Kft.", n.Cegnev));
                // The company rows come in the order incoming invoices, outgoing invoices,
                // closings, with one item each.
                Assert.Equal("BejovoSzamla,KimenoSzamla,OpgAdat", string.Join(",", cegSorok.Select(n => n.Kategoria)));
                Assert.Equal(new[] { "1 db számla letöltve.", "1 db számla letöltve.", "1 pénztárgép, 1 új napi zárás letöltve." }, cegSorok.Select(n => n.Uzenet));
                var db = KonverterDbContext.GetDb();
                Assert.Equal(("KI-1", "BE-1", "0001"), (db.CaldarelAdatok.Single().SzamlaSorszam, db.BejovoSzamlaCaldarelAdatok.Single().SzamlaSorszam, db.OpgAdatok.Single().ZarasSorszam));
            }
            finally
            {
                // opf is a process and is killed here, while nav is disposed by its using
                // statement.
                opf.Kill();
                kliensMezo.SetValue(null, regiKliens);
                (Program.PROGRAM_VERZIO, beallitasok["OpfSzolgaltatasCime"]) = (eredetiVerzio, regiOpfCim);
            }
        }

        [Fact]
        public void RegiNaplobejegyzesekTorleseALegujabbakatMegtartja()
        {
            TesztAdatbazis.Letrehoz();
            var db = KonverterDbContext.GetDb();
            // Sixteen entries on consecutive days, numbered 0 to 15 in their messages.
            for (int i = 0; i < 16; i++)
                db.AutomaticDownloadLogEntries.Add(new AutomataLetoltesNaplo { Datum = new DateTime(2026, 1, 1).AddDays(i), Cegnev = "A", Uzenet = i.ToString() });
            db.SaveChanges();
            Program.TesztMod = true;
            try
            {
                var view = new TesztAutomataView();
                var dialog = new TesztDialogService();
                // Showing the view is expected to produce one message, list the 10 newest entries
                // with 15 first, and delete the older ones: 16 − 10 = 6, so entries 0 to 5 go and
                // 6 to 15 stay.
                new AutomataPresenter(view, new AutomataModel(db), dialog).ViewMegjelenitese();

                Assert.Single(dialog.Uzenetek);
                Assert.Equal(10, view.Naplok.Count);
                Assert.Equal("15", view.Naplok.First().Uzenet);
                // Both sides are sorted as strings, so only the set of messages is compared, not
                // their order.
                Assert.Equal(Enumerable.Range(6, 10).Select(i => i.ToString()).OrderBy(x => x),
                    KonverterDbContext.GetDb().AutomaticDownloadLogEntries.Select(n => n.Uzenet).ToList().OrderBy(x => x));
            }
            finally
            {
                Program.TesztMod = false;
            }
        }
    }
}
