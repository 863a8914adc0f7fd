/*
 * Popup page whose base class is typed to DockerImageDetailPageViewModel; its constructor does
 * nothing except build the page from XAML.
 */
using DockerClient.Core.ViewModels.Futures.Docker.Images;
using Xam.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Futures.Docker.Images
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DockerImageDetailPopupPage : BasePopupPage<DockerImageDetailPageViewModel>
    {
        public DockerImageDetailPopupPage()
        {
            // Creates the controls declared in the XAML, which the XamlCompilation attribute has
            // compiled at build time.
            InitializeComponent();
        }
    }
}
