/*
 * Runs docker volume commands through ICommandExecutor, with every volume name shell-quoted.
 * Volumes and Detail pass the output to DockerParser, which reads "::" rows and inspect JSON
 * respectively. Create and Delete ignore docker's output.
 */
using System.Collections.Generic;
using LinuxParser.Dockers.Models;

namespace LinuxParser.Dockers.Modules
{
    public class DockerVolume
    {
        private readonly ICommandExecutor _executor;
        private readonly DockerParser _parser;

        public DockerVolume(ICommandExecutor executor, DockerParser parser)
        {
            _executor = executor;
            _parser = parser;
        }

        public IEnumerable<Volume> Volumes()
        {
            // Five fields in this order; DockerParser.Volumes skips lines with fewer.
            var format = "docker volume ls --format \"{{.Name}}::{{.Driver}}::{{.Scope}}::{{.Mountpoint}}::{{.Labels}}\"";

            var res = _executor.Execute(format);

            return _parser.Volumes(res);
        }

        public Volume Detail(string volume)
        {
            var cmd = $"docker volume inspect {ShellArgument.Quote(volume)}";

            var res = _executor.Execute(cmd);

            return _parser.DetailVolume(res);
        }

        public void Create(string name)
        {
            _executor.Execute($"docker volume create {ShellArgument.Quote(name)}");
        }

        public void Delete(string name)
        {
            _executor.Execute($"docker volume rm {ShellArgument.Quote(name)}");
        }
    }
}
