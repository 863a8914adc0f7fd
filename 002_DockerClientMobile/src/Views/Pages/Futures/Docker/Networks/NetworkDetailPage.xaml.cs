/*
 * Code-behind for the network detail page, bound to NetworkDetailPageViewModel through BasePage.
 */
using System.Runtime.CompilerServices;
using DockerClient.Core.ViewModels.Futures.Docker.Networks;
using LinuxParser.Dockers.Models;
using Xam.UI;
using Xam.UI.StateContainer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Futures.Docker.Networks
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NetworkDetailPage : BasePage<NetworkDetailPageViewModel>
    {
        public NetworkDetailPage()
        {
            // Loads the compiled XAML, so controls declared in markup exist only after this call.
            InitializeComponent();
        }
    }
}
