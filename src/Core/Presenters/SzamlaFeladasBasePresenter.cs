/*
 * Adds invoice-specific pre-export checks to the base presenter. Two checks test whether a planned
 * block of analytics serial numbers overlaps the machine-invoice number range stored in the
 * company's serial DBF, one for forint invoices and one for foreign-currency invoices. A third
 * check tests whether the starting serial's first two digits match the selected accounting year.
 * They follow the base convention that true means stop, and the user can choose to continue past a
 * warning. Unlike the base checks, a failure to read or compare here only shows a warning and
 * returns false, so the export goes ahead.
 */
using System;
using System.Reflection;
using Konverter.Core.Models.Dbf;
using Konverter.Core.Services.Interfaces;
using Konverter.Data.Entities;
using log4net;

namespace Konverter.Core.Presenters
{
    public abstract class SzamlaFeladasBasePresenter : OsPresenter
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly Views.IFeladasBaseView view;
        private readonly Models.IBaseModel model;
        protected readonly IFeladasService _feladasService;

        public SzamlaFeladasBasePresenter(Ceg ceg, IDialogService dialogService, IDbfReaderService dbfReaderService, IFeladasService feladasService, IFajlService fajlService, IBackupService backupService, IProgramInfoService programInfoService, IRendszerInfoService rendszerInfoService) : base(ceg, dialogService, fajlService, backupService, programInfoService, rendszerInfoService, dbfReaderService)
        {
            this._feladasService = feladasService;
        }

        /// <summary>
        /// Chains to the other constructor so the services are set the same way, then stores the
        /// view and model.
        /// </summary>
        public SzamlaFeladasBasePresenter(Views.IFeladasBaseView view, Models.IBaseModel model, Ceg ceg, IDialogService dialogService, IDbfReaderService dbfReaderService, IFeladasService feladasService, IFajlService fajlService, IBackupService backupService, IProgramInfoService programInfoService, IRendszerInfoService rendszerInfoService) : this(ceg, dialogService, dbfReaderService, feladasService, fajlService, backupService, programInfoService, rendszerInfoService)
        {
            this.view = view;
            this.model = model;
        }

        /// <summary>
        /// Returns false with no DBF read when there are no invoices to export, or when either
        /// forint range bound in the serial DBF is blank. Otherwise it passes the block
        /// start..start+count to the export service. For example, start 23001 and count 5 pass the
        /// bounds 23001 and 23006. On overlap it logs and asks the user, and it returns true only
        /// if the user chooses not to continue.
        /// </summary>
        public bool ForintosAnalitikaEsGepiSzamlaSorszamTartomanyUtkozesEllenorzese(int kezdoAnalitikaSorszam, int feladandoSzamlakSzama)
        {
            try
            {
                if (feladandoSzamlakSzama == 0)
                {
                    return false;
                }

                SorszamDbfRekord sorszam = _dbfReaderService.SorszamDbfBeolvasasa(_ceg.KonyvelesiAllomanyEleresiUtvonala);

                if (string.IsNullOrWhiteSpace(sorszam.SzamlaTartkezd) || string.IsNullOrWhiteSpace(sorszam.SzamlaTartvege))
                {
                    return false;
                }

                bool utkozik = _feladasService.ForintosAnalitikaSorszamUtkozikGepiSzamlaSorszamTartomannyal(kezdoAnalitikaSorszam, kezdoAnalitikaSorszam + feladandoSzamlakSzama, sorszam);

                if (utkozik)
                {
                    _log.Info("Analitika sorszámok ütköznek gépi számla sorszám tartománnyal. " +
                        $"Kezdő analitika sorszám: {kezdoAnalitikaSorszam}, " +
                        $"feladandó számlák száma: {feladandoSzamlakSzama}, " +
                        "gépi számla sorszám tartomány: " + sorszam.SzamlaTartkezd + " - " + sorszam.SzamlaTartvege);

                    // Answering yes (continue) yields false, so the export proceeds; answering no
                    // yields true.
                    bool vissza = !_dialogService.QuestionMsgBoxMegjelenitese("Analitika sorszámok beleesnek a forintos gépi számla sorszám tartományba (" + sorszam.SzamlaTartkezd + " - " + sorszam.SzamlaTartvege + ")!" +
                        "\n\nFolytatja a feladást?", false, true);
                    return vissza;
                }

                return false;
            }
            catch (Exception hiba)
            {
                // A read or comparison error is logged and shown as a warning, but the method
                // returns false, so the export continues without this check.
                _log.Error($"Sorszám ellenőrzés sikertelen: {hiba}");
                _dialogService.WarningMsgBoxMegjelenitese("Nem sikerült ellenőrizni az analitika sorszámok és gépi sorszám tartomány ütközését!" +
                    "\nA hiba további részletei: " + hiba.Message);
                return false;
            }
        }

