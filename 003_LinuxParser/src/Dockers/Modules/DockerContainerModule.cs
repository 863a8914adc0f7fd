/*
 * Runs docker container commands through ICommandExecutor and passes their output to DockerParser.
 * Each container id or name is shell-quoted before it goes into the command. List and inspect
 * results come back as models, while rm and stop output is checked by the parser, which throws on
 * the failures it recognises. ContainerStart drops docker's output and ContainerLogs returns it
 * unparsed.
 */
using LinuxParser.Dockers.Models;
using System.Collections.Generic;

namespace LinuxParser.Dockers.Modules
{
    public class DockerContainerModule
    {
        private readonly ICommandExecutor _executor;
        private readonly DockerParser _parser;

        public DockerContainerModule(ICommandExecutor executor, DockerParser parser)
        {
            _executor = executor;
            _parser = parser;
        }

        public void DeleteContainer(string containerId)
        {
            var res = _executor.Execute($"docker rm {ShellArgument.Quote(containerId)}");
            _parser.DeleteContainer(res);
        }

        public void ContainerStart(string container)
        {
            _executor.Execute($"docker container start {ShellArgument.Quote(container)}");
        }

        public IEnumerable<DockerContainer> Containers()
        {
            // The field order and the "::" separator must match the indexes
            // DockerParser.Containers reads.
            var format = "docker ps -a --format \"{{.ID}}::{{.Image}}::{{.Names}}::{{.Status}}::{{.CreatedAt}}::{{.Size}}\"";
            var res = _executor.Execute(format);

            return _parser.Containers(res);
        }

        public DockerContainerDetail ContainerDetail(string containerId)
        {
            // if command return empty text, then container didn't exist
            var res = _executor.Execute($"docker inspect {ShellArgument.Quote(containerId)}");

            return _parser.ContainerDetail(res);
        }

        public void ContainerStop(string containerId)
        {
            // The parser compares the output with containerId itself, so stopping by name expects
            // docker to print that same name back.
            var res = _executor.Execute($"docker stop {ShellArgument.Quote(containerId)}");
            _parser.ContainerStop(res, containerId);
        }

        public string ContainerLogs(string containerId)
        {
            return _executor.Execute($"docker logs {ShellArgument.Quote(containerId)}");       
        }

    }
}
