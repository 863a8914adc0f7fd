/*
 * Target of DockerParser.DetailImage for image inspect JSON. Size is a ulong so large byte counts
 * fit, and GraphDriver, Metadata and RootFS hold nested objects.
 */
using System.Collections.Generic;

namespace LinuxParser.Dockers.Models
{
    public class DockerImageDetail
    {
        public string Id { get; set; }

        public List<string> RepoTags { get; set; }

        public string Os { get; set; }

        public string Architecture { get; set; }

        public ulong Size { get; set; }

        public GraphDriver GraphDriver { get; set; }

        public Metadata Metadata { get; set; }

        public RootFS RootFS { get; set; }
    }
}
