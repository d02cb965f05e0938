/*
 * Cancellable async queries that return NAV Online Számla schema responses: a digest page for an
 * Idoszak, selected by lapSzam, and the full data for one SzamlaKivonat.
 */
using System.Threading;
using System.Threading.Tasks;
using Konverter.Caldarel.Models;
using Konverter.Semak.NavOnlineSzamlaSema3;
namespace Konverter.Caldarel
{
    public interface ICaldarelHttpClient
    {
        Task<QueryInvoiceDigestResponse> GetQueryInvoiceDigestResponse(Idoszak idoszak, int lapSzam, CancellationToken token);
        Task<QueryInvoiceDataResponse> GetQueryInvoiceDataResponse(SzamlaKivonat szamlaKivonat, CancellationToken token);
    }
}
