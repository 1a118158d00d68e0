/*
 * Exposes the five constants of a Java enum describing a connection's ready state as .NET static
 * properties, together with the enum's valueOf and values lookups. Each property reads its Java
 * static field on every access through the shared _members table and wraps the result, so nothing
 * is cached on the .NET side. Values are only obtained from Java, and the internal constructor
 * lets the runtime wrap those existing references.
 */
using System;
using Java.Interop;
using Android.Runtime;

namespace Org.Java_websocket {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket.READYSTATE']"
	[global::Android.Runtime.Register ("org/java_websocket/WebSocket$READYSTATE", DoNotGenerateAcw=true)]
	public sealed class WebSocketREADYSTATE : global::Java.Lang.Enum {
		// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket.READYSTATE']/field[@name='CLOSED']"
		[Register ("CLOSED")]
		public static global::Org.Java_websocket.WebSocketREADYSTATE Closed {
			get {
				// TransferLocalRef hands the reference from the field read to the wrapper, which
				// releases it; the null-forgiving operator relies on Java enum constants never
				// being null once the class is loaded.
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketREADYSTATE> (_members.StaticFields.GetObjectValue ("CLOSED.Lorg/java_websocket/WebSocket$READYSTATE;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket.READYSTATE']/field[@name='CLOSING']"
		[Register ("CLOSING")]
		public static global::Org.Java_websocket.WebSocketREADYSTATE Closing {
			get {
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketREADYSTATE> (_members.StaticFields.GetObjectValue ("CLOSING.Lorg/java_websocket/WebSocket$READYSTATE;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket.READYSTATE']/field[@name='CONNECTING']"
		[Register ("CONNECTING")]
		public static global::Org.Java_websocket.WebSocketREADYSTATE Connecting {
			get {
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketREADYSTATE> (_members.StaticFields.GetObjectValue ("CONNECTING.Lorg/java_websocket/WebSocket$READYSTATE;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket.READYSTATE']/field[@name='NOT_YET_CONNECTED']"
		[Register ("NOT_YET_CONNECTED")]
		public static global::Org.Java_websocket.WebSocketREADYSTATE NotYetConnected {
			get {
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketREADYSTATE> (_members.StaticFields.GetObjectValue ("NOT_YET_CONNECTED.Lorg/java_websocket/WebSocket$READYSTATE;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket.READYSTATE']/field[@name='OPEN']"
		[Register ("OPEN")]
		public static global::Org.Java_websocket.WebSocketREADYSTATE Open {
			get {
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketREADYSTATE> (_members.StaticFields.GetObjectValue ("OPEN.Lorg/java_websocket/WebSocket$READYSTATE;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Declared after the properties, but as a static initializer it is set before any of them
		/// can run, since they only read it when called.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/WebSocket$READYSTATE", typeof (WebSocketREADYSTATE));

		internal static IntPtr class_ref {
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
		/// Only the runtime wraps Java constants through this constructor; code outside the
		/// assembly cannot create new values.
		/// </summary>
		internal WebSocketREADYSTATE (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket.READYSTATE']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lorg/java_websocket/WebSocket$READYSTATE;", "")]
		public static unsafe global::Org.Java_websocket.WebSocketREADYSTATE? ValueOf (string? p0)
		{
			// Converts the name into a Java string local reference; a null name gives a null
			// reference, which the Java valueOf rejects with NullPointerException.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Java throws IllegalArgumentException for a name that matches no constant
				// exactly, for example "open" instead of "OPEN", and that reaches the caller as a
				// managed exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lorg/java_websocket/WebSocket$READYSTATE;", __args);
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketREADYSTATE> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the string reference even when the Java call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket.READYSTATE']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lorg/java_websocket/WebSocket$READYSTATE;", "")]
		public static unsafe global::Org.Java_websocket.WebSocketREADYSTATE?[]? Values ()
		{
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lorg/java_websocket/WebSocket$READYSTATE;", null);
				// The Java values method returns a new array on each call; GetArray copies its
				// elements into a new .NET array of wrappers and releases the Java array
				// reference.
				return (global::Org.Java_websocket.WebSocketREADYSTATE?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Org.Java_websocket.WebSocketREADYSTATE));
			} finally {
			}
		}

	}
}
