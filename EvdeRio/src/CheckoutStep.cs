// Checkout step numbers for AnalyticsService.TrackCheckoutStep (absent from the source; the numbers are those the Forms checkout pages send: 1 address, 2 time slot, 3 payment).
namespace EvdeRio
{
    public static class CheckoutStep
    {
        public const int AddressConfirmation = 1;
        public const int DeliveryDate = 2;
        public const int PaymentType = 3;
    }
}
