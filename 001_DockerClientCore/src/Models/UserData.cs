/*
 * SSH login data with an IKey Id. Port defaults to 22, the standard SSH port, and both passwords
 * default to empty strings rather than null.
 */
using DockerClient.Core.Repository;

namespace DockerClient.Core.Models
{
    public class UserData : IKey
    {
        public int Id { get; set; }
        public string Host { get; set; }
        public int Port { get; set; } = 22;
        public string UserName { get; set; }
        public string Password { get; set; } = string.Empty;
        public string RootPassword { get; set; } = string.Empty;
    }

}
