/*
 * One row of DockerImageModule.List, filled by DockerParser.Images from the "::"-separated fields;
 * every value, Size included, stays a string.
 */
namespace LinuxParser.Dockers.Models
{
    public class DockerImage
    {
        public string Id { get; set; }

        public string Tag { get; set; }

        public string Size { get; set; }

        public string Repository { get; set; }

        public string Digest { get; set; }

        public string CreatedSince { get; set; }

    }
}
