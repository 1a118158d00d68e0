/*
 * Binds an obsolete Java callback interface that exposes a read-only request property and two
 * result methods, one taking an error object and one taking a payment method object. As with the
 * checkout callback, the property maps to a Java getter, so Java pulls the request from the
 * implementation instead of being handed it.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Mastercard.MP.Checkout
{
	[global::Android.Runtime.Register ("com/mastercard/mp/checkout/PaymentMethodCallback", "", "Com.Mastercard.MP.Checkout.IPaymentMethodCallbackInvoker")]
	[global::System.Obsolete ("This class is obsoleted in this android platform")]
	public interface IPaymentMethodCallback : global::Android.Runtime.IJavaObject, IDisposable {
		/// <summary>
		/// Bound on the get accessor only, so there is no Java setter and implementers just return
		/// the request object.
		/// </summary>
		global::Com.Mastercard.MP.Checkout.AddPaymentMethodRequest PaymentMethodRequest {
			[global::Android.Runtime.Register ("getPaymentMethodRequest", "()Lcom/mastercard/mp/checkout/AddPaymentMethodRequest;", "GetGetPaymentMethodRequestHandler:Com.Mastercard.MP.Checkout.IPaymentMethodCallbackInvoker, MasterPassAndroidBinding")] get;
		}

		/// <summary>
		/// Receives the error object; it returns nothing, so results go only through the
		/// implementation's own state or calls.
		/// </summary>
		[global::Android.Runtime.Register ("onFailure", "(Lcom/mastercard/mp/checkout/MasterpassError;)V", "GetOnFailure_Lcom_mastercard_mp_checkout_MasterpassError_Handler:Com.Mastercard.MP.Checkout.IPaymentMethodCallbackInvoker, MasterPassAndroidBinding")]
		void OnFailure (global::Com.Mastercard.MP.Checkout.MasterpassError p0);

		/// <summary>
		/// Receives the payment method object as its only argument and returns nothing, per the
		/// "(L...;)V" signature.
		/// </summary>
		[global::Android.Runtime.Register ("onPaymentMethodAdded", "(Lcom/mastercard/mp/checkout/MasterpassPaymentMethod;)V", "GetOnPaymentMethodAdded_Lcom_mastercard_mp_checkout_MasterpassPaymentMethod_Handler:Com.Mastercard.MP.Checkout.IPaymentMethodCallbackInvoker, MasterPassAndroidBinding")]
		void OnPaymentMethodAdded (global::Com.Mastercard.MP.Checkout.MasterpassPaymentMethod p0);

	}
}
