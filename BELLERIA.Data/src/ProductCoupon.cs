namespace BELLERIA.Data
{
    /// <summary>
    /// Id is an alias for CouponId, so setting either one changes both. A product's Coupon holds one, so its
    /// JSON (a product passed to another screen) names this type, which ServiceStack.Text reads only when allowed.
    /// </summary>
    [ServiceStack.Text.RuntimeSerializable]
    public class ProductCoupon:ECoupon
    {
        public override string Id { get { return CouponId; } set { CouponId = value; } }
        public string ProductId { get; set; }
        public string CouponId { get; set; }
    }
}
