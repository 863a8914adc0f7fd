/*
 * Filled in two ways: by DockerParser.Volumes from "::" fields, which leaves CreatedAt and Options
 * unset, and by DetailVolume from inspect JSON.
 */
using Newtonsoft.Json;

namespace LinuxParser.Dockers.Models
{
    public class Volume
    {
        public string Name { get; set; }

        public string Driver { get; set; }

        public string Scope { get; set; }

        public string Mountpoint { get; set; }

        public string Labels { get; set; }

        public string CreatedAt { get; set; }

        public object Options { get; set; }
    }
}
