using System.Net.Http;

namespace SupportLib.Services
{
    /// <summary>
    /// Request under construction: the WebExtensions set its method, content, headers and cookies.
    /// </summary>
    public class Web
    {
        public readonly HttpClientHandler handler;
        public readonly HttpClient _httpClient;

        public Web()
        {
            handler = new HttpClientHandler();
            _httpClient = new HttpClient(handler);
        }

        public HttpMethod HttpMethod { get; set; } = HttpMethod.Get;

        public HttpContent HttpContent { get; set; }
    }
}
