/*
 * IP address management block of network inspect output; Config lists subnet and gateway pairs.
 */
using Newtonsoft.Json;

namespace LinuxParser.Dockers.Models
{
    public class IPAM
    {
        public string Driver { get; set; }

        public object Options { get; set; }

        public NetworkConfig[] Config { get; set; }
    }
}
