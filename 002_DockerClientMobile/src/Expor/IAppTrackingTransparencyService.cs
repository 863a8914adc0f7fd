using System;

namespace DockerClient.Mobile.Expor
{
    public interface IAppTrackingTransparencyService
    {
        event EventHandler<bool> OnRequestChange;
        void RequestTrackingAuthorization();
    }
}
