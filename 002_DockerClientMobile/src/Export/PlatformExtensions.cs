/*
 * Extension on pages that runs the given action only when the app runs on iOS.
 */
using System;
using Xam.UI;
using Xamarin.Forms;

namespace DockerClient.Mobile.Export
{
    public static class PlatformExtensions
    {

        public static void Setios(this BasePage page, Action action)
        {
            if (Device.RuntimePlatform == "iOS")
            {
                action();
            }
        }
    }
}
