/*
 * Runs the bank statement import dialog. It first tags each format radio button with a
 * BankImportTipus, then reads the chosen files into BankiTetel items and loads the company's
 * accounting DBF data. ImportEsAdatatvetel runs Import and then Adatatvetel. Only when both
 * succeed does ImportalasEvent deliver the items, the loaded data and the chosen format, after
 * which the view closes; otherwise the event reports failure with no payload. The four services
 * are property-injected and used without null checks, so they must be assigned before an import
 * runs. The two result fields carry data between the steps so the event can hand them over
 * together.
 */
using Konverter.Bank.Models;
using Konverter.Bank.Services.Interfaces;
using Konverter.Bank.Views.Interfaces;
using Konverter.Core.Services.Interfaces;
using Konverter.Data;
using Konverter.Data.Entities;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CsvHelper;

namespace Konverter.Bank.Presenters
{
    public class BankiTetelekBeolvasasaPresenter
    {
        private readonly IBankiTetelekBeolvasasaView _view;
        private readonly Ceg _ceg;

        /// <summary>
        /// Setter-only injection: callers assign these after construction and cannot read them
        /// back.
        /// </summary>
        public IProgramInfoService ProgramInfoService { private get; set; }
        public IDialogService DialogService { private get; set; }
        public IDbfReaderService DbfReaderService { private get; set; }
        public IBankImportService BankImportService { private get; set; }

        /// <summary>
        /// Filled by Adatatvetel and replaced on every run; together with bankiTetelek it forms the
        /// payload of a successful ImportalasEvent.
        /// </summary>
        private AdatatvetelEredmenye _adatatvetelEredmenye;

        /// <summary>
        /// Filled by Import; its order and BeolvasasUtaniIndex values are passed on unchanged to
        /// the event.
        /// </summary>
        private List<BankiTetel> bankiTetelek;

        private static readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// On failure only sikeres=false is passed and the optional arguments stay null, so
        /// handlers must check sikeres before using the others.
        /// </summary>
        public delegate void ImportalasEventHander(bool sikeres, List<BankiTetel> bankiTetelek = null, AdatatvetelEredmenye adatatvetelEredmenye = null, BankImportFormatum? bankImportFormatum = null);

        public event ImportalasEventHander ImportalasEvent;

        /// <summary>
        /// Assigning _view.Presenter lets the view route its button actions to this instance.
        /// </summary>
        public BankiTetelekBeolvasasaPresenter(IBankiTetelekBeolvasasaView view, Ceg ceg)
        {
            _view = view;
            _ceg = ceg;
            _view.Presenter = this;
        }

