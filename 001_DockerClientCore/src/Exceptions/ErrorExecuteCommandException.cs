/*
 * Exception whose message is the error output of a failed remote command; SshClientService throws
 * it.
 */
using System;

namespace DockerClient.Core.Exceptions
{
    public class ErrorExecuteCommandException : Exception
    {
        public ErrorExecuteCommandException(string message) : base(message)
        {
        }
    }
}
