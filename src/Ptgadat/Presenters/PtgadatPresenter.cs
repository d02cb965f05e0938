/*
 * Reads daily cash-register closing data from an Excel workbook or a semicolon-separated CSV file.
 * It keeps the rows that fall in a user-chosen period and whose AP number is in the company's
 * PenztargepTorzsek, and shows them in a grid filtered to one AP number at a time. Both readers
 * return PenztargepAdat lists, which PenztargepFajlBeolvasasa loads into the bound list the view
 * displays. Feladas runs the base class checks and backup, turns each item of that list into a
 * header record and ledger lines, and hands both to DbfGeneralo. AP numbers posted since the last
 * successful load are remembered, so posting one again needs confirmation.
 */
using CsvHelper;
using CsvHelper.Configuration;
using ExcelDataReader;
using Konverter.Core;
using Konverter.Core.Exceptions;
using Konverter.Core.Models;
using Konverter.Core.Presenters;
using Konverter.Core.Services.Interfaces;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Properties;
using Konverter.Ptgadat.CsvClassMaps;
using Konverter.Ptgadat.Models;
using Konverter.Ptgadat.Views.Interfaces;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Konverter.Ptgadat.Presenters
{
    /// <summary>
    /// Adds the file reading and posting flow on top of the services and the company object that
    /// the constructor hands to OsPresenter; that company is read here as _ceg.
    /// </summary>
    public class PtgadatPresenter : OsPresenter
    {
        /// <summary>
        /// The file reader and the posting catch blocks log through this; ViewInicializalasa and
        /// ZarasSorszamokFeltoltse only show a message.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IPtgadatView _view;
        /// <summary>
        /// The list bound to the view's grid. It is created once and afterwards only cleared and
        /// refilled, so the binding made in the constructor stays valid across loads; its Filter
        /// limits the grid to one AP number.
        /// </summary>
        private readonly ExtendedBindingList<PenztargepAdat> _penztargepAdatok;
        /// <summary>
        /// AP numbers posted since the last successful file load. It is cleared at each successful
        /// load and added to after a completed Feladas, and Szures and Feladas read it to warn
        /// about a repeat posting.
        /// </summary>
        private readonly HashSet<string> _feladottPenztargepAPSzamok;

        /// <summary>
        /// Header texts of the Excel columns. The workbook is read with its first row as header, so
        /// these must match those cells exactly for the Field lookups to find the columns.
        /// </summary>
        private const string ApSzam = "AP szám";
        private const string Datum = "Dátum";
        private const string ZarasSorszam = "Zárás sorszám";
        private const string NapiForgalom = "Napi forgalom";

        /// <summary>
        /// Wires the view both ways: the view gets this presenter to call back into, and the bound
        /// list as its data source.
        /// </summary>
        public PtgadatPresenter(IPtgadatView view, Ceg ceg,
            IDialogService dialogService, IFajlService fajlService, IBackupService backupService,
            IProgramInfoService programInfoService, IRendszerInfoService rendszerInfoService, IDbfReaderService dbfReaderService)
            : base(ceg, dialogService, fajlService, backupService, programInfoService, rendszerInfoService, dbfReaderService)
        {
            _view = view;
            _view.Presenter = this;
            _penztargepAdatok = new ExtendedBindingList<PenztargepAdat>();
            _view.BindingSource = _penztargepAdatok;
            _feladottPenztargepAPSzamok = new HashSet<string>();
        }

        /// <summary>
        /// Loads the company's PenztargepTorzsek collection, which the AP number check and the
        /// posting read, and enables both read buttons only after loading succeeds. If loading
        /// throws, an error box is shown and the buttons keep their previous state.
        /// </summary>
        public void ViewInicializalasa()
        {
            try
            {
                KonverterDbContext.GetDb().Entry(_ceg).Collection(c => c.PenztargepTorzsek).Load();
                _view.BtnPtgadatFajlBeolvasasaEnabeld = true;
                _view.BtnEafaFajlBeolvasasaEnabled = true;
            }
            catch (Exception hiba)
            {
                _dialogService.ErrorMsgBoxMegjelenitese("Hiba lépett fel a program működése során! " +
                    "A hiba további részletei: " + hiba.Message);
            }
        }

        /// <summary>
        /// Excel entry point; the closing numbers come from the sheet, so the view keeps that
        /// column read-only (false).
        /// </summary>
        public void PtgadatFajlBeolvasasa()
        {
            PenztargepFajlBeolvasasa("(*.xls;*.xlsx)|*.xls;*.xlsx", PtgadatFajlBeolvasasa, false);
        }

        /// <summary>
        /// CSV entry point; CSV rows carry no closing number because PenztargepAdatLetrehozasa sets
        /// it to null. The view therefore lets the user edit the column (true), and
        /// ZarasSorszamokFeltoltse can fill it in.
        /// </summary>
        public void EafaFajlBeolvasasa()
        {
            PenztargepFajlBeolvasasa("(*.csv)|*.csv", CsvFajlBeolvasasa, true);
        }

        /// <summary>
        /// Shared load flow for both formats: pick a file, pick a period, read the file with the
        /// given function, drop AP numbers missing from the company register, then fill the grid
        /// and enable posting. Any return after the grid is cleared leaves it empty and posting
        /// disabled.
        /// </summary>
        private void PenztargepFajlBeolvasasa(string filter, Func<string, DateTime?, DateTime?, List<PenztargepAdat>> fajlBeolvasasa, bool zarasSorszamModosithato)
        {
            try
            {
                string fajlnev = _dialogService.OpenFileDialogMegjelenitese(filter);

                // A null name means the dialog was closed without choosing a file.
                if (fajlnev == null)
                {
                    return;
                }

                if (!File.Exists(fajlnev))
                {
                    _dialogService.ErrorMsgBoxMegjelenitese("A kiválasztott fájl nem található vagy a felhasználó nem rendelkezik elegendő jogosultsággal a fájl olvasásához!");
                    return;
                }

                var (keles, kig) = _dialogService.IdoszakValasztoDialogMegjelenitese("Időszak megadása");
                DateTime? tol = keles;
                DateTime? ig = kig;

                // The dialog gives back default dates when it is cancelled.
                if (keles == default && kig == default)
                {
                    return;
                }

                // This check runs before the grid is cleared, so a file reported as in use leaves
                // the previous data and buttons untouched.
                if (Segedprogramok.ZaroltFajl(new FileInfo(fajlnev)))
                {
                    _dialogService.WarningMsgBoxMegjelenitese("A fájl használatban van. A feldolgozáshoz zárja be a fájlt!");
                    return;
                }

                // The old data is removed and posting is disabled before reading, so a read that
                // throws leaves nothing postable on screen.
                _view.CmsMuvetelekElrejtese();
                _dialogService.WaitCursorBeallitasa();
                _penztargepAdatok.Clear();
                _view.BtnFeladasEnabled = false;

                // The reader gets the period bounds and returns only rows inside them; an
                // exception thrown here ends in the catch below.
                List<PenztargepAdat> penztargepAdatok = fajlBeolvasasa(fajlnev, tol, ig);                

                if (penztargepAdatok.Count == 0)
                {
                    _dialogService.InformationMsgBoxMegjelenitese("A megadott időszakban nincs adat!");
                    return;
                }

                // The distinct AP numbers found in the period feed both the register check and the
                // view's combo.
                List<string> apSzamok = penztargepAdatok.Select(x => x.ApSzam).Distinct().ToList();

                // apSzamHibak is null when every number is known, so it is only used inside the
                // if.
                var (vanApSzamHiba, apSzamHibak) = ApSzamokEllenorzese(apSzamok);

                if (vanApSzamHiba)
                {
                    string hiba = "A következő AP szám(ok) nincsekenek rögzítve a cégtörzsbe: " + string.Join(", ", apSzamHibak);
                    _dialogService.WarningMsgBoxMegjelenitese(hiba);

                    // Each unregistered number leaves both the combo list and the data. With three
                    // AP numbers of which one is unregistered, the combo gets two and that
                    // number's rows are dropped.
                    foreach (string apSzam in apSzamHibak)
                    {
                        apSzamok.Remove(apSzam);
                        penztargepAdatok.RemoveAll(x => x.ApSzam == apSzam);
                    }                    
                }

                // Every AP number was unregistered: the grid stays empty and posting stays
                // disabled.
                if (apSzamok.Count == 0)
                {
                    _view.CmbApSzamokEnabled = false;
                    return;
                }

                // Only a successful load resets the record of posted AP numbers, so repeat-posting
                // warnings start over with each new data set.
                _feladottPenztargepAPSzamok.Clear();

                _view.CmbApSzamokEnabled = true;
                _view.CmbApSzamFeltoltese(apSzamok);
                // Items are added into the existing bound list instance instead of replacing it,
                // which keeps the view's binding.
                _penztargepAdatok.Clear();                
                penztargepAdatok.ForEach(x => { _penztargepAdatok.Add(x); });
                // The grid starts filtered to the first AP number. The "already posted" notice in
                // Szures cannot appear here because the set was just cleared.
                Szures(apSzamok.First());                
                _view.OszlopSzelessegekBeallitasa();
                _view.BtnFeladasEnabled = true;
                _view.ZarasSorszamModosithato = zarasSorszamModosithato;
                _view.CmsMuvetelekEngedelyezese();
            }
            catch (Exception hiba)
            {
                _log.Error(hiba);
                _dialogService.ErrorMsgBoxMegjelenitese("Hiba lépett fel a fájl beolvasása során. " +
                   "A hiba további részletei: " + hiba.Message);
            }
            finally
            {
                // Runs on every path, including the early returns taken before the wait cursor was
                // set.
                _dialogService.DefaultCursorBeallitasa();
            }
        }

        /// <summary>
        /// Reads all worksheets into a DataSet with ExcelDataReader. For each sheet it groups the
        /// VAT columns by name pattern, then turns each data row inside the period into a
        /// PenztargepAdat.
        /// </summary>
        private List<PenztargepAdat> PtgadatFajlBeolvasasa(string fajlnev, DateTime? tol, DateTime? ig)
        {
            List<PenztargepAdat> penztargepAdatok = new List<PenztargepAdat>();

            DataSet eredmenyHalmaz;

            // The file is opened read-only. The reader is disposed before the DataSet is used,
            // since AsDataSet has already loaded every sheet into memory.
            using (FileStream stream = File.Open(fajlnev, FileMode.Open, FileAccess.Read))
            {
                using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
                {
                    // UseHeaderRow turns each sheet's first row into column names, which the
                    // ApSzam, Datum, ZarasSorszam and NapiForgalom constants and the pattern
                    // matching depend on.
                    eredmenyHalmaz = reader.AsDataSet(new ExcelDataSetConfiguration()
                    {
                        ConfigureDataTable = (tableReader) => new ExcelDataTableConfiguration()
                        {
                            UseHeaderRow = true
                        }
                    });
                }
            }

            foreach (DataTable tabla in eredmenyHalmaz.Tables)
            {
                // These two sheets are skipped by name. Any other sheet must carry the named
                // columns; a sheet without them throws and aborts the read.
                if (tabla.TableName == "XDO_METADATA" || tabla.TableName == "Hibajelzések")
                {
                    continue;
                }

                // Column names per letter group; the values of each group are summed into one
                // revenue field of the row.
                List<string> aAfaosszegekOszlopai = new List<string>();
                List<string> bAfaosszegekOszlopai = new List<string>();
                List<string> cAfaosszegekOszlopai = new List<string>();
                List<string> dAfaosszegekOszlopai = new List<string>();
                List<string> eAfaosszegekOszlopai = new List<string>();

                foreach (DataColumn column in tabla.Columns)
                {
                    // IsMatch is unanchored, so a name matches when the letter followed by two
                    // digits appears anywhere in it, as in "A05" or "XA12". A name containing
                    // several such sequences joins several lists.
                    if (new Regex("A[0-9][0-9]").IsMatch(column.ColumnName))
                    {
                        aAfaosszegekOszlopai.Add(column.ColumnName);
                    }

                    if (new Regex("B[0-9][0-9]").IsMatch(column.ColumnName))
                    {
                        bAfaosszegekOszlopai.Add(column.ColumnName);
                    }

                    if (new Regex("C[0-9][0-9]").IsMatch(column.ColumnName))
                    {
                        cAfaosszegekOszlopai.Add(column.ColumnName);
                    }

                    if (new Regex("D[0-9][0-9]").IsMatch(column.ColumnName))
                    {
                        dAfaosszegekOszlopai.Add(column.ColumnName);
                    }

                    if (new Regex("E[0-9][0-9]").IsMatch(column.ColumnName))
                    {
                        eAfaosszegekOszlopai.Add(column.ColumnName);
                    }
                }

                foreach (DataRow sor in tabla.Rows)
                {
                    // The first row with an empty AP number ends the sheet; rows below it are not
                    // read even if they are filled.
                    if (string.IsNullOrWhiteSpace(sor.Field<string>(ApSzam)))
                    {
                        break;
                    }

                    // The date cell may arrive typed as DateTime or as text; text is parsed with
                    // the current culture. Dropping the time part makes the period check compare
                    // calendar days.
                    DateTime datum = tabla.Columns[Datum].DataType == typeof(DateTime) ? sor.Field<DateTime>(Datum).Date : DateTime.Parse(sor.Field<string>(Datum)).Date;

                    // Both bounds are inclusive. A null bound makes the lifted comparison false,
                    // so that side does not filter here.
                    if (datum < tol || datum > ig)
                    {
                        continue;
                    }

                    PenztargepAdat penztargepAdat = new PenztargepAdat()
                    {
                        ApSzam = sor.Field<string>(ApSzam),
                        ZarasSorszam = sor.Field<double>(ZarasSorszam),
                        Datum = datum,
                        NapiForgalom = Convert.ToDecimal(sor.Field<double>(NapiForgalom))
                    };

                    // The difference returned by Segedprogramok.Kiszamol5FtraKerekitesKulonbozet
                    // is added to the turnover to give the cash amount and is kept as Kerekites.
                    // FeladasiFajlokGeneralasa books it to a gain or loss account depending on its
                    // sign.
                    decimal kerekitesKulonbozet = Segedprogramok.Kiszamol5FtraKerekitesKulonbozet(penztargepAdat.NapiForgalom);

                    penztargepAdat.Keszpenz = penztargepAdat.NapiForgalom + kerekitesKulonbozet;
                    penztargepAdat.Kerekites = kerekitesKulonbozet;

                    // Each matched column's cell is added to its group's field, and an empty cell
                    // reads as null and counts as 0. For example, A01 = 100, A02 empty and A03 =
                    // 50 add 150 to Bevetel5. Text cells are converted with the current culture.
                    aAfaosszegekOszlopai.ForEach(x => penztargepAdat.Bevetel5 += Convert.ToDecimal(sor.Field<object>(x) ?? 0));
                    bAfaosszegekOszlopai.ForEach(x => penztargepAdat.Bevetel18 += Convert.ToDecimal(sor.Field<object>(x) ?? 0));
                    cAfaosszegekOszlopai.ForEach(x => penztargepAdat.Bevetel27 += Convert.ToDecimal(sor.Field<object>(x) ?? 0));
                    dAfaosszegekOszlopai.ForEach(x => penztargepAdat.BevetelAjt += Convert.ToDecimal(sor.Field<object>(x) ?? 0));
                    eAfaosszegekOszlopai.ForEach(x => penztargepAdat.BevetelTam += Convert.ToDecimal(sor.Field<object>(x) ?? 0));

                    penztargepAdatok.Add(penztargepAdat);
                }
            }

            return penztargepAdatok;            
        }

        /// <summary>
        /// Reads the file row by row through the EAfaPenztargepFajlSorClassMap mapping, keeps rows
        /// whose issue date lies in the period, and converts each kept row with
        /// PenztargepAdatLetrehozasa.
        /// </summary>
        private List<PenztargepAdat> CsvFajlBeolvasasa(string fajlnev, DateTime? tol, DateTime? ig)
        {
            List<EAfaPenztargepFajlSor> fajlBeolvasottSorai = new List<EAfaPenztargepFajlSor>();

            using (StreamReader streamReader = new StreamReader(fajlnev, Encoding.Default))
            using (CsvReader reader = new CsvReader(streamReader))
            {
                reader.Configuration.Delimiter = ";";
                reader.Configuration.RegisterClassMap<EAfaPenztargepFajlSorClassMap>();
                // InvariantCulture makes numbers parse the same on every machine regardless of
                // regional settings, with a point as the decimal separator.
                reader.Configuration.CultureInfo = CultureInfo.InvariantCulture;

                while (reader.Read())
                {
                    EAfaPenztargepFajlSor record = reader.GetRecord<EAfaPenztargepFajlSor>();
                    // Inclusive on both ends. Here a null bound makes the lifted comparison false,
                    // so the row is dropped.
                    if (record.KibocsatasDatuma >= tol && record.KibocsatasDatuma <= ig)
                    {
                        fajlBeolvasottSorai.Add(record);
                    }
                }
            }

            List<PenztargepAdat> penztargepAdatok = new List<PenztargepAdat>();

            foreach (EAfaPenztargepFajlSor fajlSor in fajlBeolvasottSorai)
            {
                penztargepAdatok.Add(PenztargepAdatLetrehozasa(fajlSor));
            }

            return penztargepAdatok;
        }

        /// <summary>
        /// Checks each AP number against the company's loaded PenztargepTorzsek. It returns (false,
        /// null) when all numbers are known, so callers must test the flag before using the list.
        /// </summary>
        private (bool VaneHiba, List<string> hibasApSzamok) ApSzamokEllenorzese(List<string> apSzamok)
        {
            List<string> hibasApSzamok = new List<string>();
            bool vanApSzamHiba = false;

            foreach (string apSzam in apSzamok)
            {
                if (!_ceg.PenztargepTorzsek.Any(x => x.ApSzam == apSzam))
                {
                    vanApSzamHiba = true;
                    hibasApSzamok.Add(apSzam);
                }
            }

            return vanApSzamHiba ? (true, hibasApSzamok) : (false, null);
        }

        /// <summary>
        /// Builds a grid item from one CSV row. The daily turnover is the sum of the A, B, C and E
        /// net and VAT amounts, rounded to whole units away from zero. Payment, BevetelAjt and
        /// correction fields start at 0, and the closing number is left null for the user to fill.
        /// </summary>
        private PenztargepAdat PenztargepAdatLetrehozasa(EAfaPenztargepFajlSor sor)
        {
            decimal napiForgalom =
                Math.Round(
                    sor.AGyujtoNettoFt + sor.AGyujtoAfaFt +
                    sor.BGyujtoNettoFt + sor.BGyujtoAfaFt +
                    sor.CGyujtoNettoFt + sor.CGyujtoAfaFt +
                    sor.EGyujtoNettoFt + sor.EGyujtoAfaFt,
                    MidpointRounding.AwayFromZero);

            decimal kerekitesKulonbozet =
                Segedprogramok.Kiszamol5FtraKerekitesKulonbozet(napiForgalom);

            decimal keszpenz = napiForgalom + kerekitesKulonbozet;

            // Each revenue field is rounded on its own, so their sum can differ from NapiForgalom
            // by one unit. A = 100.5 and B = 200.5 give Bevetel5 101 and Bevetel18 201 (302
            // together), while NapiForgalom is round(301.0) = 301.
            return new PenztargepAdat()
            {
                ApSzam = sor.ApSzam,
                ZarasSorszam = null,
                Datum = sor.KibocsatasDatuma,
                NapiForgalom = napiForgalom,
                Keszpenz = keszpenz,
                Bankkartya = 0,
                Utalvany = 0,
                Egyeb = 0,
                Kerekites = kerekitesKulonbozet,
                Bevetel5 =
                    Math.Round(
                        sor.AGyujtoNettoFt + sor.AGyujtoAfaFt,
                        MidpointRounding.AwayFromZero),
                Bevetel18 =
                    Math.Round(
                        sor.BGyujtoNettoFt + sor.BGyujtoAfaFt,
                        MidpointRounding.AwayFromZero),
                Bevetel27 =
                    Math.Round(
                        sor.CGyujtoNettoFt + sor.CGyujtoAfaFt,
                        MidpointRounding.AwayFromZero),
                BevetelAjt = 0,
                BevetelTam =
                    Math.Round(
                        sor.EGyujtoNettoFt + sor.EGyujtoAfaFt,
                        MidpointRounding.AwayFromZero),
                Korrekcio5 = 0,
                Korrekcio18 = 0,
                Korrekcio27 = 0,
                KorrekcioAjt = 0,
                KorrekcioTam = 0
            };
        }

        /// <summary>
        /// True when the AP number currently selected in the view was posted since the last
        /// successful load.
        /// </summary>
        private bool KivalasztottPenztargepAktualisMunkamenetbenFeladadva()
        {
            return _feladottPenztargepAPSzamok.Contains(_view.KivalasztottApSzam);
        }

        /// <summary>
        /// Posts the selected AP number through a chain of base-class steps, each of which stops
        /// the posting by returning true. It then asks the optional TAM question, generates the
        /// files and shows the result. The AP number is recorded as posted only when every step
        /// succeeds.
        /// </summary>
        public void Feladas()
        {
            try
            {
                if (FeladasCelKonyvtarEllenorzese())
                {
                    return;
                }

                // A repeat posting needs explicit confirmation; declining ends here before any
                // file is touched.
                if (KivalasztottPenztargepAktualisMunkamenetbenFeladadva() &&
                   !_dialogService.QuestionMsgBoxMegjelenitese("Az " + _view.KivalasztottApSzam + " AP számú pénztárgép az aktuális " +
                   "munkamenetben feladásra került! Folytatja a feladást?", true, false))
                {
                    return;
                }

                // The combo is filled only with numbers that passed ApSzamokEllenorzese, so a
                // match is expected; a null here would throw and end in the general catch.
                PenztargepTorzs penztargepTorzs = _ceg.PenztargepTorzsek.FirstOrDefault(x => x.ApSzam == _view.KivalasztottApSzam);

                if (NaplokEllenorzese(new List<string>() { penztargepTorzs.Naplo }))
                {
                    return;
                }

                // Runs only after the journal check has passed, and before the backup is made.
                if (FeladasiFajlokTorleseCegKonyvtarabol())
                {
                    return;
                }

                // The backup goes to the folder configured in the application settings.
                string konyvtarElerese = Settings.Default.BiztonsagiMentesHelye;

                if (Backup(konyvtarElerese))
                {
                    return;
                }

                bool kellTamTeteleknelAfaparameter = false;

                // The question is asked only when some item has a TAM amount and the company is
                // not flagged AlanyiMentes; otherwise TAM lines get empty VAT fields.
                if (TartalmazTargyiAdomentesTetelt() && !_ceg.AlanyiMentes)
                {
                    kellTamTeteleknelAfaparameter =
                        _dialogService.QuestionMsgBoxMegjelenitese("A tárgyi adómentes (TAM) tételeket áfa-paraméterrel szeretné feladni?", false, false);
                }

                // FeladasiFajlokGeneralasa fills both lists; only the header count is reported to
                // the user.
                List<NfElem> felnf = new List<NfElem>();
                List<NtElem> felnt = new List<NtElem>();
                _dialogService.WaitCursorBeallitasa();
                FeladasiFajlokGeneralasa(penztargepTorzs, kellTamTeteleknelAfaparameter, felnf, felnt);

                FeladasEredmenye feladasEredmenye = new FeladasEredmenye()
                {
                    FelnfDbfTetelekSzama = felnf.Count
                };

                FeladottTetelszamokMegjelenitese(feladasEredmenye);
                // Reached only after generation and display have succeeded, so a failed posting is
                // not remembered.
                _feladottPenztargepAPSzamok.Add(_view.KivalasztottApSzam);
            }
            catch (BackupErrorException hiba)
            {
                // Backup failures are reported without logging and without the file deletion done
                // in the general catch.
                _dialogService.ErrorMsgBoxMegjelenitese("Hiba lépett fel a mentés készítése során! " +
                    "A hiba további részletei: " + hiba.Message);
            }
            catch (Exception hiba)
            {
                _log.Error(hiba);
                // Logs the error, then shows the message through the base-class helper that also
                // deletes the posting files.
                HibauezenetMegjeleniteseEsFeladasiFajlokTorlese(hiba.Message);
            }
            finally
            {
                _dialogService.DefaultCursorBeallitasa();
            }
        }

        /// <summary>
        /// For each item of the bound list, builds one header record (felnf) and its ledger lines
        /// (felnt), all sharing one sequential document number. Both lists are then written through
        /// DbfGeneralo, and nothing is written if an item throws before the loop ends.
        /// </summary>
        private void FeladasiFajlokGeneralasa(PenztargepTorzs penztargepTorzs, bool kellTamTeteleknelAfaparameter, List<NfElem> felnf, List<NtElem> felnt)
        {
            // Document numbers restart at 1 on every call and go up by one per item.
            int bizonylatszam = 1;

            foreach (PenztargepAdat elem in _penztargepAdatok)
            {
                // Right-aligned to five characters, so 7 becomes "    7"; numbers beyond five
                // digits come out longer.
                string bizonylatszamFormazott = bizonylatszam.ToString().PadLeft(5);

                felnf.Add(new NfElem(penztargepTorzs.Naplo, bizonylatszamFormazott)
                {
                    Bizev = elem.Datum.Year.ToString().Substring(2, 2),
                    Honap = elem.Datum.ToString("MM"),
                    Bizdat = elem.Datum.ToString("dd"),
                    Bizszam = elem.ZarasSorszam.ToString(),
                    Szoveg = "Napi zárás " + _view.KivalasztottApSzam,
                    Teljdat = elem.Datum.Date
                });

                // The "T" line books the cash amount, Keszpenz, on the register's cash account;
                // every line below is a "K" line.
                felnt.Add(new NtElem(penztargepTorzs.Naplo, bizonylatszamFormazott, "T",
                    penztargepTorzs.PenztarFokszam, elem.Keszpenz) { Gyujto = penztargepTorzs.Gyujto });

                // Records whether any "K" line was added for this item.
                bool vanTetel = false;

                // The rounding difference is booked by its sign: a negative amount goes to the
                // loss account and a positive one to the gain account, keeping its sign. Zero adds
                // no line.
                if (elem.Kerekites < 0)
                {
                    vanTetel = true;
                    felnt.Add(new NtElem(penztargepTorzs.Naplo,
                              bizonylatszamFormazott, "K", penztargepTorzs.KerekitesVesztesegFokszam, elem.Kerekites)
                              { Gyujto = penztargepTorzs.Gyujto });
                }
                else if (elem.Kerekites > 0)
                {
                    vanTetel = true;
                    felnt.Add(new NtElem(penztargepTorzs.Naplo,
                             bizonylatszamFormazott, "K", penztargepTorzs.KerekitesNyeresegFokszam, elem.Kerekites)
                             { Gyujto = penztargepTorzs.Gyujto });
                }

                if (elem.Bankkartya != 0)
                {
                    vanTetel = true;
                    // Card, voucher and other payments are booked negated: Bankkartya 2000 gives a
                    // "K" line of -2000.
                    felnt.Add(new NtElem(penztargepTorzs.Naplo,
                             bizonylatszamFormazott, "K", penztargepTorzs.BankkartyaFokszam, -elem.Bankkartya)
                             { Gyujto = penztargepTorzs.Gyujto });
                }

                if (elem.Utalvany != 0)
                {
                    vanTetel = true;
                    felnt.Add(new NtElem(penztargepTorzs.Naplo,
                             bizonylatszamFormazott, "K", penztargepTorzs.UtalvanyFokszam, -elem.Utalvany)
                             { Gyujto = penztargepTorzs.Gyujto });
                }

                if (elem.Egyeb != 0)
                {
                    vanTetel = true;
                    felnt.Add(new NtElem(penztargepTorzs.Naplo,
                             bizonylatszamFormazott, "K", penztargepTorzs.EgyebFokszam, -elem.Egyeb)
                             { Gyujto = penztargepTorzs.Gyujto });
                }

                if (elem.Bevetel5 != 0)
                {
                    // Splits the gross amount into net and VAT. Net = round(gross / 1.05) and VAT
                    // = gross - net, so the two lines always add back to the gross; 1000 gives
                    // 952.38 → 952 and 48. The 1.18 and 1.27 blocks below follow the same scheme
                    // with their own accounts and codes.
                    decimal arbevetel5Osszege = Math.Round(elem.Bevetel5 / 1.05m, MidpointRounding.AwayFromZero);
                    decimal afaOsszege = elem.Bevetel5 - arbevetel5Osszege;

                    vanTetel = true;
                    felnt.Add(new NtElem(penztargepTorzs.Naplo,
                              bizonylatszamFormazott, "K", penztargepTorzs.Arbevetel5Fokszam, arbevetel5Osszege)
                              {
                                  Alapafa = "FA",
                                  Afakod = "05",
                                  Afagykod = "05",
                                  Gyujto = penztargepTorzs.Gyujto
                              });

                    felnt.Add(new NtElem(penztargepTorzs.Naplo,
                              bizonylatszamFormazott, "K", penztargepTorzs.Afa5Fokszam, afaOsszege)
                              {
                                  Alapafa = "FF",
                                  Afakod = "05",
                                  Afagykod = "05",
                                  Gyujto = penztargepTorzs.Gyujto
                              });
                }

                if (elem.Bevetel18 != 0)
                {
                    vanTetel = true;
                    decimal arbevetel18Osszege = Math.Round(elem.Bevetel18 / 1.18m, MidpointRounding.AwayFromZero);
                    decimal afaOsszege = elem.Bevetel18 - arbevetel18Osszege;

                    felnt.Add(new NtElem(penztargepTorzs.Naplo,
                              bizonylatszamFormazott, "K", penztargepTorzs.Arbevetel18Fokszam, arbevetel18Osszege)
                              {
                                  Alapafa = "FA",
                                  Afakod = "18",
                                  Afagykod = "06",
                                  Gyujto = penztargepTorzs.Gyujto
                              });

                    felnt.Add(new NtElem(penztargepTorzs.Naplo,
                              bizonylatszamFormazott, "K", penztargepTorzs.Afa18Fokszam, afaOsszege)
                              {
                                  Alapafa = "FF",
                                  Afakod = "18",
                                  Afagykod = "06",
                                  Gyujto = penztargepTorzs.Gyujto
                              });
                }

                if (elem.Bevetel27 != 0)
                {
                    vanTetel = true;
                    decimal arbevetel27Osszege = Math.Round(elem.Bevetel27 / 1.27m, MidpointRounding.AwayFromZero);
                    decimal afaOsszege = elem.Bevetel27 - arbevetel27Osszege;

                    felnt.Add(new NtElem(penztargepTorzs.Naplo,
                              bizonylatszamFormazott, "K", penztargepTorzs.Arbevetel27Fokszam, arbevetel27Osszege)
                              {                                  
                                  Alapafa = "FA",
                                  Afakod = "27",
                                  Afagykod = "07",
                                  Gyujto = penztargepTorzs.Gyujto
                              });

                    felnt.Add(new NtElem(penztargepTorzs.Naplo,
                              bizonylatszamFormazott, "K", penztargepTorzs.Afak27Fokszam, afaOsszege)
                              {
                                  Alapafa = "FF",
                                  Afakod = "27",
                                  Afagykod = "07",
                                  Gyujto = penztargepTorzs.Gyujto
                              });
                }

                // BevetelAjt is booked whole, with no VAT split and no VAT codes; KorrekcioAjt
                // below is handled the same way.
                if (elem.BevetelAjt != 0)
                {
                    vanTetel = true;
                    felnt.Add(new NtElem(penztargepTorzs.Naplo,
                              bizonylatszamFormazott, "K", penztargepTorzs.ArbevetelAjtFokszam, elem.BevetelAjt)
                              { Gyujto = penztargepTorzs.Gyujto });
                }

                // TAM amounts are booked whole. The "FA"/"ME"/"08" codes are set only when the
                // user chose VAT parameters in Feladas; otherwise the three fields are empty
                // strings.
                if (elem.BevetelTam != 0)
                {
                    vanTetel = true;
                    NtElem ntElem = new NtElem(penztargepTorzs.Naplo,
                          bizonylatszamFormazott, "K", penztargepTorzs.ArbevetelTamFokszam, elem.BevetelTam)
                    { Gyujto = penztargepTorzs.Gyujto };
                    ntElem.Alapafa = kellTamTeteleknelAfaparameter ? "FA" : string.Empty;
                    ntElem.Afakod = kellTamTeteleknelAfaparameter ? "ME" : string.Empty;
                    ntElem.Afagykod = kellTamTeteleknelAfaparameter ? "08" : string.Empty;
                    felnt.Add(ntElem);
                }

                // Corrections use the same net/VAT split, accounts and codes as the matching
                // revenue block: Korrekcio5 = -105 gives -100 net and -5 VAT.
                if (elem.Korrekcio5 != 0)
                {
                    vanTetel = true;

                    decimal osszeg5 = Math.Round(elem.Korrekcio5 / 1.05m, MidpointRounding.AwayFromZero);
                    decimal osszeg5Afa = elem.Korrekcio5 - osszeg5;

                    felnt.Add(new NtElem(penztargepTorzs.Naplo, bizonylatszamFormazott, "K",
                              penztargepTorzs.Arbevetel5Fokszam, osszeg5)
                              {
                                  Alapafa = "FA",
                                  Afakod = "05",
                                  Afagykod = "05",
                                  Gyujto = penztargepTorzs.Gyujto
                              });

                    felnt.Add(new NtElem(penztargepTorzs.Naplo, bizonylatszamFormazott, "K",
                              penztargepTorzs.Afa5Fokszam, osszeg5Afa)
                              {
                                  Alapafa = "FF",
                                  Afakod = "05",
                                  Afagykod = "05",
                                  Gyujto = penztargepTorzs.Gyujto
                              });
                }

                if (elem.Korrekcio18 != 0)
                {
                    vanTetel = true;

                    decimal osszeg18 = Math.Round(elem.Korrekcio18 / 1.18m, MidpointRounding.AwayFromZero);
                    decimal osszeg18Afa = elem.Korrekcio18 - osszeg18;

                    felnt.Add(new NtElem(penztargepTorzs.Naplo, bizonylatszamFormazott, "K",
                              penztargepTorzs.Arbevetel18Fokszam, osszeg18)
                              {
                                  Alapafa = "FA",
                                  Afakod = "18",
                                  Afagykod = "06",
                                  Gyujto = penztargepTorzs.Gyujto
                              });

                    felnt.Add(new NtElem(penztargepTorzs.Naplo, bizonylatszamFormazott, "K",
                              penztargepTorzs.Afa18Fokszam, osszeg18Afa)
                              {
                                  Alapafa = "FF",
                                  Afakod = "18",
                                  Afagykod = "06",
                                  Gyujto = penztargepTorzs.Gyujto
                              });
                }

                if (elem.Korrekcio27 != 0)
                {
                    vanTetel = true;

                    decimal osszeg27 = Math.Round(elem.Korrekcio27 / 1.27m, MidpointRounding.AwayFromZero);
                    decimal osszeg27Afa = elem.Korrekcio27 - osszeg27;

                    felnt.Add(new NtElem(penztargepTorzs.Naplo, bizonylatszamFormazott, "K",
                              penztargepTorzs.Arbevetel27Fokszam, osszeg27)
                              {
                                  Alapafa = "FA",
                                  Afakod = "27",
                                  Afagykod = "07",
                                  Gyujto = penztargepTorzs.Gyujto
                              });

                    felnt.Add(new NtElem(penztargepTorzs.Naplo, bizonylatszamFormazott, "K",
                              penztargepTorzs.Afak27Fokszam, osszeg27Afa)
                              {
                                  Alapafa = "FF",
                                  Afakod = "27",
                                  Afagykod = "07",
                                  Gyujto = penztargepTorzs.Gyujto
                              });
                }

                if (elem.KorrekcioAjt != 0)
                {
                    vanTetel = true;

                    felnt.Add(new NtElem(penztargepTorzs.Naplo, bizonylatszamFormazott, "K",
                              penztargepTorzs.ArbevetelAjtFokszam, elem.KorrekcioAjt)
                              { Gyujto = penztargepTorzs.Gyujto });
                }

                if (elem.KorrekcioTam != 0)
                {
                    vanTetel = true;
                    NtElem ntElem = new NtElem(penztargepTorzs.Naplo, bizonylatszamFormazott, "K",
                               penztargepTorzs.ArbevetelTamFokszam, elem.KorrekcioTam)
                    { Gyujto = penztargepTorzs.Gyujto };
                    ntElem.Alapafa = kellTamTeteleknelAfaparameter ? "FA" : string.Empty;
                    ntElem.Afakod = kellTamTeteleknelAfaparameter ? "ME" : string.Empty;
                    ntElem.Afagykod = kellTamTeteleknelAfaparameter ? "08" : string.Empty;
                    felnt.Add(ntElem);
                }

                // An item with no "K" line still gets one zero-amount line on the rounding gain
                // account, so every document has at least one "K" line beside its "T" line.
                if (!vanTetel)
                {
                    felnt.Add(new NtElem(penztargepTorzs.Naplo,
                          bizonylatszamFormazott, "K", penztargepTorzs.KerekitesNyeresegFokszam, 0)
                    { Gyujto = penztargepTorzs.Gyujto });
                }

                bizonylatszam++;
            }

            // The generator is chosen by the company's Konyveloprogram; the header file is written
            // first, then the line file, both to the company's accounting data path.
            DbfGeneralo generalo = new DbfGeneralo(_ceg.Konyveloprogram);
            generalo.GeneralFelnfDbfFajl(_ceg.KonyvelesiAllomanyEleresiUtvonala, felnf);
            generalo.GeneralFelntDbFajl(_ceg.KonyvelesiAllomanyEleresiUtvonala, felnt);
        }

        /// <summary>
        /// Sets the bound list's filter to the chosen AP number, then tells the user if that number
        /// was already posted since the last load. The notice checks the view's current selection,
        /// not the argument.
        /// </summary>
        public void Szures(string apSzam)
        {
            _penztargepAdatok.Filter = x => x.ApSzam == apSzam;

            if (KivalasztottPenztargepAktualisMunkamenetbenFeladadva())
            {
                _dialogService.InformationMsgBoxMegjelenitese("Az " + _view.KivalasztottApSzam + " AP számú pénztárgép " +
                    "az aktuális munkamenetben feladásra került!");
            }
        }

        /// <summary>
        /// Numbers the remaining items consecutively from the first item's closing number, in index
        /// order: a first item of 120 gives 121, 122 and so on. First() throws on an empty list,
        /// and the catch shows that as a message; the null checks cover a missing first item or
        /// closing number.
        /// </summary>
        public void ZarasSorszamokFeltoltse()
        {
            try
            {
                PenztargepAdat elsoElem =  _penztargepAdatok.First();      

                if (elsoElem == null || elsoElem.ZarasSorszam == null)
                {
                    _dialogService.WarningMsgBoxMegjelenitese("Adja meg az első sorban a zárás sorszámát!");
                    return;
                }

                double kovetkezoZarasSorszam = elsoElem.ZarasSorszam.Value;

                for (int i = 1; i < _penztargepAdatok.Count; i++)
                {
                    PenztargepAdat elem = _penztargepAdatok[i];
                    kovetkezoZarasSorszam++;
                    elem.ZarasSorszam = kovetkezoZarasSorszam;
                }

                _view.DgvPenztargepAdatokFrissitese();
            }
            catch (Exception hiba)
            {
                _dialogService.ErrorMsgBoxMegjelenitese(hiba.Message);
            }
        }

        /// <summary>
        /// Returns true at the first item with a nonzero BevetelTam or KorrekcioTam; an empty list
        /// returns false.
        /// </summary>
        private bool TartalmazTargyiAdomentesTetelt()
        {
            foreach (PenztargepAdat penztargepAdat in _penztargepAdatok)
            {
                if (penztargepAdat.BevetelTam != 0 || penztargepAdat.KorrekcioTam != 0)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
