// Stand-in for the Plugin.InAppBilling package (not served here): products, purchases and the
// purchase error the app reads.
using System;

namespace Plugin.InAppBilling
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }

    public class InAppBillingProduct
    {
        public string ProductId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string LocalizedPrice { get; set; }

        public string CurrencyCode { get; set; }
    }

    public class InAppBillingPurchase
    {
        public string Id { get; set; }

        public string ProductId { get; set; }

        public DateTime TransactionDateUtc { get; set; }
    }

    /// <summary>
    /// Only five of the package's purchase errors are defined here. The package's enum has more,
    /// such as PaymentInvalid and ServiceUnavailable.
    /// </summary>
    public enum PurchaseError
    {
        BillingUnavailable,
        ItemUnavailable,
        GeneralError,
        UserCancelled,
        AlreadyOwned
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error)
            : this(error, "Purchase failed: " + error)
        {
        }

        public InAppBillingPurchaseException(PurchaseError error, string message)
            : base(message)
        {
            PurchaseError = error;
        }

        public PurchaseError PurchaseError { get; }
    }
}
