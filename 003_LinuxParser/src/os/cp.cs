/*
 * Copies a file with cp, or a directory tree with cp -r, after quoting both paths.
 */
using LinuxParser.Extensions;

namespace LinuxParser.os
{
    public class cp
    {
        private readonly ICommandExecutor _executor;

        public cp(ICommandExecutor commandExecutor)
        {
            _executor = commandExecutor;
        }

        public void CopyFile(string from, string to)
        {
            _executor.Execute("cp "  + QuotePath(from) + " " + QuotePath(to));
        }


        public void CopyPath(string from, string to)
        {
            // -r copies the directory and everything under it; plain cp in CopyFile refuses a
            // directory.
            _executor.Execute("cp -r " + QuotePath(from) + " " + QuotePath(to));
        }

        /// <summary>
        /// ~ and a ~/ prefix stay unquoted so the shell expands them; the rest is single-quoted.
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
