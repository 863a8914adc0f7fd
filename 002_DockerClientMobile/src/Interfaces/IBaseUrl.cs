/*
 * Abstracts getting a base URL as a string through a parameterless Get call.
 */
namespace DockerClient.Mobile.Interfaces
{
    public interface IBaseUrl
    {
        string Get();
    }
}
