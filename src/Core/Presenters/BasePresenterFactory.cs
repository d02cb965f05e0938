/*
 * Holds one shared instance of each service and hands them to presenters built by derived
 * factories, so every presenter a factory creates reuses the same service objects. All services
 * are created once, in the constructor. Backup services are the exception: one is built per call,
 * for a given company, from the program-wide selected year and version number.
 */
using Konverter.Core.Services;
using Konverter.Core.Services.Interfaces;
using Konverter.Data.Entities;

namespace Konverter.Core.Presenters
{
    public abstract class BasePresenterFactory
    {
        protected readonly IFajlService _fajlService;
        protected readonly IDialogService _dialogService;
        protected readonly IProgramInfoService _programInfoService;
        protected readonly IRendszerInfoService _rendszerInfoService;
        protected readonly ISegedprogramokService _segedprogramokService;
        protected readonly ISettingsService _settingsService;
        protected readonly IFeladasService _feladasService;

        protected BasePresenterFactory()
        {
            _fajlService = new FajlService();
            _dialogService = new DialogService();
            _programInfoService = new ProgramInfoService();
            _rendszerInfoService = new RendszerInfoService();
            _segedprogramokService = new SegedprogramokService();
            _settingsService = new SettingsService();
            _feladasService = new FeladasService();
        }

        /// <summary>
        /// Builds a new backup service with a fresh file wrapper on every call. The selected year
        /// string is parsed here, so a non-numeric value throws FormatException before the service
        /// is created; for example "2023" becomes 2023.
        /// </summary>
        protected BackupService BackupServiceLetrehozasa(Ceg ceg)
        {
            FileOperationWrapper fileOperationWrapper = new FileOperationWrapper();
            int konyvelesiEv = int.Parse(Program.KivalasztottKonyvelesiEv);
            string verzioszam = Program.verzioszam;
            return new BackupService(fileOperationWrapper, ceg, konyvelesiEv, verzioszam);
        }
    }
}
