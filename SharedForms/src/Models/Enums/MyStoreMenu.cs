/*
 * Display labels for the account store menu, as string constants that match the string option
 * parameters of SwitchToTab and SelectMyStoreOption.
 */
namespace SharedForms.Models.Enums
{
    /// <summary>
    /// Const values are compiled into every caller, so changing a label requires rebuilding code
    /// that uses it.
    /// </summary>
    public static class MyStoreMenu
    {
        public const string Items = "Your Top Items";
        public const string Orders = "Order History";
        public const string ShoppingLists = "Shopping Lists";
        public const string StoreCredits = "Store Credits";
        public const string Addresses = "Delivery Addresses";
        public const string PaymentMethods = "Payment Methods";
        public const string DeliveryPass = "Delivery Pass";
        public const string Email = "Email";
        public const string Password = "Password";
        public const string SMSAlerts = "Notification & SMS Alerts";
        public const string TrackOrderSteps = "Track Order Steps";
        public const string ShoppingListsProducts = "Shopping Lists Products";
    }
}
