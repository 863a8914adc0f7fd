/*
 * Code-behind for a XAML page typed by DockerPageViewModel, with its markup compiled at build
 * time.
 */
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Futures.Docker
{
    using Core.ViewModels.Futures.Docker;

    using Xam.UI;

    /// <inheritdoc />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DockerPage : BasePage<DockerPageViewModel>
    {
        public DockerPage()
        {
            // Loads the page's XAML and creates its named elements, so it must run before any of
            // them are used.
            InitializeComponent();
        }
    }
}
