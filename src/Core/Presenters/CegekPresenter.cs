/*
 * Handles the automatic download switches in the company list. Bulk enabling or disabling acts on
 * the view's selected companies after a confirmation, while single toggling flips one company's
 * current flag. Each mapping goes from AutomataLetoltesFunkcio to the matching model setter. Every
 * change is refused while the download worker runs. After a change that can enable a flag,
 * companies the model refused (ProblemasCegek) are listed in one message. CellaSzerkesztheto lets
 * the grid allow editing only for companies permitted to communicate.
 */
namespace Konverter.Core.Presenters
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    using Konverter.Core.Models;
    using Konverter.Core.Views;
    using Konverter.Data.Entities;

    using log4net;

    public class CegekPresenter
    {
        private readonly ICegekView view;
        private readonly ICegekModel model;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public CegekPresenter(ICegekView view, ICegekModel model)
        {
            this.view = view;
            this.model = model;
            view.Presenter = this;
        }

        /// <summary>
        /// Selects which flag a call changes. The default branches treat every value other than Opg
        /// and BejovoSzamla as KimenoSzamla.
        /// </summary>
        public enum AutomataLetoltesFunkcio
        {
            Opg,
            BejovoSzamla,
            KimenoSzamla
        }

        public bool CellaSzerkesztheto()
        {
            if (view.KijeloltCeg == null)
                return false;

            // Editing needs both an idle worker and KommunikacioNavRendszerrel set. A company with
            // that flag false is never editable, even when the worker is idle.
            return !model.AutomataLetoltesWorkerFut && view.KijeloltCeg.KommunikacioNavRendszerrel;
        }

        public void AutomataLetoltesBekapcsolasa(AutomataLetoltesFunkcio funkcio)
        {
            try
            {
                // An empty selection returns silently, and the finally block still resets the
                // cursor.
                if (view.KijeloltCegek.Count == 0)
                {
                    return;
                }

                if (model.AutomataLetoltesWorkerFut)
                {
                    view.AutomataLetoltesFolyamatbanUzenetMegjelenitese();
                    return;
                }

                var uzenet = string.Empty;

                // The prompt matches funkcio, and the same funkcio selects the setter after
                // confirmation.
                switch (funkcio)
                {
                    case AutomataLetoltesFunkcio.Opg:
                        uzenet = "Bekapcsolja a kijelölt cégek esetén a pénztárgépadatok automatikus letöltését?";
                        break;
                    case AutomataLetoltesFunkcio.BejovoSzamla:
                        uzenet = "Bekapcsolja a kijelölt cégek esetén a bejövő számlák automatikus letöltését?";
                        break;
                    default:
                        uzenet = "Bekapcsolja a kijelölt cégek esetén a kimenő számlák automatikus letöltését?";
                        break;
                }

                if (view.KerdesMegjelenitese(uzenet, true))
                {
                    // The wait cursor is set only after the user confirms. The finally block
                    // resets it on every exit.
                    view.CursorBeallitasa(true);

                    switch (funkcio)
                    {
                        case AutomataLetoltesFunkcio.Opg:
                            model.AutomataPenztargepAdatLetoltesBeallitasa(view.KijeloltCegek, true);
                            break;
                        case AutomataLetoltesFunkcio.BejovoSzamla:
                            model.AutomataBejovoSzamlaLetoltesBeallitasa(view.KijeloltCegek, true);
                            break;
                        default:
                            model.AutomataKimenoSzamlaLetoltesBeallitasa(view.KijeloltCegek, true);
                            break;
                    }

                    // The grid is refreshed before any problem message appears.
                    view.GridFrissitese();

                    uzenet = "A következő cégeknél nincs egedélyezve a kommunikáció a NAV Online Számlra redszerrel:";
                    // A message appears only if ProblemasCegek is non-empty. The model clears that
                    // list at the start of each setter, so it holds only this call's companies.
                    this.ShowUpdateProblemsMessageBox(uzenet);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                view.HibauzenetMegjelenitese("Hiba lépett fel a program működése során! A hiba részletei: " + ex.Message);
            }
            finally
            {
                view.CursorBeallitasa(false);
            }
        }

        public void AutomataLetoltesKikapcsolasa(AutomataLetoltesFunkcio funkcio)
        {
            try
            {
                if (view.KijeloltCegek.Count == 0)
                {
                    return;
                }

                if (model.AutomataLetoltesWorkerFut)
                {
                    view.AutomataLetoltesFolyamatbanUzenetMegjelenitese();
                    return;
                }

                var uzenet = string.Empty;
                switch (funkcio)
                {
                    case AutomataLetoltesFunkcio.Opg:
                        uzenet = "Kikapcsolja a kijelölt cégek esetén a pénztárgépadatok automatikus letöltését?";
                        break;
                    case AutomataLetoltesFunkcio.BejovoSzamla:
                        uzenet = "Kikapcsolja a kijelölt cégek esetén a bejövő számlák automatikus letöltését?";
                        break;
                    default:
                        uzenet = "Kikapcsolja a kijelölt cégek esetén a kimenő számlák automatikus letöltését?";
                        break;
                }

                if (view.KerdesMegjelenitese(uzenet, true))
                {
                    view.CursorBeallitasa(true);

                    switch (funkcio)
                    {
                        case AutomataLetoltesFunkcio.Opg:
                            model.AutomataPenztargepAdatLetoltesBeallitasa(view.KijeloltCegek, false);
                            break;
                        case AutomataLetoltesFunkcio.BejovoSzamla:
                            model.AutomataBejovoSzamlaLetoltesBeallitasa(view.KijeloltCegek, false);
                            break;
                        default:
                            model.AutomataKimenoSzamlaLetoltesBeallitasa(view.KijeloltCegek, false);
                            break;
                    }

                    // No problem list is shown here, because the model refuses only switching on,
                    // so ProblemasCegek stays empty when disabling.
                    view.GridFrissitese();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                view.HibauzenetMegjelenitese("Hiba lépett fel a program működése során! A hiba részletei: " + ex.Message);
            }
            finally
            {
                view.CursorBeallitasa(false);
            }
        }

        public void AutomataLetoltesModositasa(Ceg ceg, AutomataLetoltesFunkcio funkcio)
        {
            try
            {
                if (model.AutomataLetoltesWorkerFut)
                {
                    view.AutomataLetoltesFolyamatbanUzenetMegjelenitese();
                    return;
                }

                // Wrapping the one company in a list lets the same list-based setters serve single
                // toggling. This path shows no confirmation and changes no cursor.
                var cegek = new List<Ceg> { ceg };

                switch (funkcio)
                {
                    case AutomataLetoltesFunkcio.Opg:
                        // The new value is the negation of the current flag. A company with true
                        // gets false, which always applies. A company with false gets true, which
                        // the model refuses if KommunikacioNavRendszerrel is false.
                        model.AutomataPenztargepAdatLetoltesBeallitasa(cegek, !ceg.AutomataPenztargepAdatLetoltes);
                        break;
                    case AutomataLetoltesFunkcio.BejovoSzamla:
                        model.AutomataBejovoSzamlaLetoltesBeallitasa(cegek, !ceg.AutomataBejovoSzamlaLetoltes);
                        break;
                    default:
                        model.AutomataKimenoSzamlaLetoltesBeallitasa(cegek, !ceg.AutomataKimenoSzamlaLetoltes);
                        break;
                }

                var uzenet = "A következő cégnél nincs egedélyezve a kommunikáció a NAV Online Számlra redszerrel:";
                this.ShowUpdateProblemsMessageBox(uzenet);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                view.HibauzenetMegjelenitese("Hiba lépett fel a program működése során! A hiba részletei: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the header, a newline, then each "Id - Nev" entry on its own line; for two
        /// refused companies the text ends in "\n1 - X\n2 - Y\n". With an empty list nothing is
        /// shown.
        /// </summary>
        private void ShowUpdateProblemsMessageBox(string uzenet)
        {
            if (model.ProblemasCegek.Count > 0)
            {
                uzenet += "\n";
                foreach (var sor in model.ProblemasCegek)
                {
                    uzenet += sor + "\n";
                }

                view.UzenetMegjelenitese(uzenet, true);
            }
        }
    }
}
