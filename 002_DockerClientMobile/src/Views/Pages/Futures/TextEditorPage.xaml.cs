/*
 * Loads the page's compiled XAML layout, then binds it to a view model taken from the IoC
 * container.
 */
using DockerClient.Core.ViewModels.Futures;
using Xam.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Futures
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TextEditorPage : BasePage
    {
        private TextEditorPageViewModel ViewModel;

        public TextEditorPage()
        {
            InitializeComponent();
            // One resolved instance serves as both the field and the binding context, so the
            // code-behind holds the view model the XAML binds to.
            BindingContext = ViewModel = IoCProvider
                .Resolve<TextEditorPageViewModel>();
        }
    }
}
