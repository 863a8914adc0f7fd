/*
 * Reports the main display size in device-independent units, and the height left after fixed space
 * is taken off.
 */
using Xamarin.Essentials;

namespace Xam.UI.Services.Implementation
{
    public class DisplayService
    {
        public double Width
        {
            get
            {
                return DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;
            }
        }

        public double Height
        {
            get
            {
                return DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            }
        }

        public double GetHeight(double remove, double margin = 0)
        {
            // For example, a Height of 780 with remove 100 and margin 20 gives 660.
            return Height - (remove + margin);
        }
    }
}
