/*
 * Base for presenters that write export ("feladás") files into a company's accounting directory.
 * It provides pre-export checks, a backup step, a summary of exported item counts and cleanup
 * after a failed export. The boolean methods share one convention: true means the caller should
 * stop (a problem was found, the user declined, or an exception occurred), and false means
 * continue. All but FeladasCelKonyvtarEllenorzese and FeladottTetelszamokMegjelenitese catch their
 * own exceptions, log them and show an error dialog instead of rethrowing. The company and
 * services are set once at construction and are read-only afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Konverter.Core.Models;
using Konverter.Core.Models.Dbf;
using Konverter.Core.Services.Interfaces;
using Konverter.Data;
using Konverter.Data.Entities;
using log4net;

namespace Konverter.Core.Presenters
{
    public abstract class OsPresenter
    {
        /// <summary>
        /// This logger is static and named after OsPresenter, so messages logged from these methods
        /// carry that name even when they run in a subclass.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        protected readonly Ceg _ceg;
        protected readonly IDialogService _dialogService;
        protected readonly IFajlService _fajlService;
        protected readonly IBackupService _backupService;
        protected readonly IProgramInfoService _programInfoService;
        protected readonly IRendszerInfoService _rendszerInfoService;
        protected readonly IDbfReaderService _dbfReaderService;

        /// <summary>
        /// Only the company is set here; every service field stays null, so a subclass using this
        /// constructor alone cannot call the methods below that rely on services.
        /// </summary>
        protected OsPresenter(Ceg ceg)
        {
            _ceg = ceg;
        }

        protected OsPresenter(Ceg ceg, IDialogService dialogService, IFajlService fajlService, IBackupService backupService, IProgramInfoService programInfoService, IRendszerInfoService rendszerInfoService, IDbfReaderService dbfReaderService) : this(ceg)
        {
            _dialogService = dialogService;
            _fajlService = fajlService;
            _backupService = backupService;
            _programInfoService = programInfoService;
            _rendszerInfoService = rendszerInfoService;
            _dbfReaderService = dbfReaderService;
        }

        /// <summary>
        /// Checks that every journal name in the list appears in the company's journal DBF. It
        /// returns true after a warning if one or more names are missing. It returns false if all
        /// are present, if the list is empty, or if the company uses the Ujegysz program. For
        /// example, with naplok ["A","B"] and a DBF containing only "A", the missing list is ["B"],
        /// the singular warning is shown and the method returns true.
        /// </summary>
        public bool NaplokEllenorzese(List<string> naplok)
        {
            try
            {
                // For this accounting program the check is skipped entirely and counts as passed.
                if (_ceg.Konyveloprogram == CalsaVelAzonosito.Ujegysz)
                {
                    return false;
                }

                // The journal DBF is read from the company's accounting directory; a read failure
                // is handled by the catch below, which stops the export.
                List<NaploDbfRekord> naplokDbf = _dbfReaderService.NaploDbfRekordBeolvasasa(_ceg.KonyvelesiAllomanyEleresiUtvonala);
                List<string> nemLetezoNaplok = new List<string>();
                bool hibaVan = false;

                foreach (var naplo in naplok)
                {
                    // Names are compared with ==, so the match is exact and case-sensitive.
                    if (!naplokDbf.Any(naploDbfRekord => naploDbfRekord.Naplo == naplo))
                    {
                        hibaVan = true;
                        nemLetezoNaplok.Add(naplo);
                    }
                }

                if (!hibaVan)
                {
                    return false;
                }

                // The count only decides between the singular and plural wording; both messages
                // list the missing names separated by commas.
                bool tobbFeladottNaploVan = nemLetezoNaplok.Count > 1;
                string hibasNaplokFelsorolva = string.Join(", ", nemLetezoNaplok);

                if (tobbFeladottNaploVan)
                {
                    _dialogService.WarningMsgBoxMegjelenitese("Az alábbi naplók nincsenek rögzítve a könyvelőprogramban:" +
                        "\n" + hibasNaplokFelsorolva + "\n\nKérem, ellenőrizze a beállításokat! Amennyiben az itt megadott naplók helyesek," +
                        " akkor rögzítse a hiányzó naplókat a könyvelésben!");
                }
                else
                {
                    _dialogService.WarningMsgBoxMegjelenitese("Az alábbi napló nincs rögzítve a könyvelőprogramban:" +
                        "\n" + hibasNaplokFelsorolva + "\n\nKérem, ellenőrizze a beállításokat! Amennyiben az itt megadott napló helyes," +
                        " akkor rögzítse a hiányzó naplót a könyvelésben!");
                }

                return true;
            }
            catch (Exception hiba)
            {
                _log.Error(hiba);
                _dialogService.ErrorMsgBoxMegjelenitese("Hiba lépett fel a naplók ellenőrzése során! " +
                    "A hiba további részletei: " + hiba.Message);
                // An exception counts as a failed check, so the export stops rather than
                // continuing unchecked.
                return true;
            }
        }

        /// <summary>
        /// Returns true, after an error dialog, when the company's accounting directory does not
        /// exist. It has no try block, so any exception from the file service reaches the caller.
        /// </summary>
        public bool FeladasCelKonyvtarEllenorzese()
        {
            if (!_fajlService.KonyvtarLetezik(_ceg.KonyvelesiAllomanyEleresiUtvonala))
            {
                _dialogService.ErrorMsgBoxMegjelenitese("A feladás nem lehetséges, mert a cég könyvtára (" + _ceg.KonyvelesiAllomanyEleresiUtvonala + ") nem létezik!");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when existing export files are found and the user declines overwriting
        /// them, or when checking or deleting throws. It returns false when there are no such
        /// files, or after the files have been deleted with the user's consent.
        /// </summary>
        public bool FeladasiFajlokTorleseCegKonyvtarabol()
        {
            try
            {
                bool vantFeladasiFajl = _fajlService.TartalmazFeladasiFajlt(_ceg.KonyvelesiAllomanyEleresiUtvonala);

                if (vantFeladasiFajl)
                {
                    bool valasz = _dialogService.QuestionMsgBoxMegjelenitese("A cég könyvtára tartalmaz feladási fájlokat. Felülírja őket?", true, false);

                    if (valasz)
                    {
                        _fajlService.FeladasiFajlokTorlese(_ceg.KonyvelesiAllomanyEleresiUtvonala);
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception hiba)
            {
                _dialogService.ErrorMsgBoxMegjelenitese("A feladási fájlok törlése során hiba lépett fel! " +
                    "A hiba további részletei: " + hiba.Message);
                _log.Error(hiba);
                return true;
            }
        }

        /// <summary>
        /// Builds two texts side by side. The first is an information dialog telling the user which
        /// menu in the accounting program imports the files, followed by per-file item counts. The
        /// second is a log line prefixed with the owner's tax number, the company's tax number, the
        /// machine name and the company path. Only counts that have a value are listed, and a count
        /// of zero still appears. For example, with FelvevoDbfTetelekSzama = 3 and every other
        /// count null, the dialog ends with "-vevők: 3 db" and the log line with " felvevo.dbf - 3
        /// db".
        /// </summary>
        public void FeladottTetelszamokMegjelenitese(FeladasEredmenye feladasEredmenye)
        {
            var kiIrandoUzenetFeladoaknak = "A feladási fájlok elkészültek.\n\n" +
                "Lépjen be a könyvelő programba és vegye át az adatokat a következő menüpontban: ";
            var kiIrandoUzenetFeladottTetelekSzamatLoggolasha = "Feladás eredménye";
            kiIrandoUzenetFeladottTetelekSzamatLoggolasha += " (" + _programInfoService.ProgramTulajdonosAdotorzsszama + " | " + _ceg.Adoszam + " | " + _rendszerInfoService.Gepnev + " | " + _ceg.KonyvelesiAllomanyEleresiUtvonala + "):";

            // The flags are checked in order, so if both are set the first menu text wins; if
            // neither is set, the third text is used.
            if (_ceg.UjegykeFelhasznalo)
            {
                kiIrandoUzenetFeladoaknak += "8 Egyéb funkciók - C Átvétel külső programból";
            }
            else if (_ceg.WujegykeFelhasznalo)
            {
                kiIrandoUzenetFeladoaknak += "Egyéb funkciók - Átvétel külső programból";
            }
            else
            {
                kiIrandoUzenetFeladoaknak += "6 Egyéb funkciók - 7 Átvétel külső programból";
            }

            kiIrandoUzenetFeladoaknak += "\nAz átveendő fájlok kódolásánál a 852-es opciót válassza!\n\n" +
                "Átadott tételek:";

            if (feladasEredmenye.FelvevoDbfTetelekSzama.HasValue)
            {
                kiIrandoUzenetFeladoaknak += $"\n-vevők: {feladasEredmenye.FelvevoDbfTetelekSzama} db";
                kiIrandoUzenetFeladottTetelekSzamatLoggolasha += $" felvevo.dbf - {feladasEredmenye.FelvevoDbfTetelekSzama} db,";
            }

            if (feladasEredmenye.FelkiszDbfTetelekSzama.HasValue)
            {
                kiIrandoUzenetFeladoaknak += $"\n-forintos kimenő számlák: {feladasEredmenye.FelkiszDbfTetelekSzama} db";
                kiIrandoUzenetFeladottTetelekSzamatLoggolasha += $" felkisz.dbf - {feladasEredmenye.FelkiszDbfTetelekSzama} db,";
            }

            if (feladasEredmenye.FelkulkDbfTetelekSzama.HasValue)
            {
                kiIrandoUzenetFeladoaknak += $"\n-devizás kimenő számlák: {feladasEredmenye.FelkulkDbfTetelekSzama} db";
                kiIrandoUzenetFeladottTetelekSzamatLoggolasha += $" felkulk.dbf - {feladasEredmenye.FelkulkDbfTetelekSzama} db,";
            }

            if (feladasEredmenye.FelpukiDbfTetelekSzama.HasValue)
            {
                kiIrandoUzenetFeladoaknak += $"\n-kimenő számla pénzügyi telj.: {feladasEredmenye.FelpukiDbfTetelekSzama} db";
                kiIrandoUzenetFeladottTetelekSzamatLoggolasha += $" felpuki.dbf - {feladasEredmenye.FelpukiDbfTetelekSzama} db,";
            }

            if (feladasEredmenye.FelszallDbfTetelekSzama.HasValue)
            {
                kiIrandoUzenetFeladoaknak += $"\n-szállítók: {feladasEredmenye.FelszallDbfTetelekSzama} db";
                kiIrandoUzenetFeladottTetelekSzamatLoggolasha += $" felszall.dbf - {feladasEredmenye.FelszallDbfTetelekSzama} db,";
            }

            if (feladasEredmenye.FelbeszDbfTetelekSzama.HasValue)
            {
                kiIrandoUzenetFeladoaknak += $"\n-forintos bejövő számlák: {feladasEredmenye.FelbeszDbfTetelekSzama} db";
                kiIrandoUzenetFeladottTetelekSzamatLoggolasha += $" felbesz.dbf - {feladasEredmenye.FelbeszDbfTetelekSzama} db,";
            }

            if (feladasEredmenye.FelkulbDbfTetelekSzama.HasValue)
            {
                kiIrandoUzenetFeladoaknak += $"\n-devizás bejövő számlák: {feladasEredmenye.FelkulbDbfTetelekSzama} db";
                kiIrandoUzenetFeladottTetelekSzamatLoggolasha += $" felkulb.dbf - {feladasEredmenye.FelkulbDbfTetelekSzama} db,";
            }

            if (feladasEredmenye.FelpubeDbfTetelekSzama.HasValue)
            {
                kiIrandoUzenetFeladoaknak += $"\n-bejövő számla pénzügyi telj.: {feladasEredmenye.FelpubeDbfTetelekSzama} db";
                kiIrandoUzenetFeladottTetelekSzamatLoggolasha += $" felpube.dbf - {feladasEredmenye.FelpubeDbfTetelekSzama} db,";
            }

            if (feladasEredmenye.FelnfDbfTetelekSzama.HasValue)
            {
                kiIrandoUzenetFeladoaknak += $"\n-könyvelési tételek: {feladasEredmenye.FelnfDbfTetelekSzama} db";
                kiIrandoUzenetFeladottTetelekSzamatLoggolasha += $" felnf.dbf - {feladasEredmenye.FelnfDbfTetelekSzama} db,";
            }

            if (feladasEredmenye.FelfokDbfTetelekSzama.HasValue)
            {
                kiIrandoUzenetFeladoaknak += $"\n-főkönyvi számlák: {feladasEredmenye.FelfokDbfTetelekSzama} db";
                kiIrandoUzenetFeladottTetelekSzamatLoggolasha += $" felfok.dbf - {feladasEredmenye.FelfokDbfTetelekSzama} db,";
            }

            _dialogService.InformationMsgBoxMegjelenitese(kiIrandoUzenetFeladoaknak);
            // TrimEnd removes the trailing comma left by the last listed count. If no count has a
            // value, the log line still ends in the colon from the prefix.
            _log.Info(kiIrandoUzenetFeladottTetelekSzamatLoggolasha.TrimEnd(','));
        }

        /// <summary>
        /// If the given location exists, the method warns and then backs up there without asking.
        /// Otherwise it asks whether to back up and lets the user pick a folder; a cancelled folder
        /// dialog (null) skips the backup. Every path without an exception returns false, including
        /// when the user declines, so only a backup error stops the caller.
        /// </summary>
        public bool Backup(string mentesHelye)
        {
            try
            {
                if (_fajlService.KonyvtarLetezik(mentesHelye))
                {
                    _dialogService.WarningMsgBoxMegjelenitese("A program automatikusan mentést készít! Mindenki lépjen ki a könyvelő programban a cégből!");
                    // In this branch the log entry is written before the backup runs, whereas the
                    // branch below logs only after Futtat returns.
                    _log.Info($"Biztonsági mentés időpontja: {DateTime.Now}, helye: {mentesHelye}");
                    _backupService.Futtat(mentesHelye);
                }
                else
                {
                    var valasz = _dialogService.QuestionMsgBoxMegjelenitese("Készítsen mentést a program a könyvelési állományról? Mentés előtt lépjen ki mindenki a könyvelő programban a cégből!", true, false);
                    if (valasz)
                    {
                        var mentesHelyenekValasztasa = _dialogService.FolderBrowserDialogMegjelenitese();
                        if (mentesHelyenekValasztasa != null)
                        {
                            _backupService.Futtat(mentesHelyenekValasztasa);
                            _log.Info($"Biztonsági mentés időpontja: {DateTime.Now}, helye: {mentesHelyenekValasztasa}");
                        }
                    }
                }

                return false;
            }
            catch (Exception hiba)
            {
                _log.Error(hiba);
                _dialogService.ErrorMsgBoxMegjelenitese("A biztonsági mentés során hiba lépett fel! " +
                    "A hiba további részletei: " + hiba.Message);
                return true;
            }
        }

        /// <summary>
        /// Shows the export error first and then removes any export files that were written, so no
        /// partial set is left for import. A failure while deleting is logged and shown, not
        /// rethrown; the original message in uzenet is displayed but not logged here.
        /// </summary>
        public void HibauezenetMegjeleniteseEsFeladasiFajlokTorlese(string uzenet)
        {
            try
            {
                _dialogService.ErrorMsgBoxMegjelenitese("Hiba lépett fel a feladási fájlok létrehozása során! " +
                    "Hiba további részletei: " + uzenet);
                _fajlService.FeladasiFajlokTorlese(_ceg.KonyvelesiAllomanyEleresiUtvonala);
            }
            catch (Exception hiba)
            {
                _log.Error(hiba);
                _dialogService.ErrorMsgBoxMegjelenitese("A feladási fájlok törlése során hiba lépett fel! " +
                    "A hiba további részletei: " + hiba.Message);
            }
        }
    }
}
