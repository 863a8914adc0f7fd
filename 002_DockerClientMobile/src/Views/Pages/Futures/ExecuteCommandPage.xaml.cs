/*
 * Xamarin.Forms page typed by ExecuteCommandPageViewModel through BasePage, with its XAML compiled
 * at build time.
 */
using DockerClient.Core.ViewModels.Futures;
using Xam.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Futures
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExecuteCommandPage : BasePage<ExecuteCommandPageViewModel>
    {
        public ExecuteCommandPage()
        {
            // Builds the controls declared in the paired XAML; without this call the page shows
            // none of them.
            InitializeComponent();
        }
    }
}
