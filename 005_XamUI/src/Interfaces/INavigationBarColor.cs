/*
 * Contract for setting the navigation bar to a given Color.
 */
using Xamarin.Forms;

namespace Xam.UI.Interfaces
{
    public interface INavigationBarColor
    {
        void SetColor(Color color);
    }
}
