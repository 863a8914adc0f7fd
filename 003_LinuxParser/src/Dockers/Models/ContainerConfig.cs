/*
 * Holds only the image name from a container's configuration.
 */
namespace LinuxParser.Dockers.Models
{
    public class ContainerConfig
    {
        public string Image { get; set; }
    }
}
