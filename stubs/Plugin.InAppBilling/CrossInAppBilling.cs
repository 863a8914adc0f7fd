// Stand-in for the Plugin.InAppBilling package (not served here): CrossInAppBilling.Current is the
// store the app talks to. It can be replaced (tests do, to answer paid); by default it is
// InAppBillingImplementation, which answers unpaid.
namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        private static IInAppBilling current;

        /// <summary>
        /// The store in use; setting null brings back the default unpaid store.
        /// </summary>
        public static IInAppBilling Current
        {
            get => current ?? (current = new InAppBillingImplementation());
            set => current = value;
        }
    }
}
