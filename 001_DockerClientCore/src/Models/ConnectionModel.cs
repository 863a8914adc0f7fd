/*
 * Stored connection: UserData plus a name and a user@host:port label.
 */
namespace DockerClient.Core.Models
{
    public class ConnectionModel : UserData
    {
        public string ConnectionName { get; set; }
        public string GetName => $"{UserName}@{Host}:{Port}";
    }
}
