/*
 * Exposes the account id, key string and server set of a Java AccessKey object to managed code
 * through JNI. Each property getter looks up the Java getter by its name-and-signature id in the
 * shared _members table and invokes it on this object's Java peer. The static n_ methods run the
 * other way: Java calls them with a native handle, they find the managed peer and read the
 * property, turning strings into new Java strings. The Get...Handler methods create the delegates
 * wrapping those n_ methods and cache them, and each Register attribute names its handler.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Boldchat.Visitor.Api
{
    [global::Android.Runtime.Register ("com/boldchat/visitor/api/AccessKey", DoNotGenerateAcw=true)]
    public class AccessKey : global::Java.Lang.Object
    {

        /// <summary>
        /// Per-class JNI member table keyed by the Java class name; every getter and the
        /// class-handle properties below read from it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/AccessKey", typeof (AccessKey));

        public virtual unsafe long AccountId {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='AccessKey']/method[@name='getAccountId' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getAccountId", "()J", "GetGetAccountIdHandler")]
            get {
                // The id is the Java method name followed by its JNI signature, here no arguments
                // returning a long (J).
                const string __id = "getAccountId.()J";
                try {
                    // Virtual dispatch means a Java subclass override of getAccountId is the one
                    // that runs; the null argument list means the method takes no parameters.
                    long __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        static long n_GetAccountId (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer leaves the incoming handle owned by the caller, so looking up the
            // managed peer does not take or release it.
            global::Com.Boldchat.Visitor.Api.AccessKey __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.AccessKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.AccountId;
        }


        public virtual unsafe string Key {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='AccessKey']/method[@name='getKey' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getKey", "()Ljava/lang/String;", "GetGetKeyHandler")]
            get {
                const string __id = "getKey.()Ljava/lang/String;";
                try {
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // TransferLocalRef hands the local reference to GetString, which copies the
                    // Java string into a managed string and takes over releasing that reference.
                    return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr n_GetKey (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Boldchat.Visitor.Api.AccessKey __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.AccessKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The managed string is returned to Java as a newly created Java string handle.
            return JNIEnv.NewString (__this.Key);
        }


        public virtual unsafe string ServerSet {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='AccessKey']/method[@name='getServerSet' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getServerSet", "()Ljava/lang/String;", "GetGetServerSetHandler")]
            get {
                const string __id = "getServerSet.()Ljava/lang/String;";
                try {
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr n_GetServerSet (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Boldchat.Visitor.Api.AccessKey __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.AccessKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.ServerSet);
        }


        /// <summary>
        /// Handle of the Java class, read from the same member table as the instance calls.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report this binding's Java class and managed type to
        /// the base Java.Lang.Object.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference; transfer states whether this wrapper takes ownership
        /// of that reference.
        /// </summary>
        protected AccessKey (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Caches the delegate so it is built only on the first request.
        /// </summary>
        static Delegate cb_getAccountId;
#pragma warning disable 0169
        /// <summary>
        /// Creates the JNI-callable wrapper around n_GetAccountId on the first request and returns
        /// the cached one after that.
        /// </summary>
        static Delegate GetGetAccountIdHandler ()
        {
            if (cb_getAccountId == null)
                cb_getAccountId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetAccountId);
            return cb_getAccountId;
        }
#pragma warning restore 0169

        static Delegate cb_getKey;
#pragma warning disable 0169
        /// <summary>
        /// Same lazy caching as GetGetAccountIdHandler, for n_GetKey, using the object-returning
        /// marshal type.
        /// </summary>
        static Delegate GetGetKeyHandler ()
        {
            if (cb_getKey == null)
                cb_getKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetKey);
            return cb_getKey;
        }
#pragma warning restore 0169

        static Delegate cb_getServerSet;
#pragma warning disable 0169
        /// <summary>
        /// Same lazy caching, for n_GetServerSet.
        /// </summary>
        static Delegate GetGetServerSetHandler ()
        {
            if (cb_getServerSet == null)
                cb_getServerSet = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetServerSet);
            return cb_getServerSet;
        }
#pragma warning restore 0169
    }
}
