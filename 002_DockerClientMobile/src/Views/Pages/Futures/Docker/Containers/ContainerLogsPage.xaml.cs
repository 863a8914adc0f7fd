/*
 * Code-behind for a page bound to ContainerLogsPageViewModel, whose handler scrolls mainScroll to
 * the end of textLabel.
 */
using System;
using DockerClient.Core.ViewModels.Futures.Docker.Containers;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Xam.UI;

namespace DockerClient.Mobile.Views.Pages.Futures.Docker.Containers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContainerLogsPage : BasePage<ContainerLogsPageViewModel>
    {
        public ContainerLogsPage()
        {
            InitializeComponent();
        }

        private void ToEnd(object sender, EventArgs e)
        {
            // Animated scroll to the label's bottom edge; the handler returns without waiting for
            // the scroll to finish.
            mainScroll.ScrollToAsync(textLabel, ScrollToPosition.End, true);
        }
    }
}
