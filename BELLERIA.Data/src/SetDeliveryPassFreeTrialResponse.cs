/*
 * Response for the free trial call, with no fields beyond FdResponse.
 */
namespace BELLERIA.Data
{
    public class SetDeliveryPassFreeTrialResponse : FdResponse
    {
    }
}
