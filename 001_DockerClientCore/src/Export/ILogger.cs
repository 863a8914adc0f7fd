/*
 * Logging contract for three kinds of entry: plain text, exceptions and warning messages.
 */
using System;

namespace DockerClient.Core.Export
{
    public interface ILogger
    {
        void Log(string text);
        void Error(Exception exception);
        void Warning(string lastExceptionMessage);
    }
}
