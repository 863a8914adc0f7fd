/*
 * Code-behind for a compiled XAML page whose generic base takes the volumes view model; it adds no
 * behaviour beyond loading its markup.
 */
using Xam.UI;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DockerClient.Core.ViewModels.Futures.Docker.Volumes;

namespace DockerClient.Mobile.Views.Pages.Futures.Docker.Volumes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VolumesPage : BasePage<VolumesPageViewModel>
    {
        public VolumesPage()
        {
            // Builds the controls declared in the paired XAML, so named elements exist only after
            // this call.
            InitializeComponent();
        }
    }
}
