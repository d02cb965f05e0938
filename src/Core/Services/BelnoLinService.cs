using System.Net.Http;
using Konverter.Properties;

namespace Konverter.Core.Services
{
    /// <summary>
    /// Base of the clients of the program maker's web API; the address and the API key are
    /// settings.
    /// </summary>
    public abstract class BelnoLinService
    {
        protected const string MediaType = "application/json";
        protected const string ApiKeyName = "ApiKey";
        protected readonly HttpClient _httpClient;
        protected readonly string _baseUrl;

        protected BelnoLinService(HttpClient httpClient, bool lokalisBelnoLinHuHasznalata)
        {
            _httpClient = httpClient;
            _baseUrl = (lokalisBelnoLinHuHasznalata ? Settings.Default.BelnoLinLokalisCim : Settings.Default.BelnoLinCim).TrimEnd('/');
        }

        protected string ApiKey => Settings.Default.BelnoLinApiKulcs;
    }
}
