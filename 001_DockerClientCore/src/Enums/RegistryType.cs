/*
 * Two registry kinds: DockerHub is zero, the default; Privatyregistry is one.
 */
namespace DockerClient.Core.Enums
{
    public enum RegistryType
    {
        DockerHub = 0,
        Privatyregistry = 1,
    }
}
