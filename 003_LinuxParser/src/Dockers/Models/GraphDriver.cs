/*
 * Holds the storage driver name nested in container and image inspect output.
 */
namespace LinuxParser.Dockers.Models
{
    public class GraphDriver
    {
        public string Name { get; set; }
    }
}
