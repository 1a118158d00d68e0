/*
 * Gives C# code on Android access to a Java checkout library by marshalling each call across JNI.
 * MasterpassMerchant offers static entry points that take callback objects.
 * MasterpassMerchantConfiguration is a read-only view of a Java configuration object, and its
 * nested Builder produces it: each setter returns a builder so calls can be chained before Build,
 * and the built configuration is what Initialize takes. Each class keeps one static _members cache
 * keyed by its Java class name. Every method looks up its Java counterpart by a "name.signature"
 * string, packs its arguments into a stack array, and wraps any returned reference with GetObject
 * or a string or list helper.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Mastercard.MP.Checkout
{
	/// <summary>
	/// Main entry points for use in Masterpass Merchant Integration. The lightbox is returned based on the parameters used to initialize the MasterpassMerchant. <see cref="Initialize(MasterpassMerchantConfiguration, IMasterpassInitCallback)"/>.
	///  </summary>
	[Obsolete("This class is obsoleted in this android platform")]
	[global::Android.Runtime.Register ("com/mastercard/mp/checkout/MasterpassMerchant", DoNotGenerateAcw=true)]
	public sealed class MasterpassMerchant : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI class reference for the Java class, read from the shared _members cache rather
		/// than looked up on each call. The `new` modifier hides the base member of the same name,
		/// so code in this type resolves to this class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object machinery this type's member cache, so lookups made
		/// through the base use this Java class and not a parent's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {return _members;}
		}

		/// <summary>
		/// Wraps a Java object that already exists: the handle comes from elsewhere, for example
		/// GetObject, and transfer tells the base whether this peer now owns a local or a global
		/// reference. Nothing is created on the Java side here.
		/// </summary>
		internal MasterpassMerchant (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// One cache per type, shared by every static and instance call below. It resolves the Java
		/// class once and keeps the method IDs it finds by the "name.signature" keys. A mistyped
		/// __id, or a Java signature that no longer matches, therefore fails only when that call
		/// runs, not at build time.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/mp/checkout/MasterpassMerchant", typeof (MasterpassMerchant));

		/// <summary>
		/// Together with ThresholdType, tells the base class which Java class and managed type this
		/// binding stands for, so the base can decide how to dispatch calls on instances of this
		/// type.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

        //
        /// <summary>
        /// Initialize the Masterpass Merchant. IMasterpassInitCallback.Success will be called in the event of a Successful Initialization and IMasterpassInitCallback.Error will be called in the event of a failed initialization. This function also passes back the environments that the merchant configured for. 
        /// MasterpassMerchant keeps a mapping of current instances of IMasterpassInitCallback and so it is important not to reuse or recreate instances of a IMasterpassInitCallback used for one initialization across different calls.
        /// </summary>
        /// <param name="masterpassMerchantConfiguration">The configuration to use for initialization (<see cref="MasterpassMerchantConfiguration"/>)</param>
        /// <param name="listener">Merchant implemented handlers for Success and Error response scenarios.</param>
        [Register("initialize", "(Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration;Lcom/mastercard/mp/checkout/MasterpassInitCallback;)V", "")]
		public static unsafe void Initialize(MasterpassMerchantConfiguration masterpassMerchantConfiguration, IMasterpassInitCallback listener)
        {
            // The key is the Java method name followed by its JNI signature: two object
            // parameters, configuration then callback, and a void return (V). It must match the
            // Java declaration exactly.
            const string __id = "initialize.(Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration;Lcom/mastercard/mp/checkout/MasterpassInitCallback;)V";
            // The argument array lives on the stack only for this call. Its slots must follow the
            // order of the parameters in the signature.
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            // A null configuration becomes IntPtr.Zero, which Java receives as null.
            __args[0] = new JniArgumentValue((masterpassMerchantConfiguration == null) ? IntPtr.Zero : ((global::Java.Lang.Object)masterpassMerchantConfiguration).Handle);
            // The listener is cast to Java.Lang.Object only to read its handle. An
            // IMasterpassInitCallback implementation that does not derive from Java.Lang.Object
            // therefore throws InvalidCastException here.
            __args[1] = new JniArgumentValue((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object)listener).Handle);
            // Invoked as a static method on the class cached in _members. Nothing is returned, so
            // success or failure reaches the caller only through the listener's methods.
            _members.StaticMethods.InvokeVoidMethod(__id, __args);
        }

        //
        /// <summary>
        /// Add a custom payment method to the Masterpass "wallet" after Checkout. <see cref="MasterpassMerchant.MasterpassCheckout(IMasterpassCheckoutCallback)"/> or <see cref="MasterpassMerchant.PaymentMethodCheckout(String, IMasterpassCheckoutCallback)"/> The given PaymentSource will be associated with a wallet retrieved after checkout.
        /// </summary>
        /// <param name="paymentMethodCallback">
        /// Merchant implemented <see cref="IPaymentMethodCallback"/> containing success and failure handler functions.
        /// </param>
        //
        [Register ("addMasterpassPaymentMethod", "(Lcom/mastercard/mp/checkout/PaymentMethodCallback;)V", "")]
		public static unsafe void AddMasterpassPaymentMethod (IPaymentMethodCallback paymentMethodCallback){
			const string __id = "addMasterpassPaymentMethod.(Lcom/mastercard/mp/checkout/PaymentMethodCallback;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Same pattern as Initialize with a single slot: the callback's handle, or Java null
			// when paymentMethodCallback is null. A callback implementation that does not derive
			// from Java.Lang.Object fails the cast.
			__args [0] = new JniArgumentValue (paymentMethodCallback == null ? IntPtr.Zero : ((global::Java.Lang.Object) paymentMethodCallback).Handle);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

		//
        /// <summary>
        /// Return a 'web' version of the Masterpass button. <seealso cref="MasterpassMerchant.GetMasterpassButton(int, IMasterpassCheckoutCallback)"/>
        /// </summary>
        /// <param name="masterpassCheckoutCallback">The checkout callback to use for this <see cref="MasterpassButton"/></param>
        /// <returns>Return webview button for default Masterpass Lightbox.</returns>
        //
        [Register ("getMasterpassButton", "(Lcom/mastercard/mp/checkout/MasterpassCheckoutCallback;)Lcom/mastercard/mp/checkout/MasterpassButton;", "")]
		public static unsafe global::Com.Mastercard.MP.Checkout.MasterpassButton GetMasterpassButton (IMasterpassCheckoutCallback masterpassCheckoutCallback)
		{
			// The signature ends in an object return type, so the call below uses
			// InvokeObjectMethod instead of InvokeVoidMethod.
			const string __id = "getMasterpassButton.(Lcom/mastercard/mp/checkout/MasterpassCheckoutCallback;)Lcom/mastercard/mp/checkout/MasterpassButton;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (masterpassCheckoutCallback == null ? IntPtr.Zero : ((global::Java.Lang.Object) masterpassCheckoutCallback).Handle);
			// InvokeObjectMethod yields a local reference, and TransferLocalRef lets GetObject
			// take it over and release it. GetObject returns the managed peer already registered
			// for that Java object if there is one, otherwise a new MasterpassButton wrapper. A
			// Java null comes back as null.
			return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassButton> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}
		[Register ("getMasterpassButton", "(ILcom/mastercard/mp/checkout/MasterpassCheckoutCallback;)Lcom/mastercard/mp/checkout/MasterpassButton;", "")]
		public static unsafe MasterpassButton GetMasterpassButton ([global::Android.Runtime.IntDefAttribute (Type = "Com.Mastercard.MP.Checkout.MasterpassButton", Fields = new string[] { "PairingFlowEnabled", "PairingCheckoutFlowEnabled" })][global::Android.Runtime.IntDefAttribute (Type = "", Fields = new string[] { "" })]int behaviour, IMasterpassCheckoutCallback masterpassCheckoutCallback)
		{
			const string __id = "getMasterpassButton.(ILcom/mastercard/mp/checkout/MasterpassCheckoutCallback;)Lcom/mastercard/mp/checkout/MasterpassButton;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// behaviour is passed unchanged. The IntDef attribute only lists the MasterpassButton
			// constants PairingFlowEnabled and PairingCheckoutFlowEnabled as expected values; no
			// check is made here, so any int reaches Java.
			__args [0] = new JniArgumentValue (behaviour);
			__args [1] = new JniArgumentValue (masterpassCheckoutCallback == null ? IntPtr.Zero : ((global::Java.Lang.Object) masterpassCheckoutCallback).Handle);
			// Ownership of the returned reference is handled the same way as in the one-argument
			// overload.
			return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassButton> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassMerchant']/method[@name='masterpassCheckout' and count(parameter)=1 and parameter[1][@type='com.mastercard.mp.checkout.MasterpassCheckoutCallback']]"
		[Register ("masterpassCheckout", "(Lcom/mastercard/mp/checkout/MasterpassCheckoutCallback;)V", "")]
		public static unsafe void MasterpassCheckout (IMasterpassCheckoutCallback masterpassCheckoutCallback)
		{
			// One callback argument and a void return. Unlike GetMasterpassButton, nothing is
			// handed back to the caller.
			const string __id = "masterpassCheckout.(Lcom/mastercard/mp/checkout/MasterpassCheckoutCallback;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (masterpassCheckoutCallback == null ? IntPtr.Zero : ((global::Java.Lang.Object) masterpassCheckoutCallback).Handle);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassMerchant']/method[@name='pairing' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='com.mastercard.mp.checkout.MasterpassCheckoutCallback']]"
		[Register ("pairing", "(ZLcom/mastercard/mp/checkout/MasterpassCheckoutCallback;)V", "")]
		public static unsafe void Pairing (bool isCheckoutWithPairingEnabled, IMasterpassCheckoutCallback masterpassCheckoutCallback)
		{
			// Z in the signature is a Java boolean. The slots go flag first, callback second.
			const string __id = "pairing.(ZLcom/mastercard/mp/checkout/MasterpassCheckoutCallback;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// JniArgumentValue has a bool constructor, so true or false maps straight to the JNI
			// boolean with no conversion by the caller.
			__args [0] = new JniArgumentValue (isCheckoutWithPairingEnabled);
			__args [1] = new JniArgumentValue (masterpassCheckoutCallback == null ? IntPtr.Zero : ((global::Java.Lang.Object) masterpassCheckoutCallback).Handle);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassMerchant']/method[@name='paymentMethodCheckout' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.mastercard.mp.checkout.MasterpassCheckoutCallback']]"
		[Register ("paymentMethodCheckout", "(Ljava/lang/String;Lcom/mastercard/mp/checkout/MasterpassCheckoutCallback;)V", "")]
		public static unsafe void PaymentMethodCheckout (string paymentMethodId, IMasterpassCheckoutCallback masterpassCheckoutCallback)
		{
			// Creates a Java string as a JNI local reference. Local references count against a
			// limited per-thread table, so this one is released in the finally block below.
			IntPtr native_paymentMethodId = JNIEnv.NewString (paymentMethodId);
			// The try block covers the call, so the string is freed even when the Java method
			// throws.
			try {
				const string __id = "paymentMethodCheckout.(Ljava/lang/String;Lcom/mastercard/mp/checkout/MasterpassCheckoutCallback;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_paymentMethodId);
				__args [1] = new JniArgumentValue (masterpassCheckoutCallback == null ? IntPtr.Zero : ((global::Java.Lang.Object) masterpassCheckoutCallback).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Deleting the local reference only drops this method's handle. If the Java side
				// stored the string, it keeps its own reference.
				JNIEnv.DeleteLocalRef (native_paymentMethodId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassMerchant']/method[@name='resetDefaultWallet' and count(parameter)=0]"
		[Register ("resetDefaultWallet", "()V", "")]
		public static unsafe void ResetDefaultWallet ()
		{
			const string __id = "resetDefaultWallet.()V";
			// The method takes no parameters (signature ()V), so a null argument pointer is passed
			// instead of a stack array.
			_members.StaticMethods.InvokeVoidMethod (__id, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassMerchant']/method[@name='setUserDetails' and count(parameter)=1 and parameter[1][@type='com.mastercard.mp.checkout.UserSetup']]"
		[Register ("setUserDetails", "(Lcom/mastercard/mp/checkout/UserSetup;)V", "")]
		public static unsafe void SetUserDetails (global::Com.Mastercard.MP.Checkout.UserSetup userSetup)
		{
			const string __id = "setUserDetails.(Lcom/mastercard/mp/checkout/UserSetup;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((userSetup == null) ? IntPtr.Zero : ((global::Java.Lang.Object) userSetup).Handle);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassMerchant']/method[@name='getCheckoutCallback' and count(parameter)=0]"
		public static unsafe IMasterpassCheckoutCallback CheckoutCallback {
			// The getter, not the property, carries the Register attribute, because the getter is
			// what maps to the Java method getCheckoutCallback.
			[Register ("getCheckoutCallback", "()Lcom/mastercard/mp/checkout/MasterpassCheckoutCallback;", "GetGetCheckoutCallbackHandler")]
			get {
				const string __id = "getCheckoutCallback.()Lcom/mastercard/mp/checkout/MasterpassCheckoutCallback;";
				// Each read makes a new JNI call; nothing is cached on the managed side. GetObject
				// resolves the returned interface, takes over the local reference, and yields null
				// when Java returns null.
				return global::Java.Lang.Object.GetObject<IMasterpassCheckoutCallback> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassMerchant']/method[@name='isMerchantInitiated' and count(parameter)=0]"
		public static unsafe bool IsMerchantInitiated {
			[Register ("isMerchantInitiated", "()Z", "GetIsMerchantInitiatedHandler")]
			get {
				const string __id = "isMerchantInitiated.()Z";
				// Reads a Java boolean through InvokeBooleanMethod. Like CheckoutCallback, every
				// access crosses JNI again, so two reads can differ if the Java state changes
				// between them.
				return _members.StaticMethods.InvokeBooleanMethod (__id, null);
			}
		}
	}

	/// <summary>
	/// Wrapper class to hold configurations for initializing the <see cref="MasterpassMerchant"/>. User this builder and the .Build() method to create an instance of MasterpassConfiguration.
	/// </summary>
	[Obsolete("This class is obsoleted in this android platform")]
	[global::Android.Runtime.Register ("com/mastercard/mp/checkout/MasterpassMerchantConfiguration", DoNotGenerateAcw=true)]
	public sealed class MasterpassMerchantConfiguration : global::Java.Lang.Object {
		/// <summary>
		/// This string constant can be passed into the Environment parameter on the initialization call
		/// </summary>
		[Register ("DEV")]
		public const string Dev = (string) "DEV";
		/// <summary>
		/// This string constant can be passed into the Environment parameter on the initialization call
		/// </summary>
		[Register ("INT")]
		public const string Int = (string) "INT";
		/// <summary>
		/// This string constant can be passed into the Environment parameter on the initialization call
		/// </summary>
		[Register ("ITF")]
		public const string Itf = (string) "ITF";
		/// <summary>
		/// This string constant can be passed into the Environment parameter on the initialization call
		/// </summary>
		[Register ("PRODUCTION")]
		public const string Production = (string) "PRODUCTION";
		/// <summary>
		/// This string constant can be passed into the Environment parameter on the initialization call
		/// </summary>
		[Register ("SANDBOX")]
		public const string Sandbox = (string) "SANDBOX";
		/// <summary>
		/// This string constant can be passed into the Environment parameter on the initialization call
		/// </summary>
		[Register ("STAGE")]
		public const string Stage = (string) "STAGE";
		/// <summary>
		/// This string constant can be passed into the Environment parameter on the initialization call
		/// </summary>
		[Register ("STAGE1")]
		public const string Stage1 = (string) "STAGE1";
		/// <summary>
		/// This string constant can be passed into the Environment parameter on the initialization call
		/// </summary>
		[Register ("STAGE2")]
		public const string Stage2 = (string) "STAGE2";
		/// <summary>
		/// This string constant can be passed into the Environment parameter on the initialization call
		/// </summary>
		[Register ("STAGE3")]
		public const string Stage3 = (string) "STAGE3";
		/// <summary>
		/// Class reference from this type's own cache. It hides the base member in the same way as
		/// in MasterpassMerchant.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points base-class lookups at the configuration class's cache instead of the base
		/// class's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {return _members;}
		}

		/// <summary>
		/// Used when a configuration handle is wrapped, for example the result of Builder.Build
		/// passing through GetObject. This class declares no public constructor.
		/// </summary>
		internal MasterpassMerchantConfiguration (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cache keyed by the configuration's Java class name. Every getter below resolves its
		/// method through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/mp/checkout/MasterpassMerchantConfiguration", typeof (MasterpassMerchantConfiguration));

		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public unsafe global::System.Collections.Generic.IList<global::Com.Mastercard.MP.Checkout.NetworkType> AllowedNetworkTypes {
			[Register ("getAllowedNetworkTypes", "()Ljava/util/List;", "GetGetAllowedNetworkTypesHandler")]
			get {
				const string __id = "getAllowedNetworkTypes.()Ljava/util/List;";
				// Calls the Java getter on this instance. FromJniHandle then wraps the returned
				// java.util.List as a C# IList of NetworkType and takes over the local reference.
				return global::Android.Runtime.JavaList<global::Com.Mastercard.MP.Checkout.NetworkType>.FromJniHandle (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string CheckoutId {
			[Register ("getCheckoutId", "()Ljava/lang/String;", "GetGetCheckoutIdHandler")]
			get {
				const string __id = "getCheckoutId.()Ljava/lang/String;";
				// InvokeAbstractObjectMethod dispatches on this object's Java instance.
				// JNIEnv.GetString turns the returned Java string into a managed string, and
				// TransferLocalRef makes it free the local reference.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Android.Content.Context Context {
			[Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
			get {
				const string __id = "getContext.()Landroid/content/Context;";
				// The Context stored in the configuration comes back through GetObject, which
				// reuses the managed Context peer already registered for that Java object when
				// there is one.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// StringDef lists the environment constants above as the expected values. The getter
		/// returns whatever string Java holds and does not check it against that list.
		/// </summary>
		[global::Android.Runtime.StringDefAttribute (Type = "Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration", Fields = new string[] { "Dev", "Stage", "Stage1", "Stage2", "Stage3", "Itf", "Sandbox", "Production", "Int" })]
		public unsafe string Environment {
			[Register ("getEnvironment", "()Ljava/lang/String;", "GetGetEnvironmentHandler")]
			get {
				const string __id = "getEnvironment.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe bool IsExpressCheckoutEnabled {
			[Register ("isExpressCheckoutEnabled", "()Z", "GetIsExpressCheckoutEnabledHandler")]
			get {
				const string __id = "isExpressCheckoutEnabled.()Z";
				// Reads a Java boolean through InvokeAbstractBooleanMethod on this instance; every
				// read is a new JNI call.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			}
		}

		public unsafe global::Java.Util.Locale Locale {
			[Register ("getLocale", "()Ljava/util/Locale;", "GetGetLocaleHandler")]
			get {
				const string __id = "getLocale.()Ljava/util/Locale;";
				// Locale is a Java object wrapper and is resolved the same way as Context.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Locale> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string MerchantCountryCode {
			[Register ("getMerchantCountryCode", "()Ljava/lang/String;", "GetGetMerchantCountryCodeHandler")]
			get {
				const string __id = "getMerchantCountryCode.()Ljava/lang/String;";
				// Same string path as CheckoutId: a call on the instance, then GetString with
				// ownership of the local reference transferred.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string MerchantName {
			[Register ("getMerchantName", "()Ljava/lang/String;", "GetGetMerchantNameHandler")]
			get {
				const string __id = "getMerchantName.()Ljava/lang/String;";
				// Same string path as MerchantCountryCode.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// Wrapper class to hold configurations to be used when initializing the <see cref="MasterpassMerchant"/>. User this builder and the .Build() method to create an instance of MasterpassConfiguration. <seealso cref="MasterpassMerchantConfiguration.Builder.Build"/>
		/// </summary>
		[global::Android.Runtime.Register ("com/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {return _members;}
			}

			/// <summary>
			/// Wraps a Java builder that already exists, as happens when a setter returns a handle
			/// that has no managed peer yet.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			/// <summary>
			/// The nested Java class is named with $Builder in JNI form, so the builder has its own
			/// cache, separate from the outer configuration's.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder", typeof (Builder));

			protected override global::System.IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Public constructor that creates a new Java builder. The base is called with
			/// IntPtr.Zero, so no Java object stands behind this peer yet when the body starts.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				const string __id = "()V";
				// A non-zero handle here means a Java object already stands behind this peer.
				// Creating another one would leave two Java builders for one managed object.
				if (Handle != IntPtr.Zero) {
					return;
				}

					// StartCreateInstance is given GetType, so the Java class is chosen from the
					// runtime type. It returns a reference to the new Java object.
					var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					// SetHandle with TransferLocalRef makes this peer own the object and releases
					// the local reference. It must run before FinishCreateInstance, which
					// completes construction on the handle just stored.
					SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			[Register ("build", "()Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration Build ()
			{
				// Build returns a separate configuration object, which GetObject wraps as
				// MasterpassMerchantConfiguration.
				const string __id = "build.()Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration;";
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setAllowedNetworkTypes", "(Ljava/util/List;)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder SetAllowedNetworkTypes (global::System.Collections.Generic.IList<global::Com.Mastercard.MP.Checkout.NetworkType> allowedNetworkTypes)
			{
				// Converts the managed list to a Java list held as a local reference. The finally
				// block deletes that reference whether or not the setter throws.
				IntPtr native_allowedNetworkTypes = global::Android.Runtime.JavaList<global::Com.Mastercard.MP.Checkout.NetworkType>.ToLocalJniHandle (allowedNetworkTypes);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_allowedNetworkTypes);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("setAllowedNetworkTypes.(Ljava/util/List;)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;", this, __args);
					// The setters return a builder handle. When it is this same Java object,
					// GetObject resolves it to this managed peer, so chained calls keep working on
					// one instance.
					return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Only the local reference is dropped; the Java builder may still hold the
					// list itself.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_allowedNetworkTypes);
				}
			}

			[Register ("setCheckoutId", "(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder SetCheckoutId (string checkoutId)
			{
				// The string setters share one shape: create a Java string, pass it, then free its
				// local reference in finally.
				IntPtr native_checkoutId = JNIEnv.NewString (checkoutId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_checkoutId);
					// Here the method key is passed inline rather than through an __id constant.
					// It must still match the Java name and signature exactly.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("setCheckoutId.(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_checkoutId);
				}
			}

			[Register ("setContext", "(Landroid/content/Context;)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder SetContext (global::Android.Content.Context context)
			{
				const string __id = "setContext.(Landroid/content/Context;)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Context already derives from Java.Lang.Object, so its handle is passed directly.
				// A null context reaches Java as null.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setEnvironment", "(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder SetEnvironment (string checkoutUrl)
			{
				// checkoutUrl is what Java's setEnvironment receives. The comments above describe
				// the Environment constants, such as Sandbox or Production, as the values meant
				// for this parameter.
				IntPtr native_checkoutUrl = JNIEnv.NewString (checkoutUrl);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_checkoutUrl);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("setEnvironment.(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_checkoutUrl);
				}
			}

			[Register ("setExpressCheckoutEnabled", "(Z)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder SetExpressCheckoutEnabled (bool expressCheckoutEnabled)
			{
				const string __id = "setExpressCheckoutEnabled.(Z)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A C# bool becomes a Java boolean (Z) here.
				__args [0] = new JniArgumentValue (expressCheckoutEnabled);
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setLocale", "(Ljava/util/Locale;)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder SetLocale (global::Java.Util.Locale locale)
			{
				const string __id = "setLocale.(Ljava/util/Locale;)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null locale is passed as Java null; otherwise the Locale wrapper's handle is
				// passed.
				__args [0] = new JniArgumentValue ((locale == null) ? IntPtr.Zero : ((global::Java.Lang.Object) locale).Handle);
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setMerchantCountryCode", "(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder SetMerchantCountryCode (string merchantCountryCode)
			{
				// The country code text is passed as it is; no format check happens on this side.
				IntPtr native_merchantCountryCode = JNIEnv.NewString (merchantCountryCode);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_merchantCountryCode);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("setMerchantCountryCode.(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_merchantCountryCode);
				}
			}

			[Register ("setMerchantName", "(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder SetMerchantName (string merchantName)
			{
				// Same pattern as SetMerchantCountryCode. The returned builder lets the next
				// setter or Build follow.
				IntPtr native_merchantName = JNIEnv.NewString (merchantName);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_merchantName);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("setMerchantName.(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassMerchantConfiguration$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassMerchantConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_merchantName);
				}
			}

		}
	}
}
