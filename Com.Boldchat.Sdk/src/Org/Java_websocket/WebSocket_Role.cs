/*
 * Exposes the two Java enum constants that mark which side of a connection an endpoint plays,
 * client or server, together with valueOf and values. Each constant is read from its Java static
 * field on every access and then wrapped; ValueOf and Values call the Java static methods of the
 * same names through the shared _members table.
 */
using System;
using Java.Interop;
using Android.Runtime;

namespace Org.Java_websocket {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket.Role']"
	[global::Android.Runtime.Register ("org/java_websocket/WebSocket$Role", DoNotGenerateAcw=true)]
	public sealed class WebSocketRole : global::Java.Lang.Enum {
		// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket.Role']/field[@name='CLIENT']"
		[Register ("CLIENT")]
		public static global::Org.Java_websocket.WebSocketRole Client {
			get {
				// Reads the CLIENT field afresh on each access; the wrapper takes over the local
				// reference from the field read.
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketRole> (_members.StaticFields.GetObjectValue ("CLIENT.Lorg/java_websocket/WebSocket$Role;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket.Role']/field[@name='SERVER']"
		[Register ("SERVER")]
		public static global::Org.Java_websocket.WebSocketRole Server {
			get {
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketRole> (_members.StaticFields.GetObjectValue ("SERVER.Lorg/java_websocket/WebSocket$Role;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Ties this type to the nested Java class by its JNI name, using $ between the outer and
		/// the nested class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/WebSocket$Role", typeof (WebSocketRole));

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
		/// Used only by the runtime to wrap the existing Java constants, so no new roles can be
		/// created from .NET.
		/// </summary>
		internal WebSocketRole (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket.Role']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lorg/java_websocket/WebSocket$Role;", "")]
		public static unsafe global::Org.Java_websocket.WebSocketRole? ValueOf (string? p0)
		{
			// A null name becomes a null Java reference, which the Java valueOf rejects.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lorg/java_websocket/WebSocket$Role;", __args);
				// Returns the wrapped constant whose name matches exactly, for example "SERVER";
				// an unknown name makes Java throw IllegalArgumentException.
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketRole> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the temporary Java string whether or not the lookup succeeded.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket.Role']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lorg/java_websocket/WebSocket$Role;", "")]
		public static unsafe global::Org.Java_websocket.WebSocketRole?[]? Values ()
		{
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lorg/java_websocket/WebSocket$Role;", null);
				// Copies the Java array of both constants into a new .NET array and releases the
				// Java array reference.
				return (global::Org.Java_websocket.WebSocketRole?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Org.Java_websocket.WebSocketRole));
			} finally {
			}
		}
	}
}
