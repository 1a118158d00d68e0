/*
 * Defines three cases for where an address view is shown.
 */
using Xamarin.Forms;

namespace EvdeRio
{
	public enum AddressViewType{
		Standard,
		FromCheckout,
		FromPayment
	}
}
