/*
 * Keeps one shared PropertyChangedEventArgs per property name, so change notifications reuse a
 * single instance instead of allocating new arguments on each raise. Models in this assembly pass
 * these instances to their OnPropertyChanged helpers, as HelpItem, NotificationItem and
 * CartItemGroup do. Each field is readonly, and PropertyName on the arguments is get-only, so one
 * instance can serve every sender and every raise.
 */
using System.ComponentModel;

namespace BELLERIA.Data
{

    /// <summary>
    /// The class is internal, so only code in this assembly can use it. Each static readonly field
    /// is initialized once and never reassigned.
    /// </summary>
    internal static class EventArgsCache
    {
        /// <summary>
        /// Each string must match the exact property name a listener binds to. A misspelt name
        /// would raise the event under a name that no binding watches.
        /// </summary>
        internal static readonly PropertyChangedEventArgs Amount = new PropertyChangedEventArgs("Amount");
        internal static readonly PropertyChangedEventArgs CachedProduct = new PropertyChangedEventArgs("CachedProduct");
        internal static readonly PropertyChangedEventArgs CheckVariations = new PropertyChangedEventArgs("CheckVariations");
        internal static readonly PropertyChangedEventArgs ConfigurationDescription = new PropertyChangedEventArgs("ConfigurationDescription");
        internal static readonly PropertyChangedEventArgs Content = new PropertyChangedEventArgs("Content");
        internal static readonly PropertyChangedEventArgs CustomerAgreementText = new PropertyChangedEventArgs("CustomerAgreementText");
        internal static readonly PropertyChangedEventArgs Date = new PropertyChangedEventArgs("Date");
        internal static readonly PropertyChangedEventArgs DeliveryPass = new PropertyChangedEventArgs("DeliveryPass");
        /// <summary>
        /// NotificationItem uses Desc, and its backing field is named detail. The event carries the
        /// property name, not the field name.
        /// </summary>
        internal static readonly PropertyChangedEventArgs Desc = new PropertyChangedEventArgs("Desc");
        internal static readonly PropertyChangedEventArgs Detail = new PropertyChangedEventArgs("Detail");
        internal static readonly PropertyChangedEventArgs Entries = new PropertyChangedEventArgs("Entries");
        internal static readonly PropertyChangedEventArgs FreshnessGuaranteeText = new PropertyChangedEventArgs("FreshnessGuaranteeText");
        internal static readonly PropertyChangedEventArgs GreatAdditions = new PropertyChangedEventArgs("GreatAdditions");
        internal static readonly PropertyChangedEventArgs Id = new PropertyChangedEventArgs("Id");
        internal static readonly PropertyChangedEventArgs Invalid = new PropertyChangedEventArgs("Invalid");
        /// <summary>
        /// CartItemGroup.Key uses this, passing it to the ObservableCollection OnPropertyChanged
        /// overload that takes these arguments.
        /// </summary>
        internal static readonly PropertyChangedEventArgs Key = new PropertyChangedEventArgs("Key");
        internal static readonly PropertyChangedEventArgs Options = new PropertyChangedEventArgs("Options");
        internal static readonly PropertyChangedEventArgs Order = new PropertyChangedEventArgs("Order");
        internal static readonly PropertyChangedEventArgs OrderLineId = new PropertyChangedEventArgs("OrderLineId");
        internal static readonly PropertyChangedEventArgs Path = new PropertyChangedEventArgs("Path");
        internal static readonly PropertyChangedEventArgs PlatformTermsofUseText = new PropertyChangedEventArgs("PlatformTermsofUseText");
        internal static readonly PropertyChangedEventArgs PrivacyPolicyText = new PropertyChangedEventArgs("PrivacyPolicyText");
        internal static readonly PropertyChangedEventArgs Product = new PropertyChangedEventArgs("Product");
        internal static readonly PropertyChangedEventArgs Quantity = new PropertyChangedEventArgs("Quantity");
        internal static readonly PropertyChangedEventArgs SalesUnit = new PropertyChangedEventArgs("SalesUnit");
        internal static readonly PropertyChangedEventArgs SecurityText = new PropertyChangedEventArgs("SecurityText");
        internal static readonly PropertyChangedEventArgs SkuCode = new PropertyChangedEventArgs("SkuCode");
        internal static readonly PropertyChangedEventArgs Status = new PropertyChangedEventArgs("Status");
        internal static readonly PropertyChangedEventArgs Store = new PropertyChangedEventArgs("Store");
        internal static readonly PropertyChangedEventArgs SwitchValue = new PropertyChangedEventArgs("SwitchValue");
        /// <summary>
        /// HelpItem.Title and NotificationItem.Title share this, just as HelpItem.Content uses
        /// Content, showing how one instance serves any class with a property of that name.
        /// </summary>
        internal static readonly PropertyChangedEventArgs Title = new PropertyChangedEventArgs("Title");
        internal static readonly PropertyChangedEventArgs Type = new PropertyChangedEventArgs("Type");
    }
}
