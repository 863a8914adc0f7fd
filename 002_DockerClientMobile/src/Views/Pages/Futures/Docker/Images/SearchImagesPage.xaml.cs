/*
 * Page whose XAML is compiled at build time, typed to SearchImagesPageViewModel through BasePage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xam.UI;
using DockerClient.Core.ViewModels.Futures.Docker.Images;

namespace DockerClient.Mobile.Views.Pages.Futures.Docker.Images
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchImagesPage : BasePage<SearchImagesPageViewModel>
    {
        public SearchImagesPage()
        {
            // Builds the XAML-defined controls; they are unset until this runs.
            InitializeComponent();
        }
    }
}
