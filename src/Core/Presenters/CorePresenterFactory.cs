/*
 * Provides one lazily created factory whose methods wire views and models to presenters, using the
 * services inherited from the base class. As a result, all presenters share the same dialog, file,
 * program-info, system-info and settings instances. Only the registration presenter gets per-call
 * objects: a new online code service built on the program's HTTP client, and a new code generator.
 */
using Konverter.Core.Services;
using Konverter.Core.Services.Interfaces;
using Konverter.Core.Views.Interfaces;

namespace Konverter.Core.Presenters
{
    public class CorePresenterFactory : BasePresenterFactory
    {
        /// <summary>
        /// Holds the single factory; it stays null until Instance is first read.
        /// </summary>
        private static CorePresenterFactory _instance;

        /// <summary>
        /// The constructor is private, so Instance is the only way to get a factory.
        /// </summary>
        private CorePresenterFactory()
        {
        }

        public static CorePresenterFactory Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new CorePresenterFactory();
                return _instance;
            }
        }

        public RegisztracioPresenter RegisztracioPresenterLetrehozasa(IRegisztracioView view)
        {
            // A new online service is created on every call; it takes the program's shared
            // HttpClient and a flag read from the program info service.
            var onlineKodIgenylesSerivce = new OnlineKodigenylesService(Program.HttpClient, _programInfoService.LokalisFSManagerHuHasznalata);
            var regisztraciosKodGeneraloService = new RegisztraciosKodGeneraloService();

            return new RegisztracioPresenter(view, _dialogService, _fajlService, _programInfoService, onlineKodIgenylesSerivce, _rendszerInfoService, regisztraciosKodGeneraloService);
        }

        public AutomataPresenter AutomataPresenterLetrehozasa(IAutomataView view, Models.IAutomataModel model)
        {
            return new AutomataPresenter(view, model, _dialogService);
        }

        public BeallitasokPresenter BeallitasokPresenterLetrehozasa(IBeallitasokView view, Models.IBeallitasokModel model)
        {
            // Services are assigned through property setters, which run after the presenter's
            // constructor returns, so that constructor cannot use them yet.
            return new BeallitasokPresenter(view, model)
            {
                DialogService = _dialogService,
                SettingsService = _settingsService,
            };
        }
    }
}
