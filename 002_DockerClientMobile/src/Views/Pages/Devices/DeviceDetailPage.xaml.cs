/*
 * Code-behind for a XAML page compiled at build time, declared as a BasePage over
 * DeviceDetailPageViewModel.
 */
using DockerClient.Core.ViewModels.Devices;
using Xam.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Devices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeviceDetailPage : BasePage<DeviceDetailPageViewModel>
    {
        public DeviceDetailPage()
        {
            // Loads the page's XAML markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
