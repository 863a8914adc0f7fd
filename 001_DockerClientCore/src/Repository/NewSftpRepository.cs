/*
 * Downloads and uploads files over SFTP for the current connection held in MemoryStorage. One
 * SftpClient is kept and rebuilt whenever MemoryStorage reports new credentials. Before each
 * transfer the client connects on demand, and host keys are checked through KnownHosts.
 */
using DockerClient.Core.Models;
using DockerClient.Core.SSH;
using Renci.SshNet;
using SupportLib.Extensions;
using System.IO;
using System.Threading.Tasks;

namespace DockerClient.Core.Repository
{
    public class NewSftpRepository : ISftpRepository
    {
        SftpClient sftpClient;


        public NewSftpRepository()
        {
            var userData = MemoryStorage.GetData();
            sftpClient = new SftpClient(userData.Host, userData.Port, userData.UserName, userData.Password);
            sftpClient.HostKeyReceived += KnownHosts.Check;
            MemoryStorage.OnChangeData += CredChanged;
        }

        /// <summary>
        /// Disposes the old client first, so its session closes before the new credentials take
        /// over.
        /// </summary>
        private void CredChanged(object sender, ConnectionModel userData)
        {
            sftpClient.Dispose();
            sftpClient = new SftpClient(userData.Host, userData.Port, userData.UserName, userData.Password);
            sftpClient.HostKeyReceived += KnownHosts.Check;
        }

        private bool TryConnect()
        {
            // Connects only when needed; SSH.NET's Connect throws on failure rather than
            // returning.
            if (!sftpClient.IsConnected)
            {
                sftpClient.Connect();
            }
            return sftpClient.IsConnected;
        }


        public Task DownloadFile(string remotePath, string localPath)
        {
            if (TryConnect())
            {
                // The transfer runs on the thread pool, while the connect above happens on the
                // caller's thread.
                return Task.Run(() =>
                {
                    // Creates the local file, or overwrites it if it exists.
                    using var fileStream = System.IO.File.Create(localPath);
                    sftpClient.DownloadFile(remotePath, fileStream);
                });
            }
            // When not connected, nothing is transferred and the task completes without error.
            return Task.CompletedTask;
        }

        public Task UploadFiles(FileStream stream, string file)
        {
            if (!TryConnect())
            {
              return Task.CompletedTask;
            }
            return Task.Run(() => 
            {
                // The stream is not disposed here, so the caller keeps ownership of it.
                sftpClient.UploadFile(stream, file);
            });
        }
    }
}
