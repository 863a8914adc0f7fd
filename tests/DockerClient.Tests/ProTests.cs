/*
 * Drives the app's pro subscription screens through a simulated phone and checks the pro state
 * held in AppState and in stored preferences. Each test opens pages by tapping labels, then waits
 * for a view model type, screen text or console output before it asserts, passing the screen dump
 * as the failure message. Tests that call PaidStore.BuyPro call PaidStore.Free in a finally block,
 * so the reset runs even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using DockerClient.Core;
using DockerClient.Core.ViewModels;
using DockerClient.Core.ViewModels.Futures;
using MarcTron.Plugin.Controls;
using Plugin.InAppBilling;
using Xamarin.Essentials;
using Xunit;

namespace DockerClient.Tests
{
    public class ProTests
    {
        /// <summary>
        /// Taps "pro" and waits until the shown page is bound to a ProPageViewModel; the cast on
        /// return relies on that wait having passed.
        /// </summary>
        private static ProPageViewModel OpenPro(Phone.Phone phone)
        {
            phone.Tap("pro");
            Assert.True(phone.WaitFor(() => phone.Page.BindingContext is ProPageViewModel), phone.Screen());
            return (ProPageViewModel)phone.Page.BindingContext;
        }

        [Fact]
        public void ProPageShowsPriceAndBuyAndRestoreStayFreeWithStore()
        {
            var phone = TestPhone.Home();
            var vm = OpenPro(phone);
            // The price comes from InAppBillingImplementation.Price, so the page has read it from
            // the store before the buttons are tried.
            Assert.True(phone.WaitForText(InAppBillingImplementation.Price), phone.Screen());

            phone.Tap("subscription for");
            // Waits for the buy process to finish and the button to show again; with the default
            // store neither buying nor restoring turns pro on.
            Assert.True(phone.WaitFor(() => !vm.BuyProcess && phone.Screen().Contains("subscription for")), phone.Screen());
            phone.Tap("restore purchase");
            Assert.True(phone.WaitFor(() => !vm.RestoreProcess && phone.Screen().Contains("restore purchase")), phone.Screen());

            Assert.False(vm.IsProVersion);
            Assert.False(TestPhone.Resolve<AppState>().IsProVersion);
            Assert.True(TestPhone.Resolve<AppState>().ProEnd < DateTime.Now);
        }

        [Fact]
        public void BuyWithPaidStoreMakesProUntilTheStoredDate()
        {
            var phone = TestPhone.Home();
            try
            {
                PaidStore.BuyPro(phone);
                // The stored ProEnd is read straight from preferences; the default new DateTime()
                // lies in the past, so a missing value fails the next check.
                var end = Preferences.Get(nameof(AppState.ProEnd), new DateTime());
                Assert.True(end > DateTime.Now, end.ToString("o"));
                Assert.True(phone.WaitForText("Subscription is valid until " + end.ToString("yyyy-MM-dd")), phone.Screen());
                Assert.DoesNotContain("restore purchase", phone.Screen());

                // Restarting proves the pro state is rebuilt from storage; moving ProEnd one
                // minute into the past and restarting again proves an expired date turns it off.
                TestPhone.Restart();
                Assert.True(TestPhone.Resolve<AppState>().IsProVersion);

                Preferences.Set(nameof(AppState.ProEnd), DateTime.Now.AddMinutes(-1));
                TestPhone.Restart();
                Assert.False(TestPhone.Resolve<AppState>().IsProVersion);
            }
            finally
            {
                PaidStore.Free();
            }
        }

        [Fact]
        public void SettingsToolbarOpensStoreChecksAndAsksForInterstitial()
        {
            var phone = TestPhone.Home();
            // The original writer is kept so the finally block can put it back; the capture is
            // synchronized because output may be written while the test polls it.
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                phone.Tap("settings");
                Assert.True(phone.WaitFor(() => phone.Page.BindingContext is SettingsPageViewModel), phone.Screen());
                Assert.True(phone.WaitFor(() => output.ToString().Contains("[ad] interstitial")), output.ToString());

                // The purchase checks are seen only through their console lines, and none of them
                // makes the app pro.
                phone.Tap("was_item_purchased");
                phone.Tap("purchase_item");
                Assert.True(phone.WaitFor(() => output.ToString().Contains("purchase of subscription")), output.ToString());
                phone.Tap("test");
                Assert.True(phone.WaitFor(() => output.ToString().Contains("purchase of full_access")), output.ToString());
                Assert.False(TestPhone.Resolve<AppState>().IsProVersion);
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [Fact]
        public void DeviceBannerShowsOnlyWhileFree()
        {
            // Opens a device page, waits for its single ad view and reads that view's visibility
            // inside Phone.Phone.Run.
            bool Banner()
            {
                var phone = TestPhone.OpenDevice();
                Assert.True(phone.WaitFor(() => Phone.Phone.FindAll<MTAdView>(phone.Page).Any()), phone.Screen());
                return Phone.Phone.Run(() => Phone.Phone.FindAll<MTAdView>(phone.Page).Single().IsVisible);
            }

            Assert.True(Banner());
            try
            {
                // Buys on a fresh home phone, then Banner opens the device page again to see the
                // banner hidden.
                PaidStore.BuyPro(TestPhone.Home());
                Assert.False(Banner());
            }
            finally
            {
                PaidStore.Free();
            }
        }
    }
}
