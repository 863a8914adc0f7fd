using System.Threading.Tasks;
using Acr.UserDialogs;
using Xam.UI.Core.Interfaces;
using Xamarin.Forms;

namespace DockerClient.Core.ViewModels
{
    using Plugin.InAppBilling;
    using System;
    using System.Linq;

    using DockerClient.Core.Export;

    public class SettingsPageViewModel : BaseViewModel
    {
        private readonly IInAppBillingService _inAppBillingService;

        public SettingsPageViewModel(IInAppBillingService inAppBillingService)
        {
            IsEnable = true;
            _inAppBillingService = inAppBillingService;
        }

        public override async Task SelectMethod(string param)
        {
            switch (param)
            {
                case "was_item_purchased":
                    await _inAppBillingService.WasItemPurchasedAsync(Config.ProductId, ItemType.Subscription);
                    break;
                case "purchase_item":
                    await _inAppBillingService.PurchaseItemAsync(Config.ProductId, ItemType.Subscription);
                    break;
                case "test":
                    await WasItemPurchased("full_access");
                    await PurchaseItem("full_access", "");
                    await MakePurchase();
                    break;
            }
        }

        /// <summary>
        /// Check if an item was ever purchased by the user, even if it was consumed or cancelled
        /// Works for all types, Consumables will return false after they are consumed
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public async Task<bool> WasItemPurchased(string productId)
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync(true);
                if (!connected)
                {
                    //we are offline or can't connect, don't try to purchase
                    return false;
                }

                //check purchases
                var purchases = await billing.GetPurchasesAsync(ItemType.Subscription);

                //check for null just in case
                if (purchases?.Any(p => p.ProductId == productId) ?? false)
                {
                    //Purchase restored
                    return true;
                }

                return false;
            }
            catch (InAppBillingPurchaseException)
            {
            }
            catch (Exception)
            {
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return false;
        }

        /// <summary>
        /// Purchase a specific product or restore a previous purchase
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="payload"></param>
        /// <returns></returns>
        public async Task<bool> PurchaseItem(string productId, string payload)
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync(true);
                if (!connected)
                {
                    //we are offline or can't connect, don't try to purchase
                    return false;
                }

                await billing.PurchaseAsync(productId, ItemType.Subscription, null);
            }
            catch (InAppBillingPurchaseException)
            {
            }
            catch (Exception)
            {
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return false;
        }

        public async Task<bool> MakePurchase()
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync(true);
                if (!connected)
                {
                    //we are offline or can't connect, don't try to purchase
                    return false;
                }
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return true;
        }
    }
}
