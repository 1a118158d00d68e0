/*
 * Binds an obsolete Java callback interface with a read-only request property and two notification
 * methods, one receiving a Bundle and one receiving an error object. The property is bound to a
 * Java getter method, so the Java side reads the request by calling into the implementation.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Mastercard.MP.Checkout
{
	[global::Android.Runtime.Register ("com/mastercard/mp/checkout/MasterpassCheckoutCallback", "", "Com.Mastercard.MP.Checkout.IMasterpassCheckoutCallbackInvoker")]
	[global::System.Obsolete ("This class is obsoleted in this android platform")]
	public interface IMasterpassCheckoutCallback : global::Android.Runtime.IJavaObject, IDisposable {

		/// <summary>
		/// The Register attribute sits on the get accessor because Java exposes a getter method
		/// here; there is no setter, so implementers only return a request.
		/// </summary>
		global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest CheckoutRequest {
			[global::Android.Runtime.Register ("getCheckoutRequest", "()Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest;", "GetGetCheckoutRequestHandler:Com.Mastercard.MP.Checkout.IMasterpassCheckoutCallbackInvoker, MasterPassAndroidBinding")] get;
		}

		/// <summary>
		/// Receives an Android Bundle of key-value data; the keys it holds are not defined in this
		/// interface.
		/// </summary>
		[global::Android.Runtime.Register ("onCheckoutComplete", "(Landroid/os/Bundle;)V", "GetOnCheckoutComplete_Landroid_os_Bundle_Handler:Com.Mastercard.MP.Checkout.IMasterpassCheckoutCallbackInvoker, MasterPassAndroidBinding")]
		void OnCheckoutComplete (global::Android.OS.Bundle p0);

		/// <summary>
		/// Called with an error object instead of a Bundle, so an implementer handles the two
		/// outcomes in separate methods.
		/// </summary>
		[global::Android.Runtime.Register ("onCheckoutError", "(Lcom/mastercard/mp/checkout/MasterpassError;)V", "GetOnCheckoutError_Lcom_mastercard_mp_checkout_MasterpassError_Handler:Com.Mastercard.MP.Checkout.IMasterpassCheckoutCallbackInvoker, MasterPassAndroidBinding")]
		void OnCheckoutError (global::Com.Mastercard.MP.Checkout.MasterpassError p0);

	}
}
