/*
 * Creates one directory with mkdir on the quoted path; without -p the parent must already exist.
 */
using LinuxParser.Extensions;

namespace LinuxParser.os
{
    public class mkdir
    {
        private readonly ICommandExecutor _executor;

        public mkdir(ICommandExecutor commandExecutor)
        {
            _executor = commandExecutor;
        }

        public void CreatePath(string path)
        {
            _executor.Execute("mkdir " + QuotePath(path));
        }

        /// <summary>
        /// Keeps ~ unquoted, and for "~/x y" quotes only the part after ~/.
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
