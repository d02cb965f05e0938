/*
 * Runs the automatic download as a single shared instance: Elindit starts an asynchronous run that
 * is not awaited, and Leallit cancels it through the token of the run. For each company found at
 * the start, FuttatasAsync calls the incoming, outgoing and cash-register steps in that order;
 * each step catches its own errors and logs them, so one failing company does not stop the others.
 * Only cancellation travels up from a step to FuttatasAsync. Whatever the outcome, the finally
 * block clears the running state, updates the status label and raises CompletedEvent.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Konverter.Caldarel;
using Konverter.Caldarel.Models;
using Konverter.Core.Services;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Opf.Model;
using log4net;

namespace Konverter.Core
{
    /// <summary>
    /// Downloads incoming and outgoing invoices and cash-register data in the background for every
    /// company whose switches are on, through the same download models the screens use, and writes
    /// one log row per company and category. The run is started on the UI thread: database work
    /// stays there between the awaited network calls, so CompletedEvent is raised there too.
    /// </summary>
    public class AutomataLetoltesWorker
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// One source per run: created in Elindit, then disposed and set to null in the finally
        /// block; null whenever no run is in progress.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// The private constructor leaves Instance as the only object.
        /// </summary>
        private AutomataLetoltesWorker()
        {
        }

        public static AutomataLetoltesWorker Instance { get; } = new AutomataLetoltesWorker();

        /// <summary>
        /// Raised once at the end of every run, also after the early return in a non-MAX build and
        /// after cancellation or an error.
        /// </summary>
        public event Action CompletedEvent;

        /// <summary>
        /// Set synchronously in Elindit before the run awaits anything, so a second call made
        /// straight after sees it.
        /// </summary>
        public bool Fut { get; private set; }

        /// <summary>
        /// The run covers the first day of the previous month up to now, like the download screens.
        /// </summary>
        public void Elindit()
        {
            // A call made while a run is in progress is ignored, not queued.
            if (Fut)
                return;

            Fut = true;
            cancellationTokenSource = new CancellationTokenSource();
            // The task is discarded; FuttatasAsync catches its own errors and reports the end
            // through CompletedEvent.
            _ = FuttatasAsync(cancellationTokenSource.Token);
        }

        public void Leallit()
        {
            // Only requests cancellation; the run notices it at the next token check or awaited
            // call. Without a run the source is null and nothing happens.
            cancellationTokenSource?.Cancel();
        }

        private async Task FuttatasAsync(CancellationToken token)
        {
            StatuszBeallitasa("Automatikus letöltés folyamatban...", false);
            try
            {
                // This return still passes through finally, so Fut is reset and CompletedEvent is
                // raised.
                if (Program.PROGRAM_VERZIO != ProgramVerzio.MAX)
                {
                    Naplozas(string.Empty, AutomataLetoltesNaplobejegyzesKategoria.Altalanos, "Ez a funkció a Konverter program MAX verziójában érhető el!");
                    return;
                }

                Naplozas(string.Empty, AutomataLetoltesNaplobejegyzesKategoria.Altalanos, "Automatikus letöltés elindítva.");
                // On the 15th of a month, AddMonths(-1) gives the 15th of the month before, and
                // the period starts at midnight on day 1 of that month. In January it rolls back
                // to December, which is why the year is also taken from tolDatum.
                var tolDatum = DateTime.Now.AddMonths(-1);
                var idoszak = new Idoszak(new DateTime(tolDatum.Year, tolDatum.Month, 1), DateTime.Now);
                // Ordered by Id for a stable sequence; ToList reads the ids before the first
                // await, and only the ids are kept so that each step looks the company up again.
                var cegAzonositok = KonverterDbContext.GetDb().Cegek
                    .Where(c => c.KommunikacioNavRendszerrel && (c.AutomataBejovoSzamlaLetoltes || c.AutomataKimenoSzamlaLetoltes || c.AutomataPenztargepAdatLetoltes))
                    .OrderBy(c => c.Id).Select(c => c.Id).ToList();

                foreach (var cegId in cegAzonositok)
                {
                    // Cancellation is checked between companies as well as inside the steps; the
                    // exception lands in the handler below.
                    token.ThrowIfCancellationRequested();
                    // `== true` also skips the step when the company can no longer be found and
                    // Find returns null.
                    if (AktualisCeg(cegId)?.AutomataBejovoSzamlaLetoltes == true)
                        await SzamlakLetolteseAsync(cegId, false, idoszak, token);
                    if (AktualisCeg(cegId)?.AutomataKimenoSzamlaLetoltes == true)
                        await SzamlakLetolteseAsync(cegId, true, idoszak, token);
                    if (AktualisCeg(cegId)?.AutomataPenztargepAdatLetoltes == true)
                        await PenztargepAdatokLetolteseAsync(cegId, token);
                }

                Naplozas(string.Empty, AutomataLetoltesNaplobejegyzesKategoria.Altalanos, "Automatikus letöltés befejeződött.");
            }
            catch (OperationCanceledException)
            {
                Naplozas(string.Empty, AutomataLetoltesNaplobejegyzesKategoria.Altalanos, "Automatikus letöltés leállítva.");
            }
            catch (Exception ex)
            {
                // Reached only by errors outside the steps, such as the company query; the rest of
                // the run is then abandoned.
                log.Error(ex);
                Naplozas(string.Empty, AutomataLetoltesNaplobejegyzesKategoria.Altalanos, "Hiba az automatikus letöltés során: " + ex.Message);
            }
            finally
            {
                // Fut is cleared before CompletedEvent, so a handler can start a new run at once.
                Fut = false;
                cancellationTokenSource?.Dispose();
                cancellationTokenSource = null;
                StatuszBeallitasa("Automatikus letöltés befejeződött.", true);
                CompletedEvent?.Invoke();
            }
        }

        /// <summary>
        /// The company is looked up again for every step, because the shared context may be reset
        /// by company reselection while the run waits for the network.
        /// </summary>
        private static Ceg AktualisCeg(string cegId)
        {
            // Find returns null when there is no row with that key.
            return KonverterDbContext.GetDb().Cegek.Find(cegId);
        }

        private async Task SzamlakLetolteseAsync(string cegId, bool kimeno, Idoszak idoszak, CancellationToken token)
        {
            // If ceg is null, the first member access below throws; the general handler then logs
            // it with an empty company name through ceg?.Nev and the null handling in Naplozas.
            var ceg = AktualisCeg(cegId);
            var kategoria = kimeno ? AutomataLetoltesNaplobejegyzesKategoria.KimenoSzamla : AutomataLetoltesNaplobejegyzesKategoria.BejovoSzamla;
            try
            {
                // The books are read as on the processing screen, so invoices already booked are
                // stored as Konyvelt.
                var feldolgozasModel = new SzamlakFeldolgozasaModel(ceg, kimeno);
                // Must run before the download model is built, because the model receives the data
                // taken from the books.
                feldolgozasModel.AtveszAdatokatKonyvelesbol(new DbfReaderService(ceg.Konyveloprogram));

                var technikaiFelhasznalo = new TechnikaiFelhasznalo
                {
                    Nev = ceg.TechnikaiFelhNev,
                    Jelszo = Segedprogramok.EncryptOrDecrypt(ceg.TechnikaiFelhJelszo.Replace('Á', '\0')),
                    Alairokulcs = ceg.Alairokulcs
                };
                var kliens = new CaldarelHttpClient(Program.HttpClient, new KeresFactory(ceg.TaxpayerId, technikaiFelhasznalo, kimeno));
                SzamlaLetoltesModel model = kimeno
                    ? new KimenoSzamlakLetolteseModel(kliens, ceg, feldolgozasModel.KonyvelesbolAtvettAdatok)
                    : new BejovoSzamlakLetolteseModel(kliens, ceg, feldolgozasModel.KonyvelesbolAtvettAdatok);

                await model.LetoltInvoiceDigestsAsync(idoszak, token);
                model.FeltoltSzamlaKivonatok(false);

                int letoltve = 0, hibas = 0;
                // Iterates over a copy, so the loop is not affected if the model's collection
                // changes during downloads.
                foreach (var szamlaKivonat in model.SzamlaKivonatok.ToList())
                {
                    // The state is refreshed first, and only rows still marked for download
                    // afterwards are fetched.
                    model.FrissitSzamlaKivonatAllapot(szamlaKivonat);
                    if (!szamlaKivonat.Letoltendo)
                        continue;

                    try
                    {
                        // A failure of one invoice marks that row as Hibas and the loop goes on;
                        // the filter lets cancellation escape to the outer handler.
                        await model.LetoltInvoiceDataAsync(szamlaKivonat, token);
                    }
                    catch (Exception ex) when (!(ex is OperationCanceledException))
                    {
                        log.Error(ex);
                        szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.Hibas;
                    }

                    // Any state other than Letolve counts as failed: with 5 rows marked, 4 Letolve
                    // and 1 Hibas, the log reads "4 db … 1 db …".
                    if (szamlaKivonat.Allapot == SzamlaKivonat.SzamlaKivonatAllapot.Letolve)
                        letoltve++;
                    else
                        hibas++;
                }

                Naplozas(ceg.Nev, kategoria, $"{letoltve} db számla letöltve." + (hibas > 0 ? $" {hibas} db számla letöltése sikertelen." : string.Empty));
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                throw;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // Uses the service's own error message when the exception carries one, and the
                // exception text otherwise.
                Naplozas(ceg?.Nev, kategoria, "Sikertelen letöltés: " + ((ex as CaldarelResponseException)?.GeneralErrorResponse?.result.message ?? ex.Message));
            }
        }

        private async Task PenztargepAdatokLetolteseAsync(string cegId, CancellationToken token)
        {
            var ceg = AktualisCeg(cegId);
            try
            {
                var model = new PenztargepAdatokLekereseModel(ceg, Program.KAPCSOLODAS_NAV_TESZT_RENDSZERHEZ, KonverterDbContext.GetDb());
                // The count before saving; the difference afterwards is the number of new
                // closings, for example 120 before and 127 after gives 7.
                var elozoDarab = ceg.OpgAdatok.Count;
                // The service calls run on a pool thread; the rows are stored on this thread.
                var hibauzenetek = await Task.Run(() =>
                {
                    model.PenztargepekLekerese();
                    foreach (var penztargep in model.Penztargepek.ToList())
                    {
                        // Cancellation is checked once per cash register on the pool thread.
                        token.ThrowIfCancellationRequested();
                        // From the first journal file on, as the query screen offers; closings
                        // already stored are skipped by BizonylatokMentese.
                        model.LekerNaploallomanyok(penztargep.ApSzam, 1);
                    }

                    return model.BizonylatokOsszegyujtese();
                }, token);

                // Runs after the await on the calling thread, where the shared context is used.
                model.BizonylatokMentese();
                var uzenet = $"{model.Penztargepek.Count} pénztárgép, {ceg.OpgAdatok.Count - elozoDarab} új napi zárás letöltve.";
                // Messages are joined with spaces; Naplozas cuts the whole text to 500 characters.
                if (hibauzenetek.Count > 0)
                    uzenet += " " + string.Join(" ", hibauzenetek);
                Naplozas(ceg.Nev, AutomataLetoltesNaplobejegyzesKategoria.OpgAdat, uzenet);
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                throw;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Naplozas(ceg?.Nev, AutomataLetoltesNaplobejegyzesKategoria.OpgAdat, "Sikertelen letöltés: " + ex.Message);
            }
        }

        /// <summary>
        /// The company name is cut to the 70 characters of the log column.
        /// </summary>
        private static void Naplozas(string cegnev, AutomataLetoltesNaplobejegyzesKategoria kategoria, string uzenet)
        {
            // Every error is caught and only written to the log file, so a failure to log never
            // stops a run.
            try
            {
                cegnev = cegnev ?? string.Empty;
                uzenet = uzenet ?? string.Empty;
                // Uses the shared context; SaveChanges also writes any other changes that context
                // is tracking.
                var db = KonverterDbContext.GetDb();
                db.AutomaticDownloadLogEntries.Add(new AutomataLetoltesNaplo
                {
                    Datum = DateTime.Now,
                    Cegnev = cegnev.Length > 70 ? cegnev.Substring(0, 70) : cegnev,
                    Kategoria = kategoria,
                    Uzenet = uzenet.Length > 500 ? uzenet.Substring(0, 500) : uzenet
                });
                db.SaveChanges();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Returns without doing anything when the main form is missing or disposed. The timer is
        /// stopped before the text changes and is started again only when torlesIdozitve is set.
        /// </summary>
        private static void StatuszBeallitasa(string szoveg, bool torlesIdozitve)
        {
            var foForm = Program.FoForm;
            if (foForm == null || foForm.IsDisposed)
                return;

            foForm.StopAutomataDownloadToolStripLabelUpdateTimer();
            foForm.AutomataDownloadToolStripLabel = szoveg;
            if (torlesIdozitve)
                foForm.StartAutomataDownloadToolStripLabelUpdateTimer();
        }
    }
}
