/*
 * Code-behind for a compiled-XAML page typed by its generic base to DockerLoginPageViewModel,
 * adding nothing beyond loading its markup.
 */
using DockerClient.Core.ViewModels.Futures.Docker;
using System.CodeDom.Compiler;
using Xamarin.Forms.Xaml;
using Xam.UI;

namespace DockerClient.Mobile.Views.Pages.Futures.Docker
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DockerLoginPage : BasePage<DockerLoginPageViewModel>
    {
		public DockerLoginPage()
		{
            // Builds the controls declared in the XAML; named elements stay null until this runs.
            InitializeComponent();
		}
    }
}
