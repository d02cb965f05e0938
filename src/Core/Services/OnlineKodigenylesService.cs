/*
 * Sends one activation-code request as a JSON POST and returns the parsed answer. The base address
 * is picked once in the constructor from two settings by the local flag, and any trailing slash is
 * trimmed so the fixed path appended later has a single slash.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Konverter.Core.Models;
using Konverter.Core.Services.Interfaces;
using Konverter.Properties;
using Newtonsoft.Json;

namespace Konverter.Core.Services
{
    /// <summary>
    /// Asks the program maker's licence service for an activation code; the address is a setting.
    /// </summary>
    public class OnlineKodigenylesService : IOnlineKodigenylesService
    {
        private readonly HttpClient _httpClient;
        private readonly string _baseUrl;

        public OnlineKodigenylesService(HttpClient httpClient, bool lokalisFSManagerHuHasznalata)
        {
            _httpClient = httpClient;
            _baseUrl = (lokalisFSManagerHuHasznalata ? Settings.Default.FSManagerLokalisCim : Settings.Default.FSManagerCim).TrimEnd('/');
        }

        /// <summary>
        /// A refused request throws with the service's answer.
        /// </summary>
        public async Task<OnlineRegisztracioResponse> KodIgenylesAsync(OnlineRegisztracioRequest request)
        {
            var tartalom = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            HttpResponseMessage valasz = await _httpClient.PostAsync(_baseUrl + "/api/v1/onlinekodigenyles", tartalom);
            // The body is read before the status check so a refusal can quote the service's own
            // text, with the numeric status code, in the exception message.
            string szoveg = await valasz.Content.ReadAsStringAsync();
            if (!valasz.IsSuccessStatusCode)
            {
                throw new HttpRequestException($"Az aktiváló kód igénylését a szolgáltatás elutasította ({(int)valasz.StatusCode}): {szoveg}");
            }
            // A success body that is JSON null deserializes to null, which is returned as is.
            return JsonConvert.DeserializeObject<OnlineRegisztracioResponse>(szoveg);
        }
    }
}
