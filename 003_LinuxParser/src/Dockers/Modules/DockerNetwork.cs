/*
 * Wraps docker network commands. Listing and inspecting are parsed into models. Delete is checked
 * by DockerParser, which throws unless docker prints the network name back. Create returns
 * docker's raw output.
 */
using LinuxParser.Dockers.Models;
using System.Collections.Generic;

namespace LinuxParser.Dockers.Modules
{
    public class DockerNetwork
    {
        private readonly ICommandExecutor _executor;
        private readonly DockerParser _parser;

        public DockerNetwork(ICommandExecutor executor, DockerParser parser)
        {
            _executor = executor;
            _parser = parser;
        }

        public IEnumerable<Network> Networks()
        {
            // Eight fields in this order; DockerParser.Networks skips lines with fewer and reads
            // CreatedAt from the eighth.
            var format = "docker network ls --format \"{{.ID}}::{{.Name}}::{{.Driver}}::{{.Scope}}::{{.IPv6}}::{{.Internal}}::{{.Labels}}::{{.CreatedAt}}\"";
            var res = _executor.Execute(format);

            return _parser.Networks(res);
        }

        public NetworkDetail NetworkDetail(string id)
        {
            var res = _executor.Execute($"docker network inspect {ShellArgument.Quote(id)}");

            return _parser.DetailNetwork(res);
        }

        public string Create(string driver, string name)
        {
            // docker network create prints the new network's id, which is returned unparsed.
            return _executor.Execute($"docker network create -d {ShellArgument.Quote(driver)} {ShellArgument.Quote(name)}");
        }

        public void Delete(string network)
        {
            var res = _executor.Execute($"docker network rm {ShellArgument.Quote(network)}");
            _parser.DeleteNetwork(res, network);
        }
    }
}
