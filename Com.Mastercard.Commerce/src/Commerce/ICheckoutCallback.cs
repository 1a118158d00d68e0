/*
 * Declares the managed side of a Java callback interface with one method that receives a listener;
 * the Register attribute maps it to the Java method by name and JNI signature and names the
 * invoker type used when Java supplies the implementation.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Mastercard.Commerce
{
	[global::Android.Runtime.Register ("com/mastercard/commerce/CheckoutCallback", "", "Com.Mastercard.Commerce.ICheckoutCallbackInvoker")]
	public interface ICheckoutCallback : global::Android.Runtime.IJavaObject, IDisposable {
		/// <summary>
		/// The signature "(L...;)V" means one listener argument and no return value; the listener's
		/// only bound method, SetRequest, takes a CheckoutRequest.
		/// </summary>
		[global::Android.Runtime.Register ("getCheckoutRequest", "(Lcom/mastercard/commerce/CheckoutCallback$CheckoutRequestListener;)V", "GetGetCheckoutRequest_Lcom_mastercard_commerce_CheckoutCallback_CheckoutRequestListener_Handler:Com.Mastercard.Commerce.ICheckoutCallbackInvoker, MasterPassAndroidBinding")]
		void GetCheckoutRequest (global::Com.Mastercard.Commerce.ICheckoutCallbackCheckoutRequestListener p0);

	}
}
