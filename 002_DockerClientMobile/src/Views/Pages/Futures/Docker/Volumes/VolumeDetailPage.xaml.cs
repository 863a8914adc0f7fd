/*
 * Code-behind for a compiled XAML page whose generic base page is bound to the volume-detail view
 * model type.
 */
using DockerClient.Core.ViewModels.Futures.Docker.Volumes;
using Xam.UI;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Futures.Docker.Volumes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VolumeDetailPage : BasePage<VolumeDetailPageViewModel>
    {
        public VolumeDetailPage()
        {
            // Builds the elements declared in the XAML, so they exist before anything else uses
            // the page.
            InitializeComponent ();
        }
    }
}
