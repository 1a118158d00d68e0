/*
 * Binds an obsolete Java callback interface with two methods that return nothing: one takes an
 * error object and one takes no arguments.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Mastercard.MP.Checkout
{
	[global::Android.Runtime.Register ("com/mastercard/mp/checkout/MasterpassInitCallback", "", "Com.Mastercard.MP.Checkout.IMasterpassInitCallbackInvoker")]
	[global::System.Obsolete ("This class is obsoleted in this android platform")]
	public interface IMasterpassInitCallback : global::Android.Runtime.IJavaObject, IDisposable {
		/// <summary>
		/// Receives the error object as its only argument, per the JNI signature.
		/// </summary>
		[global::Android.Runtime.Register ("onInitError", "(Lcom/mastercard/mp/checkout/MasterpassError;)V", "GetOnInitError_Lcom_mastercard_mp_checkout_MasterpassError_Handler:Com.Mastercard.MP.Checkout.IMasterpassInitCallbackInvoker, MasterPassAndroidBinding")]
		void OnInitError (global::Com.Mastercard.MP.Checkout.MasterpassError p0);

		/// <summary>
		/// The "()V" signature means Java passes no data with this call.
		/// </summary>
		[global::Android.Runtime.Register ("onInitSuccess", "()V", "GetOnInitSuccessHandler:Com.Mastercard.MP.Checkout.IMasterpassInitCallbackInvoker, MasterPassAndroidBinding")]
		void OnInitSuccess ();

	}
}
