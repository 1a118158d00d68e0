/*
 * Delivery states; Deliver is the only member, with value 0.
 */
namespace BELLERIA.Data
{
    public enum DeliveryStatus
    {
        Deliver
    }
}
