/*
 * Code-behind for a XAML-compiled page whose generic base is typed to the container detail view
 * model; the constructor just loads the markup.
 */
using DockerClient.Core.ViewModels.Futures.Docker.Containers;
using Xam.UI;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Futures.Docker.Containers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DockerContainerDetailPage : BasePage<DockerContainerDetailPageViewModel>
    {
        public DockerContainerDetailPage()
        {
            // Named elements from the XAML exist only after this call returns.
            InitializeComponent();
        }
    }
}
