/*
 * Deletes a file with rm, or a directory tree with rm -rf, on a quoted path.
 */
using LinuxParser.Extensions;

namespace LinuxParser.os
{
    public class rm
    {
        private readonly ICommandExecutor _executor;

        public rm(ICommandExecutor commandExecutor)
        {
            _executor = commandExecutor;
        }
        

        public void DeleteFile(string file)
        {
            _executor.Execute("rm " + QuotePath(file));
        }


        public void DeleteFolder(string path)
        {
            // -rf removes everything below the path without prompting and stays quiet if the path
            // is missing.
            _executor.Execute("rm -rf " + QuotePath(path));
        }

        /// <summary>
        /// ~ is left bare; a ~/ prefix stays outside the quotes.
        /// </summary>
        private static string QuotePath(string path)
        {
            if (path == "~")
                return path;
            if (path != null && path.StartsWith("~/"))
                return "~/" + path.Substring(2).ToShellArgument();
            return path.ToShellArgument();
        }
    }
}
