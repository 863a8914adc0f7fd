/*
 * Reads a file's contents by running cat on its quoted path and returning the output.
 */
using System.Dynamic;
using LinuxParser.Extensions;

namespace LinuxParser.os
{
    public class cat
    {
        private readonly ICommandExecutor _executor;

        public cat(ICommandExecutor commandExecutor)
        {
            _executor = commandExecutor;
        }

        public string ReadFile(string file)
        {
            return _executor.Execute("cat " + QuotePath(file));
        }

        /// <summary>
        /// A bare ~ stays unquoted for tilde expansion, and "~/a b" becomes ~/'a b'.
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
