/*
 * Supplies popup sizes: two fixed squares and two that scale with the screen in device-independent
 * units.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Xam.UI
{
    public class PopupSize
    {
        public static Size Tiny { get { return new Size(100, 100); } }
        public static Size Small { get { return new Size(300, 300); } }
        public static Size Medium
        {
            get
            {
                // Pixels divided by density give device-independent units. For example, a
                // 1080×2340 display at density 3 is 360×780, so Medium is 252×468.
                return new Size(
                    0.7 * (DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density),
                    0.6 * (DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density)
                );
            }
        }
        public static Size Large
        {
            get
            {
                // With the same display, Large is 324×624.
                return new Size(
                    0.9 * (DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density),
                    0.8 * (DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density)
                );
            }
        }

    }
}