        /// <summary>
        /// Each tag pairs an import format with a file extension, an information page address that
        /// InfoMegnyitasa later opens, and a TetelSorrend value. Formats differ in that value: for
        /// example, KHEbankXls alone gets TranzakcioDatumaSzerintiSorrendNapiSorrendMegforditva,
        /// and a few others get FajlbanSzereploSorrendMegforditva.
        /// </summary>
        public void ViewInicializalasa()
        {
            _view.BarionRbtnTag = new BankImportTipus(BankImportFormatum.BarionCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=barion&formatumid=csv",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);

            _view.BinxCsvRbtnTag = new BankImportTipus(BankImportFormatum.BinXCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=binx&formatumid=csv",
                TetelSorrend.FajlbanSzereploSorrend);
            _view.CibXlsRbtnTag = new BankImportTipus(BankImportFormatum.CibXls,
                "xls",
                "https://elvito.hu/konverter-banki-formatumok?bankid=cib&formatumid=xls",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.CibBusinessOnlineCsvRbtnTag = new BankImportTipus(BankImportFormatum.CibBusinessOnlineCsv, "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=cib&formatumid=bonlinecsv",
                TetelSorrend.FajlbanSzereploSorrend);
            _view.RbtnCibBusinessTerminalXlsTag = new BankImportTipus(BankImportFormatum.CibBusinessTerminalXls,
                "xls",
                "https://elvito.hu/konverter-banki-formatumok?bankid=cib&formatumid=bterminalxls",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.CibInternetbankXlsRbtnTag = new BankImportTipus(BankImportFormatum.CibInternetBankXls,
                "xls",
                "https://elvito.hu/konverter-banki-formatumok?bankid=cib&formatumid=internetxls",
                TetelSorrend.FajlbanSzereploSorrendMegforditva);
            _view.Erste1RbtnTag = new BankImportTipus(BankImportFormatum.Erste1Csv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=erste&formatumid=csv",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            // Erste2Csv and MKBStm override Karakterkodolas with the platform's default encoding;
            // every other tag keeps whatever BankImportTipus sets itself.
            _view.Erste2RbtnTag = new BankImportTipus(BankImportFormatum.Erste2Csv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=erste&formatumid=netbankcsv",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend)
            {
                Karakterkodolas = Encoding.Default
            };
            _view.ErsteGeorgeRbtnTag = new BankImportTipus(BankImportFormatum.ErsteGeorgeCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=erste&formatumid=georgecsv",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.GranitBankXmlRbtnTag = new BankImportTipus(BankImportFormatum.GranitBankXml,
                "xml",
                "https://elvito.hu/konverter-banki-formatumok?bankid=granit&formatumid=xml",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.KhXlsRbtnTag = new BankImportTipus(BankImportFormatum.KHEbankXls,
                "xls",
                "https://elvito.hu/konverter-banki-formatumok?bankid=kh&formatumid=xls",
                TetelSorrend.TranzakcioDatumaSzerintiSorrendNapiSorrendMegforditva);
            _view.KhElectraRbtnTag = new BankImportTipus(BankImportFormatum.KHElectraCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=kh&formatumid=csv",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.KhWebElectraCsvRbtnCsvTag = new BankImportTipus(BankImportFormatum.KhWebElectraCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=kh&formatumid=webelectracsv",
                TetelSorrend.FajlbanSzereploSorrendMegforditva);
            _view.KinizsiBankRbtnTag = new BankImportTipus(BankImportFormatum.KinizsiBankCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=kinizsi&formatumid=csv",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.MagnetXlsRbtnTag = new BankImportTipus(BankImportFormatum.MagnetBankXls,
                "xls",
                "https://elvito.hu/konverter-banki-formatumok?bankid=magnet&formatumid=xls",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.MagyarAllamkincstarCsvRbtnTag = new BankImportTipus(BankImportFormatum.MagyarAllamkincstarCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=magyar_allamkincstar&formatumid=csv",
                TetelSorrend.FajlbanSzereploSorrend);
            _view.BudapestBankTerminalCsvRbtnTag = new BankImportTipus(BankImportFormatum.BudapestBankTerminalCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=mbh&formatumid=budapesttermcsv",
                TetelSorrend.FajlbanSzereploSorrend);
            _view.MkbCsvRbtnTag = new BankImportTipus(BankImportFormatum.MKBCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=mbh&formatumid=mkbcsv",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.MkbStmRbtnTag = new BankImportTipus(BankImportFormatum.MKBStm,
                "STM",
                "https://elvito.hu/konverter-banki-formatumok?bankid=mbh&formatumid=mkbstm",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend)
            {
                Karakterkodolas = Encoding.Default
            };
            _view.BudapestBankCsvRbtnTag = new BankImportTipus(BankImportFormatum.BudapestBankCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=mbh&formatumid=budapestcsv",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.TakarekbankStmRbtnTag = new BankImportTipus(BankImportFormatum.TakarekbankNetbankStm,
                "STM",
                "https://elvito.hu/konverter-banki-formatumok?bankid=mbh&formatumid=takarekstm",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.OberbankStaRbtnTag = new BankImportTipus(BankImportFormatum.OberBankSta,
                "STA",
                "https://elvito.hu/konverter-banki-formatumok?bankid=ober&formatumid=sta",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.OszfCsvRbtnTag = new BankImportTipus(BankImportFormatum.OFSZCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=ofsz&formatumid=csv",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.OtpXlsRbtnTag = new BankImportTipus(BankImportFormatum.OTPElectraXls,
                "xls",
                "https://elvito.hu/konverter-banki-formatumok?bankid=otp&formatumid=xls",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.OtpInternetBankXlsxRbtnTag = new BankImportTipus(BankImportFormatum.OTPInternetBankXlsx,
                "xlsx",
                "https://elvito.hu/konverter-banki-formatumok?bankid=otp&formatumid=internetbankxlsx",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.OtpCsvRbtmTag = new BankImportTipus(BankImportFormatum.OTPDirektCsv,
                "xml",
                "https://elvito.hu/konverter-banki-formatumok?bankid=otp&formatumid=csv",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.PolgariBankXmlRbtnTag = new BankImportTipus(BankImportFormatum.PolgariBankXml,
                "xml",
                "https://elvito.hu/konverter-banki-formatumok?bankid=polgari&formatumid=xml",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.RaiffeisenCsvRbtnTag = new BankImportTipus(BankImportFormatum.RaiffeisenCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=raiffeisen&formatumid=csv",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.RaiffeisenMyRaiffeisenRbtmCsv = new BankImportTipus(BankImportFormatum.RaiffeisenMyRaiffeisenCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=raiffeisen&formatumid=myraiffeisencsv",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.RaiffeisenElectraXmlRbtnTag = new BankImportTipus(BankImportFormatum.RaiffeisenElectraXml,
                "xml",
                "https://elvito.hu/konverter-banki-formatumok?bankid=raiffeisen&formatumid=xml",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.TransferwiseRbtnTag = new BankImportTipus(BankImportFormatum.TransferwiseCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=transferwise&formatumid=csv",
                TetelSorrend.FajlbanSzereploSorrend);
            _view.UniCreditCamRbtnTag = new BankImportTipus(BankImportFormatum.UnicreditCam,
                "CAM",
                "https://elvito.hu/konverter-banki-formatumok?bankid=unicredit&formatumid=cam",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.UniCreditSpectraNetCsvRbtnTag = new BankImportTipus(BankImportFormatum.UnicreditSpectranetCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=unicredit&formatumid=csv",
                TetelSorrend.TranzakcioDatumaSzerintiSorrend);
            _view.RevolutCsvRdoRbtnTag = new BankImportTipus(BankImportFormatum.RevolutCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=revolut&formatumid=csv",
                TetelSorrend.FajlbanSzereploSorrendMegforditva);
            _view.IBanFirstCsvRbtnTag = new BankImportTipus(BankImportFormatum.IBanFirstCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=ibanfirst&formatumid=csv",
                TetelSorrend.FajlbanSzereploSorrend);
               _view.PayPalCsvRbtnTag = new BankImportTipus(BankImportFormatum.PayPalCsv,
                "csv",
                "https://elvito.hu/konverter-banki-formatumok?bankid=paypal&formatumid=csv",
                TetelSorrend.FajlbanSzereploSorrend);

            // Restores the format and text-building mode that Import saved on the company after
            // the last non-empty import, so the dialog opens on the previous choice.
            _view.UtoljaraHasznaltBankImportTipusBeallitasa(_ceg.UtoljaraHasznaltBankImport);
            _view.UtoljaraHasznaltSzovegKepzesModBeallitasa(_ceg.UtoljaraHasznaltSzovegKepzesMod);
        }

        public void ViewMegjelenitese()
        {
            _view.Show();
        }

        /// <summary>
        /// Adatatvetel runs only when Import returns true, and either step failing sends
        /// ImportalasEvent(false). Both steps catch their own exceptions, so the finally mainly
        /// covers errors raised by event handlers or by closing the view.
        /// </summary>
        public void ImportEsAdatatvetel()
        {
            try
            {
                DialogService.WaitCursorBeallitasa();
                if (Import())
                    if (Adatatvetel())
                    {
                        BankImportFormatum? formatum = _view.KivalasztottBankImportTipus.ImportFormatum;
                        // The event fires before _view.Close(), so handlers run while the dialog
                        // is still open.
                        ImportalasEvent?.Invoke(true, bankiTetelek, _adatatvetelEredmenye, formatum);
                        _view.Close();
                    }
                    else ImportalasEvent?.Invoke(false);
                else
                    ImportalasEvent?.Invoke(false);
            }
            finally
            {
                DialogService.DefaultCursorBeallitasa();
            }
        }

        /// <summary>
        /// Returns true only when the importer produced at least one item. Every failure path shows
        /// a message box and returns false, and no exception leaves the method.
        /// </summary>
        private bool Import()
        {
            try
            {
                if (_view.KivalasztottFajlok.Count == 0)
                {
                    DialogService.ErrorMsgBoxMegjelenitese("Nem választott ki egy importálandó fájlt sem!");
                    return false;
                }

                // Checks that the selected files exist before any importer is built.
                if (!BankImportService.FajlokEllenorzese(_view.KivalasztottFajlok))
                {
                    DialogService.ErrorMsgBoxMegjelenitese("Egy vagy több fájl nem található!");
                    return false;
                }
                DialogService.WaitCursorBeallitasa();

                // The importer is chosen from the company's Konyveloprogram and the selected
                // format, and it receives the files and the date range from the two date pickers.
                var importer = BankImportService.ImporterLetrehozasa(_ceg.Konyveloprogram, _view.KivalasztottBankImportTipus, _view.KivalasztottFajlok, _view.TolDtpValue, _view.IgDtpValue);
                // Both settings are assigned before BeolvasImportFajl and Importal run, so they
                // are in place when the file is read.
                importer.TetelSorrend = _view.TetelSorrend;
                importer.SzovegmezoKepzesmod = _view.KivalasztottSzovegKepzesMod;
                importer.BeolvasImportFajl();

                // Only for importers that handle several account numbers and found at least one:
                // the user picks one in the view, and the choice is stored on the importer before
                // Importal runs.
                if (importer.TobbBankszamlaszamKezeles && importer.Bankszamlaszamok().Count > 0)
                    importer.KivalasztottBankszamlaszam = _view.BankszamlaszamKivalasztasa(importer.Bankszamlaszamok());

                bankiTetelek = importer.Importal();
                // Numbers the items 1, 2, 3 and so on in the order Importal returned them. The
                // lambda captures i and increments it after each assignment, so four items get 1
                // to 4.
                int i = 1;
                bankiTetelek.ForEach(bt => bt.BeolvasasUtaniIndex = i++);

                DialogService.DefaultCursorBeallitasa();

                // An empty result skips the summary and shows a warning, then falls through to the
                // final return false.
                if (bankiTetelek.Count != 0)
                {
                    // Counts items flagged NemKerulFeladasba. For example, with 12 items of which
                    // 2 are flagged, the message reports 12 rows read and 2 skipped, and a warning
                    // box is shown instead of an information box.
                    var feldolgozandoTetelrDarabja = bankiTetelek.Count(b => b.NemKerulFeladasba);

                    string uzenet = $"Az importfájlból {bankiTetelek.Count} darab sor beolvasása történt meg.";
                    uzenet += feldolgozandoTetelrDarabja > 0 ? $"\nAz importált fájl tartalmaz {feldolgozandoTetelrDarabja} db tételt, amelyhez nincs könyvelési dátum rendelve. Ezeket a program kihagyásra jelöli, valamint szürke színnel emeli ki." : string.Empty;
                    // The note about the item limit is added only when
                    // ProgramInfoService.KorlatozottMod is true.
                    uzenet += ProgramInfoService.KorlatozottMod ? "\nFREE és STANDARD verzióban 5 db tétel olvasható be. Korlátlan számú banki tétel feldolgozásához váltson PLUS vagy MAX verzióra!" : string.Empty;
                    uzenet += "\n\nA könyvelésből adatátvétel történik. Ha még nem tette meg, akkor lépjen ki az állományból!";

                    if (feldolgozandoTetelrDarabja > 0)
                        DialogService.WarningMsgBoxMegjelenitese(uzenet);
                    else
                        DialogService.InformationMsgBoxMegjelenitese(uzenet);

                    // Last-used choices are stored only after a non-empty import. They are saved
                    // through KonverterDbContext.GetDb(), which must be tracking _ceg for the
                    // change to be written.
                    _ceg.UtoljaraHasznaltBankImport = _view.KivalasztottBankImportTipus.ImportFormatum;
                    _ceg.UtoljaraHasznaltSzovegKepzesMod = _view.KivalasztottSzovegKepzesMod;
                    KonverterDbContext.GetDb().SaveChanges();

                    return true;
                }
                else
                    DialogService.WarningMsgBoxMegjelenitese("A fájl a megadott időintervallumban nem tartalmaz egy Ft-os banki tételt sem!");
            }
            catch (CsvHelper.MissingFieldException e)
            {
                _log.Error(e);
                DialogService.ErrorMsgBoxMegjelenitese("Kérem, ellenőrizze, hogy a kiválasztott bank import típusnak megfelelő fájl választott ki!");
                return false;
            }
            catch (Exception e)
            {
                _log.Error(e);
                DialogService.ErrorMsgBoxMegjelenitese("Hiba lépett fel az importálása során. Ellenőrizze, hogy a kiválasztott banki típusnak megfelelő fájlt próbál beolvasni! A hiba további részletei: " + e.Message);
                return false;
            }
            finally
            {
                DialogService.DefaultCursorBeallitasa();
            }
            // Reached only after the empty-result warning, since every other path returns earlier.
            return false;
        }

        /// <summary>
        /// Reads the Fokszam, Gyujto, Vevo and Szall DBF records from the company's accounting path
        /// into a new result object. The invoice lists are read only when
        /// PenzugyiTeljesitesekFeladasa is set; otherwise those properties keep their default
        /// values.
        /// </summary>
        private bool Adatatvetel()
        {
            try
            {
                var konyvelesiUtvonal = _ceg.KonyvelesiAllomanyEleresiUtvonala;

                _adatatvetelEredmenye = new AdatatvetelEredmenye
                {
                    FokszamDbfRekordok = DbfReaderService.FokszamDbfBeolvasasa(konyvelesiUtvonal),
                    GyujtoDbfRekordok = DbfReaderService.GyujtoDbfBeolvasasa(konyvelesiUtvonal),
                    VevoDbfRekordok = DbfReaderService.VevoDbfBeolvasasa(konyvelesiUtvonal),
                    SzallDbfRekordok = DbfReaderService.SzallDbfBeolvasasa(konyvelesiUtvonal)
                };

                if (_ceg.PenzugyiTeljesitesekFeladasa)
                {
                    var kimenoSzamlaDatok = DbfReaderService.ForintosKimenoSzamlakBeolvasasaPenzugyiTeljesitesekkel(konyvelesiUtvonal);
                    var bejovoSzamlaDatok = DbfReaderService.ForintosBejovoSzamlakBeolvasasaPenzugyiTeljesitesekkel(konyvelesiUtvonal);
                    // true is passed when converting the kimeno list and false for the bejovo
                    // list.
                    _adatatvetelEredmenye.NyitottKimenoSzamlak = BankImportService.AtalakitSzamlaListTipusra(kimenoSzamlaDatok, true);
                    _adatatvetelEredmenye.NyitottBejovoSzamlak = BankImportService.AtalakitSzamlaListTipusra(bejovoSzamlaDatok, false);
                }

                return true;
            }
            catch (Exception e)
            {
                _log.Error(e);
                DialogService.ErrorMsgBoxMegjelenitese("Hiba lépett fel az adatátvétel során! A hiba további részletei: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Opens the selected format's Link with Process.Start, which hands the address to the
        /// system's default handler. Failures are only logged, so the user sees nothing if it does
        /// not open.
        /// </summary>
        public void InfoMegnyitasa()
        {
            try
            {
                if (_view.KivalasztottBankImportTipus != null)
                    System.Diagnostics.Process.Start(_view.KivalasztottBankImportTipus.Link);
            }
            catch (Exception e)
            {
                _log.Error(e);
            }
        }
    }
}
