/*
 * A container row whose fields are all text. ContainerStatus is derived from Status on each read.
 */
using LinuxParser.Dockers.Enums;
using LinuxParser.Dockers.Helpers;

namespace LinuxParser.Dockers.Models
{
    public class DockerContainer
    {
        public string ContainerId { get; set; }

        public string Image { get; set; }

        public string Names { get; set; }

        public string Status { get; set; }

        public string CreatedAt { get; set; }

        public string Size { get; set; }

        /// <summary>
        /// A new helper is created on every read, so the result always follows the current Status.
        /// </summary>
        public ContainerStatus ContainerStatus => new ContainerStatusHelper().GetContainerStatus(Status);
    }
}
