/*
 * Loads the automatic-download log entries from the database context into a bindable list, newest
 * first by Datum, and hands out that same list instance to callers. Reloading therefore refreshes
 * whatever is bound to it. The model also decides when old entries may be pruned, deletes them,
 * and starts the AutomataLetoltesWorker singleton. The constructor creates and fills the list, so
 * it is populated before the first request.
 */
namespace Konverter.Core.Models
{
    using System.Linq;

    using Konverter.Data;
    using Konverter.Data.Entities;

    public class AutomataModel : IAutomataModel
    {
        private readonly KonverterDbContext dbContext;
        /// <summary>
        /// One list instance lives as long as the model. AutomataNaplobejegyzesekBetoltese clears
        /// and refills it instead of replacing it, so a view bound to the returned list sees each
        /// reload.
        /// </summary>
        private ExtendedBindingList<AutomataLetoltesNaplo> naplok;

        public AutomataModel(KonverterDbContext dbContext)
        {
            this.dbContext = dbContext;
            this.naplok = new ExtendedBindingList<AutomataLetoltesNaplo>();
            AutomataNaplobejegyzesekBetoltese();
        }

        public bool AutomataLetoltesWokerFut => AutomataLetoltesWorker.Instance.Fut;

        public bool AutomataNaplobejegyzesekTorolhetok
        {
            get
            {
                if (this.AutomataLetoltesWokerFut)
                {
                    return false;
                }

                // Pruning is offered only above 1500 entries, or 15 in test mode, while deletion
                // keeps 1000, or 10. For example, at 1501 rows, 501 would be removed.
                return dbContext.AutomaticDownloadLogEntries.Count() > (Program.TesztMod ? 15 : 1500);
            }
        }

        public void AutomataNaplobejegyzesekBetoltese()
        {
            // Clearing first makes a reload replace the contents rather than append to them.
            this.naplok.Clear();

            var kiolvasottNaplok = from x in this.dbContext.AutomaticDownloadLogEntries
                                       orderby x.Datum descending
                                       select x;

            foreach (var sor in kiolvasottNaplok)
            {
                this.naplok.Add(sor);
            }
        }

        public ExtendedBindingList<AutomataLetoltesNaplo> AutomataLetoltesNaplobejegyzesekLekerese()
        {
            return this.naplok;
        }

        public void AutomataNaplobejegyzesekTorlese()
        {
            // Keeps the newest 1000 entries, or 10 in test mode, and deletes the rest. For
            // example, with 1600 entries, 600 are removed. The rows are skipped in memory: the
            // SQLite provider writes an OFFSET without LIMIT for a Skip alone, which SQLite refuses.
            var torlendok = (from x in this.dbContext.AutomaticDownloadLogEntries
                                 orderby x.Datum descending
                                 select x).ToList().Skip(Program.TesztMod ? 10 : 1000);

            this.dbContext.AutomaticDownloadLogEntries.RemoveRange(torlendok);
            // The list is not reloaded here, so it keeps the deleted rows until
            // AutomataNaplobejegyzesekBetoltese runs again.
            this.dbContext.SaveChanges();
        }

        public void AutomataLetoltesWorkerFutattasa()
        {
            AutomataLetoltesWorker.Instance.Elindit();
        }
    }
}
