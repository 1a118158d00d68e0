/*
 * Managed proxy for a Java WebSocketServer object whose concrete Java class is not known to
 * managed code. Each of the four event overrides packs its arguments into a stack-allocated JNI
 * argument array and calls the matching Java method through the shared _members table, named by
 * its JNI name and signature. Managed strings are first copied into Java local references, and
 * those references are deleted in a finally block after the call.
 */
namespace Org.Java_websocket.Server {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.java_websocket.server']/class[@name='WebSocketServer']"
	[global::Android.Runtime.RegisterAttribute ("org/java_websocket/server/WebSocketServer", DoNotGenerateAcw=true)]
	internal class WebSocketServerInvoker : global::Org.Java_websocket.Server.WebSocketServer {

		/// <summary>
		/// Wraps an existing Java object reference; transfer tells the base class how to treat
		/// ownership of that handle, so it must match how the handle was obtained.
		/// </summary>
		public WebSocketServerInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Static and shared by every instance: it binds the Java class name to this type, so
		/// method lookups resolve against org/java_websocket/server/WebSocketServer.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/java_websocket/server/WebSocketServer", typeof (WebSocketServerInvoker));

		/// <summary>
		/// Returns the shared table rather than a per-instance one, so all invokers reuse the same
		/// cached method lookups.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Taken from _members so it always matches the managed type registered with the Java class
		/// name above.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.server']/class[@name='WebSocketServer']/method[@name='onClose' and count(parameter)=4 and parameter[1][@type='org.java_websocket.WebSocket'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
		[global::Android.Runtime.Register ("onClose", "(Lorg/java_websocket/WebSocket;ILjava/lang/String;Z)V", "GetOnClose_Lorg_java_websocket_WebSocket_ILjava_lang_String_ZHandler")]
		public override unsafe void OnClose (global::Org.Java_websocket.IWebSocket p0, int p1, string p2, bool p3)
		{
			// Creates a Java string and returns a local reference to it; the reference must stay
			// valid until the Java call returns.
			global::System.IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			try {
				// The array lives only in this stack frame, and its four slots must follow the
				// parameter order of the JNI signature below.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				// A null socket becomes IntPtr.Zero, so Java receives null; otherwise p0 must be a
				// Java-backed object, because the cast to Java.Lang.Object is what exposes its
				// handle.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (p1);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_p2);
				__args [3] = new global::Java.Interop.JniArgumentValue (p3);
				// The key string must match the Java method's name and descriptor exactly, or the
				// method lookup fails.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onClose.(Lorg/java_websocket/WebSocket;ILjava/lang/String;Z)V", this, __args);
			} finally {
				// Deleting the reference here releases it even when the Java call throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.server']/class[@name='WebSocketServer']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='org.java_websocket.WebSocket'] and parameter[2][@type='java.lang.Exception']]"
		[global::Android.Runtime.Register ("onError", "(Lorg/java_websocket/WebSocket;Ljava/lang/Exception;)V", "GetOnError_Lorg_java_websocket_WebSocket_Ljava_lang_Exception_Handler")]
		public override unsafe void OnError (global::Org.Java_websocket.IWebSocket p0, global::Java.Lang.Exception p1)
		{
			// No local references are created in this method, so the finally block has nothing to
			// release.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The exception's handle is read through Java.Lang.Throwable, and null is passed
				// to Java as a null reference.
				__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Throwable) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onError.(Lorg/java_websocket/WebSocket;Ljava/lang/Exception;)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.server']/class[@name='WebSocketServer']/method[@name='onMessage' and count(parameter)=2 and parameter[1][@type='org.java_websocket.WebSocket'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onMessage", "(Lorg/java_websocket/WebSocket;Ljava/lang/String;)V", "GetOnMessage_Lorg_java_websocket_WebSocket_Ljava_lang_String_Handler")]
		public override unsafe void OnMessage (global::Org.Java_websocket.IWebSocket p0, string p1)
		{
			// Same string marshalling as in OnClose: the message becomes a Java local reference
			// that is freed after the call.
			global::System.IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onMessage.(Lorg/java_websocket/WebSocket;Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs on both the normal and the throwing path, so the message's local reference
				// cannot leak.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.server']/class[@name='WebSocketServer']/method[@name='onOpen' and count(parameter)=2 and parameter[1][@type='org.java_websocket.WebSocket'] and parameter[2][@type='org.java_websocket.handshake.ClientHandshake']]"
		[global::Android.Runtime.Register ("onOpen", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/handshake/ClientHandshake;)V", "GetOnOpen_Lorg_java_websocket_WebSocket_Lorg_java_websocket_handshake_ClientHandshake_Handler")]
		public override unsafe void OnOpen (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Handshake.IClientHandshake p1)
		{
			// Both arguments are already Java objects, so their handles are passed directly and
			// nothing needs freeing afterwards.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The handshake is cast to Java.Lang.Object to reach its handle, so it must be a
				// Java-backed object unless it is null.
				__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onOpen.(Lorg/java_websocket/WebSocket;Lorg/java_websocket/handshake/ClientHandshake;)V", this, __args);
			} finally {
			}
		}

	}
}
