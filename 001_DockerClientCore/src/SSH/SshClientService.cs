/*
 * Runs shell commands over SSH for a ConnectionModel supplied through SetData. SetData must come
 * before Connect or ExecuteCommand, because the single SshClient is built from that model on first
 * use and reused afterwards. TestConnect checks a model with a throwaway client. ExecuteCommand
 * returns standard output or throws ErrorExecuteCommandException.
 */
using DockerClient.Core.Exceptions;
using DockerClient.Core.Models;
using System.Threading.Tasks;

namespace DockerClient.Core.SSH
{
    public class SshClientService
    {
        private Renci.SshNet.SshClient sshClient;
        private ConnectionModel connectionModel;

        public void SetData(ConnectionModel connectionModel)
        {
            this.connectionModel = connectionModel;
        }

        public void TestConnect(ConnectionModel connectionModel)
        {
            // Kept separate from sshClient: disposing it ends the test session, and a failed
            // connect throws to the caller.
            using var client = new Renci.SshNet.SshClient(connectionModel.Host, connectionModel.Port, connectionModel.UserName, connectionModel.Password);
            client.HostKeyReceived += HostKeyReceived;
            client.Connect();
            client.Disconnect();
        }

        public void Connect()
        {
            // Built once, so a model passed to SetData later does not replace an existing client.
            if (sshClient == null)
            {
                sshClient = new Renci.SshNet.SshClient(connectionModel.Host, connectionModel.Port, connectionModel.UserName, connectionModel.Password);
                sshClient.ErrorOccurred += SshError;
                sshClient.HostKeyReceived += HostKeyReceived;
            }
            if (!sshClient.IsConnected)
            {
                sshClient.Connect();
            }
        }

        private void HostKeyReceived(object sender, Renci.SshNet.Common.HostKeyEventArgs e)
        {
            KnownHosts.Check(sender, e);
        }

        private void SshError(object sender, Renci.SshNet.Common.ExceptionEventArgs e)
        {
        }


        public Task<string> ExecuteCommand(string command)
        {
            return Task.Run(() =>
            {
                Connect();
                using var cmd = sshClient.RunCommand(command);
                // Exit status 0 returns standard output; any other status throws with the
                // command's error output.
                if (cmd.ExitStatus == 0)
                {
                    return cmd.Result;
                }
                else
                {
                    throw new ErrorExecuteCommandException(cmd.Error);
                }
            });
        }

    }
}
