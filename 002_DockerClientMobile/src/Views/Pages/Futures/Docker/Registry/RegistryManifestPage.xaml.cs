/*
 * Xamarin.Forms code-behind that joins this page's compiled XAML markup to a base page typed by
 * its view model.
 */
using DockerClient.Core.ViewModels.Futures.Docker.Registry;
using Xam.UI;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Futures.Docker.Registry
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistryManifestPage : BasePage<RegistryManifestPageViewModel>
    {
        public RegistryManifestPage()
        {
            // Builds the controls declared in the XAML, so named elements exist only after this
            // call.
            InitializeComponent();
        }
    }
}
