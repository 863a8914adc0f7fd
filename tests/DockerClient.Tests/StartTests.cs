/*
 * Checks how the app starts. The phone must open on the shell with the devices page showing. Every
 * route named in PageEnum must resolve to a Page whose binding context is a view model.
 */
using System;
using System.Linq;
using DockerClient.Core;
using DockerClient.Core.Enums;
using DockerClient.Mobile.Views.Pages.Devices;
using Xam.UI.Core;
using Xamarin.Forms;
using Xunit;

namespace DockerClient.Tests
{
    public class StartTests
    {
        [Fact]
        public void AppStartsOnConnections()
        {
            var phone = TestPhone.Home();

            Assert.IsType<DockerClient.Mobile.AppShell>(phone.App.MainPage);
            Assert.IsType<DevicesPage>(phone.Page);
            Assert.Contains("Docker client", phone.Screen());
        }

        [Fact]
        public void EveryRouteOpensItsPageBoundToItsViewModel()
        {
            TestPhone.Home();
            // pages of a server open once a connection is chosen, as the device page does
            MemoryStorage.SetData(TestPhone.LocalConnection());
            // A route fails if resolving it throws, or if it yields anything but a Page bound to a
            // BaseViewModel. Collecting names instead of asserting per route reports every failing
            // route in one run.
            var failed = Enum.GetNames(typeof(PageEnum)).Where(route =>
            {
                try
                {
                    // Content is created inside Phone.Run, the same way TestPhone.Home runs its
                    // navigation, not directly on the test thread.
                    var page = Phone.Phone.Run(() => Routing.GetOrCreateContent(route));
                    return !(page is Page && page.BindingContext is BaseViewModel);
                }
                catch (Exception)
                {
                    return true;
                }
            }).ToList();

            Assert.Empty(failed);
        }
    }
}
