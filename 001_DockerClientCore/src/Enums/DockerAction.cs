/*
 * Lists actions on a Docker item, with None as the zero default.
 */
namespace DockerClient.Core.Enums
{
    public enum DockerAction
    {
        None = 0,
        Delete = 1,
    }
}
