/*
 * Declares no members beyond those inherited from FdResponse.
 */
namespace BELLERIA.Data.Requests.Orders
{
    public class SetOverlayFalseResponse : FdResponse
    {
    }
}
