/*
 * Holds only a container's status, as text.
 */
namespace LinuxParser.Dockers.Models
{
    public class ContainerState
    {
        public string Status { get; set; }
    }
}
