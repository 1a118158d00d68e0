/*
 * Wraps a Java checkout-request object and its nested Java builder so that managed code can set
 * and read the request's fields across JNI. Each wrapper holds a JNI handle and resolves Java
 * methods through its own static peer-member table, keyed by "name.signature" strings. Data flows
 * through the builder: each setter converts its managed argument to a JNI value, calls the Java
 * method and wraps the builder that comes back. Build then returns a CheckoutRequest, whose
 * getters call into Java on every read and convert the results to managed values. Builder also
 * keeps a cached delegate and a static entry point per setter, so Java can reach a managed
 * subclass that overrides a setter.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace Com.Mastercard.Commerce
{
    /// <summary>
    /// The attribute ties this type to the Java class name, and DoNotGenerateAcw means no Java-side
    /// wrapper class is built for it. Because the class is sealed and its only constructor is
    /// internal, it can only wrap Java instances that already exist, such as the one Builder.Build
    /// returns.
    /// </summary>
    [global::Android.Runtime.Register ("com/mastercard/commerce/CheckoutRequest", DoNotGenerateAcw=true)]
    public sealed unsafe class CheckoutRequest : global::Java.Lang.Object
    {
        /// <summary>
        /// Raw handle of the Java class reference held by the static peer-member table, so it stays
        /// valid for as long as that table exists.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
        /// <summary>
        /// Returned to the base Java.Lang.Object so its member lookups use this class's table
        /// rather than the base class's.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }
        /// <summary>
        /// ThresholdClass and ThresholdType mark where this wrapper sits in the Java hierarchy; the
        /// invoke helpers compare an instance's runtime type against ThresholdType when choosing
        /// how to call Java.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java reference that already exists; transfer says whether the wrapper takes over
        /// that reference or leaves it with the caller. GetObject uses this constructor when a Java
        /// call returns a CheckoutRequest.
        /// </summary>
        internal CheckoutRequest(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
        /// <summary>
        /// Resolves and caches Java method IDs from the id strings used below. The class name here
        /// must match the Register attribute exactly, or lookups fail the first time a member is
        /// used.
        /// </summary>
        internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/mastercard/commerce/CheckoutRequest", typeof (CheckoutRequest));

        /// <summary>
        /// Java's signature ()D returns a primitive double, so no JNI reference is created and
        /// nothing has to be released.
        /// </summary>
        public double Amount {
            [global::Android.Runtime.Register ("getAmount", "()D", "GetGetAmountHandler")]
            get {
                // The id is the Java name plus its JNI signature; the table resolves it once and
                // reuses the cached method ID on later reads.
                const string __id = "getAmount.()D";
                // An ordinary virtual Java call; the class is sealed, so there is no managed
                // override that would need to be bypassed.
                return _members.InstanceMethods.InvokeAbstractDoubleMethod(__id, this, null);
            }
        }

        public string CallbackUrl {
            [global::Android.Runtime.Register ("getCallbackUrl", "()Ljava/lang/String;", "GetGetCallbackUrlHandler")]
            get {
                const string __id = "getCallbackUrl.()Ljava/lang/String;";
                // Java returns a local reference to a java.lang.String. GetString copies it into a
                // managed string and, because of TransferLocalRef, deletes the local reference, so
                // repeated reads don't fill the JNI local-reference table. A zero handle gives
                // back null.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public string CartId {
            [global::Android.Runtime.Register ("getCartId", "()Ljava/lang/String;", "GetGetCartIdHandler")]
            get {
                const string __id = "getCartId.()Ljava/lang/String;";
                // Same conversion as CallbackUrl: the string is copied to managed memory and the
                // Java local reference is dropped straight after.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public ICollection<global::Com.Mastercard.Commerce.CryptoOptions> CryptoOptions {
            [global::Android.Runtime.Register ("getCryptoOptions", "()Ljava/util/Set;", "GetGetCryptoOptionsHandler")]
            get {
                const string __id = "getCryptoOptions.()Ljava/util/Set;";
                // JavaSet wraps the returned java.util.Set reference as an ICollection of
                // CryptoOptions and takes ownership of that local reference through
                // TransferLocalRef.
                return global::Android.Runtime.JavaSet<global::Com.Mastercard.Commerce.CryptoOptions>.FromJniHandle (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public string Currency {
            [global::Android.Runtime.Register ("getCurrency", "()Ljava/lang/String;", "GetGetCurrencyHandler")]
            get {
                const string __id = "getCurrency.()Ljava/lang/String;";
                // Nothing is cached on the managed side, so two reads of Currency make two JNI
                // calls and return whatever Java holds at each moment.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Java's signature ()Z is a primitive boolean, so the result is always true or false.
        /// IsCvc2Support and IsSuppress3Ds instead return a boxed Boolean that can be null.
        /// </summary>
        public bool IsSuppressShippingAddress {
            [global::Android.Runtime.Register ("isSuppressShippingAddress", "()Z", "GetIsSuppressShippingAddressHandler")]
            get {
                const string __id = "isSuppressShippingAddress.()Z";
                return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
            }
        }

        public string ShippingLocationProfile {
            [global::Android.Runtime.Register ("getShippingLocationProfile", "()Ljava/lang/String;", "GetGetShippingLocationProfileHandler")]
            get {
                const string __id = "getShippingLocationProfile.()Ljava/lang/String;";
                // The local string reference is released once it has been copied, just as in the
                // other string getters.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public string UnpredictableNumber {
            [global::Android.Runtime.Register ("getUnpredictableNumber", "()Ljava/lang/String;", "GetGetUnpredictableNumberHandler")]
            get {
                const string __id = "getUnpredictableNumber.()Ljava/lang/String;";
                // Returned as text exactly as Java holds it; no numeric parsing happens here.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The boxed java.lang.Integer keeps Java's null. A null from Java arrives as a null
        /// managed reference rather than zero, so callers should check for null before reading
        /// IntValue().
        /// </summary>
        public global::Java.Lang.Integer ValidityPeriodMinutes {
            [global::Android.Runtime.Register ("getValidityPeriodMinutes", "()Ljava/lang/Integer;", "GetGetValidityPeriodMinutesHandler")]
            get {
                const string __id = "getValidityPeriodMinutes.()Ljava/lang/Integer;";
                // GetObject wraps the returned local reference and takes ownership of it; a zero
                // handle yields null.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest']/method[@name='isCvc2Support' and count(parameter)=0]"
        [global::Android.Runtime.Register ("isCvc2Support", "()Ljava/lang/Boolean;", "")]
        public unsafe global::Java.Lang.Boolean IsCvc2Support ()
        {
            // Exposed as a method rather than a property, and its Register entry has no connector,
            // so no managed override path exists; every call goes straight to Java.
            const string __id = "isCvc2Support.()Ljava/lang/Boolean;";
            // The boxed java.lang.Boolean has three states: true, false or null. Check for null
            // before calling BooleanValue().
            return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean>(_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest']/method[@name='isSuppress3Ds' and count(parameter)=0]"
        [global::Android.Runtime.Register ("isSuppress3Ds", "()Ljava/lang/Boolean;", "")]
        public unsafe global::Java.Lang.Boolean IsSuppress3Ds ()
        {
            // The getter's Java name is isSuppress3Ds, while the builder's setter is suppress3ds.
            // Each id string must keep its exact spelling, because the lookup is case-sensitive.
            const string __id = "isSuppress3Ds.()Ljava/lang/Boolean;";
            // Same three-state conversion as IsCvc2Support; a zero handle from Java becomes null.
            return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean>(_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }
        
        /// <summary>
        /// Unlike CheckoutRequest, Builder is not sealed and its setters are virtual, each
        /// registered with a connector name. A managed subclass can therefore override a setter,
        /// and Java calls on such an instance reach the override through the matching n_ entry
        /// point.
        /// </summary>
        [global::Android.Runtime.Register ("com/mastercard/commerce/CheckoutRequest$Builder", DoNotGenerateAcw=true)]
        public class Builder : global::Java.Lang.Object
        {
            /// <summary>
            /// Handle of the Java builder class, taken from Builder's own peer-member table rather
            /// than the outer class's.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }
            /// <summary>
            /// Gives the base class Builder's table, so generic lookups resolve against the Java
            /// builder class.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }
            /// <summary>
            /// The invoke helpers compare against this threshold. An exact Builder gets a virtual
            /// Java call, while a managed subclass calling base gets a non-virtual call to the Java
            /// implementation.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }
            /// <summary>
            /// ThresholdType is the managed type that the runtime-type check in the invoke helpers
            /// compares against.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Used when Java hands back a builder reference, for example from a setter's return
            /// value, so that no new Java object is created.
            /// </summary>
            protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
            /// <summary>
            /// The nested class name uses the "$" form from the JNI signature, and must match the
            /// Register attribute on Builder.
            /// </summary>
            internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/mastercard/commerce/CheckoutRequest$Builder", typeof (CheckoutRequest.Builder));

            // Metadata.xml XPath constructor reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest.Builder']/constructor[@name='CheckoutRequest.Builder' and count(parameter)=0]"
            [global::Android.Runtime.Register (".ctor", "()V", "")]
            public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // If a handle is already set, for example because the Java side created the object
                // and activated this managed peer, the body stops so that no second Java instance
                // is made.
                if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                    return;

                // StartCreateInstance receives the runtime type: for Builder itself it allocates
                // the Java builder class, and for a managed subclass it allocates that subclass's
                // Java counterpart. That is what lets Java reach overridden setters.
                global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
                // SetHandle makes this object own the new reference and registers it as the peer
                // before the Java constructor runs, so any callback made during construction finds
                // this instance.
                SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs the Java no-argument constructor "()V" on the object allocated above; it
                // has to come after SetHandle.
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            }

            /// <summary>
            /// Cached delegate handed to JNI. It lives in a static field so it isn't collected
            /// while Java may still call through it.
            /// </summary>
            static Delegate cb_amount_D;
#pragma warning disable 0169
            /// <summary>
            /// Found by its name in Amount's Register attribute when native methods are registered
            /// for a managed subclass. Nothing calls it directly, which is why the unused-member
            /// warning is silenced around it.
            /// </summary>
            static Delegate GetAmount_DHandler ()
            {
                // The delegate is created on the first request and reused afterwards.
                // JNINativeWrapper wraps n_Amount_D with the runtime's exception handling for
                // calls that come in from Java.
                if (cb_amount_D == null)
                    cb_amount_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_Amount_D);
                return cb_amount_D;
            }

            /// <summary>
            /// Entry point for Java calls. jnienv and native__this are the JNI environment and the
            /// receiving Java object, and amount arrives as a primitive double with nothing to
            /// convert.
            /// </summary>
            static IntPtr n_Amount_D (IntPtr jnienv, IntPtr native__this, double amount)
            {
                // DoNotTransfer, because the receiver reference belongs to the Java caller's
                // frame; GetObject finds the managed peer that is already registered for that
                // handle.
                global::Com.Mastercard.Commerce.CheckoutRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Calls the virtual Amount, so a subclass override runs. The result goes back to
                // Java as a new local reference, which JNI frees when the native frame returns.
                return JNIEnv.ToLocalJniHandle (__this.Amount (amount));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest.Builder']/method[@name='amount' and count(parameter)=1 and parameter[1][@type='double']]"
            [global::Android.Runtime.Register ("amount", "(D)Lcom/mastercard/commerce/CheckoutRequest$Builder;", "GetAmount_DHandler")]
            public virtual unsafe global::Com.Mastercard.Commerce.CheckoutRequest.Builder Amount (double amount)
            {
                // Id of the Java setter that takes a double and returns the builder.
                const string __id = "amount.(D)Lcom/mastercard/commerce/CheckoutRequest$Builder;";
                // One argument slot on the stack, freed when the method returns; a primitive needs
                // no reference cleanup.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (amount);
                // For a managed subclass that calls base.Amount, the threshold check makes a
                // non-virtual Java call, which keeps it from looping back into the override
                // through n_Amount_D. The builder reference Java returns is owned by its wrapper;
                // if Java returns the same object, GetObject maps it to the existing peer.
                return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Delegate cache for Build's Java entry point, following the same pattern as the other
            /// setters.
            /// </summary>
            static Delegate cb_build;
#pragma warning disable 0169
            /// <summary>
            /// Looked up by the connector name on Build when Java-side overrides are registered.
            /// </summary>
            static Delegate GetBuildHandler ()
            {
                if (cb_build == null)
                    cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
                return cb_build;
            }

            /// <summary>
            /// Takes only the receiver, because Java's build() has no parameters.
            /// </summary>
            static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Mastercard.Commerce.CheckoutRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // The CheckoutRequest from the managed Build, which may be an override, is turned
                // into a new local reference for Java.
                return JNIEnv.ToLocalJniHandle (__this.Build ());
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest.Builder']/method[@name='build' and count(parameter)=0]"
            [global::Android.Runtime.Register ("build", "()Lcom/mastercard/commerce/CheckoutRequest;", "GetBuildHandler")]
            public virtual unsafe global::Com.Mastercard.Commerce.CheckoutRequest Build ()
            {
                // Java's build() turns the values set so far into a CheckoutRequest; any checks on
                // those values happen on the Java side.
                const string __id = "build.()Lcom/mastercard/commerce/CheckoutRequest;";
                // The returned reference is wrapped through CheckoutRequest's internal handle
                // constructor, and its local reference becomes owned by that wrapper.
                return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Delegate cache for the callbackUrl entry point.
            /// </summary>
            static Delegate cb_callbackUrl_Ljava_lang_String_;
#pragma warning disable 0169
            /// <summary>
            /// Handler name referenced by CallbackUrl's Register attribute.
            /// </summary>
            static Delegate GetCallbackUrl_Ljava_lang_String_Handler ()
            {
                if (cb_callbackUrl_Ljava_lang_String_ == null)
                    cb_callbackUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CallbackUrl_Ljava_lang_String_);
                return cb_callbackUrl_Ljava_lang_String_;
            }

            /// <summary>
            /// Java passes the URL as a string reference that still belongs to the caller.
            /// </summary>
            static IntPtr n_CallbackUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_callbackUrl)
            {
                global::Com.Mastercard.Commerce.CheckoutRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // DoNotTransfer copies the Java string into a managed string without deleting the
                // caller's reference.
                string callbackUrl = JNIEnv.GetString (native_callbackUrl, JniHandleOwnership.DoNotTransfer);
                // The managed CallbackUrl may be an override; its returned builder is sent back as
                // a new local reference.
                return JNIEnv.ToLocalJniHandle (__this.CallbackUrl (callbackUrl));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest.Builder']/method[@name='callbackUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [global::Android.Runtime.Register ("callbackUrl", "(Ljava/lang/String;)Lcom/mastercard/commerce/CheckoutRequest$Builder;", "GetCallbackUrl_Ljava_lang_String_Handler")]
            public virtual unsafe global::Com.Mastercard.Commerce.CheckoutRequest.Builder CallbackUrl (string callbackUrl)
            {
                // NewString creates a Java string as a local reference that this method owns until
                // the finally block.
                IntPtr native_callbackUrl = JNIEnv.NewString (callbackUrl);
                // The try/finally releases that reference even if the Java call throws and the
                // exception surfaces here.
                try {
                    const string __id = "callbackUrl.(Ljava/lang/String;)Lcom/mastercard/commerce/CheckoutRequest$Builder;";
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_callbackUrl);
                    // Keeping the result in __rm leaves the string reference alive until the call
                    // has fully returned.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                            // Deleting this local reference doesn't touch any reference the Java
                            // builder keeps to the same string.
                            JNIEnv.DeleteLocalRef (native_callbackUrl);
                }
            }

            /// <summary>
            /// Delegate cache for the cartId entry point.
            /// </summary>
            static Delegate cb_cartId_Ljava_lang_String_;
#pragma warning disable 0169
            /// <summary>
            /// Handler name referenced by CartId's Register attribute.
            /// </summary>
            static Delegate GetCartId_Ljava_lang_String_Handler ()
            {
                if (cb_cartId_Ljava_lang_String_ == null)
                    cb_cartId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CartId_Ljava_lang_String_);
                return cb_cartId_Ljava_lang_String_;
            }

            /// <summary>
            /// Same shape as the CallbackUrl entry point: receiver and string argument stay owned
            /// by Java.
            /// </summary>
            static IntPtr n_CartId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cartId)
            {
                global::Com.Mastercard.Commerce.CheckoutRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // The cart id is copied out of the Java string; the caller's reference is left in
                // place.
                string cartId = JNIEnv.GetString (native_cartId, JniHandleOwnership.DoNotTransfer);
                // The override's result goes back to Java as a fresh local reference.
                return JNIEnv.ToLocalJniHandle (__this.CartId (cartId));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest.Builder']/method[@name='cartId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [global::Android.Runtime.Register ("cartId", "(Ljava/lang/String;)Lcom/mastercard/commerce/CheckoutRequest$Builder;", "GetCartId_Ljava_lang_String_Handler")]
            public virtual unsafe global::Com.Mastercard.Commerce.CheckoutRequest.Builder CartId (string cartId)
            {
                // Creates the Java string for the cart id; it is released in the finally block
                // below.
                IntPtr native_cartId = JNIEnv.NewString (cartId);
                try {
                    const string __id = "cartId.(Ljava/lang/String;)Lcom/mastercard/commerce/CheckoutRequest$Builder;";
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_cartId);
                    // On a managed subclass calling base, this goes non-virtually to Java rather
                    // than back into the override.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                            // Releases the string reference whether the call returned or threw.
                            JNIEnv.DeleteLocalRef (native_cartId);
                }
            }

            /// <summary>
            /// Delegate cache for the cryptoOptions entry point.
            /// </summary>
            static Delegate cb_cryptoOptions_Ljava_util_Set_;
#pragma warning disable 0169
            /// <summary>
            /// Handler name referenced by CryptoOptions' Register attribute.
            /// </summary>
            static Delegate GetCryptoOptions_Ljava_util_Set_Handler ()
            {
                if (cb_cryptoOptions_Ljava_util_Set_ == null)
                    cb_cryptoOptions_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CryptoOptions_Ljava_util_Set_);
                return cb_cryptoOptions_Ljava_util_Set_;
            }

            /// <summary>
            /// Java passes a java.util.Set reference owned by the caller.
            /// </summary>
            static IntPtr n_CryptoOptions_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cryptoOptions)
            {
                global::Com.Mastercard.Commerce.CheckoutRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // JavaSet wraps the incoming Set as an ICollection without taking ownership, so
                // the caller's reference is not deleted.
                global::System.Collections.Generic.ICollection<global::Com.Mastercard.Commerce.CryptoOptions> cryptoOptions = global::Android.Runtime.JavaSet<global::Com.Mastercard.Commerce.CryptoOptions>.FromJniHandle (native_cryptoOptions, JniHandleOwnership.DoNotTransfer);
                // The builder returned by the managed method is handed to Java as a new local
                // reference.
                return JNIEnv.ToLocalJniHandle (__this.CryptoOptions (cryptoOptions));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest.Builder']/method[@name='cryptoOptions' and count(parameter)=1 and parameter[1][@type='java.util.Set']]"
            [global::Android.Runtime.Register ("cryptoOptions", "(Ljava/util/Set;)Lcom/mastercard/commerce/CheckoutRequest$Builder;", "GetCryptoOptions_Ljava_util_Set_Handler")]
            public virtual unsafe global::Com.Mastercard.Commerce.CheckoutRequest.Builder CryptoOptions (ICollection<global::Com.Mastercard.Commerce.CryptoOptions> cryptoOptions)
            {
                // ToLocalJniHandle turns the managed collection into a Java Set reference, a local
                // reference this method owns and releases in the finally block.
                IntPtr native_cryptoOptions = global::Android.Runtime.JavaSet<global::Com.Mastercard.Commerce.CryptoOptions>.ToLocalJniHandle (cryptoOptions);
                try {
                    const string __id = "cryptoOptions.(Ljava/util/Set;)Lcom/mastercard/commerce/CheckoutRequest$Builder;";
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_cryptoOptions);
                    // The Set reference is passed as the single argument, and the builder Java
                    // returns is wrapped below.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                            // Drops the local Set reference after the call, even when the call
                            // throws.
                            JNIEnv.DeleteLocalRef (native_cryptoOptions);
                }
            }

            /// <summary>
            /// Delegate cache for the currency entry point.
            /// </summary>
            static Delegate cb_currency_Ljava_lang_String_;
#pragma warning disable 0169
            /// <summary>
            /// Handler name referenced by Currency's Register attribute.
            /// </summary>
            static Delegate GetCurrency_Ljava_lang_String_Handler ()
            {
                if (cb_currency_Ljava_lang_String_ == null)
                    cb_currency_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Currency_Ljava_lang_String_);
                return cb_currency_Ljava_lang_String_;
            }

            /// <summary>
            /// Receives the currency string from Java as a reference owned by the caller.
            /// </summary>
            static IntPtr n_Currency_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_currency)
            {
                global::Com.Mastercard.Commerce.CheckoutRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Copies the currency text without releasing the Java caller's reference.
                string currency = JNIEnv.GetString (native_currency, JniHandleOwnership.DoNotTransfer);
                // The override's returned builder goes back to Java as a local reference.
                return JNIEnv.ToLocalJniHandle (__this.Currency (currency));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest.Builder']/method[@name='currency' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [global::Android.Runtime.Register ("currency", "(Ljava/lang/String;)Lcom/mastercard/commerce/CheckoutRequest$Builder;", "GetCurrency_Ljava_lang_String_Handler")]
            public virtual unsafe global::Com.Mastercard.Commerce.CheckoutRequest.Builder Currency (string currency)
            {
                // The currency is passed to Java as text; no format check is made on the managed
                // side.
                IntPtr native_currency = JNIEnv.NewString (currency);
                try {
                    const string __id = "currency.(Ljava/lang/String;)Lcom/mastercard/commerce/CheckoutRequest$Builder;";
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_currency);
                    // The result is kept in __rm so the string is released only after Java has
                    // returned.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                            // Releases the currency string's local reference.
                            JNIEnv.DeleteLocalRef (native_currency);
                }
            }

            /// <summary>
            /// Delegate cache for the cvc2Support entry point.
            /// </summary>
            static Delegate cb_cvc2Support_Ljava_lang_Boolean_;
#pragma warning disable 0169
            /// <summary>
            /// Handler name referenced by Cvc2Support's Register attribute.
            /// </summary>
            static Delegate GetCvc2Support_Ljava_lang_Boolean_Handler ()
            {
                if (cb_cvc2Support_Ljava_lang_Boolean_ == null)
                    cb_cvc2Support_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Cvc2Support_Ljava_lang_Boolean_);
                return cb_cvc2Support_Ljava_lang_Boolean_;
            }

            /// <summary>
            /// The flag arrives as a java.lang.Boolean reference, which can be zero when Java
            /// passes null.
            /// </summary>
            static IntPtr n_Cvc2Support_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cvc2Support)
            {
                global::Com.Mastercard.Commerce.CheckoutRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Wraps the boxed Boolean without taking ownership; a zero handle becomes a null
                // managed reference.
                global::Java.Lang.Boolean cvc2Support = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean>(native_cvc2Support, JniHandleOwnership.DoNotTransfer);
                // Passes the possibly null flag to the managed Cvc2Support and returns its builder
                // to Java.
                return JNIEnv.ToLocalJniHandle (__this.Cvc2Support (cvc2Support));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest.Builder']/method[@name='cvc2Support' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
            [global::Android.Runtime.Register ("cvc2Support", "(Ljava/lang/Boolean;)Lcom/mastercard/commerce/CheckoutRequest$Builder;", "GetCvc2Support_Ljava_lang_Boolean_Handler")]
            public virtual unsafe global::Com.Mastercard.Commerce.CheckoutRequest.Builder Cvc2Support (global::Java.Lang.Boolean cvc2Support)
            {
                // Id for the setter that takes a boxed Boolean.
                const string __id = "cvc2Support.(Ljava/lang/Boolean;)Lcom/mastercard/commerce/CheckoutRequest$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Null becomes a zero handle, so Java receives null. Otherwise the existing
                // object's handle is passed as is; for example Java.Lang.Boolean.True passes that
                // object's handle. No new reference is created, which is why there is no
                // try/finally here.
                __args [0] = new JniArgumentValue (cvc2Support == null ? IntPtr.Zero : ((global::Java.Lang.Object) cvc2Support).Handle);
                // The builder Java returns is wrapped with ownership of its local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Delegate cache for the shippingLocationProfile entry point.
            /// </summary>
            static Delegate cb_shippingLocationProfile_Ljava_lang_String_;
#pragma warning disable 0169
            /// <summary>
            /// Handler name referenced by ShippingLocationProfile's Register attribute.
            /// </summary>
            static Delegate GetShippingLocationProfile_Ljava_lang_String_Handler ()
            {
                if (cb_shippingLocationProfile_Ljava_lang_String_ == null)
                    cb_shippingLocationProfile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ShippingLocationProfile_Ljava_lang_String_);
                return cb_shippingLocationProfile_Ljava_lang_String_;
            }

            /// <summary>
            /// Receives the profile string from Java as a reference owned by the caller.
            /// </summary>
            static IntPtr n_ShippingLocationProfile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_shippingLocationProfile)
            {
                global::Com.Mastercard.Commerce.CheckoutRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Copies the profile text and leaves the Java reference with the caller.
                string shippingLocationProfile = JNIEnv.GetString (native_shippingLocationProfile, JniHandleOwnership.DoNotTransfer);
                // The override's result goes back to Java as a local reference.
                return JNIEnv.ToLocalJniHandle (__this.ShippingLocationProfile (shippingLocationProfile));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest.Builder']/method[@name='shippingLocationProfile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [global::Android.Runtime.Register ("shippingLocationProfile", "(Ljava/lang/String;)Lcom/mastercard/commerce/CheckoutRequest$Builder;", "GetShippingLocationProfile_Ljava_lang_String_Handler")]
            public virtual unsafe global::Com.Mastercard.Commerce.CheckoutRequest.Builder ShippingLocationProfile (string shippingLocationProfile)
            {
                // Creates a Java string for the profile, owned here until the finally block.
                IntPtr native_shippingLocationProfile = JNIEnv.NewString (shippingLocationProfile);
                try {
                    const string __id = "shippingLocationProfile.(Ljava/lang/String;)Lcom/mastercard/commerce/CheckoutRequest$Builder;";
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_shippingLocationProfile);
                    // Calls the Java setter; with a managed subclass calling base this is a
                    // non-virtual call.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                            // Releases the profile string's local reference.
                            JNIEnv.DeleteLocalRef (native_shippingLocationProfile);
                }
            }

            /// <summary>
            /// Delegate cache for the suppress3ds entry point.
            /// </summary>
            static Delegate cb_suppress3ds_Ljava_lang_Boolean_;
#pragma warning disable 0169
            /// <summary>
            /// Handler name referenced by Suppress3ds' Register attribute, whose Java method name
            /// is all lowercase.
            /// </summary>
            static Delegate GetSuppress3ds_Ljava_lang_Boolean_Handler ()
            {
                if (cb_suppress3ds_Ljava_lang_Boolean_ == null)
                    cb_suppress3ds_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Suppress3ds_Ljava_lang_Boolean_);
                return cb_suppress3ds_Ljava_lang_Boolean_;
            }

            /// <summary>
            /// The flag arrives as a boxed Boolean reference, which may be zero.
            /// </summary>
            static IntPtr n_Suppress3ds_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_suppress3Ds)
            {
                global::Com.Mastercard.Commerce.CheckoutRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Wraps the flag without ownership; a zero handle gives null.
                global::Java.Lang.Boolean suppress3Ds = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean>(native_suppress3Ds, JniHandleOwnership.DoNotTransfer);
                // Calls the possibly overridden Suppress3ds and returns its builder to Java.
                return JNIEnv.ToLocalJniHandle (__this.Suppress3ds (suppress3Ds));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest.Builder']/method[@name='suppress3ds' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
            [global::Android.Runtime.Register ("suppress3ds", "(Ljava/lang/Boolean;)Lcom/mastercard/commerce/CheckoutRequest$Builder;", "GetSuppress3ds_Ljava_lang_Boolean_Handler")]
            public virtual unsafe global::Com.Mastercard.Commerce.CheckoutRequest.Builder Suppress3ds (global::Java.Lang.Boolean suppress3Ds)
            {
                // The Java name suppress3ds differs in case from the getter isSuppress3Ds, and the
                // id has to use the setter's exact spelling.
                const string __id = "suppress3ds.(Ljava/lang/Boolean;)Lcom/mastercard/commerce/CheckoutRequest$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Null maps to a zero handle, which Java receives as null; otherwise the object's
                // own handle is passed without creating a new reference.
                __args [0] = new JniArgumentValue (suppress3Ds == null ? IntPtr.Zero : ((global::Java.Lang.Object) suppress3Ds).Handle);
                // Wraps the returned builder and takes ownership of its local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Delegate cache for the suppressShippingAddress entry point.
            /// </summary>
            static Delegate cb_suppressShippingAddress_Z;
#pragma warning disable 0169
            /// <summary>
            /// Handler name referenced by SuppressShippingAddress' Register attribute.
            /// </summary>
            static Delegate GetSuppressShippingAddress_ZHandler ()
            {
                if (cb_suppressShippingAddress_Z == null)
                    cb_suppressShippingAddress_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SuppressShippingAddress_Z);
                return cb_suppressShippingAddress_Z;
            }

            /// <summary>
            /// The flag arrives as a primitive boolean, so there is no reference to look up or
            /// release.
            /// </summary>
            static IntPtr n_SuppressShippingAddress_Z (IntPtr jnienv, IntPtr native__this, bool suppressShippingAddress)
            {
                global::Com.Mastercard.Commerce.CheckoutRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Calls the possibly overridden setter and returns its builder to Java.
                return JNIEnv.ToLocalJniHandle (__this.SuppressShippingAddress (suppressShippingAddress));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest.Builder']/method[@name='suppressShippingAddress' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [global::Android.Runtime.Register ("suppressShippingAddress", "(Z)Lcom/mastercard/commerce/CheckoutRequest$Builder;", "GetSuppressShippingAddress_ZHandler")]
            public virtual unsafe global::Com.Mastercard.Commerce.CheckoutRequest.Builder SuppressShippingAddress (bool suppressShippingAddress)
            {
                // Signature (Z) takes a primitive boolean, so unlike the boxed setters null can't
                // be passed.
                const string __id = "suppressShippingAddress.(Z)Lcom/mastercard/commerce/CheckoutRequest$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The bool is stored directly as a jboolean argument.
                __args [0] = new JniArgumentValue (suppressShippingAddress);
                // Wraps the builder Java returns, taking ownership of its local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Delegate cache for the unpredictableNumber entry point.
            /// </summary>
            static Delegate cb_unpredictableNumber_Ljava_lang_String_;
#pragma warning disable 0169
            /// <summary>
            /// Handler name referenced by UnpredictableNumber's Register attribute.
            /// </summary>
            static Delegate GetUnpredictableNumber_Ljava_lang_String_Handler ()
            {
                if (cb_unpredictableNumber_Ljava_lang_String_ == null)
                    cb_unpredictableNumber_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_UnpredictableNumber_Ljava_lang_String_);
                return cb_unpredictableNumber_Ljava_lang_String_;
            }

            /// <summary>
            /// Receives the value as a Java string, not as a number.
            /// </summary>
            static IntPtr n_UnpredictableNumber_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_unpredictableNumber)
            {
                global::Com.Mastercard.Commerce.CheckoutRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Copies the text without releasing the caller's reference.
                string unpredictableNumber = JNIEnv.GetString (native_unpredictableNumber, JniHandleOwnership.DoNotTransfer);
                // The override's builder goes back to Java as a local reference.
                return JNIEnv.ToLocalJniHandle (__this.UnpredictableNumber (unpredictableNumber));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest.Builder']/method[@name='unpredictableNumber' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [global::Android.Runtime.Register ("unpredictableNumber", "(Ljava/lang/String;)Lcom/mastercard/commerce/CheckoutRequest$Builder;", "GetUnpredictableNumber_Ljava_lang_String_Handler")]
            public virtual unsafe global::Com.Mastercard.Commerce.CheckoutRequest.Builder UnpredictableNumber (string unpredictableNumber)
            {
                // Creates a Java string for the value, released in the finally block.
                IntPtr native_unpredictableNumber = JNIEnv.NewString (unpredictableNumber);
                try {
                    const string __id = "unpredictableNumber.(Ljava/lang/String;)Lcom/mastercard/commerce/CheckoutRequest$Builder;";
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_unpredictableNumber);
                    // Calls the Java setter and keeps the returned reference in __rm for wrapping.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                            // Releases the string's local reference whether or not the call threw.
                            JNIEnv.DeleteLocalRef (native_unpredictableNumber);
                }
            }

            /// <summary>
            /// Delegate cache for the validityPeriodMinutes entry point.
            /// </summary>
            static Delegate cb_validityPeriodMinutes_Ljava_lang_Integer_;
#pragma warning disable 0169
            /// <summary>
            /// Handler name referenced by ValidityPeriodMinutes' Register attribute.
            /// </summary>
            static Delegate GetValidityPeriodMinutes_Ljava_lang_Integer_Handler ()
            {
                if (cb_validityPeriodMinutes_Ljava_lang_Integer_ == null)
                    cb_validityPeriodMinutes_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ValidityPeriodMinutes_Ljava_lang_Integer_);
                return cb_validityPeriodMinutes_Ljava_lang_Integer_;
            }

            /// <summary>
            /// The minutes arrive as a java.lang.Integer reference, which may be zero.
            /// </summary>
            static IntPtr n_ValidityPeriodMinutes_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_validityPeriodMinutes)
            {
                global::Com.Mastercard.Commerce.CheckoutRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Wraps the boxed Integer without ownership; a zero handle becomes null.
                global::Java.Lang.Integer validityPeriodMinutes = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(native_validityPeriodMinutes, JniHandleOwnership.DoNotTransfer);
                // Passes the possibly null value to the managed setter and returns its builder to
                // Java.
                return JNIEnv.ToLocalJniHandle (__this.ValidityPeriodMinutes (validityPeriodMinutes));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.mastercard.commerce']/class[@name='CheckoutRequest.Builder']/method[@name='validityPeriodMinutes' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
            [global::Android.Runtime.Register ("validityPeriodMinutes", "(Ljava/lang/Integer;)Lcom/mastercard/commerce/CheckoutRequest$Builder;", "GetValidityPeriodMinutes_Ljava_lang_Integer_Handler")]
            public virtual unsafe global::Com.Mastercard.Commerce.CheckoutRequest.Builder ValidityPeriodMinutes (global::Java.Lang.Integer validityPeriodMinutes)
            {
                // Id for the setter taking a boxed Integer, which lets Java receive null instead
                // of a number.
                const string __id = "validityPeriodMinutes.(Ljava/lang/Integer;)Lcom/mastercard/commerce/CheckoutRequest$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // For example, new Java.Lang.Integer(15) passes that object's handle, while null
                // passes a zero handle that Java receives as null. No new reference is created, so
                // nothing is released afterwards.
                __args [0] = new JniArgumentValue (validityPeriodMinutes == null ? IntPtr.Zero : ((global::Java.Lang.Object) validityPeriodMinutes).Handle);
                // Wraps the returned builder and takes ownership of its local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CheckoutRequest.Builder>(_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }

        }
        
    }
}
