using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Konverter.Core;
using Konverter.Core.Models;
using Konverter.Core.Presenters;
using Konverter.Core.Views.Interfaces;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Tests.Data;
using Xunit;

namespace Konverter.Tests.CoreUi
{
    [Collection("Adatbazis")]
    public class AutomataLetoltesTests
    {
        private class TesztAutomataView : IAutomataView
        {
            public BindingList<AutomataLetoltesNaplo> Naplok;
            public AutomataPresenter Presenter { get; set; }
            public IMainView SzuloView => null;
            public BindingList<AutomataLetoltesNaplo> AutomataLetoltesNaplobejegyzesek { set => Naplok = value; }
            public void ClearAutomataDownloadToolStripLabel() { }
            public void MenuEngedelyezese() { }
            public void Close() { }
            public void Show() { }
        }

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
            // The company folder does not exist and no service answers, so every step fails and
            // says so in the log, without stopping the run.
            CoreUiSegitok.CegMentese("A01", true, true);
            CoreUiSegitok.CegMentese("B01", false, true);
            CoreUiSegitok.CegMentese("C01", true, false);
            var eredetiVerzio = Program.PROGRAM_VERZIO;
            try
            {
                Program.PROGRAM_VERZIO = ProgramVerzio.FREE;
                Futtat();
                var naplo = Assert.Single(KonverterDbContext.GetDb().AutomaticDownloadLogEntries.ToList());
                Assert.Equal("Ez a funkció a Konverter program MAX verziójában érhető el!", naplo.Uzenet);

                Program.PROGRAM_VERZIO = ProgramVerzio.MAX;
                Futtat();
                var naplok = KonverterDbContext.GetDb().AutomaticDownloadLogEntries.Where(n => n.Id != naplo.Id).OrderBy(n => n.Id).ToList();
                Assert.Equal("Automatikus letöltés elindítva.", naplok.First().Uzenet);
                Assert.Equal("Automatikus letöltés befejeződött.", naplok.Last().Uzenet);
                var cegSorok = naplok.Where(n => n.Kategoria != AutomataLetoltesNaplobejegyzesKategoria.Altalanos).ToList();
                Assert.All(cegSorok, n => Assert.Equal("A01 Kft.", n.Cegnev));
                Assert.Equal("BejovoSzamla,KimenoSzamla,OpgAdat", string.Join(",", cegSorok.Select(n => n.Kategoria)));
                Assert.All(cegSorok, n => Assert.StartsWith("Sikertelen letöltés", n.Uzenet));
            }
            finally
            {
                Program.PROGRAM_VERZIO = eredetiVerzio;
            }
        }

        [Fact]
        public void RegiNaplobejegyzesekTorleseALegujabbakatMegtartja()
        {
            TesztAdatbazis.Letrehoz();
            var db = KonverterDbContext.GetDb();
            for (int i = 0; i < 16; i++)
                db.AutomaticDownloadLogEntries.Add(new AutomataLetoltesNaplo { Datum = new DateTime(2026, 1, 1).AddDays(i), Cegnev = "A", Uzenet = i.ToString() });
            db.SaveChanges();
            Program.TesztMod = true;
            try
            {
                var view = new TesztAutomataView();
                var dialog = new TesztDialogService();
                new AutomataPresenter(view, new AutomataModel(db), dialog).ViewMegjelenitese();

                Assert.Single(dialog.Uzenetek);
                Assert.Equal(10, view.Naplok.Count);
                Assert.Equal("15", view.Naplok.First().Uzenet);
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
