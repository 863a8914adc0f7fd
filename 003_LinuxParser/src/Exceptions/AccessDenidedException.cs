using System;

namespace LinuxParser.Exceptions
{
    public class AccessDenidedException : Exception
    {
    }
}
