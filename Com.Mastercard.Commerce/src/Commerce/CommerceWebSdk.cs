/*
 * Exposes a Java checkout SDK object to C# through JNI. Each public member packs its arguments
 * into a JniArgumentValue buffer and calls the Java method named by a "name.signature" key through
 * the shared _members table, then wraps any returned reference as a managed peer. In the other
 * direction, each Get…Handler lazily builds and caches a delegate to an n_ method. The runtime
 * uses that delegate when Java calls a method a managed subclass overrides, and the n_ method
 * turns raw handles back into peers before calling the virtual member. Callers get instances
 * through Instance, since the only constructor wraps an existing Java reference.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Com.Mastercard.Commerce {
	[Register ("com/mastercard/commerce/CommerceWebSdk", DoNotGenerateAcw = true)]
	public class CommerceWebSdk : Java.Lang.Object
	{
		/// <summary>
		/// The three constants mirror Java static fields as C# literals, so they are compiled into
		/// calling code rather than read from Java at run time.
		/// </summary>
		[Register ("COMMERCE_REQUEST_CODE")]
		public const int CommerceRequestCode = 256;

		[Register ("COMMERCE_STATUS")]
		public const string CommerceStatus = "status";

		[Register ("COMMERCE_TRANSACTION_ID")]
		public const string CommerceTransactionId = "TransactionId";

		/// <summary>
		/// Shared lookup table for this Java class; every method key below is resolved against it,
		/// so each key must match the Java name and JNI signature exactly or the call fails at run
		/// time.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/commerce/CommerceWebSdk", typeof (CommerceWebSdk));

		/// <summary>
		/// Cached handler delegates, built on first request by the matching Get…Handler and reused
		/// afterwards.
		/// </summary>
		static Delegate cb_checkout_Lcom_mastercard_commerce_CheckoutRequest_;
		static Delegate cb_getCheckoutButton_Lcom_mastercard_commerce_CheckoutCallback_;
		static Delegate cb_initialize_Landroid_content_Context_Lcom_mastercard_commerce_CommerceConfig_;

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Runtime-facing constructor that wraps an existing Java object; transfer states whether
		/// this wrapper takes over the given reference.
		/// </summary>
		protected CommerceWebSdk (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public static unsafe CommerceWebSdk Instance {
			// Calls the Java static getInstance on every read and wraps the returned local
			// reference, which the wrapper takes ownership of through TransferLocalRef.
			[Register ("getInstance", "()Lcom/mastercard/commerce/CommerceWebSdk;", "GetGetInstanceHandler")]
			get {
				JniObjectReference result = _members.StaticMethods.InvokeObjectMethod ("getInstance.()Lcom/mastercard/commerce/CommerceWebSdk;", null);
				return GetObject<CommerceWebSdk> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Obsolete]
		static Delegate GetCheckout_Lcom_mastercard_commerce_CheckoutRequest_Handler ()
		{
			if (cb_checkout_Lcom_mastercard_commerce_CheckoutRequest_ == null)
				cb_checkout_Lcom_mastercard_commerce_CheckoutRequest_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_Checkout_Lcom_mastercard_commerce_CheckoutRequest_));
			return cb_checkout_Lcom_mastercard_commerce_CheckoutRequest_;
		}

		[Obsolete]
		static void n_Checkout_Lcom_mastercard_commerce_CheckoutRequest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request)
		{
			// Handles arrive with DoNotTransfer because the Java caller still owns these
			// references, so the wrappers must not release them.
			CommerceWebSdk sdk = GetObject<CommerceWebSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			CheckoutRequest request = GetObject<CheckoutRequest> (native_request, JniHandleOwnership.DoNotTransfer);
			sdk.Checkout (request);
		}

		[Obsolete ("deprecated")]
		[Register ("checkout", "(Lcom/mastercard/commerce/CheckoutRequest;)V", "GetCheckout_Lcom_mastercard_commerce_CheckoutRequest_Handler")]
		public virtual unsafe void Checkout (CheckoutRequest request)
		{
			// One slot per parameter in the JNI signature; a null request is sent to Java as null.
			JniArgumentValue* args = stackalloc JniArgumentValue [1];
			args [0] = new JniArgumentValue (request == null ? IntPtr.Zero : request.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("checkout.(Lcom/mastercard/commerce/CheckoutRequest;)V", this, args);
		}

		static Delegate GetGetCheckoutButton_Lcom_mastercard_commerce_CheckoutCallback_Handler ()
		{
			if (cb_getCheckoutButton_Lcom_mastercard_commerce_CheckoutCallback_ == null)
				cb_getCheckoutButton_Lcom_mastercard_commerce_CheckoutCallback_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_GetCheckoutButton_Lcom_mastercard_commerce_CheckoutCallback_));
			return cb_getCheckoutButton_Lcom_mastercard_commerce_CheckoutCallback_;
		}

		static IntPtr n_GetCheckoutButton_Lcom_mastercard_commerce_CheckoutCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_checkoutCallback)
		{
			CommerceWebSdk sdk = GetObject<CommerceWebSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ICheckoutCallback checkoutCallback = GetObject<ICheckoutCallback> (native_checkoutCallback, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands Java a new local reference to the returned button, which Java
			// then owns.
			return JNIEnv.ToLocalJniHandle (sdk.GetCheckoutButton (checkoutCallback));
		}

		[Register ("getCheckoutButton", "(Lcom/mastercard/commerce/CheckoutCallback;)Lcom/mastercard/commerce/CheckoutButton;", "GetGetCheckoutButton_Lcom_mastercard_commerce_CheckoutCallback_Handler")]
		public virtual unsafe CheckoutButton GetCheckoutButton (ICheckoutCallback checkoutCallback)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue [1];
			// The cast requires every callback implementation to derive from Java.Lang.Object; any
			// other implementation throws InvalidCastException here.
			args [0] = new JniArgumentValue (checkoutCallback == null ? IntPtr.Zero : ((Java.Lang.Object) checkoutCallback).Handle);
			JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCheckoutButton.(Lcom/mastercard/commerce/CheckoutCallback;)Lcom/mastercard/commerce/CheckoutButton;", this, args);
			// A null Java result becomes a null CheckoutButton.
			return GetObject<CheckoutButton> (result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetInitialize_Landroid_content_Context_Lcom_mastercard_commerce_CommerceConfig_Handler ()
		{
			if (cb_initialize_Landroid_content_Context_Lcom_mastercard_commerce_CommerceConfig_ == null)
				cb_initialize_Landroid_content_Context_Lcom_mastercard_commerce_CommerceConfig_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, IntPtr> (n_Initialize_Landroid_content_Context_Lcom_mastercard_commerce_CommerceConfig_));
			return cb_initialize_Landroid_content_Context_Lcom_mastercard_commerce_CommerceConfig_;
		}

		static void n_Initialize_Landroid_content_Context_Lcom_mastercard_commerce_CommerceConfig_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_configuration)
		{
			CommerceWebSdk sdk = GetObject<CommerceWebSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Context context = GetObject<Context> (native_context, JniHandleOwnership.DoNotTransfer);
			CommerceConfig configuration = GetObject<CommerceConfig> (native_configuration, JniHandleOwnership.DoNotTransfer);
			sdk.Initialize (context, configuration);
		}

		[Register ("initialize", "(Landroid/content/Context;Lcom/mastercard/commerce/CommerceConfig;)V", "GetInitialize_Landroid_content_Context_Lcom_mastercard_commerce_CommerceConfig_Handler")]
		public virtual unsafe void Initialize (Context context, CommerceConfig configuration)
		{
			// Argument order must follow the signature: Context first, then CommerceConfig; either
			// may be sent as Java null.
			JniArgumentValue* args = stackalloc JniArgumentValue [2];
			args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
			args [1] = new JniArgumentValue (configuration == null ? IntPtr.Zero : configuration.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("initialize.(Landroid/content/Context;Lcom/mastercard/commerce/CommerceConfig;)V", this, args);
		}
	}
}
