/*
 * The app's Xamarin.Forms Shell; its constructor only loads the compiled XAML markup for this
 * partial class.
 */
using DockerClient.Core.ViewModels;
using DockerClient.Mobile.Views.Pages;
using DockerClient.Mobile.Views.Pages.Devices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            this.InitializeComponent();
        }
    }
}
