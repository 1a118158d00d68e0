/*
 * A member-free request bound to the route that ends in setoverlayfalse.
 */
using Talvador.Core;
namespace BELLERIA.Data.Requests.Orders
{
    [Endpoint(ApiRoutes.SetOverlayFalse)]
    public class SetOverlayFalse : FdRequest
    {
    }
}
