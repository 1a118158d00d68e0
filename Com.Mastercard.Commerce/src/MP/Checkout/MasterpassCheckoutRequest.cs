/*
 * Exposes a Java checkout request object and its nested builder to C# through JNI. Each managed
 * property getter calls the matching Java getter by a name-and-signature string through the shared
 * _members table. It converts the returned local reference into a managed string, list, dictionary
 * or peer object and takes ownership of that reference. In the other direction, each Get...Handler
 * lazily creates and caches a delegate that Java can call, and the n_... method behind it finds
 * the managed peer and returns the virtual property's value converted back to a JNI handle. The
 * Builder creates its Java object through the no-argument constructor, and each setter marshals
 * one argument and wraps the builder Java returns, so calls chain before Build yields a request.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;


namespace Com.Mastercard.MP.Checkout {

	/// <summary>
	/// Ties this managed type to the Java class name given here; DoNotGenerateAcw=true stops a Java
	/// callable wrapper being produced for it. The Obsolete attribute passes false, so using the
	/// class raises a compiler warning, not an error.
	/// </summary>
	[global::Android.Runtime.Register ("com/mastercard/mp/checkout/MasterpassCheckoutRequest", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("This class is obsoleted in this android platform", false)]
	public class MasterpassCheckoutRequest : global::Java.Lang.Object {
		/// <summary>
		/// Each cb_ field holds one cached callback delegate, null until its Get...Handler runs for
		/// the first time, then reused for every later request. The fifteen fields pair one to one
		/// with the fifteen property getters below.
		/// </summary>
		static System.Delegate cb_getAllowedNetworkTypes;
		static System.Delegate cb_getAmount;
		static System.Delegate cb_getCallBackUrl;
		static System.Delegate cb_getCartId;
		static System.Delegate cb_getCheckoutId;
		static System.Delegate cb_getExtensionPoint;
		static System.Delegate cb_isCvc2support;
		static System.Delegate cb_isShippingRequired;
		static System.Delegate cb_isSuppress3Ds;
		static System.Delegate cb_getMerchantLocale;
		static System.Delegate cb_getMerchantName;
		static System.Delegate cb_getMerchantUserId;
		static System.Delegate cb_getShippingProfileId;
		static System.Delegate cb_getTokenization;
		static System.Delegate cb_getValidityPeriodMinutes;
		/// <summary>
		/// Binds this type to its Java class and caches method lookups; every getter below resolves
		/// its Java method through this object using the __id string. Builder declares its own
		/// _members, which hides this one inside the nested class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/mp/checkout/MasterpassCheckoutRequest", typeof (MasterpassCheckoutRequest));
		/// <summary>
		/// The new modifier hides the inherited member of the same name; the value is the JNI class
		/// reference held by the peer type in _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared _members so the base Java.Lang.Object machinery dispatches through
		/// this class's bindings.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class handle to the base class, taken from the same peer
		/// type as class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type recorded in _members, so the base class can tell this binding
		/// type apart from a managed subclass of it.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; transfer tells the
		/// wrapper whether it takes ownership of javaReference. GetObject calls go through this
		/// path when Java hands back an instance of this class.
		/// </summary>
		protected MasterpassCheckoutRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The name matches the third argument of the Register attribute on AllowedNetworkTypes,
		/// which is how the runtime finds this handler. The delegate is built on the first call and
		/// the cached one is returned afterwards.
		/// </summary>
		static Delegate GetGetAllowedNetworkTypesHandler ()
		{
			// Wraps n_GetAllowedNetworkTypes in a delegate whose signature, (JNIEnv*, jobject)
			// returning a reference, matches what JNI passes to a native getter.
			if (cb_getAllowedNetworkTypes == null)
				cb_getAllowedNetworkTypes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAllowedNetworkTypes);
			return cb_getAllowedNetworkTypes;
		}

		/// <summary>
		/// Entry point when Java calls getAllowedNetworkTypes on an object backed by managed code.
		/// GetObject uses DoNotTransfer because native__this belongs to the JNI caller and must not
		/// be released here.
		/// </summary>
		static IntPtr n_GetAllowedNetworkTypes (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			// Reads the virtual property, so a managed override supplies the value, then converts
			// the managed list into a Java list local reference for the caller.
			return global::Android.Runtime.JavaList<global::Com.Mastercard.MP.Checkout.NetworkType>.ToLocalJniHandle (__this.AllowedNetworkTypes);
		}

#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern as above; the cached delegate serves every later call for getAmount.
		/// </summary>
		static Delegate GetGetAmountHandler () {
			if (cb_getAmount == null)
				cb_getAmount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAmount);
			return cb_getAmount;
		}

		/// <summary>
		/// Java-facing side of Amount: looks up the managed peer without taking over the caller's
		/// reference, then reads the property.
		/// </summary>
		static IntPtr n_GetAmount (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			// Hands back a fresh local reference to the Java object behind the managed Amount
			// peer, since JNI expects a reference it can use as a return value.
			return JNIEnv.ToLocalJniHandle (__this.Amount);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for getCallBackUrl on first use.
		/// </summary>
		static Delegate GetGetCallBackUrlHandler () {
			if (cb_getCallBackUrl == null)
				cb_getCallBackUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCallBackUrl);
			return cb_getCallBackUrl;
		}

		/// <summary>
		/// Called by Java for getCallBackUrl; the managed string has to become a Java string before
		/// it can cross back.
		/// </summary>
		static IntPtr n_GetCallBackUrl (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			// NewString creates a new Java string as a local reference, which JNI hands to the
			// Java caller as the method result.
			return JNIEnv.NewString (__this.CallBackUrl);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the delegate for getCartId.
		/// </summary>
		static Delegate GetGetCartIdHandler () {
			if (cb_getCartId == null)
				cb_getCartId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCartId);
			return cb_getCartId;
		}

		/// <summary>
		/// Java-facing wrapper for CartId, finding the peer with DoNotTransfer like the other n_
		/// methods.
		/// </summary>
		static IntPtr n_GetCartId (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed CartId to a new Java string reference for the caller.
			return JNIEnv.NewString (__this.CartId);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the delegate for getCheckoutId.
		/// </summary>
		static Delegate GetGetCheckoutIdHandler () {
			if (cb_getCheckoutId == null)
				cb_getCheckoutId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCheckoutId);
			return cb_getCheckoutId;
		}

		/// <summary>
		/// Java-facing wrapper for CheckoutId; the property value is read after the peer lookup.
		/// </summary>
		static IntPtr n_GetCheckoutId (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.CheckoutId);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the delegate for getExtensionPoint.
		/// </summary>
		static Delegate GetGetExtensionPointHandler () {
			if (cb_getExtensionPoint == null)
				cb_getExtensionPoint = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExtensionPoint);
			return cb_getExtensionPoint;
		}

		/// <summary>
		/// Java-facing wrapper for ExtensionPoint; the managed dictionary has to be turned into a
		/// Java map before returning.
		/// </summary>
		static IntPtr n_GetExtensionPoint (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			// JavaDictionary.ToLocalJniHandle turns the managed string-to-object dictionary into a
			// java.util.Map local reference.
			return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__this.ExtensionPoint);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The delegate type returns bool rather than IntPtr, matching the ()Z signature of
		/// isCvc2support.
		/// </summary>
		static Delegate GetIsCvc2supportHandler () {
			if (cb_isCvc2support == null)
				cb_isCvc2support = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCvc2support);
			return cb_isCvc2support;
		}

		/// <summary>
		/// A bool needs no reference conversion, so the property value is returned to JNI
		/// unchanged.
		/// </summary>
		static bool n_IsCvc2support (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			return __this.IsCvc2support;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the bool-returning delegate for isShippingRequired.
		/// </summary>
		static Delegate GetIsShippingRequiredHandler () {
			if (cb_isShippingRequired == null)
				cb_isShippingRequired = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsShippingRequired);
			return cb_isShippingRequired;
		}

		/// <summary>
		/// Java-facing wrapper for IsShippingRequired; like the other bool getters it returns the
		/// value directly.
		/// </summary>
		static bool n_IsShippingRequired (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			return __this.IsShippingRequired;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the bool-returning delegate for isSuppress3Ds.
		/// </summary>
		static Delegate GetIsSuppress3DsHandler () {
			if (cb_isSuppress3Ds == null)
				cb_isSuppress3Ds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSuppress3Ds);
			return cb_isSuppress3Ds;
		}

		static bool n_IsSuppress3Ds (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			return __this.IsSuppress3Ds;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the delegate for getMerchantLocale.
		/// </summary>
		static Delegate GetGetMerchantLocaleHandler () {
			if (cb_getMerchantLocale == null)
				cb_getMerchantLocale = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMerchantLocale);
			return cb_getMerchantLocale;
		}

		/// <summary>
		/// Java-facing wrapper for MerchantLocale; the string result goes back through NewString.
		/// </summary>
		static IntPtr n_GetMerchantLocale (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.MerchantLocale);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the delegate for getMerchantName.
		/// </summary>
		static Delegate GetGetMerchantNameHandler () {
			if (cb_getMerchantName == null)
				cb_getMerchantName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMerchantName);
			return cb_getMerchantName;
		}

		static IntPtr n_GetMerchantName (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.MerchantName);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the delegate for getMerchantUserId.
		/// </summary>
		static Delegate GetGetMerchantUserIdHandler () {
			if (cb_getMerchantUserId == null)
				cb_getMerchantUserId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMerchantUserId);
			return cb_getMerchantUserId;
		}

		static IntPtr n_GetMerchantUserId (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.MerchantUserId);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the delegate for getShippingProfileId.
		/// </summary>
		static Delegate GetGetShippingProfileIdHandler () {
			if (cb_getShippingProfileId == null)
				cb_getShippingProfileId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetShippingProfileId);
			return cb_getShippingProfileId;
		}

		static IntPtr n_GetShippingProfileId (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ShippingProfileId);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the delegate for getTokenization.
		/// </summary>
		static Delegate GetGetTokenizationHandler () {
			if (cb_getTokenization == null)
				cb_getTokenization = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTokenization);
			return cb_getTokenization;
		}

		/// <summary>
		/// Java-facing wrapper for Tokenization; like Amount, it returns a local reference to the
		/// peer's Java object.
		/// </summary>
		static IntPtr n_GetTokenization (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Tokenization);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetValidityPeriodMinutesHandler () {
			if (cb_getValidityPeriodMinutes == null)
				cb_getValidityPeriodMinutes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetValidityPeriodMinutes);
			return cb_getValidityPeriodMinutes;
		}

		/// <summary>
		/// An int crosses JNI as a primitive, so no handle is created for the return value.
		/// </summary>
		static int n_GetValidityPeriodMinutes (IntPtr jnienv, IntPtr native__this)
		{
			Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest __this = global::Java.Lang.Object.GetObject<Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (jnienv, native__this,
			 JniHandleOwnership.DoNotTransfer)!;
			return __this.ValidityPeriodMinutes;
		}
#pragma warning restore 0169

		/// <summary>
		/// The Register attribute gives the Java method name, its JNI signature and the handler
		/// name used when a managed subclass overrides this property.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Mastercard.MP.Checkout.NetworkType> AllowedNetworkTypes {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='getAllowedNetworkTypes' and count(parameter)=0]"
			[Register ("getAllowedNetworkTypes", "()Ljava/util/List;", "GetGetAllowedNetworkTypesHandler")]
			get {
				// InstanceMethods looks up methods by a "name.signature" key, so this string must
				// match the Java method exactly or the lookup fails at run time.
				const string __id = "getAllowedNetworkTypes.()Ljava/util/List;";
				// The Java call returns a local reference; FromJniHandle with TransferLocalRef
				// takes ownership of it and releases it after building the managed list.
				return global::Android.Runtime.JavaList<global::Com.Mastercard.MP.Checkout.NetworkType>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns the Java Amount as a managed peer; a Java null comes through the same call.
		/// </summary>
		public virtual unsafe global::Com.Mastercard.MP.Checkout.Amount Amount {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='getAmount' and count(parameter)=0]"
			[Register ("getAmount", "()Lcom/mastercard/mp/checkout/Amount;", "GetGetAmountHandler")]
			get {
				const string __id = "getAmount.()Lcom/mastercard/mp/checkout/Amount;";
				// GetObject takes over the returned local reference and yields a managed wrapper
				// for it. The trailing ! only silences the nullable warning and adds no runtime
				// check.
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.Amount> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Declared string? because the Java getter returns a java.lang.String reference, which can
		/// be null.
		/// </summary>
		public virtual unsafe string? CallBackUrl {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='getCallBackUrl' and count(parameter)=0]"
			[Register ("getCallBackUrl", "()Ljava/lang/String;", "GetGetCallBackUrlHandler")]
			get {
				const string __id = "getCallBackUrl.()Ljava/lang/String;";
				// GetString copies the Java string into a managed string and, with
				// TransferLocalRef, releases the local reference afterwards.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same string pattern as CallBackUrl, against getCartId.
		/// </summary>
		public virtual unsafe string? CartId {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='getCartId' and count(parameter)=0]"
			[Register ("getCartId", "()Ljava/lang/String;", "GetGetCartIdHandler")]
			get {
				const string __id = "getCartId.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same string pattern, against getCheckoutId.
		/// </summary>
		public virtual unsafe string? CheckoutId {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='getCheckoutId' and count(parameter)=0]"
			[Register ("getCheckoutId", "()Ljava/lang/String;", "GetGetCheckoutIdHandler")]
			get {
				const string __id = "getCheckoutId.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The Java map comes back as a local reference; FromJniHandle takes ownership of it and
		/// presents it as a managed dictionary of Java objects.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? ExtensionPoint {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='getExtensionPoint' and count(parameter)=0]"
			[Register ("getExtensionPoint", "()Ljava/util/Map;", "GetGetExtensionPointHandler")]
			get {
				const string __id = "getExtensionPoint.()Ljava/util/Map;";
				return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The ()Z signature marks a Java boolean return, read with the boolean invoke call so no
		/// reference is created.
		/// </summary>
		public virtual unsafe bool IsCvc2support {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='isCvc2support' and count(parameter)=0]"
			[Register ("isCvc2support", "()Z", "GetIsCvc2supportHandler")]
			get {
				const string __id = "isCvc2support.()Z";
				// Primitive result: there is no local reference to transfer or delete.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Same boolean pattern, against isShippingRequired.
		/// </summary>
		public virtual unsafe bool IsShippingRequired {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='isShippingRequired' and count(parameter)=0]"
			[Register ("isShippingRequired", "()Z", "GetIsShippingRequiredHandler")]
			get {
				const string __id = "isShippingRequired.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Same boolean pattern, against isSuppress3Ds.
		/// </summary>
		public virtual unsafe bool IsSuppress3Ds {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='isSuppress3Ds' and count(parameter)=0]"
			[Register ("isSuppress3Ds", "()Z", "GetIsSuppress3DsHandler")]
			get {
				const string __id = "isSuppress3Ds.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Same string pattern, against getMerchantLocale.
		/// </summary>
		public virtual unsafe string? MerchantLocale {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='getMerchantLocale' and count(parameter)=0]"
			[Register ("getMerchantLocale", "()Ljava/lang/String;", "GetGetMerchantLocaleHandler")]
			get {
				const string __id = "getMerchantLocale.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same string pattern, against getMerchantName.
		/// </summary>
		public virtual unsafe string? MerchantName {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='getMerchantName' and count(parameter)=0]"
			[Register ("getMerchantName", "()Ljava/lang/String;", "GetGetMerchantNameHandler")]
			get {
				const string __id = "getMerchantName.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same string pattern, against getMerchantUserId.
		/// </summary>
		public virtual unsafe string? MerchantUserId {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='getMerchantUserId' and count(parameter)=0]"
			[Register ("getMerchantUserId", "()Ljava/lang/String;", "GetGetMerchantUserIdHandler")]
			get {
				const string __id = "getMerchantUserId.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same string pattern, against getShippingProfileId.
		/// </summary>
		public virtual unsafe string? ShippingProfileId {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='getShippingProfileId' and count(parameter)=0]"
			[Register ("getShippingProfileId", "()Ljava/lang/String;", "GetGetShippingProfileIdHandler")]
			get {
				const string __id = "getShippingProfileId.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Wraps the Java Tokenization result as a managed peer, the same way Amount does.
		/// </summary>
		public virtual unsafe global::Com.Mastercard.MP.Checkout.Tokenization Tokenization {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='getTokenization' and count(parameter)=0]"
			[Register ("getTokenization", "()Lcom/mastercard/mp/checkout/Tokenization;", "GetGetTokenizationHandler")]
			get {
				const string __id = "getTokenization.()Lcom/mastercard/mp/checkout/Tokenization;";
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.Tokenization> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public virtual unsafe int ValidityPeriodMinutes {
			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest']/method[@name='getValidityPeriodMinutes' and count(parameter)=0]"
			[Register ("getValidityPeriodMinutes", "()I", "GetGetValidityPeriodMinutesHandler")]
			get {
				const string __id = "getValidityPeriodMinutes.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// The $ in the registered name is how JNI names a nested Java class, here Builder inside
		/// MasterpassCheckoutRequest.
		/// </summary>
		[global::Android.Runtime.Register ("com/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder", DoNotGenerateAcw = true)]
		public sealed class Builder : global::Java.Lang.Object {
			/// <summary>
			/// The Builder's own binding table; because it hides the outer _members, every call
			/// inside Builder resolves against the Builder Java class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder", typeof (Builder));
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal wrapper constructor used when Java hands back a builder; each setter's
			/// GetObject call produces one of these around the returned reference.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/constructor[@name='MasterpassCheckoutRequest.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base constructor gets a zero handle, so a Java instance only exists here if
				// one is already attached; in that case creation is skipped.
				if (Handle != IntPtr.Zero)
					return;

				// Starts creating the Java builder for the ()V constructor and returns its local
				// reference; GetType() tells the runtime which managed type is being built.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Takes ownership of the new local reference and binds it to this wrapper. This
				// has to happen before FinishCreateInstance, which completes construction against
				// the bound peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest Build ()
			{
				// Build takes no arguments; the request is assembled from whatever the earlier
				// setter calls stored on the Java builder.
				const string __id = "build.()Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest;";
				// Wraps the Java request in a managed MasterpassCheckoutRequest peer and takes
				// over the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='isShippingRequired' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("isShippingRequired", "(Z)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder IsShippingRequired (bool isShippingDestinationRequired)
			{
				// Despite its getter-like name, this Java method takes a boolean and returns the
				// builder; the (Z) signature is what sets it apart from the request's
				// isShippingRequired getter.
				const string __id = "isShippingRequired.(Z)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				// One argument slot on the stack is enough, and a primitive bool needs no JNI
				// reference cleanup.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (isShippingDestinationRequired);
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='setAllowedNetworkTypes' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.mastercard.mp.checkout.utils.NetworkType&gt;']]"
			[Register ("setAllowedNetworkTypes", "(Ljava/util/List;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder SetAllowedNetworkTypes (global::System.Collections.Generic.IList<global::Com.Mastercard.MP.Checkout.NetworkType> allowedCardList)
			{
				// The signature lists the parameter only as java.util.List, so the JNI lookup does
				// not depend on the element type.
				const string __id = "setAllowedNetworkTypes.(Ljava/util/List;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				// Copies the managed list into a new Java list and gets back a local reference
				// that this method owns.
				IntPtr native_allowedCardList = global::Android.Runtime.JavaList<global::Com.Mastercard.MP.Checkout.NetworkType>.ToLocalJniHandle (allowedCardList);
				// The try/finally makes sure the list reference is deleted even if the Java call
				// throws.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_allowedCardList);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// Chaining relies on this return value: GetObject wraps whichever builder Java
					// returns.
					return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Deleting the local reference does not affect any reference Java kept to the
					// list during the call.
					JNIEnv.DeleteLocalRef (native_allowedCardList);
				}
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='setAmount' and count(parameter)=1 and parameter[1][@type='com.mastercard.mp.checkout.Amount']]"
			[Register ("setAmount", "(Lcom/mastercard/mp/checkout/Amount;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder SetAmount (global::Com.Mastercard.MP.Checkout.Amount amount)
			{
				// Amount is an existing managed peer, so its handle is passed directly and no
				// reference is created that would need freeing.
				const string __id = "setAmount.(Lcom/mastercard/mp/checkout/Amount;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null amount is sent as IntPtr.Zero, which JNI passes as Java null.
				__args [0] = new JniArgumentValue ((amount == null) ? IntPtr.Zero : ((global::Java.Lang.Object) amount).Handle);
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='setCallBackUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCallBackUrl", "(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder SetCallBackUrl (string? callBackUrl)
			{
				// String setters share one shape: create a Java string, pass it, wrap the returned
				// builder, then delete the string reference.
				const string __id = "setCallBackUrl.(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				// NewString allocates a new Java string local reference owned by this method.
				IntPtr native_callBackUrl = JNIEnv.NewString (callBackUrl);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_callBackUrl);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Runs whether or not the call succeeded, so the temporary string reference is
					// never left behind.
					JNIEnv.DeleteLocalRef (native_callBackUrl);
				}
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='setCartId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCartId", "(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder SetCartId (string? cartId)
			{
				// Same string setter shape as SetCallBackUrl, for setCartId.
				const string __id = "setCartId.(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				// Temporary Java string for the cart id, released in the finally block below.
				IntPtr native_cartId = JNIEnv.NewString (cartId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_cartId);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_cartId);
				}
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='setCheckoutId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCheckoutId", "(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder SetCheckoutId (string? checkoutId)
			{
				// Same string setter shape, for setCheckoutId.
				const string __id = "setCheckoutId.(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				// Temporary Java string for the checkout id, released in the finally block below.
				IntPtr native_checkoutId = JNIEnv.NewString (checkoutId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_checkoutId);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_checkoutId);
				}
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='setCvc2Support' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setCvc2Support", "(Z)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder SetCvc2Support (bool cvc2Support)
			{
				// Boolean argument marked (Z); like IsShippingRequired, no temporary reference is
				// created.
				const string __id = "setCvc2Support.(Z)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (cvc2Support);
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='setExtensionPoint' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
			[Register ("setExtensionPoint", "(Ljava/util/Map;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder SetExtensionPoint (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? extensionPoint)
			{
				// The map parameter uses the same create, call and delete shape as the list
				// setter.
				const string __id = "setExtensionPoint.(Ljava/util/Map;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				// Copies the managed dictionary into a new Java map local reference owned by this
				// method.
				IntPtr native_extensionPoint = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (extensionPoint);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_extensionPoint);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Releases the temporary map reference after the call, including when an
					// exception is thrown.
					JNIEnv.DeleteLocalRef (native_extensionPoint);
				}
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='setMerchantLocale' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setMerchantLocale", "(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder SetMerchantLocale (string? merchantLocale)
			{
				// Same string setter shape, for setMerchantLocale.
				const string __id = "setMerchantLocale.(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				// Temporary Java string for the locale, released in the finally block below.
				IntPtr native_merchantLocale = JNIEnv.NewString (merchantLocale);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_merchantLocale);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_merchantLocale);
				}
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='setMerchantName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setMerchantName", "(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder SetMerchantName (string? merchantName)
			{
				// Same string setter shape, for setMerchantName.
				const string __id = "setMerchantName.(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				// Temporary Java string for the merchant name, released in the finally block
				// below.
				IntPtr native_merchantName = JNIEnv.NewString (merchantName);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_merchantName);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_merchantName);
				}
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='setMerchantUserId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setMerchantUserId", "(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder SetMerchantUserId (string? merchantUserId)
			{
				// Same string setter shape, for setMerchantUserId.
				const string __id = "setMerchantUserId.(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				// Temporary Java string for the user id, released in the finally block below.
				IntPtr native_merchantUserId = JNIEnv.NewString (merchantUserId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_merchantUserId);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_merchantUserId);
				}
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='setShippingProfileId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setShippingProfileId", "(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder SetShippingProfileId (string? shippingProfileId)
			{
				// Same string setter shape, for setShippingProfileId.
				const string __id = "setShippingProfileId.(Ljava/lang/String;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				// Temporary Java string for the shipping profile id, released in the finally block
				// below.
				IntPtr native_shippingProfileId = JNIEnv.NewString (shippingProfileId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_shippingProfileId);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_shippingProfileId);
				}
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='setSuppress3Ds' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setSuppress3Ds", "(Z)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder SetSuppress3Ds (bool suppress3Ds)
			{
				// Boolean setter for setSuppress3Ds; the value goes straight into the argument
				// slot.
				const string __id = "setSuppress3Ds.(Z)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (suppress3Ds);
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='setTokenization' and count(parameter)=1 and parameter[1][@type='com.mastercard.mp.checkout.Tokenization']]"
			[Register ("setTokenization", "(Lcom/mastercard/mp/checkout/Tokenization;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder SetTokenization (global::Com.Mastercard.MP.Checkout.Tokenization tokenization)
			{
				// Object setter like SetAmount: the peer's existing handle is passed and no
				// cleanup is needed.
				const string __id = "setTokenization.(Lcom/mastercard/mp/checkout/Tokenization;)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null tokenization becomes IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue ((tokenization == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tokenization).Handle);
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			// Metadata.xml XPath method reference: path="/package[@name='com.mastercard.mp.checkout']/class[@name='MasterpassCheckoutRequest.Builder']/method[@name='setValidityPeriodMinutes' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setValidityPeriodMinutes", "(I)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;", "")]
			public unsafe global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder SetValidityPeriodMinutes (int validityPeriodMinutes)
			{
				// Int parameter marked (I) in the signature; for example 30 is passed unchanged as
				// a Java int.
				const string __id = "setValidityPeriodMinutes.(I)Lcom/mastercard/mp/checkout/MasterpassCheckoutRequest$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A primitive int needs no JNI reference, so there is no try/finally here.
				__args [0] = new JniArgumentValue (validityPeriodMinutes);
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.MP.Checkout.MasterpassCheckoutRequest.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef)!;
			}

		}
	}
}
