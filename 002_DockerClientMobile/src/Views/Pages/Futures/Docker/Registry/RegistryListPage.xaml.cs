/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time, with
 * RegistryListPageViewModel as the generic base's type argument.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xam.UI;
using DockerClient.Core.ViewModels.Futures.Docker.Registry;
using Xam.UI.Core;

namespace DockerClient.Mobile.Views.Pages.Futures.Docker.Registry
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistryListPage : Xam.UI.BasePage<RegistryListPageViewModel>
    {
        public RegistryListPage()
        {
            // Builds the page from its compiled XAML; named elements stay null until this call
            // runs.
            InitializeComponent();
        }
    }
}
