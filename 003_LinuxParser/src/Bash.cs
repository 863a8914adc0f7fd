/*
 * Builds a line piping the quoted password into sudo -S, which reads it from standard input.
 */
using LinuxParser.Extensions;

namespace LinuxParser
{
    public class Bash
    {
        public string ExecuteSudo(string password, string command)
        {
            return $"echo {password.ToShellArgument()} | sudo -S {command}";
        }
    }
}
