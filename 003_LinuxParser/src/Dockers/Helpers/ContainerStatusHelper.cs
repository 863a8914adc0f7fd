/*
 * Maps a docker ps status string to an enum value: Exited when the string is null or starts with
 * "exited" in any case, and Running for anything else.
 */
using System;
using LinuxParser.Dockers.Enums;
using SupportLib.Extensions;

namespace LinuxParser.Dockers.Helpers
{
    public class ContainerStatusHelper
    {
        public ContainerStatus GetContainerStatus(string status)
        {
            if (status.IsNull() || status.ToLower().StartsWith("exited"))
            {
                return ContainerStatus.Exited;
            }

            return ContainerStatus.Running;
        }
    }
}
