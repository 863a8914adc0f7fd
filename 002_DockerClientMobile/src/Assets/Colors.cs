/*
 * Supplies the SkiaSharp background color, following the app's light or dark theme.
 */
using SkiaSharp;
using Xamarin.Forms;

namespace DockerClient.Mobile.Assets
{
    public static class Colors
    {        
        public static SKColor BackgroundColor()
        {
            // UWP always gets the light color, whatever theme is requested.
            if(Device.RuntimePlatform == "UWP")
            {
                return SKColor.Parse("#f6f6f6");
            }
            
            return (Xamarin.Forms.Application.Current.RequestedTheme is OSAppTheme.Dark)? SKColor.Parse("#191919"):SKColor.Parse("#f6f6f6");

        }
    }
}
