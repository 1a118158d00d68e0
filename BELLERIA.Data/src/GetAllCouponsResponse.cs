/*
 * Response holding the list of ProductCoupon results for the all-coupons call.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class GetAllCouponsResponse : FdResponse
    {
        public List<ProductCoupon> ProductCouponResults { get; set; }
    }
}
