/*
 * Result of DockerParser.DetailNetwork for docker network inspect output. Simple settings are
 * top-level properties, while address configuration and compose labels come from the nested IPAM
 * and Labels objects.
 */
namespace LinuxParser.Dockers.Models
{
    public class NetworkDetail
    {
        public string Name { get; set; }

        public string Id { get; set; }

        public string Driver { get; set; }

        public string Scope { get; set; }

        public string Created { get; set; }

        public bool Attachable { get; set; }

        public bool EnableIPv6 { get; set; }

        public bool Internal { get; set; }

        public IPAM IPAM { get; set; }

        public Labels Labels { get; set; }
    }
}
