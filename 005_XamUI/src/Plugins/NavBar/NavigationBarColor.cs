/*
 * Forwards a navigation bar colour to the platform implementation, doing nothing when none is
 * registered.
 */
using Xam.UI.Interfaces;
using Xamarin.Forms;

namespace Xam.UI.Plugins.NavBar

{
    public class NavigationBarColor
    {
        public static void SetColor(Color color)
        {
            DependencyService.Get<INavigationBarColor>()?.SetColor(color);            
        }

    }
}
