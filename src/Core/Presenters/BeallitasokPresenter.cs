/*
 * Drives the settings dialog. ViewMegjelenitese copies current values from the model, the settings
 * service and the application settings into the view, and Mentes validates them and writes them
 * back. Other actions delete the licence and restart the program, take over data from a previous
 * year's database file, pick folders and files, and reconnect the static KonverterDbContext to
 * another database file. DialogService and SettingsService are set through properties and are read
 * without null checks, so both must be assigned before these methods run. ViewBezarasaEvent tells
 * the owner that the dialog closed through Kilepes or Mentes.
 */
namespace Konverter.Core.Presenters
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    using Konverter.Core.Models;
    using Konverter.Core.Services.Interfaces;
    using Konverter.Core.Views.Interfaces;
    using Konverter.Data;

    using log4net;

    public class BeallitasokPresenter
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IBeallitasokView view;
        private readonly IBeallitasokModel model;

        /// <summary>
        /// {0} receives the exception message in AdatvedelmiTajekoztatoMegnyitasa.
        /// </summary>
        private readonly string _hibauzenetTemplate;

        public BeallitasokPresenter(IBeallitasokView view, IBeallitasokModel model)
        {
            this.view = view;
            this.model = model;
            view.Presenter = this;
            this._hibauzenetTemplate = "Hiba lépett fel a program működése során! A hiba további részletei: {0}";
        }

        public delegate void ViewBezarasaEventHandler();

        public event ViewBezarasaEventHandler ViewBezarasaEvent;

        public IDialogService DialogService { private get; set; }

        public ISettingsService SettingsService { private get; set; }

        public void ViewMegjelenitese(bool modal = false)
        {
            view.FrissitesEllenorzeseChkChecked = model.FrissitesEllenorzese;

            // The recommended size depends on the primary screen width. The switch marks that
            // option as recommended, and every value other than Normal and Kozepes marks the third
            // item.
            var betumeret = model.AjanlottBetumeretMeghatarozasa(Screen.PrimaryScreen.Bounds.Width);

            switch (betumeret)
            {
                case Betumeret.Normal:
                    view.BetumeretComboboxFeltoltese(new object[] { "normál (ajánlott)", "közepes", "nagy" });
                    break;
                case Betumeret.Kozepes:
                    view.BetumeretComboboxFeltoltese(new object[] { "normál", "közepes (ajánlott)", "nagy" });
                    break;
                default:
                    view.BetumeretComboboxFeltoltese(new object[] { "normál", "közepes", "nagy (ajánlott)" });
                    break;
            }

            view.Betumeret = model.Betumeret;
            view.BiztonsagiMentesHelyeTxtText = model.BiztonsagiMentesHelye;
            // The delete button is only ever switched off here, never on, so its starting state
            // comes from the view.
            if (!File.Exists(model.LicencFajlElersiUtvonala))
            {
                view.LicenszTorlesBntEnabled = false;
            }

            view.AutomataLetoltesKerdesProgramIndulasakorChkChecked = model.AutomataLetoltesKerdesProgramIndulasakor;
            view.AtlepettJelolesAnalitikabanChkChecked = model.AtlepettJelolesAnalitikaban;

            // If the previous year's database file is missing, the path box keeps whatever the
            // view already holds.
            if (File.Exists(model.ElozoEviDbEleresiUtvonala))
            {
                view.ElozoEviDbUtvonalTxtText = model.ElozoEviDbEleresiUtvonala;
            }

            view.AdatbazisAllomanyHelyeTxtText = Konverter.Properties.Settings.Default.AdatbazisAllomanyHelye;

            view.AdatvedelmiTajekoztatoChkChecked = this.SettingsService.AdatvedelmiTajekoztatoElfogadva;

            // ShowDialog blocks until the dialog closes. Show returns at once.
            if (modal)
            {
                view.ShowDialog();
            }
            else
            {
                view.Show();
            }
        }

        public void LicenszTorlese()
        {
            try
            {
                // Licence deletion is refused while the automatic download runs.
                if (AutomataLetoltesWorker.Instance.Fut)
                {
                    DialogService.WarningMsgBoxMegjelenitese("Automatikus letöltés folyamatban!");
                    return;
                }

                if (!DialogService.QuestionMsgBoxMegjelenitese("Törli a licenszt? A törlés után a program újraindul és FREE verzióra vált!", true, false))
                {
                    return;
                }

                // The finally block restores the default cursor on every exit, including the early
                // returns before the wait cursor was set.
                DialogService.WaitCursorBeallitasa();
                // If the file is gone by the time the user confirms, nothing happens and no
                // message appears.
                if (File.Exists(model.LicencFajlElersiUtvonala))
                {
                    File.Delete(model.LicencFajlElersiUtvonala);
                    view.LicenszTorlesBntEnabled = false;
                    // The static restart flag is raised before the view closes.
                    // Application.Restart then shuts the application down and starts a new
                    // instance.
                    KonverterForm.restart = true;
                    view.Close();
                    Application.Restart();
                }
            }
            catch (Exception e)
            {
                log.Error(e);
                DialogService.ErrorMsgBoxMegjelenitese(e.Message);
            }
            finally
            {
                DialogService.DefaultCursorBeallitasa();
            }
        }

        public void AdatokAtvetele()
        {
            try
            {
                if (AutomataLetoltesWorker.Instance.Fut)
                {
                    DialogService.WarningMsgBoxMegjelenitese("Automatikus letöltés folyamatban!");
                    return;
                }

                // The checks run in this order: worker idle, database connected, a reminder to
                // close the previous year's program, then the chosen file exists.
                if (!KonverterDbContext.VanAdatbazisKapcsolat())
                {
                    DialogService.ErrorMsgBoxMegjelenitese("Nincs adatbázis kapcsolat!");
                    return;
                }

                DialogService.InformationMsgBoxMegjelenitese("Az átvétel sikeres végrehajtásához lépjen ki az előző évi programból!");

                if (!File.Exists(view.ElozoEviDbUtvonalTxtText))
                {
                    DialogService.ErrorMsgBoxMegjelenitese("Az előző évi adatbázis (" + view.ElozoEviDbUtvonalTxtText + ") nem található!");
                    return;
                }

                // The view stays disabled during the takeover. The finally block re-enables it and
                // appends the closing line to the report on every exit, including the early
                // returns above.
                view.Enabled = false;
                DialogService.WaitCursorBeallitasa();

                model.AdatokAtvetele(view.ElozoEviDbUtvonalTxtText);
                view.AtveteliRiportTxtText = model.AtveteliRiport;

                DialogService.InformationMsgBoxMegjelenitese(
                    "Az átvétel befejeződött! Az átvételi riportban találhatók az átvétellel kapcsolatos információk!");
            }
            catch (Exception ex)
            {
                // The exception is logged. The finally block still appends the closing line to the
                // report box.
                log.Error(ex);
                DialogService.ErrorMsgBoxMegjelenitese(
                    "Az átvétel befejeződött! Az átvételi riportban találhatók az átvétellel kapcsolatos információk!");
            }
            finally
            {
                view.AtveteliRiportTxtText += "Adatátvétel vége!";

                DialogService.DefaultCursorBeallitasa();
                view.Enabled = true;
            }
        }

        public void BiztonsagiMentesHelyenekBeallitasa()
        {
            // A cancelled dialog (null) keeps the folder already in the box.
            var mappa = DialogService.FolderBrowserDialogMegjelenitese();
            if (mappa != null)
            {
                view.BiztonsagiMentesHelyeTxtText = mappa;
            }
        }

        public void Kilepes()
        {
            // Without a database connection, leaving means offering to end the whole process with
            // exit code -1. If the user declines, the dialog stays open.
            if (!KonverterDbContext.VanAdatbazisKapcsolat())
            {
                var uzenet = "Nincs adatbázis kapcsolat! Kilép a programból?";

                if (DialogService.QuestionMsgBoxMegjelenitese(uzenet, true, false))
                {
                    Environment.Exit(-1);
                }

                return;
            }

            // The owner is notified before the view closes.
            this.ViewBezarasaEvent?.Invoke();
            view.Close();
        }

        public void Mentes()
        {
            if (!KonverterDbContext.VanAdatbazisKapcsolat())
            {
                DialogService.ErrorMsgBoxMegjelenitese("Nincs adatbázis kapcsolat!");
                return;
            }

            // The folder is checked before anything is written, so an invalid folder saves nothing
            // at all.
            if (!model.BiztonsagiMentesMappajaLetezik(view.BiztonsagiMentesHelyeTxtText))
            {
                DialogService.ErrorMsgBoxMegjelenitese("A kiválasztott mappa nem létezik vagy nem elérhető!");
                return;
            }

            // Model settings are saved first and the font size is applied next. The privacy notice
            // flag then goes through SettingsService, which saves it separately.
            model.BeallitasokMentese(view.FrissitesEllenorzeseChkChecked, view.Betumeret, view.BiztonsagiMentesHelyeTxtText, view.AutomataLetoltesKerdesProgramIndulasakorChkChecked, view.AtlepettJelolesAnalitikabanChkChecked);
            model.UpdateFontSize();
            SettingsService.AdatvedelmiTajekoztatoElfogadva = view.AdatvedelmiTajekoztatoChkChecked;
            SettingsService.Mentes();

            this.ViewBezarasaEvent?.Invoke();
            view.Close();
        }

        public void ElozoEviDbUtvonalBeallitasa()
        {
            // The file dialog filter uses the "description|pattern" form and shows only .sdf
            // files. A null result means the dialog was cancelled and the box is left unchanged.
            var sdfPath = "sdf fájl (*.sdf)|*.sdf";

            string path = DialogService.OpenFileDialogMegjelenitese(sdfPath);

            if (path != null)
            {
                view.ElozoEviDbUtvonalTxtText = path;
            }
        }

        public void AdatbazisAllomanyHelyenekBeallitasa()
        {
            var sdfPath = "sdf fájl (*.sdf)|*.sdf";

            string path = DialogService.OpenFileDialogMegjelenitese(sdfPath);

            if (path != null)
            {
                view.AdatbazisAllomanyHelyeTxtText = path;
            }
        }

        public void KapcsolodasAdatbazishoz()
        {
            // The path is checked before the current connection is closed, so a wrong path leaves
            // the existing connection in place.
            if (!File.Exists(view.AdatbazisAllomanyHelyeTxtText))
            {
                DialogService.ErrorMsgBoxMegjelenitese("Az adatbázis állomány nem érhető el!");
                return;
            }

            if (KonverterDbContext.VanAdatbazisKapcsolat())
            {
                // The open connection is closed before the static path changes. GetDb is then
                // called with the new path already set.
                KonverterDbContext.Bezar();
            }

            KonverterDbContext.AdatbazisAllomanyHelye = view.AdatbazisAllomanyHelyeTxtText;
            KonverterDbContext.GetDb();

            if (KonverterDbContext.VanAdatbazisKapcsolat())
            {
                DialogService.InformationMsgBoxMegjelenitese("A kapcsolódás sikeres!");
                // The path is saved to the application settings only when the connection succeeds,
                // so a failed attempt does not replace the stored path.
                Konverter.Properties.Settings.Default.AdatbazisAllomanyHelye = view.AdatbazisAllomanyHelyeTxtText;
                Konverter.Properties.Settings.Default.Save();
            }
            else
            {
                DialogService.ErrorMsgBoxMegjelenitese("Nem sikerült kapcsolódni az adatbázishoz!");
            }
        }

        public void AdatvedelmiTajekoztatoMegnyitasa()
        {
            try
            {
                // With UseShellExecute the shell opens the address using the system's default
                // handler. Any failure is shown through the message template.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://elvito.hu/konverter_adatvedelmi_tajekoztato") { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                DialogService.ErrorMsgBoxMegjelenitese(string.Format(_hibauzenetTemplate, ex.Message));
            }
        }
    }
}
