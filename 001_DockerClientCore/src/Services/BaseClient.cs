/*
 * Opens an SFTP session for a ConnectionModel and exposes the client as a public field; host keys
 * are verified through KnownHosts.
 */
using DockerClient.Core.Models;
using Renci.SshNet;

namespace DockerClient.Core.Services
{
    public class BaseClient
    {
        public SftpClient SftpClient;

        public void Connect(ConnectionModel UserData)
        {
            SftpClient = new SftpClient(UserData.Host, UserData.Port, UserData.UserName, UserData.Password);
            SftpClient.ErrorOccurred += SshError;
            SftpClient.HostKeyReceived += HostKeyReceived;
            // If the host cannot be reached or login fails, this throws and leaves SftpClient set
            // but unconnected.
            SftpClient.Connect();
        }

        private void HostKeyReceived(object sender, Renci.SshNet.Common.HostKeyEventArgs e)
        {
            SSH.KnownHosts.Check(sender, e);
        }

        private void SshError(object sender, Renci.SshNet.Common.ExceptionEventArgs e)
        {
        }
    }
}
