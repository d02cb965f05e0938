/*
 * Sets three per-company automatic download flags on a list of Ceg entities and saves them through
 * the shared database context. All three setters work alike: switching on is skipped for any
 * company whose KommunikacioNavRendszerrel is false, and that company is recorded in
 * ProblemasCegek as "Id - Nev" for the caller to report. Switching off always applies. Each call
 * clears ProblemasCegek first, so the list reflects only the latest call.
 */
namespace Konverter.Core.Models
{
    using System.Collections.Generic;

    using Konverter.Data;
    using Konverter.Data.Entities;

    public class CegekModel : ICegekModel
    {
        private readonly KonverterDbContext dbContext;

        public CegekModel(KonverterDbContext dbContext)
        {
            this.dbContext = dbContext;
            this.ProblemasCegek = new List<string>();
        }

        public List<string> ProblemasCegek { get; set; }

        public bool AutomataLetoltesWorkerFut => AutomataLetoltesWorker.Instance.Fut;

        public void AutomataPenztargepAdatLetoltesBeallitasa(List<Ceg> cegek, bool ertek)
        {
            this.ProblemasCegek.Clear();

            foreach (var sor in cegek)
            {
                // Only enabling is refused. With ertek false, every company gets the flag cleared
                // and ProblemasCegek stays empty.
                if (!sor.KommunikacioNavRendszerrel && (ertek == true))
                {
                    this.ProblemasCegek.Add(sor.Id + " - " + sor.Nev);
                }
                else
                {
                    sor.AutomataPenztargepAdatLetoltes = ertek;
                }
            }

            // One SaveChanges writes every changed entity at once. Changes reach the database only
            // for entities this context tracks.
            this.dbContext.SaveChanges();
        }

        public void AutomataBejovoSzamlaLetoltesBeallitasa(List<Ceg> cegek, bool ertek)
        {
            this.ProblemasCegek.Clear();

            foreach (var sor in cegek)
            {
                if (!sor.KommunikacioNavRendszerrel && (ertek == true))
                {
                    this.ProblemasCegek.Add(sor.Id + " - " + sor.Nev);
                }
                else
                {
                    sor.AutomataBejovoSzamlaLetoltes = ertek;
                }
            }

            this.dbContext.SaveChanges();
        }

        public void AutomataKimenoSzamlaLetoltesBeallitasa(List<Ceg> cegek, bool ertek)
        {
            this.ProblemasCegek.Clear();

            foreach (var sor in cegek)
            {
                if (!sor.KommunikacioNavRendszerrel && (ertek == true))
                {
                    this.ProblemasCegek.Add(sor.Id + " - " + sor.Nev);
                }
                else
                {
                    sor.AutomataKimenoSzamlaLetoltes = ertek;
                }
            }

            this.dbContext.SaveChanges();
        }
    }
}
