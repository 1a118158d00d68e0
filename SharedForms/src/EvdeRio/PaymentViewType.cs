/*
 * Selects which payments page variant ShowPaymentsPage opens; Standard is default.
 */
namespace EvdeRio
{
    public enum PaymentViewType
    {
        Standard = 0,
        FromCheckout = 1,
        FailedPayment = 2,
        FromDPSettings = 3
    }
}
