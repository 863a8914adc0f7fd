/*
 * Passes command output through unchanged unless it contains sudo's not-in-sudoers message, which
 * becomes an UnauthorizedAccessException.
 */
using System;

namespace LinuxParser.os
{
    public class BashParser
    {
        public string Parse(string res)
        {
            if (res.Contains("not in the sudoers file"))
            {
                throw new UnauthorizedAccessException(res);
            }

            return res;
        }
    }
}
