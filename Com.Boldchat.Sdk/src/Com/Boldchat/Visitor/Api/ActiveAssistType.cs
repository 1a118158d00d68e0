/*
 * Exposes the Java enum ActiveAssistType to managed code. The three constant properties read the
 * Java static fields on every access and wrap the returned references. GetActiveAssistType,
 * ValueOf and Values call static Java methods. The string arguments are converted to Java strings
 * and freed after the call. All lookups go through the single _members table built from the Java
 * class name.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistType']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/ActiveAssistType", DoNotGenerateAcw=true)]
	public sealed class ActiveAssistType : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistType']/field[@name='Cobrowse']"
		[Register ("Cobrowse")]
		public static global::Com.Boldchat.Visitor.Api.ActiveAssistType Cobrowse {
			// Nothing is cached on the managed side. Each access reads the static field through
			// JNI and wraps the new local reference, which TransferLocalRef hands to the wrapper.
			get {
				const string __id = "Cobrowse.Lcom/boldchat/visitor/api/ActiveAssistType;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.ActiveAssistType> (__ret.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistType']/field[@name='Screenshare']"
		[Register ("Screenshare")]
		public static global::Com.Boldchat.Visitor.Api.ActiveAssistType Screenshare {
			get {
				const string __id = "Screenshare.Lcom/boldchat/visitor/api/ActiveAssistType;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.ActiveAssistType> (__ret.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistType']/field[@name='Unknown']"
		[Register ("Unknown")]
		public static global::Com.Boldchat.Visitor.Api.ActiveAssistType Unknown {
			// Unknown is read the same way as the other two constants, through JNI on each access.
			get {
				const string __id = "Unknown.Lcom/boldchat/visitor/api/ActiveAssistType;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.ActiveAssistType> (__ret.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// These overrides tell the base Java.Lang.Object code which Java class and managed type
		/// this binding declares.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor is internal and takes an existing reference, so managed code
		/// outside this assembly cannot create new constants; instances come from wrapping Java
		/// values.
		/// </summary>
		internal ActiveAssistType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistType']/method[@name='getActiveAssistType' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getActiveAssistType", "(Ljava/lang/String;)Lcom/boldchat/visitor/api/ActiveAssistType;", "")]
		public static unsafe global::Com.Boldchat.Visitor.Api.ActiveAssistType? GetActiveAssistType (string? p0)
		{
			// NewString makes a Java copy of p0 as a local reference. The finally block deletes
			// that reference after the call, even if the Java method throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getActiveAssistType.(Ljava/lang/String;)Lcom/boldchat/visitor/api/ActiveAssistType;", __args);
				// The return has no null-forgiving operator, so a null Java result reaches the
				// caller as null.
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.ActiveAssistType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/boldchat/visitor/api/ActiveAssistType;", "")]
		public static unsafe global::Com.Boldchat.Visitor.Api.ActiveAssistType? ValueOf (string? p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// valueOf is the standard Java enum lookup by exact constant name, for example
				// "Cobrowse". Java throws IllegalArgumentException for a name that matches no
				// constant and NullPointerException for null, and the exception surfaces from this
				// call.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/boldchat/visitor/api/ActiveAssistType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.ActiveAssistType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/boldchat/visitor/api/ActiveAssistType;", "")]
		public static unsafe global::Com.Boldchat.Visitor.Api.ActiveAssistType [] Values ()
		{
			const string __id = "values.()[Lcom/boldchat/visitor/api/ActiveAssistType;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray copies the returned Java array into a managed ActiveAssistType array
				// and takes over the local reference, so each call yields a new managed array that
				// callers may change freely.
				return (global::Com.Boldchat.Visitor.Api.ActiveAssistType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Boldchat.Visitor.Api.ActiveAssistType));
			} finally {
			}
		}

		/// <summary>
		/// This is the same per-class member table as in ActiveAssistSession, here used for the
		/// static fields and static methods above.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/ActiveAssistType", typeof (ActiveAssistType));
	}
}
