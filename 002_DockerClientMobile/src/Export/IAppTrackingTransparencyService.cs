/*
 * Declares a tracking-authorization request whose result arrives later as a boolean through
 * OnRequestChange.
 */
using System;

namespace DockerClient.Mobile.Export
{
    public interface IAppTrackingTransparencyService
    {
        event EventHandler<bool> OnRequestChange;
        void RequestTrackingAuthorization();
    }
}
