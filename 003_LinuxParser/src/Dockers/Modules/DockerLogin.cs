/*
 * Logs the docker CLI in and out of a registry through ICommandExecutor. DockerParser turns a
 * bad-credentials reply into UnauthorizedAccessException. The server is appended only when it is
 * non-empty; otherwise docker uses its default registry.
 */
using SupportLib.Extensions;
using System.Text;

namespace LinuxParser.Dockers.Modules
{
    public class DockerLogin
    {
        private readonly ICommandExecutor _executor;
        private readonly DockerParser _parser;

        public DockerLogin(ICommandExecutor executor, DockerParser parser)
        {
            _executor = executor;
            _parser = parser;
        }
        public void Login(string login, string password, string server = null)
        {
            var builder = new StringBuilder();
            builder.Append($"docker login -u {ShellArgument.Quote(login)} --password-stdin");

            if (!server.IsNullOrEmpty())
            {
                builder.Append($" {ShellArgument.Quote(server)}");
            }

            // The password is passed as a separate Execute argument rather than in the command
            // text, matching --password-stdin.
            var res = _executor.Execute(builder.ToString(), password);

            _parser.Login(res);
        }

        public void Logout()
        {
            var res = _executor.Execute("docker logout");
            _parser.Logout(res);
        }
    }
}
