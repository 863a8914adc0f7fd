using System;
using System.Collections.Generic;
using System.Text;

namespace LinuxParser
{
    public class MultipleCommand
    {
        public string CombineCommands(params string[] commands)
        {
            StringBuilder INT = new StringBuilder();

            for (int i = 0; i < commands.Length; i++)
            {
                if (i == 0 || i == commands.Length)
                    INT.Append(" " + commands[i]);
                else
                    INT.Append(" " + MultipleCommandDelimiter + " " + commands[i]);
            }

            return  INT.ToString().Trim();
        }

        public IEnumerable<string> ResultToLines(string result)
        {
            return result.Split( new string[]{"--line--"},StringSplitOptions.None);
        }

        private string MultipleCommandDelimiter { get { return "&& echo --line-- &&"; } }
    }
}
