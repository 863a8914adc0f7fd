/*
 * Builds docker image commands, runs them through ICommandExecutor and passes the text to
 * DockerParser. Pull and DeleteImage report success as a bool based on recognised output lines.
 * List and ImagesSearch parse "::"-separated rows, and DetailImage parses inspect JSON. Both
 * ImageRun overloads start containers without checking the output.
 */
using System.Collections.Generic;
using System.Text;
using LinuxParser.Dockers.Models;
using LinuxParser.Dockers.Models.Parameters;
using SupportLib.Extensions;

namespace LinuxParser.Dockers.Modules
{
    public class DockerImageModule
    {
        private readonly ICommandExecutor _executor;
        private readonly DockerParser _parser;

        public DockerImageModule(ICommandExecutor executor, DockerParser parser)
        {
            _executor = executor;
            _parser = parser;
        }

        public bool Pull(string image, string privateRegistry = "")
        {
            var builder = new StringBuilder();
            builder.Append("docker pull ");
            
            // The registry prefix is quoted separately and ends with exactly one slash. The shell
            // joins the two quoted pieces, so "reg:5000/" and "app" give 'reg:5000/''app', which
            // the shell reads as reg:5000/app.
            if (!privateRegistry.IsNull())
            {
                builder.Append(ShellArgument.Quote(privateRegistry.TrimEnd('/') + "/"));
            }

            builder.Append(ShellArgument.Quote(image));

            var res = _executor.Execute(builder.ToString());

            return _parser.GetImage(res);
        }


        public IEnumerable<DockerImage> List()
        {
            // The field order must match the indexes read by DockerParser.Images.
            var format = "docker images --format \"{{.ID}}::{{.Repository}}::{{.Tag}}::{{.Size}}::{{.Digest}}::{{.CreatedSince}}\"";
            var res = _executor.Execute(format);

            return _parser.Images(res);
        }

        public DockerImageDetail DetailImage(string imageId)
        {
            var res = _executor.Execute($"docker inspect {ShellArgument.Quote(imageId)}");

            return _parser.DetailImage(res);
        }

        public void ImageRun(string imageName, bool deleteAfterStop = false)
        {
            // Both variants run the container detached; deleteAfterStop adds --rm, so docker
            // removes the container when it stops.
            var format = deleteAfterStop ? $"docker run -d --rm {ShellArgument.Quote(imageName)}" : $"docker run -d {ShellArgument.Quote(imageName)}";
            _executor.Execute(format);
        }

        public void ImageRun(StartContainer startParameters)
        {
            var format = startParameters.ToString();
            _executor.Execute(format);
        }

        public bool DeleteImage(string imageId)
        {
            var res = _executor.Execute($"docker image rm {ShellArgument.Quote(imageId)}");

            return _parser.DeleteImage(res);
        }

        public List<SearchItem> ImagesSearch(string imageName)
        {
            // The braces are doubled twice because this is an interpolated string: each {{ becomes
            // {, so docker receives the {{.Name}} template syntax it expects.
            var format = $"docker search --format \"{{{{.Name}}}}::{{{{.Description}}}}::{{{{.IsOfficial}}}}::{{{{.StarCount}}}}::{{{{.IsAutomated}}}}\" {ShellArgument.Quote(imageName)}";

            var res = _executor.Execute(format);

            return _parser.Search(res);
        }
    }
}
