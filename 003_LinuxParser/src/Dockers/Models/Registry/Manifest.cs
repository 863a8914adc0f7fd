/*
 * Result of DockerRegistry.Manifest; History entries stay as untyped objects.
 */
using System.Collections.Generic;

namespace LinuxParser.Dockers.Models.Registry
{
    public class Manifest
    {
        public string Name { get; set; }

        public string Tag { get; set; }

        public string Architecture { get; set; }

        public List<object> History { get; set; }
    }
}
