/*
 * Connects the query screen's events to model calls. Each call runs through Futtat, which disables
 * the form and shows a wait cursor, logs any exception and shows it as an error message, then
 * re-enables the form. Downloading journal files needs the register list first, since it uses each
 * register's file range; importing from disk does not. The view is bound once to the model's three
 * collections, so they must be changed in place, as the download's Clear does. Tovabb stores the
 * daily closings and closes the screen, giving control back to the disabled parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Konverter.Opf.Model;
using Konverter.Opf.View;
using log4net;

namespace Konverter.Opf.Presenter
{
    /// <summary>
    /// Drives the query screen: lists the registers at NAV, downloads or imports their journal
    /// files, shows the documents read from them, saves the files as XML and stores the closings.
    /// </summary>
    public class PenztargepAdatokLekeresePresenter
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IPenztargepAdatokLekereseView view;
        private readonly IPenztargepAdatokLekereseModel model;

        public PenztargepAdatokLekeresePresenter(IPenztargepAdatokLekereseView view, IPenztargepAdatokLekereseModel model)
        {
            this.view = view;
            this.model = model;
            view.BezarView += (s, e) => Bezar();
            view.PenztargepekLekerese += (s, e) => Futtat(PenztargepekLekerese);
            view.NaploallomanyokLetoltese += (s, e) => Futtat(NaploallomanyokLetoltese);
            view.Import += (s, e) => Futtat(Import);
            view.OsszesNaploallomanyMentese += (s, e) => Futtat(() => Mentes(model.XmlFajlokMentese));
            // The selection is read when the lambda runs inside Mentes, after the folder is
            // chosen, not when the menu is clicked.
            view.KijeloltNaploallomanyokMentese += (s, e) => Futtat(() => Mentes(utvonal => model.XmlFajlokMentese(view.KijeloltNaploallomanyok, utvonal)));
            view.KijeloltBizonylatokhozTartozoNaploallomanyokMentese += (s, e) => Futtat(() => Mentes(utvonal => model.XmlFajlokMentese(view.KijeloltBizonylatok, utvonal)));
            view.Tovabb += (s, e) => Futtat(Tovabb);
        }

        /// <summary>
        /// Binds the three lists and disables the register data screen until this one closes.
        /// </summary>
        public void MegjelenitView()
        {
            view.Penztargepek = model.Penztargepek;
            view.Naploallomanyok = model.Naploallomanyok;
            view.Bizonylatok = model.Bizonylatok;
            // The parent stays disabled until Bezar re-enables it.
            if (view.SzuloView != null) view.SzuloView.Enabled = false;
            view.Show();
            view.KivalasztPenztargepekTab();
        }

        private void Bezar()
        {
            if (view.SzuloView != null) view.SzuloView.Enabled = true;
            // Futtat disables the form while Tovabb runs, and Mono drops the close of a disabled form.
            view.Enabled = true;
            view.Close();
        }

        /// <summary>
        /// finally restores the form and the cursor whether the action returned normally, returned
        /// early or threw.
        /// </summary>
        private void Futtat(Action muvelet)
        {
            try
            {
                view.CursorBeallitasa(true);
                view.Enabled = false;
                muvelet();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                view.HibauzenetMegjelenitese("Hiba lépett fel a művelet során! A hiba további részletei: " + ex.Message);
            }
            finally
            {
                view.Enabled = true;
                view.CursorBeallitasa(false);
            }
        }

        private void PenztargepekLekerese()
        {
            model.PenztargepekLekerese();
            view.KivalasztPenztargepekTab();
            // An empty list is not treated as an error; the user only gets a notice.
            if (model.Penztargepek.Count == 0) view.UzenetMegjelenitese("A NAV nem adott vissza pénztárgépet!", true);
        }

        /// <summary>
        /// Downloads the available journal files of every listed register that has any, then reads
        /// them.
        /// </summary>
        private void NaploallomanyokLetoltese()
        {
            // Without a listed register there is no file range to ask for.
            if (model.Penztargepek.Count == 0)
            {
                view.UzenetMegjelenitese("Előbb kérdezze le a pénztárgépeket!", true);
                return;
            }
            // Files from an earlier download or import are dropped first, and the list object
            // stays the same for the bound grid.
            model.Naploallomanyok.Clear();
            // ToList takes a snapshot of the registers. A last file number of 0, the default when
            // NAV gives none, means nothing to download. The download starts from the first
            // available number, which is 1 by default.
            foreach (var penztargep in model.Penztargepek.Where(p => p.UtolsoElerhetoAllomanySorszama > 0).ToList())
            {
                model.LekerNaploallomanyok(penztargep.ApSzam, penztargep.ElsoElerhetoAllomanySorszama);
            }
            // Documents are gathered again from all files, and the returned error texts are shown.
            BizonylatokMegjelenitese(model.BizonylatokOsszegyujtese());
        }

        private void Import()
        {
            var fajlok = view.MegjelenitFajlValasztoDialogusAblak("Napló állományok (*.p7b;*.xml)|*.p7b;*.xml|Minden fájl (*.*)|*.*");
            // A cancelled dialog ends the import here without a message.
            if (fajlok == null || fajlok.Length == 0) return;
            var hibak = model.P7bFajlokBeolvasasa(fajlok.ToList());
            // Read errors come first, then collection errors, in one list.
            hibak.AddRange(model.BizonylatokOsszegyujtese());
            BizonylatokMegjelenitese(hibak);
        }

        private void BizonylatokMegjelenitese(List<string> hibak)
        {
            view.KivalasztBizonylatokTab();
            // Any error replaces the count summary, with the errors joined one per line.
            if (hibak.Count > 0) view.HibauzenetMegjelenitese(string.Join(Environment.NewLine, hibak));
            else view.UzenetMegjelenitese($"{model.Naploallomanyok.Count} napló állomány, {model.Bizonylatok.Count} bizonylat beolvasva.");
        }

        private void Mentes(Action<string> mentes)
        {
            var utvonal = view.FolderBrowserDialogMegjelenitese();
            // Null from the dialog means it was cancelled, so nothing is saved.
            if (utvonal == null) return;
            mentes(utvonal);
            view.UzenetMegjelenitese("Az XML állományok mentése megtörtént.");
        }

        /// <summary>
        /// Stores the daily closings read so far and returns to the register data screen.
        /// </summary>
        private void Tovabb()
        {
            // At least one daily turnover report is needed; receipts and cash reports alone do not
            // pass this check.
            if (!model.Bizonylatok.OfType<NapiForgalmiJelentes>().Any())
            {
                view.UzenetMegjelenitese("Nincs menthető napi forgalmi jelentés!", true);
                return;
            }
            model.BizonylatokMentese();
            view.UzenetMegjelenitese("A napi zárások mentése megtörtént. A pénztárgép adatok időszakra betölthetők.");
            Bezar();
        }
    }
}
