/*
 * Exposes to .NET, through JNI, a Java enum that gives the reason a chat session with an operator
 * ended. Each static property reads the matching Java static field and wraps the returned
 * reference as a managed EndedReason. The static methods pass a temporary Java string to the Java
 * class's static methods and wrap the result. All lookups go through the single shared _members
 * table, which binds this class to its Java class name and resolves fields and methods by name
 * plus JNI signature.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Boldchat.Visitor.Api {
    /// <summary>
    /// A representation of reason why chat session with an operator had been ended.
    /// </summary>
    [global::Android.Runtime.Register ("com/boldchat/visitor/api/EndedReason", DoNotGenerateAcw=true)]
    public sealed class EndedReason : global::Java.Lang.Enum {

        /// <summary>
        /// One member table serves the whole class, keyed by the Java class path, so every field
        /// read, method call and handle lookup below depends on this path matching the Java class
        /// exactly.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/EndedReason", typeof (EndedReason));

        [global::Android.Runtime.Register ("Disconnected")]
        public static global::Com.Boldchat.Visitor.Api.EndedReason Disconnected {
            get {
                // Each access makes a fresh JNI field read, and TransferLocalRef hands the local
                // reference over to the wrapper so that it is released there.
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.EndedReason> (_members.StaticFields.GetObjectValue ("Disconnected.Lcom/boldchat/visitor/api/EndedReason;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register ("Operator")]
        public static global::Com.Boldchat.Visitor.Api.EndedReason Operator {
            get {
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.EndedReason> (_members.StaticFields.GetObjectValue ("Operator.Lcom/boldchat/visitor/api/EndedReason;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register ("Unknown")]
        public static global::Com.Boldchat.Visitor.Api.EndedReason Unknown {
            get {
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.EndedReason> (_members.StaticFields.GetObjectValue ("Unknown.Lcom/boldchat/visitor/api/EndedReason;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register ("Visitor")]
        public static global::Com.Boldchat.Visitor.Api.EndedReason Visitor {
            get {
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.EndedReason> (_members.StaticFields.GetObjectValue ("Visitor.Lcom/boldchat/visitor/api/EndedReason;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Hides the base member so that callers get the handle of this Java enum class rather than
        /// the one the base type reports.
        /// </summary>
        internal new static IntPtr class_ref {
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
        /// Used when an existing Java reference is wrapped; transfer says whether the wrapper takes
        /// over that reference or leaves its release to the caller.
        /// </summary>
        internal EndedReason (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register ("getEndedReason", "(Ljava/lang/String;)Lcom/boldchat/visitor/api/EndedReason;", "")]
        public static unsafe global::Com.Boldchat.Visitor.Api.EndedReason GetEndedReason (string? p0)
        {
            // The managed string is copied into a new Java string, whose local reference is
            // deleted in the finally block whether or not the Java call throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((IntPtr) native_p0);
                // The Java static method is resolved by name and signature on each call, and its
                // single argument is the Java string built above.
                var __ret = _members.StaticMethods.InvokeObjectMethod ("getEndedReason.(Ljava/lang/String;)Lcom/boldchat/visitor/api/EndedReason;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.EndedReason> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/boldchat/visitor/api/EndedReason;", "")]
        public static unsafe global::Com.Boldchat.Visitor.Api.EndedReason ValueOf (string? p0)
        {
            // Java's enum valueOf needs an exact, case-sensitive constant name: "Operator" returns
            // Operator, while "operator" makes the Java side throw IllegalArgumentException.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((IntPtr) native_p0);
                var __ret = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/boldchat/visitor/api/EndedReason;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.EndedReason> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        [global::Android.Runtime.Register ("values", "()[Lcom/boldchat/visitor/api/EndedReason;", "")]
        public static unsafe global::Com.Boldchat.Visitor.Api.EndedReason[] Values ()
        {
            try {
                var __ret = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/boldchat/visitor/api/EndedReason;", null);
                // GetArray turns the returned Java array into a managed array of wrappers, one per
                // constant, in the Java enum's declaration order.
                return (global::Com.Boldchat.Visitor.Api.EndedReason[]) JNIEnv.GetArray (__ret.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Boldchat.Visitor.Api.EndedReason));
            } finally {
            }
        }

    }
}
