/*
 * Implements ILogger for App Center: errors go to crash reporting as handled errors, log text goes
 * to analytics as event names, and warnings are dropped.
 */
using DockerClient.Core.Experimental;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;

namespace DockerClient.Core.Export
{
    public class AppCenterLogger : ILogger
    {
        public void Error(Exception exception)
        {
            Crashes.TrackError(exception);
        }

        public void Log(string text)
        {
            Analytics.TrackEvent(text);
        }

        public void Warning(string lastExceptionMessage)
        {
        }
    }
}
