using Renci.SshNet.Sftp;
using System.IO;
using System.Threading.Tasks;

namespace DockerClient.Core.Repository
{
    public interface ISftpRepository
    {
        Task DownloadFile(string path, string p);
        Task UploadFiles(FileStream fileStream, string file);
    }
}
