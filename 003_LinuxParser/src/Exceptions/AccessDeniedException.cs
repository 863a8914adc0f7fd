/*
 * Exception type that adds no members to Exception.
 */
using System;

namespace LinuxParser.Exceptions
{
    public class AccessDeniedException : Exception
    {
    }
}
