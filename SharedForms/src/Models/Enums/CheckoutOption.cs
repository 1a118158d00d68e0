/*
 * Checkout sections GoToCheckout can target, implicitly numbered 0 through 7, Default last.
 */
namespace SharedForms.Models.Enums
{
    public enum CheckoutOption
    {
        DeliveryAddress,
        DeliveryTime,
        Payment,
        Tip,
        MobileNumber,
        VerifyDeliveryInfo,
        DeliveryInstructions,
        Default
    }
}
