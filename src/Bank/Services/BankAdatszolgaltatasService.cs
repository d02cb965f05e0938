/*
 * Sends bank data and checks a processing subscription against a remote API, posting JSON through
 * the HttpClient, base URL, media type and API key held by the BelnoLinService base.
 * AdatokKuldeseAsync attaches the key to its own request message and throws on a failed status.
 * ElofizetesEllenorzeseAsync puts the key on the client's default headers and returns null on a
 * failed status.
 */
using Konverter.Bank.Models;
using Konverter.Bank.Services.Interfaces;
using Konverter.Core.Services;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Konverter.Bank.Services
{
    public class BankAdatszolgaltatasService : BelnoLinService, IBankAdatszolgaltatasService
    {
        public BankAdatszolgaltatasService(HttpClient httpClient, bool lokalisBelnoLinHuHasznalata = false) : base(httpClient, lokalisBelnoLinHuHasznalata)
        {
        }

        public async Task<BankAdatszolgaltatasResponse> AdatokKuldeseAsync(BankAdatszolgaltatasRequest request)
        {
            var requestContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, MediaType);

            // The key is set on each request message rather than on the default headers, because the
            // HttpClient is shared between concurrent calls.
            var url = _baseUrl + "/api/v1/bankfeldolgozasadatszolgaltatas";
            var httpRequest = new HttpRequestMessage(HttpMethod.Post, url) { Content = requestContent };
            httpRequest.Headers.Add(ApiKeyName, ApiKey);
            var httpResponse = await _httpClient.SendAsync(httpRequest);

            if (httpResponse.IsSuccessStatusCode)
            {
                var responseString = await httpResponse.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<BankAdatszolgaltatasResponse>(responseString);
            }

            // Any non-success status ends in a plain Exception that carries no message or status
            // code.
            throw new Exception();
        }

        public async Task<BankiAdatfeldolgozasElofizetesResponse> ElofizetesEllenorzeseAsync(string adotorzsszam)
        {
            // Only the tax number is serialized, so the body is a bare JSON string literal, quotes
            // included.
            var requestContent = new StringContent(JsonConvert.SerializeObject(adotorzsszam), Encoding.UTF8, MediaType);

            // Clear removes every default header of the client, not only an earlier key, before
            // the key is added again.
            _httpClient.DefaultRequestHeaders.Clear();
            _httpClient.DefaultRequestHeaders.Add(ApiKeyName, ApiKey);

            var url = _baseUrl + "/api/v1/bankiadatfeldolgozaselofizetes";
            var httpResponse = await _httpClient.PostAsync(url, requestContent);

            if(httpResponse.IsSuccessStatusCode)
            {
                var responseString = await httpResponse.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<BankiAdatfeldolgozasElofizetesResponse>(responseString);
            }

            // A failed status gives null rather than an exception, so callers must check the
            // result.
            return null;
        }
    }
}
