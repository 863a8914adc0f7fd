/*
 * Merges the small-device style dictionary into a given resource dictionary only when the main
 * display fits within 768 by 1280.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DockerClient.Mobile.Assets
{
    [Obsolete("to shared")]
    public class ConfigureStyle
    {
        const int smallWidthResolution = 768;
        const int smallHeightResolution = 1280;
        public static void LoadStyles(ResourceDictionary dictionary)
        {


            if (IsASmallDevice())
            {
                // On larger displays the dictionary is left unchanged.
                dictionary.MergedDictionaries.Add(SmallDevicesStyle.SharedInstance);
            }
        }

        public static bool IsASmallDevice()
        {
            var info = DeviceDisplay.MainDisplayInfo;
            var width = info.Width;
            var height = info.Height;

            // Both dimensions must be within their limits, so 720x1280 counts as small but
            // 800x1280 does not.
            if (width <= smallWidthResolution && height <= smallHeightResolution)
            {
                return true;
            }

            return false;
        }
    }
}
