/*
 * Contract for in-app billing: each of its four calls takes a product id and an ItemType, and
 * returns a task of BillingResult wrapping products, a purchase or a yes/no answer.
 */
using Plugin.InAppBilling;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DockerClient.Core.Export
{
    public interface IInAppBillingService
    {
        Task<BillingResult<IEnumerable<InAppBillingProduct>>> ProductInfo(string productId, ItemType itemType);
        Task<BillingResult<InAppBillingPurchase>> FetchProductInfoAsync (string productId, ItemType itemType);
        Task<BillingResult<bool>> PurchaseItemAsync(string productId, ItemType itemType);
        Task<BillingResult<bool>> WasItemPurchasedAsync (string productId, ItemType itemType);
    }
}
