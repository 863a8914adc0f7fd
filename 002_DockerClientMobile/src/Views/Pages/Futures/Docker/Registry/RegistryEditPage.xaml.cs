/*
 * Code-behind for the registry edit page: two event handlers show or hide the element named host
 * and pass the chosen segment index to the view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DockerClient.Core;
using DockerClient.Core.ViewModels.Futures.Docker.Registry;
using Xam.UI;
using Plugin.Segmented.Event;

namespace DockerClient.Mobile.Views.Pages.Futures.Docker.Registry
{
    [XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class RegistryEditPage : BasePage<RegistryEditPageViewModel>
    {
        public RegistryEditPage ()
        {
            // This assigns the XAML-named host field, which both handlers use.
            InitializeComponent ();
        }



        /// <summary>
        /// The switch shows host when on and hides it when off.
        /// </summary>
        private void ChangeRegistryType(object sender, ToggledEventArgs e)
        {
            host.IsVisible = e.Value;
        }
        private void SelectedRegistry(object sender, SegmentSelectEventArgs e)
        {
            // Segment 0 hides host; any other index, such as 1, shows it.
            host.IsVisible = e.NewValue == 0 ? false : true;
            ViewModel.SelectedIndex = e.NewValue;
        }

    }
}
