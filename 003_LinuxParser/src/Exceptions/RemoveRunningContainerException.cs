/*
 * Exception that carries only a message, passed unchanged to the base Exception.
 */
using System;

namespace LinuxParser.Exceptions
{
    public class RemoveRunningContainerException : Exception
    {
        public RemoveRunningContainerException(string message) : base(message)
        {
        }
    }
}
