/*
 * Singleton factory for the OPF register-data presenter. It builds a backup service for the
 * model's company and a DBF reader for that company's accounting program, and passes on the
 * dialog, file, program-info and system-info services held by BasePresenterFactory.
 */
using Konverter.Core.Presenters;
using Konverter.Core.Services;
using Konverter.Core.Services.Interfaces;
using Konverter.Opf.Model;
using Konverter.Opf.View;

namespace Konverter.Opf.Presenter
{
    public class OpfPresenterFacotry : BasePresenterFactory
    {
        private static OpfPresenterFacotry _instance;
        private OpfPresenterFacotry(){}
        public static OpfPresenterFacotry Instance
        {
            get { 
                // The instance is created on first access, with no locking.
                if (_instance == null)
                {
                    _instance = new OpfPresenterFacotry();
                }
                    return _instance;
            }
        }
        public PenztargepAdatokOpfRendszerbolPresenter PenztargepAdatokOpfRendszerbolPresenterLetrehozasa(IPenztargepAdatokOpfRendszerbolView view,IPenztargepAdatokOpfRendszerbolModel model)
        {
            IBackupService backupService = BackupServiceLetrehozasa(model.Ceg);
            IDbfReaderService dbfReaderService = new DbfReaderService(model.Ceg.Konyveloprogram);
            return new PenztargepAdatokOpfRendszerbolPresenter(view, model, _dialogService, _fajlService,backupService,_programInfoService,_rendszerInfoService,dbfReaderService);
        }
    }
}
