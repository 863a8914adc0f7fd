/*
 * Writes text to a file by echoing the quoted text and redirecting it with >, which replaces any
 * earlier contents.
 */
using LinuxParser.Extensions;

namespace LinuxParser.os
{
    public class echo
    {
        private readonly ICommandExecutor _executor;

        public echo(ICommandExecutor commandExecutor)
        {
            _executor = commandExecutor;
        }

        public void WriteToFile(string file, string text)
        {
            // Quoting keeps $, backticks and quotes in the text literal; echo adds a trailing
            // newline.
            _executor.Execute("echo " + text.ToShellArgument() + ">" + QuotePath(file));
        }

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
