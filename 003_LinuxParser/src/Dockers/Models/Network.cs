/*
 * Plain holder of a network's fields. All of them are strings, IPv6, Internal and CreatedAt
 * included.
 */
namespace LinuxParser.Dockers.Models
{
    public class Network
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Driver { get; set; }

        public string Scope { get; set; }

        public string IPv6 { get; set; }

        public string Internal { get; set; }

        public string CreatedAt { get; set; }
    }
}
