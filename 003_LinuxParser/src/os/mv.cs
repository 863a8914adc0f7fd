/*
 * Moves or renames a file or directory by running mv with both paths quoted.
 */
using LinuxParser.Extensions;

namespace LinuxParser.os
{
    public class mv
    {
        private readonly ICommandExecutor _executor;

        public mv(ICommandExecutor commandExecutor)
        {
            _executor = commandExecutor;
        }

        public void Move(string from, string to)
        {
            _executor.Execute("mv " + QuotePath(from) + " " + QuotePath(to));
        }

        /// <summary>
        /// A path of ~, or one starting with ~/, keeps its tilde outside the quotes so the shell
        /// still expands it.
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
