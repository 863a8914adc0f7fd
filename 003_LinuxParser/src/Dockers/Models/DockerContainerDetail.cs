using LinuxParser.Dockers.Models;
using Newtonsoft.Json;



namespace LinuxParser.Dockers.Models
{
    public class DockerContainerDetail
    {
        public string Id { get; set; }
        public string Image { get; set; }

        public GraphDriver GraphDriver { get; set; }

        public Networks Networks { get; set; }
    }
}
