/*
 * Builds the Caldarel presenters from one shared factory, passing each presenter the services it
 * inherits from BasePresenterFactory. The presenters that read DBF data get a new DbfReaderService
 * built from the selected company's bookkeeping program. The posting presenter also gets a backup
 * service made for that company, so these per-company services are created anew on every call.
 */
using Konverter.Core.Presenters;
using Konverter.Core.Services.Interfaces;
using Konverter.Core.Services;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Services.Interfaces;
using Konverter.Caldarel.Views;
using Konverter.Caldarel.Views.Interfaces;

namespace Konverter.Caldarel.Presenter
{
    public class OsaPresenterFactory : BasePresenterFactory
    {
        /// <summary>
        /// Holds the one instance, which is created on the first access to Instance.
        /// </summary>
        private static OsaPresenterFactory _instance;

        /// <summary>
        /// Private, so Instance is the only way to obtain a factory.
        /// </summary>
        private OsaPresenterFactory() : base()
        {  }

        public static OsaPresenterFactory Instance
        {
            get
            {
                // The first read builds the factory, and every later read returns that same
                // object.
                if (_instance == null)
                {
                    _instance = new OsaPresenterFactory();
                }
                return _instance;
            }
        }

        public CaldarelAdatokKezelesePresenter OsaAdatokKezelesePresenterLetrehozasa(ICaldarelAdatokKezeleseView view, ICaldarelAdatokKezeleseModel model)
        {
            return new CaldarelAdatokKezelesePresenter(view, model, _segedprogramokService, _dialogService);
        }

        public SzamlakFeldolgozasaPresenter SzamlakFeldolgozasaPresenterLetrehozasa(ISzamlakFeldolgozasaView view, ISzamlakFeldolgozasaModel model, IMainView mainView)
        {
            // model.Ceg must already be set, because the reader is built from its Konyveloprogram.
            IDbfReaderService dbfReader = new DbfReaderService(model.Ceg.Konyveloprogram);
            return new SzamlakFeldolgozasaPresenter(view, model, mainView, _dialogService, _segedprogramokService, dbfReader);
        }

        public FeladasPresenter FeladasPresenterLetrehozasa(IFeladasView view, ISzamlaFeladasModel model)
        {
            IDbfReaderService dbfReader = new DbfReaderService(model.Ceg.Konyveloprogram);
            // The backup service depends on the company, so it is built here for each call instead
            // of being shared.
            IBackupService _backupService = BackupServiceLetrehozasa(model.Ceg);
            return new FeladasPresenter(view, model, dbfReader, _feladasService, _dialogService, _fajlService, _backupService, _programInfoService, _rendszerInfoService);
        }
    }
}
