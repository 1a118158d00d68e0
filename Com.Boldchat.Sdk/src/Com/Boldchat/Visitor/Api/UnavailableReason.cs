/*
 * Exposes the constants of a Java enum and its static lookup methods to managed code. Each
 * constant property reads the matching Java static field by name and signature on every access and
 * maps the returned reference to a managed wrapper. GetUnavailableReason and ValueOf each turn the
 * managed string into a temporary Java string and call the Java static method. Their finally
 * blocks free that temporary string, including when the call throws. Values returns every constant
 * as a managed array.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	/// <summary>
	/// <para>Specifies that the operators were unavailable.</para>
	/// </summary>
	/// <java-name>com/boldchat/visitor/api/UnavailableReason</java-name>
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/UnavailableReason", DoNotGenerateAcw=true)]
	public sealed partial class UnavailableReason : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: bind/Com.Boldchat.Visitor.Api/UnavailableReason/field[@name='NoOperators']
		[Register ("NoOperators")]
		public static global::Com.Boldchat.Visitor.Api.UnavailableReason NoOperators {
			get {
				// Not cached: the static field is read again on each access, and GetObject takes
				// over the local reference that GetObjectValue returns.
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.UnavailableReason> (_members.StaticFields.GetObjectValue ("NoOperators.Lcom/boldchat/visitor/api/UnavailableReason;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: bind/Com.Boldchat.Visitor.Api/UnavailableReason/field[@name='OutsideHours']
		[Register ("OutsideHours")]
		public static global::Com.Boldchat.Visitor.Api.UnavailableReason OutsideHours {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.UnavailableReason> (_members.StaticFields.GetObjectValue ("OutsideHours.Lcom/boldchat/visitor/api/UnavailableReason;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: bind/Com.Boldchat.Visitor.Api/UnavailableReason/field[@name='QueueFull']
		[Register ("QueueFull")]
		public static global::Com.Boldchat.Visitor.Api.UnavailableReason QueueFull {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.UnavailableReason> (_members.StaticFields.GetObjectValue ("QueueFull.Lcom/boldchat/visitor/api/UnavailableReason;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: bind/Com.Boldchat.Visitor.Api/UnavailableReason/field[@name='Unknown']
		[Register ("Unknown")]
		public static global::Com.Boldchat.Visitor.Api.UnavailableReason Unknown {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.UnavailableReason> (_members.StaticFields.GetObjectValue ("Unknown.Lcom/boldchat/visitor/api/UnavailableReason;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: bind/Com.Boldchat.Visitor.Api/UnavailableReason/field[@name='Unsecure']
		[Register ("Unsecure")]
		public static global::Com.Boldchat.Visitor.Api.UnavailableReason Unsecure {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.UnavailableReason> (_members.StaticFields.GetObjectValue ("Unsecure.Lcom/boldchat/visitor/api/UnavailableReason;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: bind/Com.Boldchat.Visitor.Api/UnavailableReason/field[@name='VisitorBlocked']
		[Register ("VisitorBlocked")]
		public static global::Com.Boldchat.Visitor.Api.UnavailableReason VisitorBlocked {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.UnavailableReason> (_members.StaticFields.GetObjectValue ("VisitorBlocked.Lcom/boldchat/visitor/api/UnavailableReason;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Handle of the enum's Java class, resolved through _members; it hides the base class_ref.
		/// </summary>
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
		/// Internal, so code outside this assembly cannot create instances; a wrapper is made only
		/// around an existing Java reference.
		/// </summary>
		internal UnavailableReason (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		// Metadata.xml XPath method reference: bind/Com.Boldchat.Visitor.Api/UnavailableReason/method[@name='getUnavailableReason' and count(parameter)=1 and parameter[1][@type='java.lang.String']]
		[Register ("getUnavailableReason", "(Ljava/lang/String;)Lcom/boldchat/visitor/api/UnavailableReason;", "")]
		public static unsafe global::Com.Boldchat.Visitor.Api.UnavailableReason GetUnavailableReason (string? p0)
		{
			// The temporary Java string is a local reference owned here, which is why the finally
			// block below deletes it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// A static call on the enum class; how unmatched text is handled is decided by the
				// Java getUnavailableReason method.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getUnavailableReason.(Ljava/lang/String;)Lcom/boldchat/visitor/api/UnavailableReason;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.UnavailableReason> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs after a success or an exception, so the temporary string is never left
				// behind.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: bind/Com.Boldchat.Visitor.Api/UnavailableReason/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/boldchat/visitor/api/UnavailableReason;", "")]
		public static unsafe global::Com.Boldchat.Visitor.Api.UnavailableReason ValueOf (string? p0)
		{
			// This is Java's standard enum lookup by exact constant name: ValueOf("QueueFull")
			// returns QueueFull, while ValueOf("queueFull") matches no constant and throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/boldchat/visitor/api/UnavailableReason;", __args);
				// TransferLocalRef hands the returned reference to the wrapper lookup, which
				// releases it.
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.UnavailableReason> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the temporary string even when valueOf throws for an unknown name.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: bind/Com.Boldchat.Visitor.Api/UnavailableReason/method[@name='values' and count(parameter)=0]
		[Register ("values", "()[Lcom/boldchat/visitor/api/UnavailableReason;", "")]
		public static unsafe global::Com.Boldchat.Visitor.Api.UnavailableReason[] Values ()
		{
			try {
				// Java's values() returns a new array on each call, so repeated calls do not share
				// one array.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/boldchat/visitor/api/UnavailableReason;", null);
				// GetArray converts the Java array into a managed UnavailableReason[] and takes
				// over its local reference.
				return (global::Com.Boldchat.Visitor.Api.UnavailableReason[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Boldchat.Visitor.Api.UnavailableReason));
			} finally {
			}
		}

		// Metadata.xml XPath class reference path: bind/Com.Boldchat.Visitor.Api/UnavailableReason
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/UnavailableReason", typeof (UnavailableReason));
	}
}
