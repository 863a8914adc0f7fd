/*
 * Transfers files: downloads a remote path to a local one, and uploads an open FileStream.
 */
using Renci.SshNet.Sftp;
using System.IO;
using System.Threading.Tasks;

namespace DockerClient.Core.Repository
{
    public interface ISftpRepository
    {
        Task DownloadFile(string remotePath, string localPath);
        Task UploadFiles(FileStream fileStream, string file);
    }
}
