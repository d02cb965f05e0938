/*
 * Builds a request with KeresFactory, serializes it with Segedprogramok and posts it as UTF-8
 * application/xml to one of two relative paths through the injected HttpClient. Each method reads
 * the whole response body as a string, then chooses by status code: 200 deserializes the expected
 * response type, and other codes deserialize a GeneralErrorResponse and throw it wrapped in
 * CaldarelResponseException. The paths are relative, so they only resolve when the HttpClient has
 * a BaseAddress; without one PostAsync throws InvalidOperationException.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Konverter.Core;
using Konverter.Caldarel.Models;
using Konverter.Semak.NavOnlineSzamlaSema3;

namespace Konverter.Caldarel;

public class CaldarelHttpClient
    : ICaldarelHttpClient
{
    private const string MediaType = "application/xml";
    private const string InvoiceDigestRequestUri = "invoiceService/v3/queryInvoiceDigest";
    private const string InvoiceDataRequestUri = "invoiceService/v3/queryInvoiceData";
    /// <summary>
    /// Shared by both calls and not disposed here; its BaseAddress and headers come from the code
    /// that builds it.
    /// </summary>
    private readonly HttpClient kliens;
    private readonly KeresFactory keresFactory;

    public CaldarelHttpClient(HttpClient kliens, KeresFactory keresFactory)
    {
        this.kliens = kliens;
        this.keresFactory = keresFactory;
    }

    public async Task<QueryInvoiceDigestResponse> GetQueryInvoiceDigestResponse(Idoszak idoszak, int lapSzam, CancellationToken token)
    {
        // Serialization runs before any network call, so if building or serializing the request
        // throws, nothing is sent.
        string xml = Segedprogramok.Serialize(keresFactory.GetQueryInvoiceDigestRequest(idoszak, lapSzam));
        using (var content = new StringContent(xml, Encoding.UTF8, MediaType))
        {
            using (var responseMessage = await kliens.PostAsync(InvoiceDigestRequestUri, content, token))
            {
                // The body is read before the status check so that both the success and the error
                // branches can parse it; the token goes only to the send, not to this read.
                var responseContent = await responseMessage.Content.ReadAsStringAsync();
                if (responseMessage.StatusCode == HttpStatusCode.OK)
                {
                    return Segedprogramok.Deserialize<QueryInvoiceDigestResponse>(responseContent);
                }
                else if (responseMessage.StatusCode == HttpStatusCode.ServiceUnavailable)
                {
                    // A 503 throws a plain Exception rather than CaldarelResponseException. A handler
                    // that catches only CaldarelResponseException will not see it.
                    throw new Exception();
                }
                else
                {
                    throw new CaldarelResponseException(Segedprogramok.Deserialize<GeneralErrorResponse>(responseContent));
                }
            }
        }
    }

    public async Task<QueryInvoiceDataResponse> GetQueryInvoiceDataResponse(SzamlaKivonat szamlaKivonat, CancellationToken token)
    {
        string xml = Segedprogramok.Serialize(keresFactory.GetQueryInvoiceDataRequest(szamlaKivonat));
        using (var content = new StringContent(xml, Encoding.UTF8, MediaType))
        {
            using (var responseMessage = await kliens.PostAsync(InvoiceDataRequestUri, content, token))
            {
                var responseContent = await responseMessage.Content.ReadAsStringAsync();
                if (responseMessage.StatusCode == HttpStatusCode.OK)
                {
                    return Segedprogramok.Deserialize<QueryInvoiceDataResponse>(responseContent);
                }

                // This method has no separate 503 branch, so every status other than 200, 503
                // included, ends here as CaldarelResponseException.
                throw new CaldarelResponseException(Segedprogramok.Deserialize<GeneralErrorResponse>(responseContent));
            }
        }
    }
}
