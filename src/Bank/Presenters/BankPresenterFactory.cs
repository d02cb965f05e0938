/*
 * Builds the presenters of the bank module and wires each one to its view and the services it
 * needs. One instance, reached through Instace, keeps three bank services for its whole lifetime.
 * It hands them, along with the base factory's shared services, to the presenters it creates.
 * Company-dependent readers and backups are made fresh on each call from the passed Ceg. Matching
 * settings are passed in by callers, so presenters given the same settings object read and edit
 * the same values.
 */
using Konverter.Bank.Models;
using Konverter.Bank.Services;
using Konverter.Bank.Services.Interfaces;
using Konverter.Bank.Views.Interfaces;
using Konverter.Core.Models.Dbf;
using Konverter.Core.Presenters;
using Konverter.Core.Services;
using Konverter.Core.Services.Interfaces;
using Konverter.Data;
using Konverter.Data.Entities;
using System.Collections.Generic;

namespace Konverter.Bank.Presenters
{
    public class BankPresenterFactory : BasePresenterFactory
    {
        #region Singleton létrehozása

        /// <summary>
        /// Holds the factory returned by Instace; it stays null until the first read of that
        /// property.
        /// </summary>
        private static BankPresenterFactory _instance = null;

        /// <summary>
        /// These three services are created once per factory and reused across the presenters it
        /// builds, so any state they keep carries over from one presenter to the next.
        /// </summary>
        private readonly IBankiTetelExportService _bankiTetelExportService;
        private readonly IBankFeldolgozasService _bankFeldolgozasService;
        private readonly IBankAdatszolgaltatasService _bankAdatszolgaltatasService;

        public BankPresenterFactory()
        {
            _bankiTetelExportService = new BankiTetelExportService();
            _bankFeldolgozasService = new BankFeldolgozasService();
            // The program info flag is read here, once per factory;
            // BankFeladasPresenterLetrehozasa instead builds its own data service and reads the
            // flag again on each call.
            _bankAdatszolgaltatasService = new BankAdatszolgaltatasService(Program.HttpClient, _programInfoService.LokalisBelnoLinHuHasznalata);
        }
        public static BankPresenterFactory Instace
        {
            get
            {
                // Creation is lazy, on first access, and every later read returns the same
                // factory. Direct calls to the public constructor make separate factories, each
                // with its own service instances.
                if (_instance == null)
                {
                    _instance = new BankPresenterFactory();
                }
                return _instance;
            }
        }

        #endregion

        public BankFeldolgozasPresenter BankFeldolgozasPresenterLetrehozasa(IBankFeldolgozasView view, Ceg ceg)
        {
            // A fresh matching-settings object is made for each processing presenter. The settings
            // and automatic-fill presenters only see its changes if they are given this same
            // object.
            EgyezesVizsgalatBeallitas egyezesVizsgalatBeallitas = new EgyezesVizsgalatBeallitas();

            //KLIENS ÁLTAL KÜLDÖTT DBF INICIALIZÁLÁSÁT NEM BÍZTAM RÁ, HOGYHA NEM MŰKÖDIK, AKKOR HIBÁT DOB
            DbfReaderService dbfReaderService = new DbfReaderService(ceg.Konyveloprogram);

            // Constructor-injected services come first. The settings object, the company's
            // financial-settlement flag and a database context are set afterwards through the
            // object initializer, so they are not yet available inside the presenter's
            // constructor.
            return new BankFeldolgozasPresenter(view, ceg, _fajlService, 
                _dialogService, _bankiTetelExportService, _bankFeldolgozasService, dbfReaderService,
                _settingsService, _segedprogramokService, _bankAdatszolgaltatasService, _programInfoService)
            {
                PenzugyiTeljesitesekFeladasa = ceg.PenzugyiTeljesitesekFeladasa,
                EgyezesVizsgalatBeallitas = egyezesVizsgalatBeallitas,
                DbContext = KonverterDbContext.GetDb()
            };
        }
        public AutomatikusFeltoltesPresenter AutomatikusFeltoltesPresenterLetrehozasa(IAutomatikusFeltoltesView view, Ceg ceg,
            List<BankiTetel> bankiTetelek, 
            List<PartnerDbfRekord> vevoDbfRekordok, List<PartnerDbfRekord> szallDbfRekordok,
            List<Szamla> kimenoSzamlak, List<Szamla> bejovoSzamlak, EgyezesVizsgalatBeallitas egyezesVizsgalatBeallitas)
        {
            // A new fill service per call combines the shared processing service with the settings
            // object passed in, so matching follows the caller's settings object.
            BankiTetelFeltoltesService bankiTetelFeltoltesService = new BankiTetelFeltoltesService(_bankFeldolgozasService, egyezesVizsgalatBeallitas);
            return new AutomatikusFeltoltesPresenter(view, _dialogService, bankiTetelFeltoltesService, ceg, bankiTetelek, vevoDbfRekordok, szallDbfRekordok, kimenoSzamlak, bejovoSzamlak);
        }
        public BankFeladasPresenter BankFeladasPresenterLetrehozasa(IBankFeladasView view, Ceg ceg, ExtendedBindingList<BankiTetel> bankiTetelek, BankImportFormatum? bankTipus)
        {
            // Unlike the shared field, a new data service is built for every posting presenter,
            // reading the program info flag again at this point.
            BankAdatszolgaltatasService bankAdatszolgaltatasService = new BankAdatszolgaltatasService(Program.HttpClient, _programInfoService.LokalisBelnoLinHuHasznalata);
            // Backup and DBF reader both depend on the company, so they are made per call.
            IBackupService backupService = BackupServiceLetrehozasa(ceg);
            IDbfReaderService dbfReaderService = new DbfReaderService(ceg.Konyveloprogram);

            return new BankFeladasPresenter(view, ceg, bankiTetelek, bankTipus, _dialogService, _fajlService, 
                backupService, _programInfoService, _rendszerInfoService, dbfReaderService)
            { 
                BankAdatszolgaltatasService = bankAdatszolgaltatasService,
                SegedprogramokService = _segedprogramokService
            };
        }
        public BankiTetelekBeolvasasaPresenter BankImportPresenterLetrehozasa(IBankiTetelekBeolvasasaView view, Ceg ceg)
        {
            //KLIENS ÁLTAL KÜLDÖTT DBF INICIALIZÁLÁSÁT NEM BÍZTAM RÁ, HOGYHA NEM MŰKÖDIK, AKKOR HIBÁT DOB
            DbfReaderService dbfReaderService = new DbfReaderService(ceg.Konyveloprogram);

            BankImportService bankImportService = new BankImportService();
            // Only view and company go through the constructor; the four services are set by the
            // initializer after construction has finished.
            return new BankiTetelekBeolvasasaPresenter(view, ceg)
            {
                ProgramInfoService = _programInfoService,
                DialogService = _dialogService,
                DbfReaderService = dbfReaderService,
                BankImportService = bankImportService
            };
        }
        public EgyezesVizsgalatBeallitasPresenter EgyezesVizsgalatBeallitasPresenterLetrehozasa(IEgyezesVizsgalatBeallitasView view, EgyezesVizsgalatBeallitas egyezesVizsgalatBeallitas)
        {
            // The presenter edits the passed settings object in place, so callers see applied
            // changes through their own reference without copying anything back.
            return new EgyezesVizsgalatBeallitasPresenter(view, egyezesVizsgalatBeallitas);
        }
    }
}
