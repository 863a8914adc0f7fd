/*
 * Declares the user detail page, a Xamarin.Forms page whose base type takes
 * UserDetailPageViewModel as its view model type.
 */
using DockerClient.Core.ViewModels.Futures.Users;
using Xam.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Futures.Users
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserDetailPage : BasePage<UserDetailPageViewModel>
    {
        public UserDetailPage() : base()
        {   
            // Builds the controls declared in the page's XAML, so they are not ready until this
            // call returns.
            InitializeComponent();
        }
    }
}
