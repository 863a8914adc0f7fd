// Stand-in for the DIPS.Xamarin.UI package (not served here): the library entry point and the
// XAML namespace that maps http://dips.xamarin.ui.com to the stand-in controls.
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://dips.xamarin.ui.com", "DIPS.Xamarin.UI.Controls.Modality")]
[assembly: XmlnsDefinition("http://dips.xamarin.ui.com", "DIPS.Xamarin.UI.Controls.Sheet")]

namespace DIPS.Xamarin.UI
{
    public static class Library
    {
        /// <summary>
        /// The package uses this call to keep its assembly linked in; there is nothing to set up.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
