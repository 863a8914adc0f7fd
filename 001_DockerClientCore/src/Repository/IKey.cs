/*
 * Gives stored items an integer Id that can be read and set.
 */
namespace DockerClient.Core.Repository
{
    public interface IKey
    {
        int Id { get; set; }
    }
}
