/*
 * Builds the presenter for the Ptgadat function from a single, lazily created factory instance.
 * Each creation call joins the given view and company with the factory's service fields, which
 * every presenter it builds receives, and with a backup service and DBF reader made new for that
 * company.
 */
using Konverter.Core.Presenters;
using Konverter.Core.Services;
using Konverter.Core.Services.Interfaces;
using Konverter.Data.Entities;
using Konverter.Ptgadat.Views.Interfaces;

namespace Konverter.Ptgadat.Presenters
{
    public class PtgadatPresenterFactory : BasePresenterFactory
    {

        #region  ================================================  SINGLETON  ===============================================

        private static PtgadatPresenterFactory _instance;

        /// <summary>
        /// Private, so instances come only through Instance.
        /// </summary>
        private PtgadatPresenterFactory()
        {

        }

        #endregion

        #region  =============================================  PROPERTIES  =================================================

        public static PtgadatPresenterFactory Instance
        {
            get
            {
                // The first read creates the instance, and later reads return that same object.
                if (_instance == null)
                {
                    _instance = new PtgadatPresenterFactory();
                }

                return _instance;
            }
        }

        #endregion



        #region  ==============================================  PUBLIC  ====================================================   

        /// <summary>
        /// A Ptgadat funkció presenter-ét hozza létre
        /// </summary>
        public PtgadatPresenter PtgadatPresenterLetrehozasa(IPtgadatView view, Ceg ceg)
        {
            IBackupService backupService = BackupServiceLetrehozasa(ceg);
            // The reader is set up from the company's Konyveloprogram value, so each call gets its
            // own reader for that company.
            IDbfReaderService dbfService = new DbfReaderService(ceg.Konyveloprogram);

            return new PtgadatPresenter(view, ceg, _dialogService, _fajlService, backupService, _programInfoService, _rendszerInfoService, dbfService);
        }

        #endregion
    }
}
