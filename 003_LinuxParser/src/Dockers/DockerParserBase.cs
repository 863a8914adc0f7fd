/*
 * Shared guard for DockerParser: throws AccessDeniedException or NotSupportedException when the
 * output contains the shell's permission-denied or command-not-found text, matched
 * case-sensitively.
 */
using LinuxParser.Exceptions;
using System;

namespace LinuxParser.Dockers
{
    public abstract class DockerParserBase
    {
        protected void Wrap(string text)
        {
            if (text.Contains("permission denied"))
                throw new AccessDeniedException();

            if (text.Contains("command not found"))
                throw new NotSupportedException();
        }
    }
}
