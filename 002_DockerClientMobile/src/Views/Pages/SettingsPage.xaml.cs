/*
 * Settings page bound to SettingsPageViewModel through BasePage, which requests an interstitial ad
 * every time it appears.
 */
using DockerClient.Core.ViewModels;
using Xam.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

// ReSharper disable InconsistentNaming

namespace DockerClient.Mobile.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class SettingsPage : BasePage<SettingsPageViewModel>
    {
        public SettingsPage()
        {
            this.InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing runs on each appearance, not only the first, so returning to this page
            // requests another ad.
            MarcTron.Plugin.CrossMTAdmob.Current.ShowInterstitial();
        }
    }
}
