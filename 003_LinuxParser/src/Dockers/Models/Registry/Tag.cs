/*
 * Result of DockerRegistry.Tags: a repository name and its list of tags.
 */
namespace LinuxParser.Dockers.Models.Registry
{
    public class Tag
    {
        public string Name { get; set; }

        public string[] Tags { get; set; }
    }
}
