/*
 * Model carrying one Network string, the name of a network.
 */
namespace LinuxParser.Dockers.Models
{
    public class ConfigFrom
    {
        public string Network { get; set; }
    }
}
