/*
 * ILogger implementation whose members all have empty bodies, so every log, warning and error
 * passed to it is discarded.
 */
using System;

namespace DockerClient.Core.Export
{
    public class Logger : ILogger
    {
        public void Error(object tag)
        {
        }

        public void Error(Exception exception)
        {
        }

        public void Log(object tag)
        {
        }

        public void Log(string text)
        {
        }

        public void Warning(string lastExceptionMessage)
        {
        }
    }
}
