/*
 * Code-behind for the SftpPage view, typed through BasePage to SftpPageViewModel, that only builds
 * its XAML layout.
 */
using DockerClient.Core.ViewModels.Futures.Sftp;
using Xam.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Futures
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SftpPage : BasePage<SftpPageViewModel>
    {
        public SftpPage()
        {
            // Without this call the XAML-defined controls are never created.
            InitializeComponent();
        }
    }
}
