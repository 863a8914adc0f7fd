/*
 * One docker search row built by DockerParser.Search; each flag is true only when its output
 * column read [OK].
 */
using Newtonsoft.Json;

namespace LinuxParser.Dockers.Models
{
    public class SearchItem
    {

        public string Name { get; set; }


        public string Description { get; set; }

        public bool IsAutomated { get; set; }

        public bool IsOfficial { get; set; }

        public int StarCount { get; set; }
    }
}
