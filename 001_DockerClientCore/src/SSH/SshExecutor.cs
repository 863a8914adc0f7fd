/*
 * Runs commands on a remote host over SSH with SSH.NET, using one SshClient that is replaced each
 * time MemoryStorage reports changed connection data. Both Execute overloads connect on first use
 * and return the command's standard output, or throw with its error text. Su instead drives an
 * interactive shell through su and the stored root password. Su never connects, so an Execute call
 * must come first.
 */
using LinuxParser;
using Renci.SshNet;
using SupportLib.Extensions;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using DockerClient.Core.Models;

namespace DockerClient.Core.SSH
{
    public class SshExecutor : ICommandExecutor
    {
        /// <summary>
        /// Null until the first credential change; no method checks for null, so that change must
        /// come before any call.
        /// </summary>
        SshClient sshClient;

        public SshExecutor()
        {
            MemoryStorage.OnChangeData += CredChanged;
        }

        private void CredChanged(object sender, ConnectionModel userData)
        {
            // Each credential change swaps in a fresh, unconnected client, closing the one before;
            // Execute connects it on first use.
            sshClient?.Dispose();
            sshClient = new SshClient(userData.Host, userData.Port, userData.UserName, userData.Password);
            // Each offered host key is passed to KnownHosts.Check during connection.
            sshClient.HostKeyReceived += KnownHosts.Check;
        }

        public string Execute(string command)
        {
            if (!sshClient.IsConnected)
            {
                sshClient.Connect();
            }

            using SshCommand sshCmd = sshClient.CreateCommand(command);
            sshCmd.Execute();
            if (sshCmd.Error.IsNull())
            {
                return sshCmd.Result;
            }
            throw new Exception(sshCmd.Error);
        }

        public string Execute(string command, string input)
        {
            if (!sshClient.IsConnected)
            {
                sshClient.Connect();
            }

            using SshCommand sshCmd = sshClient.CreateCommand(command);
            // The command is started before its input is written, so the remote process is already
            // reading standard input.
            var execution = sshCmd.BeginExecute();
            using (var stdin = sshCmd.CreateInputStream())
            {
                // Null input is sent as zero bytes.
                var bytes = Encoding.UTF8.GetBytes(input ?? "");
                stdin.Write(bytes, 0, bytes.Length);
            }
            // Leaving the using block closes the input stream before this waits for the command to
            // finish.
            sshCmd.EndExecute(execution);
            if (sshCmd.Error.IsNull())
            {
                return sshCmd.Result;
            }
            throw new Exception(sshCmd.Error);
        }

        public string Su(string command)
        {
            var modes = new Dictionary<Renci.SshNet.Common.TerminalModes, uint>();
            // Opens an xterm-type shell of 80 by 24 characters with no terminal modes set.
            using var stream = sshClient.CreateShellStream("xterm", 80, 24, 800, 600, 1024, modes);
            streamError = null;
            stream.DataReceived += Stream_DataReceived;
            stream.ErrorOccurred += ErrorOccurred;
            // Blocks until a prompt ending in $ or > appears.
            stream.Expect(new Regex(@"[$>]"));
            stream.WriteLine("su");
            // Waits for the password prompt's colon, or a prompt character if none is asked for.
            stream.Expect(new Regex(@"([$#>:])"));
            stream.WriteLine(MemoryStorage.GetData().RootPassword);
            // The one-second pauses give su time to switch user before the command is sent, and the
            // command time to answer; only output received by then is returned.
            Task.Delay(1000).Wait();
            stream.WriteLine(command);
            Task.Delay(1000).Wait();
            var output = stream.Read();
            // an error of the shell stream, raised on the library's thread, reaches the caller here
            if (streamError != null)
            {
                throw streamError;
            }
            return output;
        }

        private Exception streamError;

        private void ErrorOccurred(object sender, Renci.SshNet.Common.ExceptionEventArgs e)
        {
            streamError = e.Exception;
        }

        private void Stream_DataReceived(object sender, Renci.SshNet.Common.ShellDataEventArgs e)
        {

        }

        ~SshExecutor()
        {
            
        }
    }
}
