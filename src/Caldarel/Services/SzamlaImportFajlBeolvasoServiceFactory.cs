using Konverter.Caldarel.Models;
using Konverter.Caldarel.Services.Interfaces;

namespace Konverter.Caldarel.Services
{
    /// <summary>
    /// Chooses the reader by data source; any unlisted source falls back to the CSV reader. The
    /// FREE version reads in demo mode (at most 50 invoices).
    /// </summary>
    public class SzamlaImportFajlBeolvasoServiceFactory : ISzamlaImportFajlBeolvasoServiceFactory
    {
        public ISzamlaImportFajlBeolvasoService Letrehoz(AdatszolgaltatasForrasa adatszolgaltatasForrasa)
        {
            bool demo = Program.PROGRAM_VERZIO == ProgramVerzio.FREE;
            switch (adatszolgaltatasForrasa)
            {
                case AdatszolgaltatasForrasa.AdohatosagiEllenorzesiAdatszolgaltatasXmlFajl:
                    return new AdohatosagiXmlBeolvasoService(demo);
                case AdatszolgaltatasForrasa.NavOnlineSzamlaXmlFajl:
                    return new NavOnlineSzamlaXmlBeolvasoService();
                default:
                    return new SzamlazzHuCsvBeolvasoService(demo);
            }
        }
    }
}
