using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DockerClient.Core;
using DockerClient.Core.ViewModels.Futures;
using Plugin.InAppBilling;
using Xamarin.Essentials;
using Xunit;

namespace DockerClient.Tests
{
    /// <summary>
    /// A store that answers paid, for tests only: every purchase goes through and is then owned.
    /// Set through CrossInAppBilling.Current; set that back to null afterwards.
    /// </summary>
    public class PaidStore : IInAppBilling
    {
        /// <summary>
        /// Makes the app Pro as a user does: this store, then "buy" on the Pro page.
        /// </summary>
        public static ProPageViewModel BuyPro(Phone.Phone phone)
        {
            CrossInAppBilling.Current = new PaidStore();
            phone.Tap("pro");
            Assert.True(phone.WaitFor(() => phone.Page.BindingContext is ProPageViewModel), phone.Screen());
            var vm = (ProPageViewModel)phone.Page.BindingContext;
            Assert.True(phone.WaitForText("subscription for"), phone.Screen());
            phone.Tap("subscription for");
            Assert.True(phone.WaitFor(() => vm.IsProVersion && !vm.BuyProcess), phone.Screen());
            return vm;
        }

        /// <summary>
        /// Puts back the unpaid store and a free app: no end date in the preferences.
        /// </summary>
        public static void Free()
        {
            CrossInAppBilling.Current = null;
            Preferences.Set(nameof(AppState.ProEnd), (string)null);
            TestPhone.Resolve<AppState>().IsProVersion = false;
        }

        private readonly List<InAppBillingPurchase> _purchases = new List<InAppBillingPurchase>();

        public Task<bool> ConnectAsync(bool enablePendingPurchases = true) => Task.FromResult(true);

        public Task DisconnectAsync() => Task.CompletedTask;

        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
        {
            return Task.FromResult(productIds.Select(id => new InAppBillingProduct { ProductId = id, Name = id, LocalizedPrice = "$1.99" }));
        }

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            return Task.FromResult<IEnumerable<InAppBillingPurchase>>(_purchases.ToList());
        }

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null)
        {
            var purchase = new InAppBillingPurchase { Id = Guid.NewGuid().ToString("N"), ProductId = productId, TransactionDateUtc = DateTime.UtcNow };
            _purchases.Add(purchase);
            return Task.FromResult(purchase);
        }
    }
}
