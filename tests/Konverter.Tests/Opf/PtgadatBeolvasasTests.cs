/*
 * Tests PtgadatPresenter with a company that has two cash registers, A12345678 and B00000001, both
 * posting to journal "P". The dialog double fixes the period to January 2026. Reading an .xlsx
 * export or an EAFA .csv fills the view's bound list, and the tests check per-register summing,
 * rounding to whole fives, skipping unknown registers and out-of-period rows, and cancelling.
 * Another test filters to one register and posts its closings into the company's accounting DBF
 * files. xUnit builds a new class instance for each test, so every test gets its own fresh
 * temporary company drive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Konverter.Core;
using Konverter.Core.Services;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Ptgadat.Models;
using Konverter.Ptgadat.Presenters;
using Konverter.Tests.CoreUi;
using Konverter.Tests.InvoiceUi;
using Xunit;

namespace Konverter.Tests.Opf
{
    public class PtgadatBeolvasasTests
    {
        private readonly TesztDialogService _dialog = new() { Idoszak = (new DateTime(2026, 1, 1), new DateTime(2026, 1, 31)) };
        private readonly TesztPtgadatView _view = new();
        private readonly PtgadatPresenter _presenter;
        /// <summary>
        /// A fresh temporary drive keeps the DBF files written by Feladas separate for each test.
        /// </summary>
        private readonly Ceg _ceg = new() { Meghajto = OpfTesztSegedek.TempMappa(), CegKodjaKonyvelesben = "ABC", Konyveloprogram = CalsaVelAzonosito.Wujegyke };

        public PtgadatBeolvasasTests()
        {
            _ceg.PenztargepTorzsek.Add(new PenztargepTorzs { ApSzam = "A12345678", Naplo = "P", PenztarFokszam = "381" });
            _ceg.PenztargepTorzsek.Add(new PenztargepTorzs { ApSzam = "B00000001", Naplo = "P", PenztarFokszam = "382" });
            _presenter = new PtgadatPresenter(_view, _ceg, _dialog, new FajlService(),
                new BackupService(new FileOperationWrapper(), _ceg, int.Parse(Program.KivalasztottKonyvelesiEv), Program.verzioszam),
                new ProgramInfoService(), new RendszerInfoService(), new DbfReaderService(_ceg.Konyveloprogram));
        }

        /// <summary>
        /// Reads whatever the presenter last passed to the view's BindingSource.
        /// </summary>
        private List<PenztargepAdat> Sorok => ((IEnumerable<PenztargepAdat>)_view.Lista).ToList();

        [Fact]
        public void PtgadatXlsxGyujtokenkentOsszegezveKerekitveBeolvasva()
        {
            _dialog.Fajl = Path.Combine(OpfTesztSegedek.TempMappa(), "ptgadat.xlsx");
            // Expected: the unknown register X99999999 is reported, the February row falls outside
            // the period, and A00 goes to the 5% column. C00 + C01 = 1000 + 127 = 1127 goes to the
            // 27% column and E00 = 41 to the exempt column. The 1273 turnover rounds to 1275 cash
            // with a rounding of 2.
            OpfTesztSegedek.XlsxIras(_dialog.Fajl,
                ["AP szám", "Dátum", "Zárás sorszám", "Napi forgalom", "A00", "C00", "C01", "E00"],
                ["A12345678", new DateTime(2026, 1, 5), 12, 1273, 105, 1000, 127, 41],
                ["X99999999", new DateTime(2026, 1, 5), 3, 500, 0, 500, 0, 0],
                ["A12345678", new DateTime(2026, 2, 10), 13, 800, 0, 800, 0, 0]);

            _presenter.PtgadatFajlBeolvasasa();

            var sor = Assert.Single(Sorok);
            Assert.Equal(["A12345678"], _view.ApSzamok);
            Assert.Contains(_dialog.Uzenetek, u => u.Contains("X99999999"));
            Assert.Equal((12.0, new DateTime(2026, 1, 5)), (sor.ZarasSorszam, sor.Datum));
            Assert.Equal((105m, 1127m, 41m), (sor.Bevetel5, sor.Bevetel27, sor.BevetelTam));
            Assert.Equal((1275m, 2m), (sor.Keszpenz, sor.Kerekites));
        }

        [Fact]
        public void FeladasCsakAKivalasztottPenztargepZarasait()
        {
            // The accounting folder and a journal table holding "P", the registers' journal code,
            // must exist before posting.
            Directory.CreateDirectory(_ceg.KonyvelesiAllomanyEleresiUtvonala);
            SzamlaKepernyokTests.DbfIras(_ceg, "naplo.dbf", ["NAPLO:1", "NAPLONEV:30", "NAPLOFOK:8", "NAPLOTK:1", "ATLEPSZLA:8"], ["P"]);
            _dialog.Fajl = Path.Combine(OpfTesztSegedek.TempMappa(), "ptgadat.xlsx");
            OpfTesztSegedek.XlsxIras(_dialog.Fajl, ["AP szám", "Dátum", "Zárás sorszám", "Napi forgalom", "C00"],
                ["A12345678", new DateTime(2026, 1, 5), 12, 1270, 1270],
                ["B00000001", new DateTime(2026, 1, 5), 7, 635, 635],
                ["B00000001", new DateTime(2026, 1, 6), 8, 1270, 1270]);
            _presenter.PtgadatFajlBeolvasasa();
            // Only B00000001's two closings are expected to be posted; A12345678's closing 12 is
            // not.
            _view.Kivalasztott = "B00000001";
            _presenter.Szures(_view.Kivalasztott);

            _presenter.Feladas();

            string kapcsolat = "Provider=VFPOLEDB;Data Source=" + _ceg.KonyvelesiAllomanyEleresiUtvonala;
            var nf = Segedprogramok.BeolvasDbf(kapcsolat, "SELECT * FROM felnf").Rows.Cast<DataRow>();
            // Document numbers equal the closing sequence numbers 7 and 8.
            Assert.Equal(["7", "8"], nf.Select(s => ((string)s["bizszam"]).Trim()));
            var t = Segedprogramok.BeolvasDbf(kapcsolat, "SELECT * FROM felnt").Rows.Cast<DataRow>().Where(s => ((string)s["tk"]) == "T");
            // Only lines with tk "T" are checked; they carry 382, register B's PenztarFokszam,
            // with each closing's amount.
            Assert.Equal([("382", 635m), ("382", 1270m)], t.Select(s => (((string)s["fokszam"]).Trim(), (decimal)s["ossz"])));
        }

        [Fact]
        public void EafaCsvBruttoGyujtokkelKerekitveBeolvasva()
        {
            _dialog.Fajl = Path.Combine(OpfTesztSegedek.TempMappa(), "eafa.csv");
            // Semicolon-separated columns with dotted dates and decimal-point amounts. Gross per
            // group for A12345678: A = 100 + 5 = 105, C = 787.4 + 212.6 = 1000, E = 51, so
            // turnover is 1156, cash 1155 and rounding -1.
            File.WriteAllText(_dialog.Fajl,
                "Ap szám;Kibocsátás dátuma;A gyűjtő nettó (Ft);A gyűjtő áfa (Ft);B gyűjtő nettó (Ft);B gyűjtő áfa (Ft);C gyűjtő nettó (Ft);C gyűjtő áfa (Ft);E gyűjtő nettó (Ft);E gyűjtő áfa (Ft)\r\n" +
                "A12345678;2026.01.05.;100;5;0;0;787.4;212.6;51;0\r\n" +
                "X99999999;2026.01.05.;0;0;0;0;100;27;0;0\r\n" +
                "A12345678;2026.02.01.;0;0;0;0;100;27;0;0\r\n", Encoding.Default);

            _presenter.EafaFajlBeolvasasa();

            var sor = Assert.Single(Sorok);
            // EAFA data has no closing sequence number, so ZarasSorszam stays null.
            Assert.Null(sor.ZarasSorszam);
            Assert.Equal((105m, 1000m, 51m, 1156m), (sor.Bevetel5, sor.Bevetel27, sor.BevetelTam, sor.NapiForgalom));
            Assert.Equal((1155m, -1m), (sor.Keszpenz, sor.Kerekites));
        }

        [Fact]
        public void MegszakitottIdoszakValasztasNemOlvasBe()
        {
            _dialog.Fajl = Path.Combine(OpfTesztSegedek.TempMappa(), "ures.csv");
            File.WriteAllText(_dialog.Fajl, "x");
            // A default period tuple stands for a cancelled period choice; the test expects no
            // messages and an empty bound list.
            _dialog.Idoszak = default;

            _presenter.EafaFajlBeolvasasa();

            Assert.Empty(_dialog.Uzenetek);
            Assert.Empty(Sorok);
        }
    }
}
