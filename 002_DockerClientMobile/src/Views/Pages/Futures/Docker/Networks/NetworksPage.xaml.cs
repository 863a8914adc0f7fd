/*
 * Code-behind for a compiled XAML page that names NetworksPageViewModel as its base class's type
 * argument and only builds its layout.
 */
using DockerClient.Core.ViewModels.Futures.Docker.Networks;
using LinuxParser.Dockers.Models;
using Xam.UI;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Futures.Docker.Networks
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NetworksPage : BasePage<NetworksPageViewModel>
    {
        public NetworksPage()
        {
            // Builds the controls declared in this page's XAML markup.
            InitializeComponent();
        }
    }
}
