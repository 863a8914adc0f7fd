/*
 * Code-behind for a device edit page whose text-change handler hands validation to the view model.
 */
using DockerClient.Core.ViewModels.Devices;
using System;
using Xam.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.Extensions.DependencyInjection;
using DockerClient.Core.Assets;

namespace DockerClient.Mobile.Views.Pages.Devices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeviceEditPage : BasePage<DeviceEditPageViewModel>
    {
        public DeviceEditPage()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// Ignores sender and arguments, so any text change runs the view model's full validation.
        /// </summary>
        void Validate(System.Object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            this.ViewModel.Validate();
        }
    }
}
