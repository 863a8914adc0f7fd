// Stand-in for the Plugin.MtAdmob package (not served here): interstitial ads. No ad is loaded;
// showing one writes a line on the console.
using System;

namespace MarcTron.Plugin
{
    public interface IMTAdmob
    {
        void ShowInterstitial();
    }

    public static class CrossMTAdmob
    {
        public static IMTAdmob Current { get; } = new ConsoleAdmob();

        private sealed class ConsoleAdmob : IMTAdmob
        {
            public void ShowInterstitial()
            {
                Console.WriteLine("[ad] interstitial");
            }
        }
    }
}
