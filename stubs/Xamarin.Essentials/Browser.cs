// Stand-in for Xamarin.Essentials Browser and AppInfo (the package's netstandard build throws off
// a device): what would open is written to the console.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred = 0,
        External = 1
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Console.WriteLine("[browser] " + uri);
            return Task.CompletedTask;
        }
    }

    public static class AppInfo
    {
        public static void ShowSettingsUI()
        {
            Console.WriteLine("[settings] the app's settings page would open here");
        }
    }
}
