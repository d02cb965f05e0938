/*
 * Drives the screen listing per-register daily data for posting; the constructor connects each
 * view event to a handler. Loading reads data for the chosen date range, checks for registers that
 * are not recorded and asks whether to continue. Posting runs a chain of checks and a backup
 * before generating files on a background thread. Grid edits recompute cash, and export writes
 * CSV. The download screen gets its own model and presenter.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Konverter.Core;
using Konverter.Core.Exceptions;
using Konverter.Core.Models;
using Konverter.Core.Presenters;
using Konverter.Core.Services.Interfaces;
using Konverter.Data;
using Konverter.Opf.Model;
using Konverter.Opf.View;
using log4net;

namespace Konverter.Opf.Presenter
{
    public class PenztargepAdatokOpfRendszerbolPresenter:OsPresenter
    {
        private readonly IPenztargepAdatokOpfRendszerbolView view;
        private readonly IPenztargepAdatokOpfRendszerbolModel model;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public PenztargepAdatokOpfRendszerbolPresenter(IPenztargepAdatokOpfRendszerbolView view,
            IPenztargepAdatokOpfRendszerbolModel model, 
            IDialogService dialogService, 
            IFajlService fajlService, 
            IBackupService backupService,
            IProgramInfoService programInfoService,
            IRendszerInfoService rendszerInfoService,
            IDbfReaderService dbfReaderService) : base(model.Ceg, dialogService, fajlService, backupService, programInfoService,rendszerInfoService, dbfReaderService)
        {
            this.view = view;
            this.model = model;
            // The view holds this presenter, and the event subscriptions below keep the presenter
            // reachable for as long as the view lives.
            view.Presenter = this;
            this.view.BezarView += BezarView;
            this.view.PenztargepAdatokLekerese += PenztargepAdatokLekerese;
            this.view.PenztargepAdatokBetoltese += PenztargepAdatokBetoltese;
            this.view.KijeloltTetelekKihagyasaFeladasbol += KijeloltTetelekKihagyasaFeladasbol;
            this.view.KijeloltTetelekFeladasraJelolese += KijeloltTetelekFeladasraJelolese;
            this.view.Feladas += FeladasAsync;
            this.view.PenztargepAdatModositasa += PenztargepAdatModositasa;
            this.view.Export += Export;
        }

        /// <summary>
        /// Recomputes cash after a grid cell edit. Other sender or argument types and the header
        /// row, whose RowIndex is -1, are ignored.
        /// </summary>
        private void PenztargepAdatModositasa(object sender, EventArgs e)
        {
            if (!(sender is DataGridView grid) || !(e is DataGridViewCellEventArgs eventArgs)) return;
            if (eventArgs.RowIndex < 0) return;

            var row = (PenztargepAdat)grid.Rows[eventArgs.RowIndex].DataBoundItem;
            var visszaruSztorno = row.VisszaruGongyolegSztorno05 + row.VisszaruGongyolegSztorno18 +
                            row.VisszaruGongyolegSztorno27 + row.VisszaruGongyolegSztornoAjt +
                            row.VisszaruGongyolegSztornoTam;
            // Turnover minus the current rounding, plus corrections, minus non-cash payments,
            // currency, returns and storno.
            var osszeg = row.NapiForgalom - row.Kerekites
            + row.Korrekcio05 + row.Korrekcio18 + row.Korrekcio27 + row.KorrekcioAjt + row.KorrekcioTam
            - row.Bankkartya - row.Ajandekutalvany - row.SzepKaryta - row.Husegkartya - row.Smartcard - row.Gongyolegjegy - row.Kupon - row.Egyeb - row.Valuta
            - visszaruSztorno;
            // If the helper returns d, Keszpenz becomes osszeg + d and Kerekites drops by d. The
            // sum of Keszpenz and the new Kerekites stays fixed, so running this again after
            // another edit stays consistent.
            var kerekites5Forintra = Segedprogramok.Kiszamol5FtraKerekitesKulonbozet(osszeg);  
            row.Keszpenz = osszeg + kerekites5Forintra;
            row.Kerekites -= kerekites5Forintra;
        }

        /// <summary>
        /// Disables the parent view and the main menu; BezarView undoes both.
        /// </summary>
        public void MegjelenitView()
        {
            view.SzuloView?.Letilt();
            view.Show();
            view.PenztargepAdatok = model.PenztargepAdatok;
            view.FoForm.BeallitMenuAllapot(false);
        }

        /// <summary>
        /// Copies BevetelTam into BevetelNapilap for the given items, then refreshes the grid so
        /// the changed values show.
        /// </summary>
        public void KijeloltTetelekTamForgalmaNapilapForgalom(System.Collections.Generic.List<PenztargepAdat> penztargepAdatok)
        {
            foreach (var adat in penztargepAdatok)
            {
                var ceruzasTam = adat.BevetelTam;
                adat.BevetelNapilap = ceruzasTam;
            }
            view.GridFrissitese();
        }
        
        /// <summary>
        /// Runs only after confirmation. It re-enables the parent, then puts the main form's saved
        /// control back in front and re-enables the menu, mirroring MegjelenitView.
        /// </summary>
        private void BezarView(object sender, EventArgs e)
        {
            var bezarja = view.KerdesMegjelenitese(Messages.BezarjaKepernyot, false);
            if (!bezarja) return;
            view.SzuloView?.Engedelyez();
            view.Close();
            view.FoForm.Controls.Add(view.FoForm.ElmentettControl);
            view.FoForm.ElmentettControl.BringToFront();
            view.FoForm.BeallitMenuAllapot(true);
        }
        
        /// <summary>
        /// Opens the download screen as an MDI child of the main form. Its model gets the company,
        /// the view's test-environment flag and a context from KonverterDbContext.GetDb().
        /// </summary>
        private void PenztargepAdatokLekerese(object sender, EventArgs e)
        {
            var penztargepLekeresekView = new PenztargepAdatokLekereseView();
            penztargepLekeresekView.SzuloView = view;
            penztargepLekeresekView.MdiParent = Program.FoForm;
            penztargepLekeresekView.Dock = DockStyle.Fill;
            var penztargepLekeresekModel = new PenztargepAdatokLekereseModel(model.Ceg, view.CsatlakozasNavTesztKornyezethez, KonverterDbContext.GetDb());
            var presenter = new PenztargepAdatokLekeresePresenter(penztargepLekeresekView, penztargepLekeresekModel);
            presenter.MegjelenitView();
        }
        
        private void PenztargepAdatokBetoltese(object sender, EventArgs e)
        {
            try
            {
                view.FoForm.FolyamatJelzo= "Adatok betötlése...";
                view.CursorBeallitasa(true);
                // The bound list is cleared before querying, so an empty or aborted load leaves
                // the grid empty.
                model.PenztargepAdatok.Clear();
                var penztargepAdatok = model.GetPenztargepAdatok(view.Tol.Date, view.Ig.Date);
                if (penztargepAdatok.Count == 0)
                {
                    view.UzenetMegjelenitese(string.Format(Messages.MegadottIdoszakbanNincsFeldolgozhatoPenztargepAdat, view.Tol.Date.ToString("yyyy.MM.dd"), view.Ig.Date.ToString("yyyy.MM.dd")), false);
                    return;
                }
                // When only the first list has entries, loading stops with a message. When both
                // have entries, the user is warned and asked whether to continue. Only the second
                // list is passed on to FeltoltPenztargepAdatok.
                var (nincsRogziteveArr, rogzitetlenArr) = model.GetApSzamok(penztargepAdatok);
                if (nincsRogziteveArr.Count > 0 && rogzitetlenArr.Count == 0)
                {
                    var nincsRogziteve = string.Join(", ", nincsRogziteveArr);
                    view.UzenetMegjelenitese(string.Format(Messages.BetoltendoAdatokhozNincsRogzitvePenztargep, nincsRogziteve), true);
                    return;
                }
                if (nincsRogziteveArr.Count > 0)
                {
                    var nincsRogziteve = string.Join(", ", nincsRogziteveArr);
                    view.UzenetMegjelenitese(string.Format(Messages.PenztargepNincsRogzitve, nincsRogziteve), true);
                    var folytatni = view.KerdesMegjelenitese(Messages.SzeretneBetolteniPenztargepeknekAdatait, true);
                    if (!folytatni) return;
                }
                model.FeltoltPenztargepAdatok(penztargepAdatok, rogzitetlenArr);
                view.GridOszlopokAtmeretezese();
            }
            finally 
            {
                view.CursorBeallitasa(false);
                view.FoForm.FolyamatJelzo= string.Empty;
            }
        }

        /// <summary>
        /// Marks the selected items as skipped. The view is disabled during the change and
        /// re-enabled in finally even if it throws.
        /// </summary>
        private void KijeloltTetelekKihagyasaFeladasbol(object sender, EventArgs e)
        {
            try
            {
                view.CursorBeallitasa(true);
                view.Enabled = false;
                view.KijeloltPenztargepAdatok.ForEach(x => x.Kihagyva = true);
                view.GridFrissitese();
            }
            finally
            {
                view.Enabled = true;
                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// Same as above, but clears the skip mark.
        /// </summary>
        private void KijeloltTetelekFeladasraJelolese(object sender, EventArgs e)
        {
            try
            {
                view.CursorBeallitasa(true);
                view.Enabled = false;
                view.KijeloltPenztargepAdatok.ForEach(x => x.Kihagyva = false);
                view.GridFrissitese();
            }
            finally
            {
                view.Enabled = true;
                view.CursorBeallitasa(false);
            }
        }

        /// <summary>
        /// As an async void event handler it catches everything itself, because exceptions would
        /// not reach any caller. Each check runs in order, and a true result ends the posting.
        /// Exceptions thrown by model.Feladas come back through the await into these catch blocks.
        /// The finally also runs for early returns.
        /// </summary>
        private async void FeladasAsync(object sender, EventArgs e)
        {
            bool kellTamTeteleknelAfaparameter;
            try
            {
                if (model.FeladandoTelekSzama() == 0)
                {
                    view.UzenetMegjelenitese("Nincs feladható tétel!", true);
                    return;
                }

                var feladasCelKonyvtarTartalmazEgyebFajlt = FeladasCelKonyvtarEllenorzese();
                if (feladasCelKonyvtarTartalmazEgyebFajlt) return;
                
                var naplok = model.GetNaplok();
                var vankotetlenallomany = NaplokEllenorzese(naplok);
                if (vankotetlenallomany) return;

                var torlesikerult = FeladasiFajlokTorleseCegKonyvtarabol();
                if (torlesikerult) return;
                
                var hova = Properties.Settings.Default.BiztonsagiMentesHelye;
                var backupMegszakitva = Backup(hova);
                if (backupMegszakitva) return;
                
                kellTamTeteleknelAfaparameter= false;
                // The question is asked only when tax-exempt items are being posted and the
                // company is not AlanyiMentes; otherwise the flag stays false.
                if (model.FeladasTartalmazTargyiAdomentesTetelt() && !model.Ceg.AlanyiMentes)
                {
                    kellTamTeteleknelAfaparameter = view.KerdesMegjelenitese(Messages.TargyiAdomentesTeleketAfaParamterrelSzeretneFeladni, false);
                }
                log.Info($"TAM-os tételek feladása: {kellTamTeteleknelAfaparameter}");
                view.Enabled = false;
                view.CursorBeallitasa(true);
                view.FoForm.FolyamatJelzo = "Feladási fájlok létrehozása...";
                // File generation runs on the thread pool so the window stays responsive. The
                // continuation after await resumes on the UI thread, where the state update and
                // result display touch the view.
                await Task.Run(() => { model.Feladas(kellTamTeteleknelAfaparameter);});
                model.FeladavaAllapotFrissitese();
                var feladasEredmenye = new FeladasEredmenye { FelnfDbfTetelekSzama = model.FeladottKonyvelesiTelekSzama };
                FeladottTetelszamokMegjelenitese(feladasEredmenye);
            }
            catch (BackupErrorException ex)
            {
                log.Error(ex);
                view.HibauzenetMegjelenitese("Hiba lépett fel a mentés készítése során! A hiba további részletei: " + ex.Message);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                HibauezenetMegjeleniteseEsFeladasiFajlokTorlese(ex.Message);
            }
            finally
            {
                view.CursorBeallitasa(false);
                view.FoForm.FolyamatJelzo = string.Empty;
                view.Enabled = true;
            }
        }
        /// <summary>
        /// Does nothing when there is no data or the save dialog returns null. Process.Start opens
        /// the CSV with the program associated with its file type.
        /// </summary>
        private void Export(object sender, EventArgs e)
        {
            try
            {
                if (model.PenztargepAdatok.Count == 0) return;
                var fajlnev = view.MegjelenitFajlMentesDialogusAblak(model.ExportFajlNev, "csv", "CSV fájl | *.csv");
                if (fajlnev == null) return;
                view.CursorBeallitasa(true);
                model.MentCsvbe(fajlnev);
                var valasz = view.KerdesMegjelenitese("Szeretné megnyitni az elkészült CSV fájlt?",true);
                if (valasz)
                {
                    System.Diagnostics.Process.Start(fajlnev);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                view.HibauzenetMegjelenitese(ex.Message);
            }
            finally
            {
                view.CursorBeallitasa(false);
            }
        }
    }
}
