/*
 * Bundles references to a cart section's container, list, header texts, subtotal texts and two
 * buttons into one Java-compatible object. It holds references only and attaches no behaviour.
 */
using Android.Widget;
using Java.Lang;

namespace EvdeRio {
	public class NonExpressCartHolder : Object {
		public LinearLayout NonExpressContainer { get; set; }
		public ListView NonExpressCartList { get; set; }
		public Button TurnOffBtn { get; set; }
		public Button ViewAllBtn { get; set; }
		public TextView CartSubtotal { get; set; }
		public TextView PriceSubtotal { get; set; }
		public LinearLayout NonExpressHeaderContainer { get; set;  }
		public TextView ExpressEligibleHeader { get; set; }
		public TextView ExpressCheckoutHeader { get; set; }
	}
}
