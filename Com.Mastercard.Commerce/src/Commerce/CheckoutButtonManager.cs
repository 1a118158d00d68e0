using Android.Runtime;

namespace Com.Mastercard.Commerce {
	public partial class CheckoutButtonManager
	{
	}
}
