/*
 * Result of DockerRegistry.Catalog: the repository names returned by the registry's catalog
 * endpoint.
 */
namespace LinuxParser.Dockers.Models.Registry
{
    public class Catalog
    {
        public string[] repositories { get; set; }
    }
}
