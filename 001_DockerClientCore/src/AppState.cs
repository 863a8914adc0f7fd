/*
 * Tracks whether the pro tier is active by comparing the current time with an expiry date stored
 * in Xamarin.Essentials preferences. A purchase moves that expiry forward and sets the in-memory
 * flag.
 */
using System;
using DockerClient.Core.Export;
using Plugin.InAppBilling;
using Xamarin.Essentials;

namespace DockerClient.Core
{
    public class AppState
    {
        public bool IsProVersion { get; set; }

        /// <summary>
        /// Read from preferences on every access. With nothing stored it is DateTime's default
        /// value, so a fresh install starts without pro.
        /// </summary>
        public DateTime ProEnd => Preferences.Get(nameof(ProEnd), new DateTime());
        
        public AppState()
        {
            // Checked only once, here. The flag does not turn false by itself when ProEnd passes
            // later.
            if (DateTime.Now > ProEnd)
            {
                IsProVersion = false;
                return;
            }

            IsProVersion = true;
        }

        public void SaveProPurchase()
        {
            IsProVersion = true;
            // Expiry is ten minutes after the call: a purchase at 12:00 stores 12:10, and an
            // AppState built at 12:11 starts with IsProVersion false.
            var now = DateTime.Now.AddMinutes(10);
            Preferences.Set(nameof(ProEnd), now);
        }

        private string GetDeviceId()
        {
            return (DeviceInfo.Manufacturer + DeviceInfo.Model).GetSha256Hash();
        }
    }
}
