/*
 * Runs the bank-item processing window. An import presenter supplies the bank items, the ledger,
 * collector and partner DBF records, and the open invoices, and this presenter keeps them in
 * fields that the other methods share. The items sit in one binding list bound to the view, and
 * their Filter is rebuilt by Szures. When the selected row changes, BankiTetelKivalasztasa starts
 * a view timer, and ViewFrissitese later recomputes invoice match degrees and refills the invoice
 * panels. Lookup dialogs, invoice settlements and the counter-account lines write straight into
 * the selected item. Feladas checks the items before opening the posting form, and nothing but the
 * import works until BankiTetelImportalasEvent reports success.
 */
using Konverter.Bank.CsvClassMaps;
using Konverter.Bank.Models;
using Konverter.Bank.Services;
using Konverter.Bank.Services.Interfaces;
using Konverter.Bank.Views.Interfaces;
using Konverter.Core;
using Konverter.Core.Dtos;
using Konverter.Core.Enums;
using Konverter.Core.Models.Dbf;
using Konverter.Core.Presenters;
using Konverter.Core.Services;
using Konverter.Core.Services.Interfaces;
using Konverter.Data;
using Konverter.Data.Entities;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Konverter.Bank.Presenters
{
    /// <summary>
    /// Binds itself to the view by assigning view.Presenter in its constructor, so the view's event
    /// handlers call back into the public methods of this class.
    /// </summary>
    public class BankFeldolgozasPresenter
    {
        /// <summary>
        /// Logger named after this class; every catch block here writes the exception to it before
        /// showing a message box.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IBankFeldolgozasView _view;
        private readonly Ceg _ceg;
        /// <summary>
        /// This single list instance is bound to the view in the constructor and again in ViewLoad.
        /// It is only cleared and refilled, never replaced, so the grid's binding stays valid
        /// across imports. Its Filter property decides which rows the grid shows.
        /// </summary>
        private readonly ExtendedBindingList<BankiTetel> _bankiTetelek;
        /// <summary>
        /// Becomes true only after a successful import. TorzsadatValasztoViewMegjelenitese and
        /// BankiTetelKivalasztasa do nothing while it is false.
        /// </summary>
        private bool _adatokKonyvelesbolAtveve;

        /// <summary>
        /// Composite format string with one placeholder for the exception message; ViewFrissitese
        /// fills it with String.Format.
        /// </summary>
        private readonly string hibaUzenetTemplate;

        /// <summary>
        /// Kimenő számlák
        /// </summary>
        private readonly List<Szamla> _kimenoSzamlak;

        /// <summary>
        /// Bejövő számlák
        /// </summary>
        private readonly List<Szamla> _bejovoSzamlak;

        /// <summary>
        /// The four DBF record lists are null before the first successful import and after a failed
        /// one. They are converted to a fresh DataTable each time a lookup dialog opens or Feladas
        /// checks ledger numbers and collectors.
        /// </summary>
        private List<FokszamDbfRekord> _fokszamDbfRekordok;
        private List<GyujtoDbfRekord> _gyujtoDbfRekordok;
        /// <summary>
        /// Partner lookups use this list when the selected item's PartnerTipus is V and
        /// _szallDbfRekordok for any other type.
        /// </summary>
        private List<PartnerDbfRekord> _vevoDbfRekordok;
        private List<PartnerDbfRekord> _szallDbfRekordok;

        /// <summary>
        /// Injected services, kept for the presenter's lifetime; none are replaced after
        /// construction.
        /// </summary>
        private readonly IFajlService _fajlService;
        private readonly IDialogService _dialogService;
        private readonly IBankiTetelExportService _exportService;
        private readonly IBankFeldolgozasService _bankFeldolgozasService;
        private readonly IDbfReaderService _dbfReaderService;
        private readonly ISettingsService _settingsService;
        private readonly ISegedprogramokService _segedprogramokService;
        private readonly IBankAdatszolgaltatasService _bankAdatszolgaltatasService;
        private readonly IProgramInfoService _programInfoService;


        /// <summary>
        /// Stores the dependencies, then registers itself as the view's presenter and binds the
        /// empty item list. The invoice lists are created here once and never reassigned, which
        /// lets other presenters hold references to them.
        /// </summary>
        public BankFeldolgozasPresenter(IBankFeldolgozasView view,
                                        Ceg ceg,
                                        IFajlService fajlService,
                                        IDialogService dialogService,
                                        IBankiTetelExportService exportService,
                                        IBankFeldolgozasService bankFeldolgozasService,
                                        IDbfReaderService dbfReaderService,
                                        ISettingsService settingsService,
                                        ISegedprogramokService segedprogramokService,
                                        IBankAdatszolgaltatasService bankAdatszolgaltatasService,
                                        IProgramInfoService programInfoService)
        {
            _view = view;
            _ceg = ceg;

            _fajlService = fajlService;
            _dialogService = dialogService;
            _exportService = exportService;
            _bankFeldolgozasService = bankFeldolgozasService;
            _dbfReaderService = dbfReaderService;
            _settingsService = settingsService;
            _segedprogramokService = segedprogramokService;
            _bankAdatszolgaltatasService = bankAdatszolgaltatasService;
            _programInfoService = programInfoService;

            // Gives the view its back reference before any data is bound, so events raised during
            // binding already reach this presenter.
            view.Presenter = this;

            _bankiTetelek = new ExtendedBindingList<BankiTetel>();
            view.BankiTetelekDataSource = _bankiTetelek;
            hibaUzenetTemplate = "Hiba lépett fel a program működése során! A hiba további részletei: {0}";
            _kimenoSzamlak = new List<Szamla>();
            _bejovoSzamlak = new List<Szamla>();
        }

        /// <summary>
        /// The setter is public and the getter private, so other code can assign the context but
        /// only this class can read it.
        /// </summary>
        public KonverterDbContext DbContext { private get; set; }

        /// <summary>
        /// Assigned from outside; it is passed to every EgyezesMertekenekBeallitasa call, to the
        /// automatic fill presenter and to the settings presenter that edits it.
        /// </summary>
        public EgyezesVizsgalatBeallitas EgyezesVizsgalatBeallitas { private get; set; }

        /// <summary>
        /// Exposes the same bound list instance as _bankiTetelek, not a copy.
        /// </summary>
        public ExtendedBindingList<BankiTetel> BankiTetelek => _bankiTetelek;

        public bool PenzugyiTeljesitesekFeladasa { get; set; }

        /// <summary>
        /// Public wrapper over the field, so the view can read or set the import state that gates
        /// lookups and selection refresh.
        /// </summary>
        public bool AdatokKonyvelesbolAtveve
        {
            get => _adatokKonyvelesbolAtveve;
            set => _adatokKonyvelesbolAtveve = value;
        }

        /// <summary>
        /// Null until a successful import, which sets it from the event's format argument.
        /// </summary>
        public BankImportFormatum? BankImportTipus { get; set; }

        /// <summary>
        /// The limits depend on whether the company is flagged as either Ujegyke or Ujegysz user:
        /// such companies get text 25 and collector 6 with upper-case collectors, all others 40 and
        /// 8. The settlement module is switched off first and switched back on only when the
        /// company flag is set, the privacy notice is accepted and the trial period has not run
        /// out. With an expired trial the module stays off here, and ViewShown then runs the online
        /// subscription check.
        /// </summary>
        public void ViewLoad() // A banki feldolgozás főablakának Load eseménye
        {
            try
            {
                bool ujEgyetlenCeg = _ceg.UjegykeFelhasznalo || _ceg.UjegyszFelhasznalo;
                _view.ColSzovegMaxInputLength = ujEgyetlenCeg ? 25 : 40;
                _view.ColGyujtokMaxInputhLength = ujEgyetlenCeg ? 6 : 8;
                _view.NagybetusGyujto = ujEgyetlenCeg;

                _view.BankiTetelekDataSource = _bankiTetelek;

                _view.Export1TsmiEnabled = true;

                _view.OszlopSzelessegekBeallitasa();

                // Disabling first means any path below that does not explicitly enable the module
                // leaves it off.
                PenzugyiTeljesitesModulLetiltasa();

                if (_ceg.PenzugyiTeljesitesekFeladasa)
                {
                    if (_settingsService.AdatvedelmiTajekoztatoElfogadva)
                    {
                        if (!_segedprogramokService.PenzugyiTeljesitesFunkcioTesztIdoszakLejart(DateTime.Now))
                        {
                            PenzugyiTeljesitesModulEngedelyezese();
                        }
                    }
                    else
                    {
                        // Reached when the company wants settlements but the privacy notice is not
                        // accepted; the module stays off and the user is told where to accept it.
                        PenzugyiTeljesitesModulLetiltasa();
                        _dialogService.WarningMsgBoxMegjelenitese("A pénzügyi teljesítések feldolgozásához fogadja el az adatvédelmi tájékoztatót a Beállítások menüpontban!");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during layout setup is logged and its message shown; the window
                // stays open.
                _log.Error(ex);
                _dialogService.ErrorMsgBoxMegjelenitese(ex.Message);
            }
        }

        /// <remarks> Ahhoz, hogy a modul <i>async/await</i> metódusai le tudjanak futni a program indításakor.</remarks>
        public async Task ViewShown() // A banki feldolgozás főablakának Shown eseménye
        {
            bool idoszakomPenzugyiMoudulFunkcioLejart = _segedprogramokService.PenzugyiTeljesitesFunkcioTesztIdoszakLejart(DateTime.Now);
            if (idoszakomPenzugyiMoudulFunkcioLejart && _ceg.PenzugyiTeljesitesekFeladasa && _settingsService.AdatvedelmiTajekoztatoElfogadva)
            {
                // The animation covers the await; every path below hides it again, on success as
                // well as in the catch block.
                _view.ElofizetesEllenorzeseAnimacioMegjelenitese();

                var hibaUzenet = "A Konverter program megpróbálta ellenőrizni a felhasználó jogosultságát, de az sikertelen volt." +
                                    "\n\n" +
                                    "A banki modul pénzügyi teljesítések feladásával csak akkor használható, ha a számítógép aktív interet-kapcsolattal rendelkezik." +
                                    "\n\n" +
                                    "Ellenőrizze a számítógép internet-elérését és próbálja újra!";
                try
                {
                    // A null response is turned into a NullReferenceException carrying hibaUzenet.
                    // The catch block below handles it like a network failure and shows the same
                    // text as a warning.
                    BankiAdatfeldolgozasElofizetesResponse elofizetesResponse
                        = await _bankAdatszolgaltatasService.ElofizetesEllenorzeseAsync(_programInfoService.ProgramTulajdonosAdotorzsszama)
                          ?? throw new NullReferenceException(hibaUzenet);

                    // Jogosult alone decides the module state; the response's Uzenet is used only
                    // for the order dialog when access is denied.
                    if (elofizetesResponse.Jogosult)
                    {
                        PenzugyiTeljesitesModulEngedelyezese();
                    }
                    else
                    {
                        PenzugyiTeljesitesModulLetiltasa();
                    }

                    _view.ElofizetesEllenorzeseAnimacioElrejtese();

                    // The order dialog is opened only after the animation has been hidden, and
                    // only for a denied subscription.
                    if (!elofizetesResponse.Jogosult)
                    {
                        _dialogService.PenzugyiTeljesitesMegrendeleseDialogMegjelenitese(elofizetesResponse.Uzenet);
                    }
                }
                catch (Exception ex)
                {
                    PenzugyiTeljesitesModulLetiltasa();
                    _view.ElofizetesEllenorzeseAnimacioElrejtese();

                    _view.ElofizetesEllenorzeseAnimacioElrejtese();
                    _log.Error(ex);

                    _dialogService.WarningMsgBoxMegjelenitese(hibaUzenet);
                }
            }
        }

        /// <summary>
        /// Sets the same five view properties that PenzugyiTeljesitesModulEngedelyezese sets, each
        /// to its opposite value; a control added to one of the two methods must be added to the
        /// other.
        /// </summary>
        private void PenzugyiTeljesitesModulLetiltasa()
        {
            _view.OsszecsukBtnVisible = false;
            _view.SplitContainerPanel2Collapsed = true;
            _view.Export2TsmiEnabled = false;
            _view.Export3TsmiEnabeld = false;
            _view.EgyezesVizsgalatBeallitasaTsmiVisible = false;
        }

        /// <summary>
        /// Opposite of PenzugyiTeljesitesModulLetiltasa: shows the collapse button and second split
        /// panel and enables export types 2 and 3 and the match settings item.
        /// </summary>
        private void PenzugyiTeljesitesModulEngedelyezese()
        {
            _view.OsszecsukBtnVisible = true;
            _view.SplitContainerPanel2Collapsed = false;
            _view.Export2TsmiEnabled = true;
            _view.Export3TsmiEnabeld = true;
            _view.EgyezesVizsgalatBeallitasaTsmiVisible = true;
        }

        /// <summary>
        /// Creates the import view through the main view and the import presenter through the
        /// factory singleton, shows it, and listens for its result. The main window stays disabled
        /// until BankiTetelImportalasEvent sets Enabled from the success flag.
        /// </summary>
        public void Import()
        {
            IBankiTetelekBeolvasasaView bankiAdatBeolvasasaView = _view.BankImportViewLetrehozasa();
            new BankImportService();
            var bankiTetelekBeolvasasaPresenter
                = BankPresenterFactory.Instace.BankImportPresenterLetrehozasa(bankiAdatBeolvasasaView, _ceg);

            bankiTetelekBeolvasasaPresenter.ViewMegjelenitese();

            // All state changes from an import arrive through this handler; the import presenter
            // does not touch this presenter's fields.
            bankiTetelekBeolvasasaPresenter.ImportalasEvent += BankiTetelImportalasEvent;

            _view.Enabled = false;
        }

        /// <summary>
        /// Resets everything first, whatever the outcome: items, invoices and DBF lists are
        /// cleared, and the buttons follow the success flag. The invoice controls and the
        /// counter-account button start disabled. On success it copies in the items, DBF records
        /// and, with the company flag, the open invoices. The optional arguments are read only when
        /// sikeres is true, so a successful call must pass a non-null adatatvetelEredmenye.
        /// </summary>
        private void BankiTetelImportalasEvent(bool sikeres, List<BankiTetel> bankiTetelek = null, AdatatvetelEredmenye adatatvetelEredmenye = null, BankImportFormatum? bankImportFormatum = null)
        {
            // Clears the bound list in place rather than replacing it, so the grid binding set in
            // the constructor keeps working.
            BankiTetelek.Clear();

            _kimenoSzamlak.Clear();
            _bejovoSzamlak.Clear();

            // Nulling these means a failed import leaves no records from an earlier import behind
            // for the lookups or Feladas to use.
            _fokszamDbfRekordok = null;
            _gyujtoDbfRekordok = null;
            _vevoDbfRekordok = null;
            _szallDbfRekordok = null;

            // These buttons are enabled exactly when the import succeeded.
            _view.FeltetelekBeallitasaBtnEnabled = sikeres;
            _view.UjFeltetelBankszamlaszamBtnEnabled = sikeres;
            _view.UjFeltetelPartnernevBtnEnabled = sikeres;
            _view.TorzsadatKeresesBtnEnabled = sikeres;

            _view.AutomatikusFeltoltesBtnEnabled = sikeres;
            // Invoice-related controls are always disabled here and re-enabled further down only
            // when the company uses financial settlements.
            _view.EllenszamlaHozzaadasaBtnEnabled = false;
            _view.KimenoSzamlakUserControlEnabled = false;
            _view.BejovoSzamlakUserControlEnabled = false;
            _view.SzuroCmbEnabled = sikeres;

            _view.ExportBtnEnabled = sikeres;
            _view.MuvetelekBtnEnabled = sikeres;
            _view.FeladasBtnEnabled = sikeres;
            _view.Enabled = sikeres;

            // The ledger and collector columns stay read-only unless the import succeeded; the
            // success branch unlocks them.
            _view.BankiTetelekDgv_FokonyviSzamlaszamColReadOnly = true;
            _view.BankiTetelekDgv_GyujtoColReadOnly = true;

            _view.SzuresKikapcsolasa();
            _view.CmsMuveletekEngedelyezese();

            // Set from the flag here and set to true again in the success branch, so after a
            // failed import lookups and selection refresh stay inactive.
            _adatokKonyvelesbolAtveve = sikeres;

            _view.CmsMuveletekElrejtese();

            if (sikeres)
            {
                // Items are added one by one to the bound list and a single Refresh follows, after
                // which the column widths are recalculated for the new content.
                bankiTetelek.ForEach(x => BankiTetelek.Add(x));
                BankiTetelek.Refresh();
                _view.OszlopSzelessegekBeallitasa();

                _fokszamDbfRekordok = adatatvetelEredmenye.FokszamDbfRekordok;
                _gyujtoDbfRekordok = adatatvetelEredmenye.GyujtoDbfRekordok;
                _vevoDbfRekordok = adatatvetelEredmenye.VevoDbfRekordok;
                _szallDbfRekordok = adatatvetelEredmenye.SzallDbfRekordok;

                // Open invoices are loaded only for companies with financial settlements;
                // otherwise both invoice lists stay empty after the Clear above.
                if (_ceg.PenzugyiTeljesitesekFeladasa)
                {
                    foreach (var szamla in adatatvetelEredmenye.NyitottKimenoSzamlak)
                    {
                        _kimenoSzamlak.Add(szamla);
                    }

                    foreach (var szamla in adatatvetelEredmenye.NyitottBejovoSzamlak)
                    {
                        _bejovoSzamlak.Add(szamla);
                    }

                    _view.EllenszamlaHozzaadasaBtnEnabled = true;
                    _view.KimenoSzamlakUserControlEnabled = true;
                    _view.BejovoSzamlakUserControlEnabled = true;

                    _view.KimenoSzamlakDataGridViewFeltoltese(_kimenoSzamlak);
                    _view.BejovoSzamlakDataGridViewFeltoltse(_bejovoSzamlak);

                    // Fills the invoice panels for whichever row is selected after loading; if no
                    // row is selected ViewFrissitese just hides the loading animation.
                    ViewFrissitese();
                }

                _view.BankiTetelekDgv_FokonyviSzamlaszamColReadOnly = false;
                _view.BankiTetelekDgv_GyujtoColReadOnly = false;

                _adatokKonyvelesbolAtveve = true;
                _view.CmsMuveletekEngedelyezese();

                // Remembered only on success; a failed import leaves the previous format in place.
                BankImportTipus = bankImportFormatum;
            }
        }

        /// <summary>
        /// Opens the condition table editor with freshly converted ledger, customer and supplier
        /// tables and a context from KonverterDbContext.GetDb(), not the DbContext property.
        /// Closing it re-enables the main view and puts focus back on the bank-items grid.
        /// </summary>
        public void FeltetelTablazatViewMegjelenitese()
        {
            Action bezarasFokuszbaHozasaAction = () =>
            {
                _view.Enabled = true;
                _view.BankiTetelekDgvFocused();
            };

            IFeltetelTablazatView dataGridView = _view.FeltetelTablazatViewLetrehozasa();

            // The conversion runs each time the editor opens, so it always reflects the DBF
            // records of the latest import.
            DataTable fokszamAdatok = _dbfReaderService.FokszamDbfRekordokKonvertalasa(_fokszamDbfRekordok);
            DataTable vevoAdatok = _dbfReaderService.PartnerDbfRekordokKonvertalasa(_vevoDbfRekordok);
            DataTable szallitoAdatok = _dbfReaderService.PartnerDbfRekordokKonvertalasa(_szallDbfRekordok);

            var presenter = new BankFeltetelTablazatBeallitasaPresenter(dataGridView, fokszamAdatok, vevoAdatok, szallitoAdatok, _ceg, KonverterDbContext.GetDb());
            presenter.BezarEvent += () => bezarasFokuszbaHozasaAction();

            presenter.ViewInicializalasa();
            presenter.ViewMegjelenitese();
        }

        /// <summary>
        /// Both public entry points go through FeltetelRogzitese; the flag selects whether the
        /// condition is keyed on bank account number or partner name.
        /// </summary>
        public void FeltetelRogziteseBankszamlaszamAlapjan() => FeltetelRogzitese(feltetelBankszamlara: true);

        public void FeltetelRogzitesePartnernevAlapjan() => FeltetelRogzitese(feltetelBankszamlara: false);

        /// <summary>
        /// Stores a condition for each selected item and reports the items it skipped. Checks run
        /// in a fixed order per item: missing key field, then missing first counter-account, then
        /// the service's save. An item that fails one check is listed once and not tried further.
        /// Each listed line is date, name cut to 30 characters and amount in N0 format. A
        /// 45-character name shows its first 30 characters, and an amount of 12345.6 shows as
        /// 12,346 with the current culture's separators.
        /// </summary>
        private void FeltetelRogzitese(bool feltetelBankszamlara)
        {
            try
            {
                // With nothing selected the user is warned and no confirmation is asked.
                if (_view.KijeloltBankiTetelek.Count == 0)
                {
                    _dialogService.WarningMsgBoxMegjelenitese("Legalább egy banki tétel kijelölése szükséges!");
                    return;
                }

                // The label is capitalised for the question and reassigned in lower case further
                // down for the list headings.
                string mitJelent = feltetelBankszamlara ? "Bankszámlaszám" : "Partnernév";
                var kerdes = $"{mitJelent} alapján új feltétel rögzítése a kiválasztott banki tételekhez?";
                if (!_dialogService.QuestionMsgBoxMegjelenitese(kerdes))
                {
                    return;
                }

                mitJelent = feltetelBankszamlara ? "bankszámlaszám" : "partnernév";
                string nincsBSzamUzenet = $"Nincs {mitJelent} az alábbi banki tételeknél:\n";
                bool nincsBSzam = false;
                string nincsEllenszamlaUzenet = $"Nincs ellenszámla rögzítve az alábbi tételeknél:\n";
                bool nincsRogzitveEllenszamla = false;
                string marLetezoFeltetelUzenet = $"Feltétel már létezik az alábbi banki tételekhez:\n";
                bool marLetezoFeltetel = false;

                foreach (var item in _view.KijeloltBankiTetelek)
                {
                    // In account-number mode an item without a bank account number is listed in
                    // the first section and skipped.
                    if (feltetelBankszamlara && String.IsNullOrWhiteSpace(item.Bankszamlaszam))
                    {
                        nincsBSzam = true;
                        string datum = item.Datum == null ? string.Empty : item.Datum.Value.ToString("yyyy.MM.dd");
                        string partnerNev = (item.Nev == null) || (item.Nev.Length <= 30)
                                               ? item.Nev
                                               : item.Nev.Substring(0, 30);
                        nincsBSzamUzenet += $"{datum} {partnerNev} {item.Osszeg:N0}\n";
                        continue;
                    }

                    // In name mode a missing name lands in the same first section as a missing
                    // account number. Its line leaves out the name, since there is none, and shows
                    // only date and amount.
                    if (!feltetelBankszamlara && String.IsNullOrWhiteSpace(item.Nev))
                    {
                        nincsBSzam = true;
                        string datum = item.Datum == null ? string.Empty : item.Datum.Value.ToString("yyyy.MM.dd");
                        nincsBSzamUzenet += $"{datum} {item.Osszeg:N0}\n";
                        continue;
                    }

                    // A condition needs the item's first counter-account, so items without one are
                    // listed separately and never passed to the service.
                    if (String.IsNullOrWhiteSpace(item.ElsoEllenszamlaFokonyviSzamlaszama))
                    {
                        nincsRogzitveEllenszamla = true;
                        string datum = item.Datum == null ? string.Empty : item.Datum.Value.ToString("yyyy.MM.dd");
                        string partnerNev = (item.Nev == null) || (item.Nev.Length <= 30)
                                                ? item.Nev
                                                : item.Nev.Substring(0, 30);
                        nincsEllenszamlaUzenet += $"{datum} {partnerNev} {item.Osszeg:N0}\n";
                        continue;
                    }

                    // A false result from FeltetelMentese is reported as an already existing
                    // condition; true means it was saved and the item is not mentioned.
                    if (!_bankFeldolgozasService.FeltetelMentese(feltetelBankszamlara, item, _ceg))
                    {
                        marLetezoFeltetel = true;
                        string datum = item.Datum == null ? string.Empty : item.Datum.Value.ToString("yyyy.MM.dd");
                        string partnerNev = (item.Nev == null) || (item.Nev.Length <= 30)
                                                ? item.Nev
                                                : item.Nev.Substring(0, 30);
                        marLetezoFeltetelUzenet += $"{datum} {partnerNev} {item.Osszeg:N0}\n";
                    }
                }

                // The message starts null and gets the header only if at least one item was
                // skipped; sections are appended in the order: missing key field, missing
                // counter-account, already existing.
                string uzenet = null;
                if (nincsBSzam || nincsRogzitveEllenszamla || marLetezoFeltetel)
                {
                    uzenet = "A feltételek hozzáadása során néhány feltétel nem volt létrehozható!\n";
                }

                if (nincsBSzam)
                {
                    uzenet = uzenet + "\n" + nincsBSzamUzenet;
                }

                if (nincsRogzitveEllenszamla)
                {
                    uzenet = uzenet + "\n" + nincsEllenszamlaUzenet;
                }

                if (marLetezoFeltetel)
                {
                    uzenet = uzenet + "\n" + marLetezoFeltetelUzenet;
                }

                // A success message is shown only when no item was skipped, even if just one of
                // many was skipped.
                if (!nincsBSzam && !nincsRogzitveEllenszamla && !marLetezoFeltetel)
                {
                    _dialogService.InformationMsgBoxMegjelenitese("A feltételek hozzáadása sikeres volt!");
                }
                else
                {
                    _dialogService.WarningMsgBoxMegjelenitese(uzenet);
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                _dialogService.ErrorMsgBoxMegjelenitese("A feltétel hozzáadása során hiba lépett fel!" + "\n\n" + "További részletek:" + "\n" + ex.Message);
            }
        }

        /// <summary>
        /// Writes every item to a CSV of the chosen layout. Filtering is switched off in the view
        /// first, and an empty list returns silently. The suggested name is the company Id, an
        /// underscore and a timestamp, with "b" appended for layout 2 and "p" for layout 3. For Id
        /// 7 and layout 2 the name is 7_ then the timestamp then b. Cancelling the save dialog
        /// returns null and ends here; the finally block still resets the cursor.
        /// </summary>
        public void Export(BankiTetelExportTipus tetelExportTipus)
        {
            try
            {
                _view.SzuresKikapcsolasa();

                if (BankiTetelek.ToList().Count == 0)
                {
                    return;
                }

                string fileName = _ceg.Id + "_" + DateTime.Now.ToString("yyyMMddHHmmss");
                if (tetelExportTipus == BankiTetelExportTipus.BankiTetelExport2)
                {
                    fileName += "b";
                }
                else if (tetelExportTipus == BankiTetelExportTipus.BankiTetelExport3)
                {
                    fileName += "p";
                }

                string fileNev = _dialogService.SaveFileDialogMegjelenitese(fileName, "csv", "CSV fájl | *.csv");
                if (fileNev == null)
                {
                    return;
                }

                _view.CursorBeallitasa(cursorWait: true);

                // Each layout pairs its row type with its CsvHelper class map; the export service
                // builds the rows from a list copy of the items.
                if (tetelExportTipus == BankiTetelExportTipus.BankiTetelExport1)
                {
                    var bankiTetelExport1Tetelek = _exportService.BankiTetelExport1ListGeneralasa(BankiTetelek.ToList());
                    _fajlService.BankiTetelExportCsvLetrehozasa<BankiTetelExport1, BankiTetelExport1ClassMap>(fileNev, bankiTetelExport1Tetelek);
                }
                else if (tetelExportTipus == BankiTetelExportTipus.BankiTetelExport2)
                {
                    var bankiTetelExport2Tetelek = _exportService.BankiTetelExport2ListGeneralasa(BankiTetelek.ToList());
                    _fajlService.BankiTetelExportCsvLetrehozasa<BankiTetelExport2, BankiTetelExport2ClassMap>(fileNev, bankiTetelExport2Tetelek);
                }
                else // 3-as paraméter
                {
                    var bankiTetelExport3Tetelek = _exportService.BankiTetelExport3ListGeneralasa(BankiTetelek.ToList());
                    _fajlService.BankiTetelExportCsvLetrehozasa<BankiTetelExport3, BankiTetelExport3ClassMap>(fileNev, bankiTetelExport3Tetelek);
                }

                // If the user agrees, Process.Start is given the saved file's path.
                if (_view.KerdesMegjelenitese("Szeretné megnyitni az elkészült CSV fájlt?", true))
                {
                    Process.Start(fileNev);
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                _dialogService.ErrorMsgBoxMegjelenitese("Hiba lépett fel a CSV-fájl létrehozása során! A hiba további részletei: " + ex.Message);
            }
            finally
            {
                // Runs on every exit path, including the early returns above, so the wait cursor
                // is never left on.
                _view.CursorBeallitasa(cursorWait: false);
            }
        }

        /// <summary>
        /// Opens the lookup that fits the grid and column holding the current cell; the first
        /// matching branch wins and nothing opens if no branch matches. Before a successful import
        /// the DBF lists it needs are absent, so it returns at once. Partner lookup is offered only
        /// from the bank-items grid. Ledger and collector lookups are offered from both grids, and
        /// the flag is passed on so the chosen value is written to the right grid.
        /// </summary>
        public void TorzsadatValasztoViewMegjelenitese(bool dgvBankiTetelAktiv)
        {
            if (!_adatokKonyvelesbolAtveve)
            {
                return;
            }

            if (dgvBankiTetelAktiv && _view.BankiTetelekDgv_PartnerColKivalasztva)
            {
                PartnerKeresesViewMegjelenitese();
            }
            else if (dgvBankiTetelAktiv && _view.BankiTetelekDgv_EllenszamlaColKivalasztva)
            {
                FokonyviSzamlaKeresesViewMegjelenitese(dgvBankiTetelAktiv);
            }
            else if (dgvBankiTetelAktiv && _view.BankiTetelekDgv_GyujtoColKivalasztva)
            {
                GyujtoKeresesViewMegjelenitese(dgvBankiTetelAktiv);
            }
            else if (!dgvBankiTetelAktiv && _view.EllenszamlakDgv_FokonyviSzamlaszamColKivalasztva)
            {
                FokonyviSzamlaKeresesViewMegjelenitese(dgvBankiTetelAktiv);
            }
            else if (!dgvBankiTetelAktiv && _view.EllenszamlakDgv_GyujtoColKivalasztva)
            {
                GyujtoKeresesViewMegjelenitese(dgvBankiTetelAktiv);
            }
        }

        /// <summary>
        /// Shows customers when the selected item's partner type is V and suppliers for any other
        /// type. The main view is disabled while the dialog is open; PartnerKeresesViewBezarvaEvent
        /// re-enables it.
        /// </summary>
        private void PartnerKeresesViewMegjelenitese()
        {
            string parterTipus;
            DataTable dataTable;

            if (_view.KijeloltBankiTetel.PartnerTipus == PartnerTipus.V)
            {
                parterTipus = "Vevők";
                dataTable = _dbfReaderService.PartnerDbfRekordokKonvertalasa(_vevoDbfRekordok);
            }
            else
            {
                parterTipus = "Szállítók";
                dataTable = _dbfReaderService.PartnerDbfRekordokKonvertalasa(_szallDbfRekordok);
            }

            var partnerKeresesViewWrapper = _view.PartnerKeresesViewLetrehozasa(parterTipus);
            var partnerKeresesePresenter = new PartnerKeresesePresenter(partnerKeresesViewWrapper, dataTable);
            partnerKeresesePresenter.ViewMegjelenitese();

            _view.Enabled = false;
            partnerKeresesePresenter.KivalasztEvent += PartnerKivalasztvaEvent;
            partnerKeresesePresenter.BezarEvent += PartnerKeresesViewBezarvaEvent;
        }

        /// <summary>
        /// Writes the chosen partner's code to the selected item. The partner's ledger number is
        /// copied into the first counter-account only when that is empty and the partner has one,
        /// so a value the user entered is never overwritten. If Szures moved the selection, the
        /// selection refresh takes over and the rest is skipped. Otherwise the match degrees are
        /// recomputed and the invoice control for the partner's type is narrowed to this partner
        /// code.
        /// </summary>
        private void PartnerKivalasztvaEvent(PartnerDbfRekord partnerDbfSor)
        {
            string vsz = partnerDbfSor.Vsz;
            string fokonyviSzám = partnerDbfSor.Fokszam;

            _view.KijeloltBankiTetel.Partnerkod = vsz;

            if (String.IsNullOrWhiteSpace(_view.KijeloltBankiTetel.ElsoEllenszamlaFokonyviSzamlaszama) && !String.IsNullOrWhiteSpace(fokonyviSzám))
            {
                _view.KijeloltBankiTetel.ElsoEllenszamlaFokonyviSzamlaszama = fokonyviSzám;
            }

            // A true result means the filter changed the selected row and BankiTetelKivalasztasa
            // has already started a full refresh for the new row.
            if (Szures())
            {
                return;
            }

            SzamlaEgyezesMertekekFrissitese();

            if (_view.KijeloltBankiTetel.PartnerTipus == PartnerTipus.V)
            {
                _view.KimenoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: true,
                                                         osszesSzamlaLathatoValtozikVanChecked: false,
                                                         vsz);
            }
            else
            {
                _view.BejovoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: true,
                                                         osszesSzamlaLathatoValtozikVanChecked: false,
                                                         vsz);
            }

            _view.BankiTetelekDgvRefresh();
            _view.BankiTetelekDgvFocused();
        }

        /// <summary>
        /// Closing the partner dialog without a choice just re-enables the window and returns focus
        /// to the bank-items grid.
        /// </summary>
        private void PartnerKeresesViewBezarvaEvent()
        {
            _view.Enabled = true;
            _view.BankiTetelekDgvFocused();
        }

        /// <summary>
        /// Converts the ledger records to a table and opens the lookup with the main view disabled.
        /// The flag picks which pair of handlers is attached. Each handler removes both of its
        /// pair's subscriptions, so whichever event comes first, select or close, is the only one
        /// that acts.
        /// </summary>
        private void FokonyviSzamlaKeresesViewMegjelenitese(bool dgvBankiTetelekAktiv)
        {
            var fokonyviSzamlaKeresesViewWrapper = _view.FokonyviSzamlaKeresesViewLetrehozasa();
            DataTable dataTable = _dbfReaderService.FokszamDbfRekordokKonvertalasa(_fokszamDbfRekordok);
            var fokonyviSzamlaszamKeresesePresenter = new FokonyviSzamlaszamKeresesePresenter(fokonyviSzamlaKeresesViewWrapper, dataTable);
            fokonyviSzamlaszamKeresesePresenter.ViewMegjelenitese();

            _view.Enabled = false;

            if (dgvBankiTetelekAktiv)
            {
                fokonyviSzamlaszamKeresesePresenter.FokonyviSzamlaszamKivalasztvaEvent += BankiTetelekGridenFokonyviSzamlaszamKivalasztva;
                fokonyviSzamlaszamKeresesePresenter.ViewBezarvaEvent += BankiTetelekGridenNyitottFokonyviSzamlaszamKereseseViewBezarvaEvent;
            }
            else
            {
                fokonyviSzamlaszamKeresesePresenter.FokonyviSzamlaszamKivalasztvaEvent += EllenszamlaGridenFokonyviSzamlaszamKivalasztva;
                fokonyviSzamlaszamKeresesePresenter.ViewBezarvaEvent += EllenszamlaGridenNyitottFokonyviSzamlaszamKereseseViewBezarva;
            }
        }

        /// <summary>
        /// Sets the first counter-account of the selected bank item, re-enables the window and
        /// refilters. The Szures result is not needed because nothing further depends on the
        /// selection here.
        /// </summary>
        private void BankiTetelekGridenFokonyviSzamlaszamKivalasztva(FokonyviSzamlaszamKeresesePresenter presenter, FokszamDto fokszam)
        {
            _view.KijeloltBankiTetel.ElsoEllenszamlaFokonyviSzamlaszama = fokszam.Fokszam;

            _view.Enabled = true;
            _view.BankiTetelekDgvRefresh();
            _view.BankiTetelekDgvFocused();

            Szures();

            presenter.FokonyviSzamlaszamKivalasztvaEvent -= BankiTetelekGridenFokonyviSzamlaszamKivalasztva;
            presenter.ViewBezarvaEvent -= BankiTetelekGridenNyitottFokonyviSzamlaszamKereseseViewBezarvaEvent;
        }

        /// <summary>
        /// Close without a choice: the window is re-enabled and both subscriptions for the
        /// bank-items grid are removed.
        /// </summary>
        private void BankiTetelekGridenNyitottFokonyviSzamlaszamKereseseViewBezarvaEvent(FokonyviSzamlaszamKeresesePresenter presenter)
        {
            _view.Enabled = true;
            _view.BankiTetelekDgvFocused();

            presenter.FokonyviSzamlaszamKivalasztvaEvent -= BankiTetelekGridenFokonyviSzamlaszamKivalasztva;
            presenter.ViewBezarvaEvent -= BankiTetelekGridenNyitottFokonyviSzamlaszamKereseseViewBezarvaEvent;
        }

        /// <summary>
        /// Writes the account to the selected counter-account row. When that row is the first one
        /// it is also copied into the item's ElsoEllenszamlaFokonyviSzamlaszama, which keeps the
        /// bank-items grid column and the first line showing the same account.
        /// </summary>
        private void EllenszamlaGridenFokonyviSzamlaszamKivalasztva(FokonyviSzamlaszamKeresesePresenter presenter, FokszamDto fokszam)
        {
            _view.KivalasztottEllenszamla.FokonyviSzamlaszam = fokszam.Fokszam;
            _view.Enabled = true;

            if (_view.EllenszamlakDgvElsoSoraKivalasztva)
            {
                _view.KijeloltBankiTetel.ElsoEllenszamlaFokonyviSzamlaszama = fokszam.Fokszam;
                _view.BankiTetelekDgvRefresh();
            }

            _view.DgvEllenszamlaColFokonyviSzamlaszamValidalasa();
            _view.EllenszamlakDgvRefresh();
            _view.EllenszamlakDgvFocused();

            presenter.FokonyviSzamlaszamKivalasztvaEvent -= EllenszamlaGridenFokonyviSzamlaszamKivalasztva;
            presenter.ViewBezarvaEvent -= EllenszamlaGridenNyitottFokonyviSzamlaszamKereseseViewBezarva;
        }

        /// <summary>
        /// Close without a choice from the counter-account grid: re-enable, refocus that grid and
        /// detach both handlers.
        /// </summary>
        private void EllenszamlaGridenNyitottFokonyviSzamlaszamKereseseViewBezarva(FokonyviSzamlaszamKeresesePresenter presenter)
        {
            _view.Enabled = true;
            _view.EllenszamlakDgvFocused();

            presenter.FokonyviSzamlaszamKivalasztvaEvent -= EllenszamlaGridenFokonyviSzamlaszamKivalasztva;
            presenter.ViewBezarvaEvent -= EllenszamlaGridenNyitottFokonyviSzamlaszamKereseseViewBezarva;
        }

        /// <summary>
        /// Same pattern as the ledger lookup, but over collector records; the flag decides whether
        /// the bank item or the selected counter-account row receives the value.
        /// </summary>
        private void GyujtoKeresesViewMegjelenitese(bool dgvBankiTetelekAktiv)
        {
            var gyujtoKeresesViewWrapper = _view.GyujtoKeresesViewLetrehozasa();
            DataTable dataTable = _dbfReaderService.GyujtoDbfRekordokKonvertalasa(_gyujtoDbfRekordok);
            var gyujtoKeresesePresenter = new GyujtoKeresesePresenter(gyujtoKeresesViewWrapper, dataTable);
            gyujtoKeresesePresenter.ViewMegjelenitese();

            _view.Enabled = false;

            if (dgvBankiTetelekAktiv)
            {
                gyujtoKeresesePresenter.GyujtoKivalasztvaEvent += BankiTetelekGridenGyujtoKivalasztva;
                gyujtoKeresesePresenter.ViewBezarvaEvent += BankiTetelekGridenNyitottGyujtoKereseseViewBezarva;
            }
            else
            {
                gyujtoKeresesePresenter.GyujtoKivalasztvaEvent += EllenszamlaGridenGyujtoKivalasztva;
                gyujtoKeresesePresenter.ViewBezarvaEvent += EllenszamlaGridenNyitottGyujtoKereseseViewBezarva;
            }
        }

        /// <summary>
        /// Sets the bank item's own collector. Szures runs before the grid refresh and focus, and
        /// its result is ignored.
        /// </summary>
        private void BankiTetelekGridenGyujtoKivalasztva(GyujtoKeresesePresenter presenter, string gyujto)
        {
            _view.KijeloltBankiTetel.BankKonyvelesiTetelsorGyujto = gyujto;

            _view.Enabled = true;
            Szures();

            _view.BankiTetelekDgvRefresh();
            _view.BankiTetelekDgvFocused();

            presenter.GyujtoKivalasztvaEvent -= BankiTetelekGridenGyujtoKivalasztva;
            presenter.ViewBezarvaEvent -= BankiTetelekGridenNyitottGyujtoKereseseViewBezarva;
        }

        private void BankiTetelekGridenNyitottGyujtoKereseseViewBezarva(GyujtoKeresesePresenter presenter)
        {
            _view.Enabled = true;
            _view.BankiTetelekDgvFocused();

            presenter.GyujtoKivalasztvaEvent -= BankiTetelekGridenGyujtoKivalasztva;
            presenter.ViewBezarvaEvent -= BankiTetelekGridenNyitottGyujtoKereseseViewBezarva;
        }

        /// <summary>
        /// Only the selected counter-account row changes; unlike the ledger case, the first row is
        /// not copied back to the bank item.
        /// </summary>
        private void EllenszamlaGridenGyujtoKivalasztva(GyujtoKeresesePresenter presenter, string gyujto)
        {
            _view.KivalasztottEllenszamla.Gyujto = gyujto;
            _view.Enabled = true;

            _view.EllenszamlakDgvRefresh();
            _view.EllenszamlakDgvFocused();

            presenter.GyujtoKivalasztvaEvent -= EllenszamlaGridenGyujtoKivalasztva;
            presenter.ViewBezarvaEvent -= EllenszamlaGridenNyitottGyujtoKereseseViewBezarva;
        }

        private void EllenszamlaGridenNyitottGyujtoKereseseViewBezarva(GyujtoKeresesePresenter presenter)
        {
            _view.Enabled = true;
            _view.EllenszamlakDgvFocused();

            presenter.GyujtoKivalasztvaEvent -= EllenszamlaGridenGyujtoKivalasztva;
            presenter.ViewBezarvaEvent -= EllenszamlaGridenNyitottGyujtoKereseseViewBezarva;
        }

        /// <summary>
        /// Hands a list copy of the items, both partner DBF lists, the shared invoice lists and the
        /// match settings to the automatic fill presenter. The close event reports whether
        /// settlements were filled and which items to show in a report. Only in the settlement case
        /// are match degrees recomputed, and a report shown if the list is non-empty. In both cases
        /// a true Szures result stops further refreshes, since the selection refresh takes over.
        /// Without settlements the invoice controls are refreshed only for companies using them.
        /// </summary>
        public void AutomatikusFeltoltesViewMegjelenitese()
        {
            IAutomatikusFeltoltesView automatikusFeltoltesView = _view.AutomatikusFeltoltesViewLetrehozasa();
            var automatikusFeltoltesPresenter = BankPresenterFactory.Instace.AutomatikusFeltoltesPresenterLetrehozasa(automatikusFeltoltesView,
                                                                                                                      _ceg,
                                                                                                                      _bankiTetelek.ToList(),
                                                                                                                      _vevoDbfRekordok,
                                                                                                                      _szallDbfRekordok,
                                                                                                                      _kimenoSzamlak,
                                                                                                                      _bejovoSzamlak,
                                                                                                                      EgyezesVizsgalatBeallitas);

            automatikusFeltoltesPresenter.BezarEvent += (penzugyiTeljesitesekAutomatikusFeltoltese, bankiTetelek) =>
            {
                _view.Enabled = true;
                _view.BankiTetelekDgvRefresh();
                _view.BankiTetelekDgvFocused();

                if (penzugyiTeljesitesekAutomatikusFeltoltese)
                {
                    _bankFeldolgozasService.EgyezesMertekenekBeallitasa(_view.KijeloltBankiTetel, _kimenoSzamlak, EgyezesVizsgalatBeallitas);
                    _bankFeldolgozasService.EgyezesMertekenekBeallitasa(_view.KijeloltBankiTetel, _bejovoSzamlak, EgyezesVizsgalatBeallitas);

                    if (bankiTetelek.Count > 0)
                    {
                        _view.PenzugyiTeljesitesekAutomatikusParositasaRiportFormMegjelenitese(bankiTetelek);
                    }

                    _view.EllenszamlakPanelFrissitese();

                    if (Szures())
                    {
                        return;
                    }

                    NyitottSzamlakUserControlFrissitese();

                    _view.PenzugyiTeljesitesekDgvRefresh();
                }
                else
                {
                    if (Szures())
                    {
                        return;
                    }

                    if (_ceg.PenzugyiTeljesitesekFeladasa)
                    {
                        NyitottSzamlakUserControlFrissitese();

                        _view.PenzugyiTeljesitesekDgvRefresh();
                    }
                }
            };

            automatikusFeltoltesPresenter.ViewMegjelenitese();
        }

        /// <summary>
        /// For a V item the outgoing control is narrowed to the item's partner code when one is set
        /// and shows all invoices otherwise; the incoming control always shows all. Other partner
        /// types mirror this. An item with an empty code gets torzsadat false and osszes true, so
        /// every invoice is shown.
        /// </summary>
        private void NyitottSzamlakUserControlFrissitese()
        {
            var szamlakUserControlVisszaallitasaEnabled = !String.IsNullOrWhiteSpace(_view.KijeloltBankiTetel.Partnerkod);
            if (_view.KijeloltBankiTetel.PartnerTipus == PartnerTipus.V)
            {
                _view.KimenoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: szamlakUserControlVisszaallitasaEnabled,
                                                         osszesSzamlaLathatoValtozikVanChecked: !szamlakUserControlVisszaallitasaEnabled,
                                                         _view.KijeloltBankiTetel.Partnerkod);
                _view.BejovoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: false,
                                                         osszesSzamlaLathatoValtozikVanChecked: true);
            }
            else
            {
                _view.KimenoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: false,
                                                         osszesSzamlaLathatoValtozikVanChecked: true);
                _view.BejovoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: szamlakUserControlVisszaallitasaEnabled,
                                                         osszesSzamlaLathatoValtozikVanChecked: !szamlakUserControlVisszaallitasaEnabled,
                                                         _view.KijeloltBankiTetel.Partnerkod);
            }
        }

        /// <summary>
        /// Sets the skip flag only on selected items that have a date; dateless rows keep their
        /// flag. The wait cursor is reset in finally even if a refresh throws, and exceptions are
        /// not caught here.
        /// </summary>
        public void KijeloltBankiTetelekAllapotanakModositasa(bool allapot)
        {
            try
            {
                _view.CursorBeallitasa(cursorWait: true);

                foreach (var item in _view.KijeloltBankiTetelek)
                {
                    if (item.Datum != null)
                    {
                        item.NemKerulFeladasba = allapot;
                    }
                }

                _view.BankiTetelekDgvRefresh();
            }
            finally
            {
                _view.CursorBeallitasa(cursorWait: false);
            }
        }

        /// <summary>
        /// Runs the posting checks in order and opens the posting form only if all pass or the user
        /// chooses to continue. First, every item that is not skipped needs a first
        /// counter-account; then at least one item must not be skipped. Ledger numbers and
        /// collectors missing from the DBF records only lead to a question. With an empty item list
        /// All returns true, so the all-skipped warning is shown.
        /// </summary>
        public void Feladas() // A könyvelésre feladás ellenőrzéseit végzi, a feladás FORM megnyitásával 
        {
            try
            {
                _view.SzuresKikapcsolasa();

                List<BankiTetel> tetelek = BankiTetelek.ToList();

                //Mindegyik sornál be van-e állítva az ellenszámla, ha nincs, és a Kihagy nincs bejelölve, üzenet
                if (tetelek.Any(b => !b.NemKerulFeladasba && String.IsNullOrWhiteSpace(b.ElsoEllenszamlaFokonyviSzamlaszama)))
                {
                    _dialogService.WarningMsgBoxMegjelenitese("Kérem, adja meg az összes ellenszámlát, a feladás csak utána végezhető el!");
                    return;
                }

                //Minden sornál be van-e jelölve a Kihagy, ha igen, üzenet
                if (tetelek.All(b => b.NemKerulFeladasba))
                {
                    _dialogService.WarningMsgBoxMegjelenitese("A feladás nem lehetséges, mert minden sor kihagyásra jelölt!");
                    return;
                }

                //Ellenőrzés, hogy a főkönyvi számok nincsenek-e törölve
                (bool Ok, List<string> hianyzoSzamok) =
                    _bankFeldolgozasService.AdatokEllenorzese<FokszamDbfRekord, KonyvelesiTetelsor>(
                                                                                            _fokszamDbfRekordok,
                                                                                            bankiTetel => bankiTetel.KonyvelesiTetelsorok,
                                                                                            konyvelesiTetelsor => konyvelesiTetelsor.FokonyviSzamlaszam,
                                                                                            fokszamDbfSor => fokszamDbfSor.Fokszam,
                                                                                            tetelek);

                if (!Ok)
                {
                    // Missing ledger numbers are joined with commas into one question; answering
                    // no stops the posting.
                    var hianyoFokSzamokFuzott = String.Join(", ", hianyzoSzamok);
                    var kerdes = $"A következő főkönyvi számlaszám(ok) nincs(enek) a könyvelésben: {hianyoFokSzamokFuzott}.\n\nFolytatja a feladást?";
                    if (!_dialogService.QuestionMsgBoxMegjelenitese(kerdes))
                    {
                        return;
                    }
                }

                //Ellenőrzés, hogy a gyűjtők nincsenek-e törölve, ha nincsenek meg, akkor az első és a többi ellenszámla gyűjtője
                (bool gyujtok1Ok, List<string> hianyzoGyujtokElso) =
                    _bankFeldolgozasService.AdatokEllenorzese<GyujtoDbfRekord, BankiTetel>(
                                                                                            _gyujtoDbfRekordok,
                                                                                            bankiTetel => new BankiTetel[] { bankiTetel },
                                                                                            bankiTetel => bankiTetel.BankKonyvelesiTetelsorGyujto,
                                                                                            gyujtoDbfSor => gyujtoDbfSor.Gyujto,
                                                                                            tetelek);

                (bool gyujtok2Ok, List<string> hianyzoGyujtokTobbi) =
                    _bankFeldolgozasService.AdatokEllenorzese<GyujtoDbfRekord, KonyvelesiTetelsor>(
                                                                                            _gyujtoDbfRekordok,
                                                                                            bankiTetel => bankiTetel.KonyvelesiTetelsorok,
                                                                                            konyvelesiTetelsor => konyvelesiTetelsor.Gyujto,
                                                                                            gyujtoDbfSor => gyujtoDbfSor.Gyujto,
                                                                                            tetelek);

                // The two missing lists are merged into a HashSet, so a collector missing both on
                // an item and on a line, say A1, is named once. Each list is null-checked before
                // the merge.
                if (!gyujtok1Ok || !gyujtok2Ok)
                {
                    HashSet<string> hianyzoGyujtok = new HashSet<string>();
                    if (hianyzoGyujtokElso != null)
                    {
                        hianyzoGyujtok.UnionWith(hianyzoGyujtokElso);
                    }
                    if (hianyzoGyujtokTobbi != null)
                    {
                        hianyzoGyujtok.UnionWith(hianyzoGyujtokTobbi);
                    }

                    var hianyzoGyujtokFuzott = String.Join(", ", hianyzoGyujtok);
                    var kerdes = $"A következő gyűjtő(k) nincs(enek) a könyvelésben: {hianyzoGyujtokFuzott}.\n\nFolytatja a feladást?";
                    if (!_dialogService.QuestionMsgBoxMegjelenitese(kerdes))
                    {
                        return;
                    }
                }

                _view.BankFeladasViewMegjelenitese();
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                _dialogService.ErrorMsgBoxMegjelenitese("Hiba lépett fel a program működése során! A hiba további részletei: " + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the list filter from the chosen filter and text, then restores the current cell
        /// and scroll position. Returns true when the selected item changed as a result and
        /// BankiTetelKivalasztasa ran; callers then stop, because the selection refresh repaints
        /// the panels. The SelectionChanged handler is detached while the filter changes and
        /// reattached in finally, so the grid's own reselection does not trigger a refresh halfway
        /// through.
        /// </summary>
        public bool Szures()
        {
            // The item Index before filtering, compared in finally with the index afterwards; null
            // when nothing is selected.
            var currentItemIndex = _view.KijeloltBankiTetel?.Index;

            bool dataBindingListAlaphelyzetbeAllitott = false;

            try
            {
                _view.BankiTetelekDgvSelectionChangedEsemenyrolLeiraktozas();

                (int? row, int? column) = _view.BankiTetelekDgvCurrentCell;

                int firstDisplayedRow = _view.ScrollingRowIndex;

                // Without a current cell no filter is applied and false is returned. The finally
                // block still reattaches the handler and may re-select, but the return value is
                // already fixed before finally runs, so it stays false.
                if (!row.HasValue || !column.HasValue)
                {
                    return false;
                }

                switch (_view.KivalasztottSzuro)
                {
                    case Szurok.NincsSzures:
                    {
                        _view.SzuresTxtEnabled = false;
                        _bankiTetelek.Filter = null;

                        break;
                    }
                    case Szurok.NincsFokonyviSzam:
                    {
                        _view.SzuresTxtEnabled = false;
                        _bankiTetelek.Filter = b => String.IsNullOrWhiteSpace(b.ElsoEllenszamlaFokonyviSzamlaszama);

                        break;
                    }
                    case Szurok.NincsGyujto:
                    {
                        _view.SzuresTxtEnabled = false;
                        _bankiTetelek.Filter = b => String.IsNullOrWhiteSpace(b.BankKonyvelesiTetelsorGyujto);

                        break;
                    }
                    // Spaces are removed from both the date's text and the typed text before a
                    // case-insensitive substring test, so typing with or without spaces gives the
                    // same rows. Items without a date never match.
                    case Szurok.Datum:
                    {
                        _view.SzuresTxtEnabled = true;
                        _bankiTetelek.Filter = String.IsNullOrWhiteSpace(_view.SzuresTxtText)
                                                   ? _bankiTetelek.Filter = null
                                                   : _bankiTetelek.Filter = b => b.Datum?.ToString().Replace(" ", "")
                                                                                  .IndexOf(_view.SzuresTxtText.Replace(" ", ""), StringComparison.OrdinalIgnoreCase) >= 0;

                        break;
                    }
                    // The text filters below all test for a case-insensitive substring. Empty or
                    // blank text clears the filter, and an item whose field is null never matches,
                    // because the null-conditional comparison is false.
                    case Szurok.PartnerNeve:
                    {
                        _view.SzuresTxtEnabled = true;
                        _bankiTetelek.Filter = String.IsNullOrWhiteSpace(_view.SzuresTxtText)
                                               ? _bankiTetelek.Filter = null
                                               : _bankiTetelek.Filter = b => b.Nev?.IndexOf(_view.SzuresTxtText, StringComparison.OrdinalIgnoreCase) >= 0;

                        break;
                    }
                    case Szurok.Kozlemeny:
                    {
                        _view.SzuresTxtEnabled = true;
                        _bankiTetelek.Filter = String.IsNullOrWhiteSpace(_view.SzuresTxtText)
                                               ? _bankiTetelek.Filter = null
                                               : _bankiTetelek.Filter = b => b.Kozlemeny?.IndexOf(_view.SzuresTxtText, StringComparison.OrdinalIgnoreCase) >= 0;

                        break;
                    }
                    // An exact string comparison with the untrimmed text: the amount's ToString,
                    // for example 1000, matches the input 1000 but not 100 or 1 000.
                    case Szurok.Osszeg:
                    {
                        _view.SzuresTxtEnabled = true;
                        _bankiTetelek.Filter = String.IsNullOrWhiteSpace(_view.SzuresTxtText)
                                                   ? _bankiTetelek.Filter = null
                                                   : _bankiTetelek.Filter = b => b.Osszeg.ToString().Trim() == (_view.SzuresTxtText);

                        break;
                    }
                    case Szurok.Szoveg:
                    {
                        _view.SzuresTxtEnabled = true;
                        _bankiTetelek.Filter = String.IsNullOrWhiteSpace(_view.SzuresTxtText)
                                                   ? _bankiTetelek.Filter = null
                                                   : _bankiTetelek.Filter = b => b.Szoveg?.IndexOf(_view.SzuresTxtText, StringComparison.OrdinalIgnoreCase) >= 0;

                        break;
                    }
                    case Szurok.Ellenszamla:
                    {
                        _view.SzuresTxtEnabled = true;
                        _bankiTetelek.Filter
                            = String.IsNullOrWhiteSpace(_view.SzuresTxtText)
                                  ? _bankiTetelek.Filter = null
                                  : _bankiTetelek.Filter = b => b.ElsoEllenszamlaFokonyviSzamlaszama?.IndexOf(_view.SzuresTxtText, StringComparison.OrdinalIgnoreCase) >= 0;

                        break;
                    }
                    case Szurok.Partnerkod:
                    {
                        _view.SzuresTxtEnabled = true;
                        _bankiTetelek.Filter = String.IsNullOrWhiteSpace(_view.SzuresTxtText)
                                                   ? _bankiTetelek.Filter = null
                                                   : _bankiTetelek.Filter = b => b.Partnerkod?.IndexOf(_view.SzuresTxtText, StringComparison.OrdinalIgnoreCase) >= 0;

                        break;
                    }
                    case Szurok.Bankszamlaszam:
                    {
                        _view.SzuresTxtEnabled = true;
                        _bankiTetelek.Filter = String.IsNullOrWhiteSpace(_view.SzuresTxtText)
                                                   ? _bankiTetelek.Filter = null
                                                   : _bankiTetelek.Filter = b => b.Bankszamlaszam?.IndexOf(_view.SzuresTxtText, StringComparison.OrdinalIgnoreCase) >= 0;

                        break;
                    }
                    // No text is used; this keeps items that have a partner code but no linked
                    // financial settlement.
                    case Szurok.PartnerkodKitoltottDeNincsHozzarendeltSzamla:
                    {
                        _view.SzuresTxtEnabled = false;
                        _bankiTetelek.Filter = b => !String.IsNullOrWhiteSpace(b.Partnerkod) && b.PenzugyiTeljesitesek.Count == 0;

                        break;
                    }
                    case Szurok.PartnerkodKitoltott:
                    {
                        _view.SzuresTxtEnabled = false;
                        _bankiTetelek.Filter = bt => !String.IsNullOrWhiteSpace(bt.Partnerkod);

                        break;
                    }
                    // Keeps items with at least one settlement whose Egyenleg is not zero.
                    case Szurok.VanPenzugyiTeljesitesDeNemNullaAzEgyenleg:
                    {
                        _view.SzuresTxtEnabled = false;
                        _bankiTetelek.Filter = b => b.PenzugyiTeljesitesek.Count > 0 && b.Egyenleg != 0;
                        break;
                    }
                    // egyszerűen csak azért, hogy ne adjon kiértékelésből hiba
                    default:
                    {
                        _view.SzuresTxtEnabled = false;
                        _bankiTetelek.Filter = null;
                        break;
                    }
                }

                // The automatic fill button follows the list's Count after the new filter is set,
                // so it is disabled when nothing is left to fill.
                _view.AutomatikusFeltoltesBtnEnabled = _bankiTetelek.Count != 0;

                _view.CurrentCellBeallitasa(row.Value, column.Value, firstDisplayedRow);
            }
            finally
            {
                // Always reattaches the selection handler. When filtering moved the selection to
                // another item, or left none, the selection refresh runs here, because the
                // detached handler did not.
                _view.BankiTetelekDgvSelectionChangedEsemenyreFeliratkozas();

                var newItemIndex = _view.KijeloltBankiTetel?.Index;
                if (currentItemIndex != newItemIndex)
                {
                    BankiTetelKivalasztasa();
                    dataBindingListAlaphelyzetbeAllitott = true;
                }
            }

            return dataBindingListAlaphelyzetbeAllitott;
        }

        /// <summary>
        /// Starts the delayed refresh for the newly selected item. It does nothing before a
        /// successful import or for companies without financial settlements. The panels are reset
        /// and any running timer is stopped first, so a fast series of selection changes leaves one
        /// timer for the last row. ViewFrissitese stops this timer again in its finally block.
        /// </summary>
        public void BankiTetelKivalasztasa()
        {
            if (!_adatokKonyvelesbolAtveve || !_ceg.PenzugyiTeljesitesekFeladasa)
            {
                return;
            }

            _view.TobbPartnerhezTartozoTetelChkChecked = false;

            _view.PenzugyiTeljesitesekFeladasaPanelVisszaallitasa();
            _view.EllenszamlakPanelVisszaallitasa();
            _view.NyitottSzamlakPanelVisszaallitasa();
            _view.BankiTetelKivalasztasaTimerLeallitasa();
            _view.ToltesAnimacioElrejtese();

            // With nothing selected the panels stay in their reset state and no timer is started.
            if (_view.KijeloltBankiTetel == null)
            {
                return;
            }

            _view.BankiTetelekDgvFocus();

            _view.ToltesAnimacioElinditasa();

            _view.BankiTetelekKivalasztasTimerInditasa();
        }

        /// <summary>
        /// Does the work for the selected item: recomputes match degrees against both invoice
        /// lists, fills the invoice controls, and updates the sums in the settlement and
        /// counter-account panels. With no selection it only hides the loading animation. Errors
        /// are logged and shown with hibaUzenetTemplate, and the timer is stopped in finally
        /// whatever happens.
        /// </summary>
        public void ViewFrissitese()
        {
            try
            {
                if (_view.KijeloltBankiTetel == null)
                {
                    _view.ToltesAnimacioElrejtese();
                    return;
                }

                _bankFeldolgozasService.EgyezesMertekenekBeallitasa(_view.KijeloltBankiTetel, _kimenoSzamlak, EgyezesVizsgalatBeallitas);
                _bankFeldolgozasService.EgyezesMertekenekBeallitasa(_view.KijeloltBankiTetel, _bejovoSzamlak, EgyezesVizsgalatBeallitas);

                // The same narrowing rule as NyitottSzamlakUserControlFrissitese, but through the
                // view's Feltoltese methods. The control matching the partner type is narrowed to
                // the partner code when one is set; the other always shows all.
                var szamlakUserControlVisszaallitasaEnabled = !String.IsNullOrWhiteSpace(_view.KijeloltBankiTetel.Partnerkod);
                if (_view.KijeloltBankiTetel.PartnerTipus == PartnerTipus.V)
                {
                    _view.KimenoSzamlakUserControlFeltoltese(torzsadatValtozikVanChecked: szamlakUserControlVisszaallitasaEnabled,
                                                             osszesSzamlaLathatoValtozikVanChecked: !szamlakUserControlVisszaallitasaEnabled,
                                                             _view.KijeloltBankiTetel.Partnerkod);
                    _view.BejovoSzamlakUserControlFeltoltese(torzsadatValtozikVanChecked: false,
                                                             osszesSzamlaLathatoValtozikVanChecked: true);
                }
                else
                {
                    _view.KimenoSzamlakUserControlFeltoltese(torzsadatValtozikVanChecked: false,
                                                             osszesSzamlaLathatoValtozikVanChecked: true);
                    _view.BejovoSzamlakUserControlFeltoltese(torzsadatValtozikVanChecked: szamlakUserControlVisszaallitasaEnabled,
                                                             osszesSzamlaLathatoValtozikVanChecked: !szamlakUserControlVisszaallitasaEnabled,
                                                             _view.KijeloltBankiTetel.Partnerkod);
                }

                // Keeps the two sum labels in step with later changes to this item through
                // KivalasztottBankiTetel_PropertyChanged.
                _view.KijeloltBankiTetel.PropertyChanged += KivalasztottBankiTetel_PropertyChanged;

                _view.PenzugyiTeljesitesekPanelFrissitese();
                _view.EllenszamlakPanelFrissitese();
                
                _view.ToltesAnimacioElrejtese();
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                _dialogService.ErrorMsgBoxMegjelenitese(String.Format(hibaUzenetTemplate, ex.Message));
            }
            finally
            {
                _view.BankiTetelekKivalasztasTimerLeallitasa();
            }
        }

        /// <summary>
        /// Switches to the outgoing invoice tab for V items and to the incoming tab for every other
        /// partner type; nothing happens without a selection.
        /// </summary>
        public void NyitottSzamlaTabPageValtas()
        {
            if (_view.KijeloltBankiTetel == null)
            {
                return;
            }

            if (_view.KijeloltBankiTetel.PartnerTipus == PartnerTipus.V)
            {
                _view.NyitottKimenoSzamlakTabPageMegjelenitese();
            }
            else
            {
                _view.NyitottBejovoSzamlakTabPageMegjelenitese();
            }
        }

        /// <summary>
        /// Links the chosen open invoice to the selected item. If the item has no partner code and
        /// the multi-partner box is unchecked, it first takes the invoice's code through
        /// PartnerkodFrissitese. If every settlement goes in one direction and the item has exactly
        /// one booking line, that line's amount becomes the settlement sum. For example, outgoing
        /// settlements of 30000 and 20000 give a line amount of 50000; mixed directions leave the
        /// line unchanged.
        /// </summary>
        public void PenzugyiTeljesitesHozzaadasa(Szamla nyitottSzamla)
        {
            try
            {
                BankiTetel kijeloltBankiTetel = _view.KijeloltBankiTetel;
                if (kijeloltBankiTetel == null)
                {
                    return;
                }

                _dialogService.WaitCursorBeallitasa();
                bool partnerkodModositva = false;
                if (!_view.TobbPartnerhezTartozoTetelChkChecked && String.IsNullOrWhiteSpace(kijeloltBankiTetel.Partnerkod))
                {
                    PartnerkodFrissitese(kijeloltBankiTetel, nyitottSzamla);
                    _view.BankiTetelekDgvRefresh();
                    partnerkodModositva = true;
                }

                // The service returns null when no settlement was created, and then the amounts
                // and panels are left as they were.
                var penzugyiTeljesites = _bankFeldolgozasService.PenzugyiTeljesitesBankiTetelhezKapcsolasa(kijeloltBankiTetel, nyitottSzamla);

                if (penzugyiTeljesites != null)
                {
                    bool csakKimenoVanBenne = kijeloltBankiTetel.PenzugyiTeljesitesek.All(pt => pt.KimenoSzamla);
                    bool csakBejovoVanBenne = kijeloltBankiTetel.PenzugyiTeljesitesek.All(pt => !pt.KimenoSzamla);
                    if ((csakKimenoVanBenne || csakBejovoVanBenne)
                        && kijeloltBankiTetel.KonyvelesiTetelsorok.Count == 1)
                    {
                        kijeloltBankiTetel.KonyvelesiTetelsorok[0].Osszeg = kijeloltBankiTetel.PenzugyiTeljesitesek.Sum(pt => pt.Osszeg);
                    }

                    _view.PenzugyiTeljesitesekPanelFrissitese();
                    _view.PenzugyiTeljesitesekDgvRefresh();
                    _view.BankiTetelekDgvRefresh();
                    _view.EllenszamlakPanelFrissitese();
                }

                // A true result means the selection moved; the invoice controls are refreshed by
                // the selection refresh instead.
                if (Szures())
                {
                    return;
                }

                SzamlaEgyezesMertekekFrissitese();

                // After a new partner code, the control matching the item's type, which may have
                // been flipped, is narrowed to that code and the other shows all. Otherwise only
                // the control of the invoice's own direction is refreshed, keeping its current
                // checkbox states.
                if (partnerkodModositva)
                {
                    if (kijeloltBankiTetel.PartnerTipus == PartnerTipus.V)
                    {
                        _view.KimenoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: true,
                                                                 osszesSzamlaLathatoValtozikVanChecked: false,
                                                                 vsz: kijeloltBankiTetel.Partnerkod);
                        _view.BejovoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: false,
                                                                 osszesSzamlaLathatoValtozikVanChecked: true);
                    }
                    else
                    {
                        _view.KimenoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: false,
                                                                 osszesSzamlaLathatoValtozikVanChecked: true);
                        _view.BejovoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: true,
                                                                 osszesSzamlaLathatoValtozikVanChecked: false,
                                                                 vsz: kijeloltBankiTetel.Partnerkod);
                    }
                }
                else
                {
                    if (nyitottSzamla.KimenoSzamla)
                    {
                        _view.KimenoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: _view.KimenoSzamlakUserControl_OsszesSzamlaLathatoChkEnabled,
                                                                 osszesSzamlaLathatoValtozikVanChecked: _view
                                                                     .KimenoSzamlakUserControl_OsszesSzamlaLathatoChkChecked,
                                                                 vsz: kijeloltBankiTetel.Partnerkod);
                    }
                    else
                    {
                        _view.BejovoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: _view.BejovoSzamlakUserControl_OsszesSzamlaLathatoChkEnabled,
                                                                 osszesSzamlaLathatoValtozikVanChecked: _view
                                                                     .BejovoSzamlakUserControl_OsszesSzamlaLathatoChkChecked,
                                                                 vsz: kijeloltBankiTetel.Partnerkod);
                    }
                }
            }
            catch (Exception exc)
            {
                _log.Error(exc);
                _dialogService.ErrorMsgBoxMegjelenitese(exc.Message);
            }
            finally
            {
                _dialogService.DefaultCursorBeallitasa();
            }
        }

        /// <summary>
        /// Copies the invoice's partner code to the item. If the invoice's direction disagrees with
        /// the item's partner type, the type is flipped: V becomes S for an incoming invoice, S
        /// becomes V for an outgoing one. Only when no flip happened and other items with the same
        /// type and bank account have no code does it offer to copy the code to them. A V item with
        /// an incoming invoice becomes S and no question is asked; other partner types count as not
        /// flipped.
        /// </summary>
        private void PartnerkodFrissitese(BankiTetel kijeloltBankiTetel, Szamla szamla)
        {
            var tetelVszModositva = false;
            kijeloltBankiTetel.Partnerkod = szamla.Partnerkod;

            switch (kijeloltBankiTetel.PartnerTipus)
            {
                case PartnerTipus.V:
                    if (szamla.KimenoSzamla)
                    {
                        tetelVszModositva = false;
                    }
                    else if (!szamla.KimenoSzamla)
                    {
                        kijeloltBankiTetel.PartnerTipus = PartnerTipus.S;
                        tetelVszModositva = true;
                    }

                    break;
                case PartnerTipus.S:
                    if (!szamla.KimenoSzamla)
                    {
                        tetelVszModositva = false;
                    }
                    else if (szamla.KimenoSzamla)
                    {
                        kijeloltBankiTetel.PartnerTipus = PartnerTipus.V;
                        tetelVszModositva = true;
                    }

                    break;
            }

            if (tetelVszModositva == false && VanAzonosBankszamlaszamuMasikTetel(kijeloltBankiTetel))
            {
                if (_dialogService.QuestionMsgBoxMegjelenitese("Frissítsük a többi azonos bankszámlaszámú tételnél a partnerkódot?"))
                {
                    // Only items of the same partner type, with a bank account that compares equal
                    // and an empty partner code, receive the code; codes already set are left
                    // untouched.
                    foreach (var item in _bankiTetelek)
                    {
                        if (kijeloltBankiTetel.PartnerTipus == item.PartnerTipus &&
                            Segedprogramok.BankszamlaszamokOsszehasolitasa(kijeloltBankiTetel.Bankszamlaszam, item.Bankszamlaszam) &&
                            String.IsNullOrWhiteSpace(item.Partnerkod))
                        {
                            item.Partnerkod = szamla.Partnerkod;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the selected item's match degree against both invoice lists with the current
        /// match settings.
        /// </summary>
        private void SzamlaEgyezesMertekekFrissitese()
        {
            _bankFeldolgozasService.EgyezesMertekenekBeallitasa(_view.KijeloltBankiTetel, _kimenoSzamlak, EgyezesVizsgalatBeallitas);
            _bankFeldolgozasService.EgyezesMertekenekBeallitasa(_view.KijeloltBankiTetel, _bejovoSzamlak, EgyezesVizsgalatBeallitas);
        }

        /// <summary>
        ///  Ha van olyan banki tétel, amelynek üres a partnerkódja, azonos a partnertípusa és azonos a bankszámlaszáma
        ///  a kiválasztott banki tétellel
        /// </summary>
        /// <param name="kivalasztottBankiTetel">Kiválasztott banki tétel</param>
        private bool VanAzonosBankszamlaszamuMasikTetel(BankiTetel kivalasztottBankiTetel)
        {
            if (String.IsNullOrWhiteSpace(kivalasztottBankiTetel.Bankszamlaszam))
            {
                return false;
            }

            foreach (var item in _bankiTetelek)
            {
                if (String.IsNullOrWhiteSpace(item.Partnerkod) && kivalasztottBankiTetel.PartnerTipus == item.PartnerTipus &&
                    Segedprogramok.BankszamlaszamokOsszehasolitasa(kivalasztottBankiTetel.Bankszamlaszam, item.Bankszamlaszam))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unlinks a settlement from both sides, the item and the invoice, so neither keeps a
        /// reference to it. The invoice controls are then refreshed by partner type and the
        /// invoice's direction. Booking-line amounts are recalculated only when the item has
        /// exactly one line.
        /// </summary>
        public void PenzugyiTeljesitesEltavolitasa(PenzugyiTeljesites penzugyiTeljesites)
        {
            try
            {
                BankiTetel kijeloltBankiTetel = _view.KijeloltBankiTetel;

                if (kijeloltBankiTetel == null)
                {
                    return;
                }

                _dialogService.WaitCursorBeallitasa();

                kijeloltBankiTetel.PenzugyiTeljesitesek.Remove(penzugyiTeljesites);
                penzugyiTeljesites.Szamla.PenzugyiTeljesitesek.Remove(penzugyiTeljesites);

                _view.EllenszamlakPanelFrissitese();

                // Ellenőrzés: ki van-e választva partnerkód.
                // Ha nincs, kibontok minden számlát.
                // Ha van, akkor csak a partnerhezkapcsolódó számlák látszódnak.
                var partnerkodVanKitoltve = !String.IsNullOrWhiteSpace(kijeloltBankiTetel.Partnerkod);
                if (kijeloltBankiTetel.PartnerTipus == PartnerTipus.V)
                {
                    if (penzugyiTeljesites.Szamla.KimenoSzamla)
                    {
                        _view.KimenoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: partnerkodVanKitoltve,
                                                                 osszesSzamlaLathatoValtozikVanChecked: !partnerkodVanKitoltve,
                                                                 kijeloltBankiTetel.Partnerkod);
                    }
                    else
                    {
                        _view.BejovoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: false,
                                                                 osszesSzamlaLathatoValtozikVanChecked: true);
                    }
                }
                else
                {
                    if (penzugyiTeljesites.Szamla.KimenoSzamla)
                    {
                        _view.KimenoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: false,
                                                                 osszesSzamlaLathatoValtozikVanChecked: true);
                    }
                    else
                    {
                        _view.BejovoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: partnerkodVanKitoltve,
                                                                 osszesSzamlaLathatoValtozikVanChecked: !partnerkodVanKitoltve,
                                                                 kijeloltBankiTetel.Partnerkod);
                    }
                }

                // The zero-count case is tested first because All is true on an empty list, and
                // the second branch would then set the line to a sum of 0. With no settlements
                // left, the single line goes back to the item's absolute amount, so an item of
                // -15000 gives a line of 15000.
                bool csakKimeno = kijeloltBankiTetel.PenzugyiTeljesitesek.All(pt => pt.KimenoSzamla);
                bool csakBejovo = kijeloltBankiTetel.PenzugyiTeljesitesek.All(pt => !pt.KimenoSzamla);
                if (kijeloltBankiTetel.PenzugyiTeljesitesek.Count == 0 && kijeloltBankiTetel.KonyvelesiTetelsorok.Count == 1)
                {
                    kijeloltBankiTetel.KonyvelesiTetelsorok[0].Osszeg = Math.Abs(kijeloltBankiTetel.Osszeg);
                }
                else if ((csakKimeno || csakBejovo) && kijeloltBankiTetel.KonyvelesiTetelsorok.Count == 1)
                {
                    kijeloltBankiTetel.KonyvelesiTetelsorok[0].Osszeg = kijeloltBankiTetel.PenzugyiTeljesitesek.Sum(pt => pt.Osszeg);
                }

                _view.BankiTetelekDgvRefresh();
                _view.PenzugyiTeljesitesekPanelFrissitese();
                _view.PenzugyiTeljesitesekDgvRefresh();
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                _dialogService.ErrorMsgBoxMegjelenitese("Hiba lépett fel a program működése során! A hiba további részletei: " + ex.Message);
            }
            finally
            {
                _dialogService.DefaultCursorBeallitasa();
            }
        }

        /// <summary>
        /// Matches property names as literal strings; any other property change is ignored.
        /// </summary>
        private void KivalasztottBankiTetel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "KonyvelesiTetelsorokOsszege")
            {
                _view.EllenszamlakOsszegeLblText = _view.KijeloltBankiTetel.KonyvelesiTetelsorokOsszege.ToString();
            }
            else if (e.PropertyName == "PenzugyiTeljesitesek")
            {
                _view.PenzugyiTeljesitesOsszegeLblText = _view.KijeloltBankiTetel.PenzugyiTeljesitesekOsszege.ToString();
            }
        }

        /// <summary>
        /// Called after a settlement amount has been edited, it refreshes the panels and invoice
        /// controls in the same way as PenzugyiTeljesitesEltavolitasa. It applies the same
        /// single-line, single-direction rule to the booking-line amount. A missing item or
        /// settlement throws, and the local catch logs it and shows the message.
        /// </summary>
        public void PenzugyiTeljesitesOsszegenekModositasa(PenzugyiTeljesites penzugyiTeljesites)
        {
            try
            {
                if (_view.KijeloltBankiTetel == null)
                {
                    throw new NullReferenceException("Nincs kiválasztva banki tétel!");
                }

                if (penzugyiTeljesites == null)
                {
                    throw new NullReferenceException("Nincs kiválasztva pénzügyi teljesítés!");
                }

                _view.PenzugyiTeljesitesekPanelFrissitese();
                _view.EllenszamlakPanelFrissitese();

                // Ellenőrzés: ki van-e választva partnerkód.
                // Ha nincs, kibontok minden számlát.
                // Ha van, akkor csak a partnerhezkapcsolódó számlák látszódnak.
                var partnerkodVanKitoltve = !String.IsNullOrWhiteSpace(_view.KijeloltBankiTetel.Partnerkod);
                if (_view.KijeloltBankiTetel.PartnerTipus == PartnerTipus.V)
                {
                    if (penzugyiTeljesites.Szamla.KimenoSzamla)
                    {
                        _view.KimenoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: partnerkodVanKitoltve,
                                                                 osszesSzamlaLathatoValtozikVanChecked: !partnerkodVanKitoltve,
                                                                 _view.KijeloltBankiTetel.Partnerkod);
                    }
                    else
                    {
                        _view.BejovoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: false,
                                                                 osszesSzamlaLathatoValtozikVanChecked: true);
                    }
                }
                else
                {
                    if (penzugyiTeljesites.Szamla.KimenoSzamla)
                    {
                        _view.KimenoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: false,
                                                                 osszesSzamlaLathatoValtozikVanChecked: true);
                    }
                    else
                    {
                        _view.BejovoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: partnerkodVanKitoltve,
                                                                 osszesSzamlaLathatoValtozikVanChecked: !partnerkodVanKitoltve,
                                                                 _view.KijeloltBankiTetel.Partnerkod);
                    }
                }

                var bankiTetel = _view.KijeloltBankiTetel;

                bool csakKimeno = bankiTetel.PenzugyiTeljesitesek.All(pt => pt.KimenoSzamla);
                bool csakBejovo = bankiTetel.PenzugyiTeljesitesek.All(pt => !pt.KimenoSzamla);
                if ((csakKimeno || csakBejovo) && bankiTetel.KonyvelesiTetelsorok.Count == 1)
                {
                    bankiTetel.KonyvelesiTetelsorok[0].Osszeg = bankiTetel.PenzugyiTeljesitesek.Sum(pt => pt.Osszeg);
                }

                _view.BankiTetelekDgvRefresh();
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                _dialogService.ErrorMsgBoxMegjelenitese("Hiba lépett fel a program működése során! A hiba további részletei: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds a booking line for the selected item only when the first line already exists, since
        /// that one is entered in the bank-items grid. The new line inherits the item's collector,
        /// with blank turned into null, and gets the unbooked remainder: the item's absolute amount
        /// minus the current line total. An item of -100000 with lines totalling 60000 gets a new
        /// line of 40000.
        /// </summary>
        public void BtnEllenszamlaHozzaadasaClickKezelese()
        {
            if (_view.KijeloltBankiTetel == null)
            {
                return;
            }

            if (_view.KijeloltBankiTetel.KonyvelesiTetelsorok.Count == 0)
            {
                _view.InfoMegjelenitese("Az 1. ellenszámlát a Banki tételek tábla Ellenszámla oszlopában kell megadni!", false);
                return;
            }

            var gyujto = String.IsNullOrWhiteSpace(_view.KijeloltBankiTetel.BankKonyvelesiTetelsorGyujto)
                             ? null
                             : _view.KijeloltBankiTetel.BankKonyvelesiTetelsorGyujto;

            KonyvelesiTetelsor konyvelesiTetelsorUj = new KonyvelesiTetelsor { FokonyviSzamlaszam = null, Gyujto = gyujto, Osszeg = Math.Abs(_view.KijeloltBankiTetel.Osszeg) - _view.KijeloltBankiTetel.KonyvelesiTetelsorokOsszege };
            _view.KijeloltBankiTetel.KonyvelesiTetelsorok.Add(konyvelesiTetelsorUj);
            _view.DgvEllenszamlaColFokonyviSzamlaszamValidalasa();
        }

        /// <summary>
        /// A partner type change first clears the partner code. If that clearing refiltered and
        /// moved the selection, the tab is not switched; otherwise the invoice tab matching the new
        /// type is shown.
        /// </summary>
        public void PartnerTipusModositasa()
        {
            var kijeloltBankiTetel = _view.KijeloltBankiTetel;

            PartnerkodTorleseBankiTetelekDataGridViewbol();

            if (_view.KijeloltBankiTetel != kijeloltBankiTetel)
            {
                return;
            }

            if (_view.KijeloltBankiTetel.PartnerTipus == PartnerTipus.V)
            {
                _view.NyitottKimenoSzamlakTabPageMegjelenitese();
            }
            else
            {
                _view.NyitottBejovoSzamlakTabPageMegjelenitese();
            }
        }

        /// <summary>
        /// Copies the edited account of the selected counter-account row into the item's first
        /// counter-account, then revalidates and refreshes.
        /// </summary>
        public void DgvEllenszamlakColFokonyiSzamlaszam_CellEndEditKezelese()
        {
            _view.KijeloltBankiTetel.ElsoEllenszamlaFokonyviSzamlaszama = _view.KivalasztottEllenszamla.FokonyviSzamlaszam;
            _view.DgvEllenszamlaColFokonyviSzamlaszamValidalasa();
            _view.BankiTetelekDgvRefresh();
        }

        /// <summary>
        /// Disables the main window while the match settings dialog is open; its close event
        /// re-enables it. The dialog receives the current settings object.
        /// </summary>
        public void EgyezesVizsgalatBeallitasViewMegjelenitse(IEgyezesVizsgalatBeallitasView view)
        {
            _view.Enabled = false;
            EgyezesVizsgalatBeallitasPresenter presenter
                = BankPresenterFactory.Instace.EgyezesVizsgalatBeallitasPresenterLetrehozasa(view, EgyezesVizsgalatBeallitas);

            presenter.ViewMegjelenitese();

            presenter.ViewBezarasaEvent += () =>
            {
                _view.Enabled = true;
            };
        }

        #region BeallitasokSzinezeshez
        /// <summary>
        /// Does nothing when the code is already blank, which leaves the selection unchanged for
        /// PartnerTipusModositasa. Otherwise it clears the code and recomputes match degrees. If
        /// Szures did not move the selection, both invoice controls are set to show all invoices.
        /// </summary>
        public void PartnerkodTorleseBankiTetelekDataGridViewbol()
        {
            if (String.IsNullOrWhiteSpace(_view.KijeloltBankiTetel.Partnerkod))
            {
                return;
            }

            _view.KijeloltBankiTetel.Partnerkod = null;

            SzamlaEgyezesMertekekFrissitese();

            if (Szures())
            {
                return;
            }

            _view.BankiTetelekDgvRefresh();
            _view.BankiTetelekDgvFocus();

            _view.KimenoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: false,
                                                     osszesSzamlaLathatoValtozikVanChecked: true);
            _view.BejovoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: false,
                                                     osszesSzamlaLathatoValtozikVanChecked: true);
        }

        /// <summary>
        /// Only an exact null skips the work; an empty string is still replaced with null and the
        /// list refiltered.
        /// </summary>
        public void FokonyviSzamlaszamTorleseBankiTetelekDataGridViewbol()
        {
            if (_view.KijeloltBankiTetel.ElsoEllenszamlaFokonyviSzamlaszama == null)
            {
                return;
            }

            _view.KijeloltBankiTetel.ElsoEllenszamlaFokonyviSzamlaszama = null;

            if (Szures())
            {
                return;
            }

            _view.BankiTetelekDgvRefresh();
            _view.EllenszamlakDgvRefresh();
        }

        /// <summary>
        /// Same null rule as for the ledger account, applied to the item's collector.
        /// </summary>
        public void GyujtoTorleseBankiTetelekDataGridViewbol()
        {
            if (_view.KijeloltBankiTetel.BankKonyvelesiTetelsorGyujto == null)
            {
                return;
            }

            _view.KijeloltBankiTetel.BankKonyvelesiTetelsorGyujto = null;

            if (Szures())
            {
                return;
            }

            _view.BankiTetelekDgvRefresh();
            _view.EllenszamlakDgvRefresh();
        }

        /// <summary>
        /// Sets the selected settlement's amount to zero but leaves it linked to the item. The
        /// invoice control of its direction is then narrowed to the partner code, or shows all
        /// invoices when there is none.
        /// </summary>
        public void PenzugyiTeljesitesOsszegenekTorlesePenzugyiTeljesitesekDataGridViewbol()
        {
            PenzugyiTeljesites penzugyiTeljesites = _view.KijeloltPenzugyiTeljesites;

            penzugyiTeljesites.Osszeg = 0;

            _view.BankiTetelekDgvRefresh();

            bool partnerkodVanKitoltve = !String.IsNullOrWhiteSpace(_view.KijeloltBankiTetel.Partnerkod);

            if (penzugyiTeljesites.KimenoSzamla)
            {
                _view.KimenoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: partnerkodVanKitoltve,
                                                         osszesSzamlaLathatoValtozikVanChecked: !partnerkodVanKitoltve,
                                                         _view.KijeloltBankiTetel.Partnerkod);
            }
            else
            {
                _view.BejovoSzamlakUserControlFrissitese(torzsadatValtozikVanChecked: partnerkodVanKitoltve,
                                                         osszesSzamlaLathatoValtozikVanChecked: !partnerkodVanKitoltve,
                                                         _view.KijeloltBankiTetel.Partnerkod);
            }

            _view.PenzugyiTeljesitesekPanelFrissitese();
            _view.EllenszamlakPanelFrissitese();
        }

        /// <summary>
        /// Row 0 is the first counter-account, which can be removed only by clearing the bank-items
        /// grid column; any other row is removed by object reference, then revalidated.
        /// </summary>
        public void KonyvelesiTetelsorEltavolitasa(int sor, KonyvelesiTetelsor konyvelesiTetelsor)
        {
            if (sor == 0)
            {
                _dialogService.WarningMsgBoxMegjelenitese("Az első ellenszámla a Banki tételek táblázat Ellenszámla mező tartalmának törlésével törölhető.");
                return;
            }

            _view.KijeloltBankiTetel.KonyvelesiTetelsorok.Remove(konyvelesiTetelsor);
            _view.DgvEllenszamlaColFokonyviSzamlaszamValidalasa();
            _view.EllenszamlakDgvRefresh();
        }

        /// <summary>
        /// Clears the collector of the selected counter-account row only; the bank item's own
        /// collector is not changed.
        /// </summary>
        public void GyujtoTorleseElleszamlakDataGridViewbol()
        {
            _view.KivalasztottEllenszamla.Gyujto = null;
            _view.EllenszamlakDgvRefresh();
        }

        /// <summary>
        /// Zeroes the amount of the selected counter-account line; the panel refresh recomputes the
        /// counter-account total.
        /// </summary>
        public void OsszegTorleseEllenszamlakDataGridViewbol()
        {
            _view.KivalasztottEllenszamla.Osszeg = 0;

            _view.EllenszamlakPanelFrissitese();
        }
        #endregion BeallitasokSzinezeshez
    }
}
