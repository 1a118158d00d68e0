/*
 * Wraps a Java class that holds the SDK's numeric error codes, so .NET code can compare a reported
 * code against named constants. The codes are plain C# constants and need no Java call. The other
 * members only bind the type to its Java class and create a Java instance when the class is
 * constructed from .NET.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Boldchat.Visitor.Api {
    /// <summary>
    /// A representation of codes of SDK errors.
    /// </summary>
    [global::Android.Runtime.Register ("com/boldchat/visitor/api/ErrorCodes", DoNotGenerateAcw=true)]
    public class ErrorCodes : global::Java.Lang.Object {

        static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/ErrorCodes", typeof (ErrorCodes));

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

        protected ErrorCodes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ErrorCodes']/constructor[@name='ErrorCodes' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe ErrorCodes () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java object already exists, so a second one must not be
            // created.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            try {
                // StartCreateInstance makes the Java object for the runtime type of this, and
                // SetHandle binds it to this wrapper before FinishCreateInstance completes
                // construction, so the three steps must keep this order.
                SetHandle (
                    _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null).Handle,
                    JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        /// <summary>
        /// As const values these are copied into calling code at build time, so a change here only
        /// takes effect once the callers are rebuilt; a reported code of -101, for example, equals
        /// UnknownException.
        /// </summary>
        [Register ("INPUT_OUTPUT_ERROR")]
        public const int InputOutputError = (int)-100;

        [Register ("JSON_PARSE_ERROR")]
        public const int JsonParseError = (int)-102;

        [Register ("UNKNOWN_EXCEPTION")]
        public const int UnknownException = (int)-101;

    }
}
