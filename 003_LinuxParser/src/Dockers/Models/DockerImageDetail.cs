namespace LinuxParser.Dockers.Models
{
    public class DockerImageDetail
    {
        public string Id { get; set; }

        public GraphDriver GraphDriver { get; set; }

        public Metadata Metadata { get; set; }

        public RootFS RootFS { get; set; }
    }
}
