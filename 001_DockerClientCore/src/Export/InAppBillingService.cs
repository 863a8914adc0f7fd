/*
 * Wraps the cross-platform in-app billing plugin in four store operations: reading product
 * details, finding an existing purchase, buying, and checking ownership. Each call connects to the
 * store, runs one query and disconnects in a finally block, so no store connection outlives a
 * call. Exceptions are logged and turned by OnPurchaseException into a failed BillingResult with
 * an Error string. Successful calls wrap the plugin's data in a BillingResult, and IsSuccess tells
 * callers whether Result is meaningful.
 */
using System;
using System.Threading.Tasks;

using System.Collections.Generic;
using System.Linq;
using Plugin.InAppBilling;

namespace DockerClient.Core.Export
{
    public class InAppBillingService : IInAppBillingService
    {
        /// <summary>
        /// Receives every exception caught by the billing calls.
        /// </summary>
        private readonly ILogger _logger;

        public InAppBillingService(ILogger logger)
        {
            _logger = logger;
        }

        public async Task<BillingResult<IEnumerable<InAppBillingProduct>>> ProductInfo(string productId, ItemType itemType)
        {
            // Returned when the store gives no products or an exception is caught.
            var errorBillingResult = new BillingResult<IEnumerable<InAppBillingProduct>>(false, null);

            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync();

                if (!connected)
                {
                    // The finally block below still disconnects, even on this early return.
                    return null;
                }
                var products = await billing.GetProductInfoAsync(itemType, productId);
                // A null or empty product list falls through to the unsuccessful default.
                if (products != null && products.Count() > 0)
                {
                    return new BillingResult<IEnumerable<InAppBillingProduct>>(true, products);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                errorBillingResult = OnPurchaseException<IEnumerable<InAppBillingProduct>>(ex);
            }
            finally
            {
                // Runs on every exit path, including the returns inside try.
                await billing.DisconnectAsync();
            }

            return errorBillingResult;
        }

        /// <summary>
        /// Searches the user's existing purchases of itemType for productId, not the store's
        /// product listing.
        /// </summary>
        public async Task<BillingResult<InAppBillingPurchase>> FetchProductInfoAsync(string productId, ItemType itemType)
        {
            var errorBillingResult = new BillingResult<InAppBillingPurchase>(false, null);

            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync();

                if (!connected)
                {
                    return null;
                }
                var productInfo = await billing.GetPurchasesAsync(itemType);

                // Success is reported even when nothing matches; Result is then null, so callers
                // must check Result as well as IsSuccess.
                return new BillingResult<InAppBillingPurchase>(true, productInfo?.FirstOrDefault(p => p.ProductId == productId));
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                errorBillingResult = OnPurchaseException<InAppBillingPurchase>(ex);
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return errorBillingResult;
        }

        /// <summary>
        /// Starts a purchase flow; Result is true only when the plugin hands back a purchase
        /// object.
        /// </summary>
        public async Task<BillingResult<bool>> PurchaseItemAsync(string productId, ItemType itemType)
        {
            var errorBillingResult = new BillingResult<bool>(false, false);

            var billing = CrossInAppBilling.Current;

            try
            {
                var connected = await billing.ConnectAsync();

                if (!connected)
                {
                    // A failed connection gives IsSuccess false, Result false and no Error text.
                    return errorBillingResult;
                }
                var purchase = await billing.PurchaseAsync(productId, itemType);


                // A null purchase without an exception falls through to the plain failure result.
                if (purchase != null)
                {
                    return new BillingResult<bool>(true, true);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                // Plugin purchase exceptions end up with the PurchaseError enum name in Error;
                // other exceptions end up with their message.
                errorBillingResult = OnPurchaseException<bool>(ex);
            }
            finally
            {

                await billing.DisconnectAsync();
            }

            return errorBillingResult;
        }

        /// <summary>
        /// Checks ownership by scanning existing purchases of itemType for a matching ProductId.
        /// </summary>
        public async Task<BillingResult<bool>> WasItemPurchasedAsync(string productId, ItemType itemType)
        {
            var errorBillingResult = new BillingResult<bool>(false, false);

            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync();

                if (!connected)
                {
                    return errorBillingResult;
                }
                var purchases = await billing.GetPurchasesAsync(itemType);

                // The result is nullable because purchases may be null; comparing it with true
                // treats both null and false as not purchased.
                var purchase = purchases?.Any(p => p.ProductId == productId);
                if (purchase == true)
                {
                    return new BillingResult<bool>(true, true);
                }
                return errorBillingResult;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                errorBillingResult = OnPurchaseException<bool>(ex);
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return errorBillingResult;
        }

        /// <summary>
        /// Builds a failed result whose Result is the default of T, such as null or false. Error is
        /// the plugin's PurchaseError name for billing exceptions, otherwise the exception message.
        /// </summary>
        private BillingResult<T> OnPurchaseException<T>(Exception ex)
        {
            var billingResult = new BillingResult<T>(false, default);
            if (ex is InAppBillingPurchaseException billingException)
            {
                billingResult.Error = billingException.PurchaseError.ToString();
            }
            else
            {
                billingResult.Error = ex.Message;
            }
            _logger.Error(ex);
            return billingResult;
        }
    }

    /// <summary>
    /// Shared return shape of the billing calls; in this service Error is set only on the exception
    /// path.
    /// </summary>
    public class BillingResult<T>
    {
        public bool IsSuccess { get; set; }
        public T Result { get; set; }
        public string Error { get; set; }
        public BillingResult(bool isSuccess, T data)
        {
            IsSuccess = isSuccess;
            Result = data;
        }
        public BillingResult(bool isSuccess, T data, string error)
        {
            IsSuccess = isSuccess;
            Result = data;
            Error = error;
        }
    }
}
