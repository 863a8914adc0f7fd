/*
 * Plain holder of a network attachment's ID, gateway, IP and MAC address, all as strings.
 */
namespace LinuxParser.Dockers.Models
{
    public class Bridge
    {
        public string NetworkID { get; set; }

        public string Gateway { get; set; }

        public string IPAddress { get; set; }

        public string MacAddress { get; set; }
    }
}
