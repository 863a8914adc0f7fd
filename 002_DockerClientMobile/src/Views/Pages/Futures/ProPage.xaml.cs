/*
 * Code-behind for a ProPageViewModel-bound page that, after loading its XAML, labels the buy
 * button by platform and, on iOS, has Shell present the page modally.
 */
using DockerClient.Core.ViewModels.Futures;
using Xam.UI;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;


namespace DockerClient.Mobile.Views.Pages.Futures
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProPage : BasePage<ProPageViewModel>
    {
        public ProPage()
        {
            // Must run first, since it creates the XAML-named buy element that the later lines
            // set.
            InitializeComponent();

            if (Device.RuntimePlatform == Device.iOS)
            {
                Shell.SetPresentationMode(this, PresentationMode.ModalAnimated);
                buy.Text = Core.Assets.Res._1_year_subscription;
            }
            else
            {
                buy.Text = Core.Assets.Res.subscription_for_3_months;
            }
        }
    }
}
