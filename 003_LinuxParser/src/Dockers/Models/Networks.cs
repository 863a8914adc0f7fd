/*
 * Holds a container's networks, with only the Bridge entry mapped.
 */
namespace LinuxParser.Dockers.Models
{
    public class Networks
    {
        public Bridge Bridge { get; set; }
    }
}
