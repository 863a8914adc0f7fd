using System;
using System.IO;
using System.Linq;
using Renci.SshNet;
using Renci.SshNet.Common;
using Xamarin.Essentials;

namespace DockerClient.Core.SSH
{
    /// <summary>
    /// The host keys of the servers connected to, as known_hosts lines in the app folder: the first
    /// key a server shows is kept and trusted, a different key of the same type later is refused.
    /// </summary>
    public static class KnownHosts
    {
        private static readonly object sync = new object();

        public static string FilePath => Path.Combine(FileSystem.AppDataDirectory, "known_hosts");

        public static void Check(object sender, HostKeyEventArgs e)
        {
            var connection = ((BaseClient)sender).ConnectionInfo;
            var host = connection.Port == 22 ? connection.Host : $"[{connection.Host}]:{connection.Port}";
            var line = $"{host} {e.HostKeyName} {Convert.ToBase64String(e.HostKey)}";
            lock (sync)
            {
                var known = File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0];
                var kept = known.FirstOrDefault(l => l.StartsWith($"{host} {e.HostKeyName} "));
                if (kept == null)
                {
                    File.AppendAllLines(FilePath, new[] { line });
                }
                e.CanTrust = kept == null || kept == line;
            }
        }
    }
}
