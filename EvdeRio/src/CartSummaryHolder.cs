/*
 * Groups references to the views that make up a cart cost summary, so they can be held and passed
 * around as one object. It stores references only. Nothing here finds, fills, shows or hides any
 * view, so whatever creates an instance must assign each property before it is read.
 */
using Android.Widget;
using Java.Lang;

namespace EvdeRio {
	/// <summary>
	/// Deriving from Java.Lang.Object lets an instance be passed wherever Android expects a Java
	/// object, such as a view tag.
	/// </summary>
	public class CartSummaryHolder : Object {
		public TextView Subtotal { get; set; }
		public TextView Tax { get; set; }
		public TextView StateTax { get; set; }
		/// <summary>
		/// The RelativeLayout properties are kept separate from their TextViews, so a caller can
		/// act on a layout without touching its text.
		/// </summary>
		public RelativeLayout StateTaxView { get; set; }
		public TextView DeliveryFee { get; set; }
		public RelativeLayout DeliveryPremiumLine { get; set; }
		public TextView DeliveryPremiumLabel{ get; set; }
		public TextView DeliveryPremium { get; set; }
		public TextView Tip { get; set; }
		public RelativeLayout DonationLine { get; set; }
		public TextView Donation { get; set; }
		public TextView OrderTotal { get; set; }
		public TextView Savings { get; set; }
		public RelativeLayout PromoLine { get; set; }
		public TextView PromoCodeTitle { get; set; }
		public TextView PromoCode { get; set; }
		public RelativeLayout TimeslotDiscountLine { get; set; }
		public TextView TimeslotDiscount { get; set; }
		public RelativeLayout GiftCardLine { get; set; }
		public TextView GiftCard { get; set; }
		public RelativeLayout SavingsLine { get; set; }
		public RelativeLayout StoreCreditLine { get; set; }
		public TextView StoreCredit { get; set; }
		public TextView CartSubtotalText { get; set; }
		public TextView CartTaxText { get; set; }
		public TextView CartDeliveryFeeText { get; set; }
	    public TextView CartDeliveryFeeDescription { get; set; }
		public TextView CartTipText { get; set; }
		public TextView CartEstimatedTotalText { get; set; }
		public RelativeLayout FuelSurchargeLine { get; set; }
		public TextView FuelSurchargeText { get; set; }
	    public TextView FuelSurchargeFeeText { get; set; }
		public TextView CartSubtotalAsterisk { get; set; }
		public TextView CartEstimatedTotalAsterisk { get; set; }
	}
}
