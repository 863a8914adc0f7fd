/*
 * Code-behind for the devices page, typed to DevicesPageViewModel, which compiles its XAML and
 * hides the settings toolbar item when that feature flag is off.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DockerClient.Mobile.Views.Controls;
using DockerClient.Mobile.Views.Controls.Cells;
using DockerClient.Core.ViewModels.Devices;
using Xam.UI.StateContainer;
using Xam.UI.Plugins.NavBar;
using Xam.UI.AttachedProperties;
using Xam.UI.Converters;
using DockerClient.Core.Assets;
using Xam.UI;
using DockerClient.Mobile.Assets;
using Xamarin.CommunityToolkit.Effects;

namespace  DockerClient.Mobile.Views.Pages.Devices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DevicesPage : Xam.UI.BasePage<DevicesPageViewModel>
    {
        public DevicesPage()
        {
            InitializeComponent();
            // The settings item comes from the XAML, so it exists to be removed only after
            // InitializeComponent has run.
            if (!FeatureFlags.SettingPage)
                ToolbarItems.Remove(settings);
        }
    }
}
