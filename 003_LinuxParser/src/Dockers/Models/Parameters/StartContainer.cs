/*
 * Parameter object whose ToString builds a docker run command line for DockerImageModule.ImageRun.
 * Each option is added only when it is set, and every string value is passed through
 * ShellArgument.Quote.
 */
using SupportLib.Extensions;
using System.Text;

namespace LinuxParser.Dockers.Models.Parameters
{
    public class StartContainer
    {
        public int HostPort { get; set; }
        public int ContainerPort { get; set; }
        public string Image { get; set; }
        public string Network { get; set; }
        public string Environment { get; set; }
        public bool DeleteAfterStop { get; set; }
        public bool StartAsDaemon { get; set; }

        public string SharedHostPath { get; set; }
        public string SharedContainerPath { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append($"docker run");

            if (StartAsDaemon)
                builder.Append($" -d");

            if (DeleteAfterStop)
                builder.Append($" --rm");
            
            if (!Environment.IsNullOrEmpty())
                builder.Append($" -e {ShellArgument.Quote(Environment)}");

            // Ports are published only when both are non-zero. For example, StartAsDaemon with
            // HostPort 8080, ContainerPort 80 and Image nginx gives "docker run -d -p 8080:80
            // 'nginx'".
            if (ContainerPort != 0 && HostPort != 0)
                builder.Append($" -p {HostPort}:{ContainerPort}");

            if (!Network.IsNullOrEmpty())
                builder.Append($" --network={ShellArgument.Quote(Network)}");

            // Both paths are required. The shell joins the two adjacent quoted pieces into one
            // host:container argument.
            if (!SharedHostPath.IsNullOrEmpty() && !SharedContainerPath.IsNullOrEmpty())
                builder.Append($" -v {ShellArgument.Quote(SharedHostPath)}:{ShellArgument.Quote(SharedContainerPath)}");

            builder.Append($" {ShellArgument.Quote(Image)}");

            return builder.ToString();
        }
    }
}
