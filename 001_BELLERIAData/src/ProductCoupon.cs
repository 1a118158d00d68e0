namespace BELLERIA.Data
{
    /// <summary>
    /// Id is an alias for CouponId, so setting either one changes both.
    /// </summary>
    public class ProductCoupon:ECoupon
    {
        public override string Id { get { return CouponId; } set { CouponId = value; } }
        public string ProductId { get; set; }
        public string CouponId { get; set; }
    }
}
