// Stand-in for the Plugin.InAppBilling package (not served here): the default store. It answers
// unpaid: every asked product is listed at $1.99, there are no purchases, and a purchase does not
// go through (the user cancels it). What it is asked is written to the console.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public class InAppBillingImplementation : IInAppBilling
    {
        public const string Price = "$1.99";

        public Task<bool> ConnectAsync(bool enablePendingPurchases = true)
        {
            return Task.FromResult(true);
        }

        public Task DisconnectAsync()
        {
            return Task.CompletedTask;
        }

        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
        {
            var products = productIds.Select(id => new InAppBillingProduct
            {
                ProductId = id,
                Name = id,
                Description = id,
                LocalizedPrice = Price,
                CurrencyCode = "USD"
            }).ToList();
            return Task.FromResult<IEnumerable<InAppBillingProduct>>(products);
        }

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            return Task.FromResult<IEnumerable<InAppBillingPurchase>>(new InAppBillingPurchase[0]);
        }

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null)
        {
            Console.WriteLine($"[store] purchase of {productId} ({Price}) not completed: this store answers unpaid");
            return Task.FromException<InAppBillingPurchase>(new InAppBillingPurchaseException(PurchaseError.UserCancelled));
        }
    }
}
