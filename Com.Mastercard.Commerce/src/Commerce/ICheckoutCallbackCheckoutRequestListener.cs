/*
 * Binds a Java interface nested in CheckoutCallback, as the $ in its JNI name marks, whose one
 * method takes a CheckoutRequest and returns nothing; ICheckoutCallback.GetCheckoutRequest takes
 * it as its argument.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Mastercard.Commerce
{
	[global::Android.Runtime.Register ("com/mastercard/commerce/CheckoutCallback$CheckoutRequestListener", "", "Com.Mastercard.Commerce.ICheckoutCallbackCheckoutRequestListenerInvoker")]
	public interface ICheckoutCallbackCheckoutRequestListener : global::Android.Runtime.IJavaObject, IDisposable {
		/// <summary>
		/// The handler string names the connector method on the invoker type that the runtime uses
		/// to route calls from Java into a managed implementation.
		/// </summary>
		[global::Android.Runtime.Register ("setRequest", "(Lcom/mastercard/commerce/CheckoutRequest;)V", "GetSetRequest_Lcom_mastercard_commerce_CheckoutRequest_Handler:Com.Mastercard.Commerce.ICheckoutCallbackCheckoutRequestListenerInvoker, MasterPassAndroidBinding")]
		void SetRequest (global::Com.Mastercard.Commerce.CheckoutRequest p0);

	}
}
