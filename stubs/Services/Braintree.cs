// Stand-in for Braintree (payment service, not rebuilt here): every flow ends cancelled, unpaid; PayPal and Venmo never produce a nonce and Google Pay is not ready to pay.
using System;
using System.Collections.Generic;
using Android.App;
using Com.Braintreepayments.Api.Exceptions;
using Com.Braintreepayments.Api.Interfaces;
using Com.Braintreepayments.Api.Models;

namespace Com.Braintreepayments.Api
{
	/// <summary>
	/// The Braintree client of one activity: it tells its listeners (the activity itself when it is
	/// one, and those added) how a flow ended.
	/// </summary>
	public class BraintreeFragment : Java.Lang.Object
	{
		internal const int PayPalRequestCode = 1;
		internal const int VenmoRequestCode = 2;

		readonly List<IBraintreeListener> listeners = new List<IBraintreeListener>();

		BraintreeFragment(Activity activity, string authorization)
		{
			Activity = activity;
			Authorization = authorization;
			if (activity is IBraintreeListener listener)
				listeners.Add(listener);
		}

		public Activity Activity { get; }

		public string Authorization { get; }

		/// <exception cref="InvalidArgumentException">No authorization (client token) was given.</exception>
		public static BraintreeFragment NewInstance(Activity activity, string authorization)
		{
			if (activity == null)
				throw new InvalidArgumentException("A host activity is required.");
			if (string.IsNullOrEmpty(authorization))
				throw new InvalidArgumentException("Authorization is required.");
			return new BraintreeFragment(activity, authorization);
		}

		public void AddListener(IBraintreeListener listener)
		{
			if (listener != null && !listeners.Contains(listener))
				listeners.Add(listener);
		}

		public void RemoveListener(IBraintreeListener listener)
		{
			listeners.Remove(listener);
		}

		internal void PostCancel(int requestCode)
		{
			foreach (var listener in listeners.ToArray())
				(listener as IBraintreeCancelListener)?.OnCancel(requestCode);
		}
	}

	public static class PayPal
	{
		/// <summary>The PayPal screen is left at once: the flow is cancelled.</summary>
		public static void RequestBillingAgreement(BraintreeFragment fragment, PayPalRequest request)
		{
			fragment.PostCancel(BraintreeFragment.PayPalRequestCode);
		}
	}

	public static class Venmo
	{
		public static void AuthorizeAccount(BraintreeFragment fragment)
		{
			AuthorizeAccount(fragment, false);
		}

		/// <summary>Venmo is not on this device: the flow is cancelled.</summary>
		public static void AuthorizeAccount(BraintreeFragment fragment, bool vault)
		{
			fragment.PostCancel(BraintreeFragment.VenmoRequestCode);
		}
	}

	public static class GooglePayment
	{
		/// <summary>The listener hears false: Google Pay is not ready to pay here.</summary>
		public static void IsReadyToPay(BraintreeFragment fragment, IBraintreeResponseListener listener)
		{
			listener.OnResponse(new Java.Lang.Boolean(false));
		}
	}

	public static class DataCollector
	{
		/// <summary>No device data is collected; the listener hears nothing.</summary>
		public static void CollectDeviceData(BraintreeFragment fragment, IBraintreeResponseListener listener)
		{
		}
	}
}

namespace Com.Braintreepayments.Api.Interfaces
{
	public interface IBraintreeListener
	{
	}

	public interface IBraintreeCancelListener : IBraintreeListener
	{
		void OnCancel(int requestCode);
	}

	public interface IBraintreeErrorListener : IBraintreeListener
	{
		void OnError(Java.Lang.Exception error);
	}

	public interface IBraintreeResponseListener : IBraintreeListener
	{
		void OnResponse(Java.Lang.Object parameter);
	}

	public interface IPaymentMethodNonceCreatedListener : IBraintreeListener
	{
		void OnPaymentMethodNonceCreated(PaymentMethodNonce paymentMethodNonce);
	}
}

namespace Com.Braintreepayments.Api.Models
{
	public class PayPalRequest : Java.Lang.Object
	{
		public string LocaleCode { get; private set; }

		public string BillingAgreementDescription { get; private set; }

		public PayPalRequest InvokeLocaleCode(string localeCode)
		{
			LocaleCode = localeCode;
			return this;
		}

		public PayPalRequest InvokeBillingAgreementDescription(string description)
		{
			BillingAgreementDescription = description;
			return this;
		}
	}

	/// <summary>A tokenized payment method; no flow here ever produces one.</summary>
	public abstract class PaymentMethodNonce : Java.Lang.Object
	{
		public string Nonce { get; protected set; }

		public abstract string TypeLabel { get; }
	}

	public class PayPalAccountNonce : PaymentMethodNonce
	{
		PayPalAccountNonce()
		{
		}

		public override string TypeLabel => "PayPal";

		public string Email { get; private set; }
		public string FirstName { get; private set; }
		public string LastName { get; private set; }
	}

	public class VenmoAccountNonce : PaymentMethodNonce
	{
		VenmoAccountNonce()
		{
		}

		public override string TypeLabel => "Venmo";

		public string Username { get; private set; }
	}
}

namespace Com.Braintreepayments.Api.Exceptions
{
	public class InvalidArgumentException : Java.Lang.Exception
	{
		public InvalidArgumentException(string message) : base(message)
		{
		}
	}

	public class BraintreeError : Java.Lang.Object
	{
		BraintreeError()
		{
		}

		public string Message { get; private set; }

		public BraintreeError ErrorFor(string field) => null;
	}

	public class ErrorWithResponse : Java.Lang.Exception
	{
		ErrorWithResponse(string message) : base(message)
		{
		}

		public BraintreeError ErrorFor(string field) => null;
	}
}
