/*
 * Empty abstract base class with no members.
 */
namespace LinuxParser.Dockers.Modules
{
    public abstract class DockerBase
    {
    }
}
