/*
 * Client for Docker Hub's web API, with an HttpClient created for each instance. Login posts an
 * anonymous object holding username and password to the users/login path of the fixed host. It
 * returns the wrapped Token through the PostAsync extension from SupportLib.
 */
using LinuxParser.Dockers.Models;
using LinuxParser.Dockers.Models.DockerHub;
using SupportLib.Extensions;
using SupportLib.Models;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace LinuxParser.Dockers.Modules
{
    public class DockerHub
    {
        private readonly HttpClient _httpClient;
        private string _host = "https://hub.docker.com/";

        public DockerHub()
        {
            _httpClient = new HttpClient();
        }

        public Task<Data<Token>> Login(string username, string password, CancellationToken cancellationToken)
        {
            var data = new
            {
                username = username,
                password = password
            };

            return _httpClient.PostAsync<Token>(_host + "v2/users/login", data, cancellationToken);
        }

    }
}
