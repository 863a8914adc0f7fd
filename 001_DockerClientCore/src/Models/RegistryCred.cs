/*
 * Persisted registry login record holding host, user name, password and RegistryType, with the Id
 * from IKey that repositories use to find it.
 */
using DockerClient.Core.Enums;
using DockerClient.Core.Repository;

namespace DockerClient.Core.Models
{
    public class RegistryCred : IKey
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Host { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public RegistryType RegistryType { get; set; }
    }

}
