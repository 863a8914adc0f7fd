/*
 * Holds the token field of the Docker Hub login response returned by DockerHub.Login.
 */
namespace LinuxParser.Dockers.Models.DockerHub
{
    public class Token
    {
        public string token { get; set; }
    }
}
