/*
 * Joins shell commands into one line with an echoed --line-- marker between them, and splits the
 * combined output back apart at those markers.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LinuxParser
{
    public class MultipleCommand
    {
        public string CombineCommands(params string[] commands)
        {
            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < commands.Length; i++)
            {
                if (i == 0 || i == commands.Length)
                    builder.Append(" " + commands[i]);
                else
                    builder.Append(" " + MultipleCommandDelimiter + " " + commands[i]);
            }

            // For ("a","b") the builder holds " a && echo --line-- && b", which is trimmed to "a
            // && echo --line-- && b"; && stops the chain at the first failing command.
            return  builder.ToString().Trim();
        }

        public IEnumerable<string> ResultToLines(string result)
        {
            return result.Split( new string[]{"--line--"},StringSplitOptions.None);
        }

        private string MultipleCommandDelimiter { get { return "&& echo --line-- &&"; } }
    }
}
