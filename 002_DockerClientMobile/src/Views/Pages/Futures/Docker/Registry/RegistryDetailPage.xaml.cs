/*
 * Code-behind for a compiled XAML page whose base class is parameterised with the registry detail
 * view model.
 */
using Xam.UI;
using DockerClient.Core.ViewModels.Futures.Docker.Registry;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Futures.Docker.Registry;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RegistryDetailPage : BasePage<RegistryDetailPageViewModel>
{
    public RegistryDetailPage()
    {
        // Builds the XAML-declared controls; named elements stay null until this runs.
        InitializeComponent();
    }
}
