/*
 * Asks the resolved tracking service for authorization, and runs the supplied action when a change
 * event reports that the user authorized tracking.
 */
using Xam.UI;
using System;

namespace DockerClient.Mobile.Export
{
    public class AppTrackingConfig
    {
        static bool _isRegistered = false;
        public static void Register(Action action)
        {
            var appTrack = IoCProvider.Resolve<IAppTrackingTransparencyService>();
            // The handler is subscribed before the request below, so a change raised by that
            // request still reaches it.
            appTrack.OnRequestChange += (sender, isAuthorized) => { if (!_isRegistered & isAuthorized) action(); };
            appTrack.RequestTrackingAuthorization();
        }
    }
}
