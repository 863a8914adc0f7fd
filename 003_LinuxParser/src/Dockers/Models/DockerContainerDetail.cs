/*
 * Target of DockerParser.ContainerDetail. Newtonsoft.Json copies the first object of the docker
 * inspect array onto these properties by name, and nested objects fill ContainerState,
 * ContainerConfig, GraphDriver and Networks. JSON keys with no matching property are ignored.
 */
using LinuxParser.Dockers.Models;
using Newtonsoft.Json;



namespace LinuxParser.Dockers.Models
{
    public class DockerContainerDetail
    {
        public string Id { get; set; }
        public string Image { get; set; }

        public string Name { get; set; }

        public string Created { get; set; }

        public string[] Args { get; set; }

        public ContainerState State { get; set; }

        public ContainerConfig Config { get; set; }

        public int RestartCount { get; set; }

        public string Driver { get; set; }

        public string Platform { get; set; }

        public GraphDriver GraphDriver { get; set; }

        public Networks Networks { get; set; }
    }
}
