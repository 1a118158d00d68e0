/*
 * Request for the allCoupons route, with no fields of its own.
 */
namespace BELLERIA.Data
{
    [Talvador.Core.Endpoint("/coupon/browse/allCoupons/", Talvador.Core.HttpMethod.POST)]
    public class GetAllCouponsRequest : FdRequest
    {
    }
}
