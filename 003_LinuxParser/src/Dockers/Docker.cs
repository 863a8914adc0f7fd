/*
 * Entry point for docker operations. The constructor creates one DockerParser and hands it, with
 * the given executor, to each of the five module objects, so they all run commands through the
 * same executor. Version runs docker --version and lets that same parser extract the result.
 */
using System;

namespace LinuxParser.Dockers
{
    public class Docker
    {
        private readonly ICommandExecutor _executor;
        private readonly DockerParser _parser;

        public Modules.DockerNetwork Network;
        public Modules.DockerVolume Volume;
        public Modules.DockerImageModule Image;
        public Modules.DockerContainerModule Containers;
        public Modules.DockerLogin Login;

        public Docker(ICommandExecutor executor)
        {
            _parser = new DockerParser();
            _executor = executor;
            Network = new Modules.DockerNetwork(_executor,_parser);
            Volume = new Modules.DockerVolume(_executor,_parser);
            Image = new Modules.DockerImageModule(_executor,_parser);
            Containers =  new Modules.DockerContainerModule(_executor,_parser);
            Login = new Modules.DockerLogin(_executor,_parser);
        }

        public string Version()
        {
            return _parser.Version(_executor.Execute("docker --version"));
        }
    }
}
