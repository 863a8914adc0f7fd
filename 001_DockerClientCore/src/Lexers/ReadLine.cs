/*
 * Splits text on '\n' and drops empty lines, so "a\r\n\nb" gives "a\r" and "b".
 */
using System;

namespace DockerClient.Core.Lexers
{
    public class ReadLine
    {
        public string[] ReadLines(string text)
        {
            return text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
