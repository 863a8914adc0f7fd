/*
 * Xamarin.Forms page whose constructor only loads its XAML, typed through BasePage with
 * DockerImageDetailPageViewModel.
 */
using DockerClient.Core.ViewModels.Futures.Docker.Images;
using Xam.UI;
using Xamarin.Forms.Xaml;
namespace DockerClient.Mobile.Views.Pages.Futures.Docker.Images
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DockerImageDetailPage : BasePage<DockerImageDetailPageViewModel>
	{
		public DockerImageDetailPage()
		{
			// Builds the controls declared in the page's XAML; without this call the page shows
			// nothing.
			InitializeComponent();
		}
	}
}
