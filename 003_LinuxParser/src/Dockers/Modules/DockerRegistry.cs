/*
 * Client for a registry's HTTP v2 API, using one HttpClient per instance. Login stores the host
 * and probes the catalog endpoint after setting basic credentials on that client through
 * SupportLib's SetBasicAuthorization. Catalog, Tags and Manifest then build URLs by appending v2
 * paths to the stored host. Login must therefore run first, and the host needs a trailing slash.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LinuxParser.Dockers.Models.Registry;
using SupportLib.Extensions;
using SupportLib.Models;

namespace LinuxParser.Dockers.Modules
{
    public class DockerRegistry
    {
        private readonly HttpClient _httpClient;
        private string _host = "";

        public DockerRegistry()
        {
            _httpClient = new HttpClient();
        }

        public Task<Data<Catalog>> Catalog(CancellationToken cancellationToken)
        {
            return _httpClient.GetAsync<Catalog>(_host + "v2/_catalog", cancellationToken);
        }

        public Task<Data<Tag>> Tags(string name, CancellationToken cancellationToken)
        {
            // The name is appended as is, so a repository such as library/app yields
            // v2/library/app/tags/list.
            return _httpClient.GetAsync<Tag>(_host + "v2/"+ name + "/tags/list", cancellationToken);
        }

        public Task<Data<Manifest>> Manifest(string name, string reference, CancellationToken cancellationToken)
        {
            var host = $"{_host}v2/{name}/manifests/{reference}";
            return _httpClient.GetAsync<Manifest>(host, cancellationToken);
        }

        public Task<Data<string>> Login(string host, string login, string password, CancellationToken cancellationToken)
        {
            _host = host;
            return _httpClient
                .SetBasicAuthorization(login, password)
                .GetAsync<string>(_host + "v2/_catalog", cancellationToken);
        }
    }
}
