/*
 * One subnet and gateway pair from a network's IPAM configuration.
 */
namespace LinuxParser.Dockers.Models
{
    public class NetworkConfig
    {
        public string Subnet { get; set; }

        public string Gateway { get; set; }
    }
}
