/*
 * Returns an ISzamlaImportFajlBeolvasoService for the given AdatszolgaltatasForrasa member.
 */
using Konverter.Caldarel.Models;
namespace Konverter.Caldarel.Services.Interfaces
{
    public interface ISzamlaImportFajlBeolvasoServiceFactory
    {
        ISzamlaImportFajlBeolvasoService Letrehoz(AdatszolgaltatasForrasa adatszolgaltatasForrasa);
    }
}