        /// <summary>
        /// Works the same way as the forint variant, but uses the foreign-currency range fields of
        /// the serial DBF and the export service's foreign-currency comparison; overlaps are not
        /// logged here.
        /// </summary>
        public bool DevizasAnalitikaEsGepiSzamlaSorszamTartomanyUtkozesEllenorzese(int kezdoAnalitikaSorszam, int feladandoSzamlakSzama)
        {
            try
            {
                // The block end is start + count, the same convention as the forint check; it is
                // computed before the zero check but only used after it.
                int analitikaTartvege = kezdoAnalitikaSorszam + feladandoSzamlakSzama;
                if (feladandoSzamlakSzama == 0)
                {
                    return false;
                }

                SorszamDbfRekord sorszam = _dbfReaderService.SorszamDbfBeolvasasa(_ceg.KonyvelesiAllomanyEleresiUtvonala);

                if (string.IsNullOrWhiteSpace(sorszam.KSzamlaTartkezd) || string.IsNullOrWhiteSpace(sorszam.KSzamlaTartvege))
                {
                    return false;
                }

                bool utkozik = _feladasService.DevizasAnalitikaSorszamUtkozikGepiSzamlaSorszamTartomannyal(kezdoAnalitikaSorszam, analitikaTartvege, sorszam);

                if (utkozik)
                {
                    bool vissza = !_dialogService.QuestionMsgBoxMegjelenitese("Analitika sorszámok beleesnek a devizás gépi számla sorszám tartományba (" + sorszam.KSzamlaTartkezd + " - " + sorszam.KSzamlaTartvege + ")!" +
                        "\n\nFolytatja a feladást?", false, true);
                    return vissza;
                }

                return false;
            }
            catch (Exception hiba)
            {
                _log.Error(hiba);
                _dialogService.WarningMsgBoxMegjelenitese("Nem sikerült ellenőrizni az analitika sorszámok és gépi sorszám tartomány ütközését!" +
                    "\nA hiba további részletei: " + hiba.Message);
                return false;
            }
        }

        /// <summary>
        /// Compares the first two digits of the starting serial with the last two characters of the
        /// selected year string. For example, start 23001 with year "2023" compares "23" with "23"
        /// and passes; start 22001 gives "22" against "23" and asks the user. Serials with fewer
        /// than two digits pass without a question. A year string shorter than four characters
        /// makes Substring throw, and there is no catch here. It returns true only when the
        /// prefixes differ and the user does not confirm.
        /// </summary>
        public bool AnalitikaSorszamEsBelepesiEvOsszevetese(int kezdoAnalitikaSorszam, bool forintos = true)
        {
            string belepesiEv;
            if (kezdoAnalitikaSorszam.ToString().Length < 2) return false;

            var kezdoAnalitikaBelepesiEvBetuivel = kezdoAnalitikaSorszam.ToString().Substring(0, 2);
            belepesiEv = Program.KivalasztottKonyvelesiEv.ToString();
            var belepesiEvBetuivel = belepesiEv.Substring(2, 2);

            if (kezdoAnalitikaBelepesiEvBetuivel != belepesiEvBetuivel)
            {
                // The forintos flag only changes the wording ("forintos" or "devizás") in the
                // question.
                var vissza = !_dialogService.QuestionMsgBoxMegjelenitese($"A feladás a {belepesiEv} évbe történtik! Biztos a beállított ({kezdoAnalitikaSorszam}) " + (forintos ? "forintos" : "devizás") + " kezdő analitika sorszámot szeretné alkalmazni?", true, true);
                if (vissza) return true;
            }

            return false;
        }
    }
}
