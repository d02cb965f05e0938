/*
 * Picks the reader for a data-source kind. The two XML sources get their own readers, and every
 * other value gets SzamlazzHuCsvBeolvasoService. Both readers that take a demo flag are created
 * with it off.
 */
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Services.Interfaces;

namespace Konverter.Caldarel.Services
{
    public class SzamlaImportFajlBeolvasoServiceFactory : ISzamlaImportFajlBeolvasoServiceFactory
    {
        public ISzamlaImportFajlBeolvasoService Letrehoz(AdatszolgaltatasForrasa adatszolgaltatasForrasa)
        {
            switch (adatszolgaltatasForrasa)
            {
                case AdatszolgaltatasForrasa.AdohatosagiEllenorzesiAdatszolgaltatasXmlFajl:
                    return new AdohatosagiXmlBeolvasoService(false);
                case AdatszolgaltatasForrasa.NavOnlineSzamlaXmlFajl:
                    return new NavOnlineSzamlaXmlBeolvasoService();
                default:
                    return new SzamlazzHuCsvBeolvasoService(false);
            }
        }
    }
}
