/*
 * Contract for code that returns a download path as a string.
 */
using Xamarin.Forms;

namespace DockerClient.Core.Export
{
    public interface IFolder
    {
        string GetDownloadPath();
    }


}
