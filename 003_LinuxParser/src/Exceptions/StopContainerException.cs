/*
 * Exception adding no members; its message goes straight to the base Exception.
 */
using System;

namespace LinuxParser.Exceptions
{
    public class StopContainerException : Exception
    {
        public StopContainerException(string message):base(message)
        {

        }
    }
}
