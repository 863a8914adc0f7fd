/*
 * A XAML page deriving from BasePage typed with UsersPageViewModel, with no logic beyond loading
 * its markup.
 */
using DockerClient.Core.ViewModels.Futures.Users;
using Xam.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Futures.Users
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UsersPage : BasePage<UsersPageViewModel>
	{
		public UsersPage()
		{
			// Builds the controls declared in the page's XAML, which the XamlCompilation attribute
			// compiles at build time.
			InitializeComponent();
		}
	}
}
