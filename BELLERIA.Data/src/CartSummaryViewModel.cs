/*
 * Read-only view over a CartDetail that picks single summary figures out of its charge lines,
 * discounts and affiliates by fixed labels and names. Lookups go through three private helpers
 * that return an empty object instead of null, so a missing line yields that object's default
 * values rather than an exception. Update swaps in a new cart, clears the cached item count and
 * returns the same instance for chaining. A flag set at construction hides store credit:
 * StoreCredit then reads zero and the applied credit is added back into the estimated price.
 */
using System.Linq;

namespace BELLERIA.Data
{
    public class CartSummaryViewModel
    {
        private CartDetail _cartDetail { get; set; }
        private bool _hideStoreCredit;

        public CartSummaryViewModel(CartDetail cartDetail, bool hideStoreCredit = false)
        {
            // A null cart is replaced by an empty one, so later property reads have an object to
            // work on.
            _cartDetail = cartDetail ?? new CartDetail();
            _hideStoreCredit = hideStoreCredit;
        }

        public decimal? WineSubtotal
        {
            get
            {
                // Matched by prefix after ToUpper, so the case of the stored name does not matter;
                // the result is null when no affiliate name starts with it.
                var affiliate = _cartDetail.Affiliates.FirstOrDefault(a => a.Name.ToUpper().StartsWith("BELLERIA WINES"));
                return affiliate?.Subtotal;
            }
        }

        public decimal? WineTax
        {
            get
            {
                var affiliate = _cartDetail.Affiliates.FirstOrDefault(a => a.Name.ToUpper().StartsWith("BELLERIA WINES"));
                return affiliate?.Tax;
            }
        }

        public decimal? OrderSubtotal => _cartDetail.Subtotal;

        public decimal? TotalTax => this.CartLineCharge("Total Tax").Amount;

        public decimal? BottleTax => this.AffiliateEvdeRio().DepositValue;

        public decimal? DeliveryCharge => this.CartLineCharge("Delivery Charge").Amount;

        public string DeliveryChargeDescription => this.CartLineCharge("Delivery Charge").Description;

        public decimal? FuelSurcharge => this.CartLineCharge("Fuel Surcharge").Amount;

        public bool? isFuelSurchargeTaxable => this.CartLineCharge("Fuel Surcharge").Taxable;

        public decimal? DeliveryPremium => this.CartLineCharge("Delivery Premium").Amount;

        public bool DeliveryPremiumWaived => this.CartLineCharge("Delivery Premium").Waived;

        public decimal? TimeslotDiscount => this.CartDiscount("TimeSlot").Amount;

        public decimal? GiftCard
        {
            get
            {
                // Shows the balance line when its amount differs from zero; otherwise falls back
                // to the line for the amount still to be applied.
                if (this.CartLineCharge("Gift Card Balance").Amount != 0)
                {
                    return this.CartLineCharge("Gift Card Balance").Amount;
                }

                return this.CartLineCharge("Gift Card Amount to Be Applied").Amount;
            }
        }

        public decimal? StoreCredit => _hideStoreCredit ? 0 : this.CartLineCharge("Credit Applied").Amount;

        /// <summary>
        /// Sums every PROMO-type discount; with none the sum is zero.
        /// </summary>
        public decimal? PromoCode => _cartDetail?.Discounts.Where(a => a.Type == DiscountType.PROMO).Sum(a => a.Amount);

        public decimal? Tip => _cartDetail?.Tip;

        public decimal? Donation => _cartDetail?.Donation;

        /// <summary>
        /// When credit is hidden, the applied credit is added back: an estimated total of 50 with
        /// 10 of credit applied reads 60, while StoreCredit reads 0.
        /// </summary>
        public decimal? EstimatedPrice => _cartDetail.EstimatedTotal + (_hideStoreCredit ? this.CartLineCharge("Credit Applied").Amount : 0);

        public decimal? YouveSaved => _cartDetail?.TotalSavedAmount;

        int _totalItems;
        /// <summary>
        /// The lines of each department, and each product standing directly under its affiliate
        /// (wines) as one. Cached on first non-zero count; Update resets it so a replaced cart is
        /// recounted. An empty cart is recounted each read.
        /// </summary>
        public int TotalItems {
            get {
                if(_totalItems == 0)
                {
                    // A PRODUCT line counts as one, and any other line counts as the size of its
                    // own LineItems, or zero when that is null. One PRODUCT line plus a department
                    // line holding 3 items gives 4.
                    _totalItems = _cartDetail.Affiliates.Sum((a)=>a.LineItems.Sum((b)=> b.Type == "PRODUCT" ? 1 : b.LineItems?.Count ?? 0));
                }
                return _totalItems;
            }
        }

        private CartDiscount CartDiscount(string discountLabel)
        {
            return _cartDetail.Discounts
                ?.FirstOrDefault(discount => discount.Label == discountLabel) ?? new CartDiscount();
        }

        private CartAffiliate AffiliateEvdeRio()
        {
            return _cartDetail.Affiliates
                ?.FirstOrDefault(affiliate => affiliate.Name == "EVDERIO") ?? new CartAffiliate();
        }

        /// <summary>
        /// Exact label match on the first charge line; a null list or no match gives a fresh empty
        /// CartLineCharge.
        /// </summary>
        private CartLineCharge CartLineCharge(string lineLabel)
        {
            return _cartDetail.SummaryLineCharges
                ?.FirstOrDefault(item => item.Label == lineLabel) ?? new CartLineCharge();
        }

        public CartSummaryViewModel Update(CartDetail cartDetail)
        {
            _cartDetail = cartDetail;
            // Without this reset, the count cached for the previous cart would be kept.
            _totalItems = 0;

            return this;
        }

        public bool DeliveryPassEnabled()
        {
            return _cartDetail.DlvPassApplied;
        }

        public bool DeliveryPassCartOnly() {
            return _cartDetail.DeliveryPassCartOnly;
        }

        public decimal DeliveryPassCharge() {
            return _cartDetail.DlvPassCharge;
        }
    }
}
