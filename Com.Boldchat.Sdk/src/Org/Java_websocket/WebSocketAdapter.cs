// Binding type for the SDK's org.java_websocket.WebSocketAdapter, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Java_websocket {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocketAdapter']"
	[global::Android.Runtime.Register ("org/java_websocket/WebSocketAdapter", DoNotGenerateAcw=true)]
	public abstract class WebSocketAdapter : global::Java.Lang.Object, global::Org.Java_websocket.IWebSocketListener {
		/// <summary>
		/// Binds the Java class org/java_websocket/WebSocketAdapter to this type. Every
		/// non-abstract method below is invoked through its InstanceMethods.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/WebSocketAdapter", typeof (WebSocketAdapter));

		/// <summary>
		/// Handle of the Java class itself, read from _members on each access.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives the Java.Interop runtime this class's method table through the same _members
		/// instance.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Unlike an invoker that pins an object's runtime class, this reports the fixed
		/// WebSocketAdapter class and managed type to the base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference, and transfer decides whether this wrapper takes
		/// ownership of that handle. Because the constructor is protected on an abstract class,
		/// only subclasses reach it.
		/// </summary>
		protected WebSocketAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// The events a server or client handles itself; WebSocketServer implements each one.

		public abstract void OnWebsocketClose (global::Org.Java_websocket.IWebSocket p0, int p1, string p2, bool p3);

		/// <summary>
		/// Takes the socket, an int and a string, without the bool that OnWebsocketClose and
		/// OnWebsocketClosing also receive.
		/// </summary>
		public abstract void OnWebsocketCloseInitiated (global::Org.Java_websocket.IWebSocket p0, int p1, string p2);

		public abstract void OnWebsocketClosing (global::Org.Java_websocket.IWebSocket p0, int p1, string p2, bool p3);

		/// <summary>
		/// Receives the socket and a Java.Lang.Exception. Like every abstract member here, it has
		/// no body, so each concrete subclass must supply one.
		/// </summary>
		public abstract void OnWebsocketError (global::Org.Java_websocket.IWebSocket p0, global::Java.Lang.Exception p1);

		/// <summary>
		/// Text and binary messages arrive through separate members: this one gets a string, while
		/// OnWebsocketMessageByteBuffer gets a Java.Nio.ByteBuffer.
		/// </summary>
		public abstract void OnWebsocketMessage (global::Org.Java_websocket.IWebSocket p0, string p1);

		public abstract void OnWebsocketMessageByteBuffer (global::Org.Java_websocket.IWebSocket p0, global::Java.Nio.ByteBuffer p1);

		public abstract void OnWebsocketOpen (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Handshake.IHandshakedata p1);

		public abstract void OnWriteDemand (global::Org.Java_websocket.IWebSocket p0);

		/// <summary>
		/// The two address getters are the only abstract members that return a result; each returns
		/// an InetSocketAddress for the given socket.
		/// </summary>
		public abstract global::Java.Net.InetSocketAddress GetLocalSocketAddress (global::Org.Java_websocket.IWebSocket p0);

		public abstract global::Java.Net.InetSocketAddress GetRemoteSocketAddress (global::Org.Java_websocket.IWebSocket p0);

		// The adapter's own default bodies, in Java.

		[Register ("getFlashPolicy", "(Lorg/java_websocket/WebSocket;)Ljava/lang/String;", "")]
		public virtual unsafe string GetFlashPolicy (global::Org.Java_websocket.IWebSocket p0)
		{
			// The id is the Java method name, a dot and its JNI signature, and both must match the
			// Java method exactly or the lookup fails. The socket goes in as its handle, or
			// IntPtr.Zero for null. The returned local string reference is converted with
			// TransferLocalRef, so GetString takes ownership of it.
			const string __id = "getFlashPolicy.(Lorg/java_websocket/WebSocket;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[Register ("onWebsocketHandshakeReceivedAsClient", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/handshake/ClientHandshake;Lorg/java_websocket/handshake/ServerHandshake;)V", "")]
		public virtual unsafe void OnWebsocketHandshakeReceivedAsClient (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Handshake.IClientHandshake p1, global::Org.Java_websocket.Handshake.IServerHandshake p2)
		{
			// Packs the three handles in Java parameter order, each null becoming IntPtr.Zero, and
			// calls the Java implementation, which returns nothing.
			const string __id = "onWebsocketHandshakeReceivedAsClient.(Lorg/java_websocket/WebSocket;Lorg/java_websocket/handshake/ClientHandshake;Lorg/java_websocket/handshake/ServerHandshake;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		[Register ("onWebsocketHandshakeReceivedAsServer", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/drafts/Draft;Lorg/java_websocket/handshake/ClientHandshake;)Lorg/java_websocket/handshake/ServerHandshakeBuilder;", "")]
		public virtual unsafe global::Org.Java_websocket.Handshake.IServerHandshakeBuilder OnWebsocketHandshakeReceivedAsServer (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Drafts.Draft p1, global::Org.Java_websocket.Handshake.IClientHandshake p2)
		{
			// The returned object comes back as a local reference. GetObject with TransferLocalRef
			// makes the managed IServerHandshakeBuilder peer own it.
			const string __id = "onWebsocketHandshakeReceivedAsServer.(Lorg/java_websocket/WebSocket;Lorg/java_websocket/drafts/Draft;Lorg/java_websocket/handshake/ClientHandshake;)Lorg/java_websocket/handshake/ServerHandshakeBuilder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IServerHandshakeBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[Register ("onWebsocketHandshakeSentAsClient", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/handshake/ClientHandshake;)V", "")]
		public virtual unsafe void OnWebsocketHandshakeSentAsClient (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Handshake.IClientHandshake p1)
		{
			// Two-argument void call built the same way: the socket and client handshake handles,
			// with null mapped to IntPtr.Zero.
			const string __id = "onWebsocketHandshakeSentAsClient.(Lorg/java_websocket/WebSocket;Lorg/java_websocket/handshake/ClientHandshake;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		[Register ("onWebsocketMessageFragment", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/framing/Framedata;)V", "")]
		public virtual unsafe void OnWebsocketMessageFragment (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Framing.IFramedata p1)
		{
			// Forwards the socket and the frame data handle to the Java
			// onWebsocketMessageFragment.
			const string __id = "onWebsocketMessageFragment.(Lorg/java_websocket/WebSocket;Lorg/java_websocket/framing/Framedata;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		[Register ("onWebsocketPing", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/framing/Framedata;)V", "")]
		public virtual unsafe void OnWebsocketPing (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Framing.IFramedata p1)
		{
			// Ping and pong share this shape, socket plus frame data, and differ only in the id
			// string that picks the Java method.
			const string __id = "onWebsocketPing.(Lorg/java_websocket/WebSocket;Lorg/java_websocket/framing/Framedata;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		[Register ("onWebsocketPong", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/framing/Framedata;)V", "")]
		public virtual unsafe void OnWebsocketPong (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Framing.IFramedata p1)
		{
			// Same two-handle call as OnWebsocketPing. Because the signatures are identical,
			// swapping the id strings would route a pong to the ping body with no lookup error.
			const string __id = "onWebsocketPong.(Lorg/java_websocket/WebSocket;Lorg/java_websocket/framing/Framedata;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	}
}
