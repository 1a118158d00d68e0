/*
 * Response for the auto-renew call, with no fields beyond FdResponse.
 */
namespace BELLERIA.Data
{
    public class SetDeliveryPassAutoRenewResponse : FdResponse
    {
    }
}
