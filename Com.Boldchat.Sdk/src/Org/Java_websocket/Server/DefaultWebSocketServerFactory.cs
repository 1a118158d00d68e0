/*
 * Wraps the Java class org.java_websocket.server.DefaultWebSocketServerFactory so .NET code can
 * call it through JNI, and so Java can call C# overrides of its methods. Each Java method has
 * three parts. A public virtual method packs its arguments into JniArgumentValue slots and invokes
 * the Java method by name and signature. A static n_ callback turns Java's raw handles into
 * managed wrappers and calls that virtual method. A Get...Handler method creates the callback's
 * delegate on first request and caches it. The Register attributes tie each Java name and
 * signature to its handler, and every call resolves through the shared static _members table.
 */
using Android.Runtime;
using Java.Interop;
using System;



namespace Org.Java_websocket.Server
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.java_websocket.server']/class[@name='DefaultWebSocketServerFactory']"
	[global::Android.Runtime.Register("org/java_websocket/server/DefaultWebSocketServerFactory", DoNotGenerateAcw=true)]
	public partial class DefaultWebSocketServerFactory : global::Java.Lang.Object, global::Org.Java_websocket.Server.WebSocketServer.IWebSocketServerFactory
	{
		/// <summary>
		/// The peer-members table for the Java class named here: every Java call, class_ref and
		/// ThresholdClass resolve through it, so this class name must match the Java class exactly
		/// or method lookups fail.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/server/DefaultWebSocketServerFactory", typeof (DefaultWebSocketServerFactory));

		/// <summary>
		/// Returns the shared table so the base Java.Lang.Object machinery resolves members against
		/// this Java class rather than a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same table; `new` hides the base member
		/// of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base class this class's Java handle and
		/// managed type, which it compares against the runtime type when choosing how to dispatch
		/// calls for subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object rather than creating one; transfer says whether this
		/// wrapper takes over the passed reference.
		/// </summary>
		protected DefaultWebSocketServerFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached callback delegate for the List overload of createWebSocket; null until the
		/// handler below is first asked for it.
		/// </summary>
		static Delegate cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate around the n_ callback only on the first request; later calls return
		/// the same cached instance.
		/// </summary>
		static Delegate GetCreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_Handler ()
		{
			if (cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ == null)
				cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_CreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_);
			return cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;
		}

		/// <summary>
		/// Runs when Java invokes createWebSocket(WebSocketAdapter, List, Socket) on an object
		/// backed by a managed subclass. Every incoming handle is wrapped with DoNotTransfer
		/// because Java still owns those references. The callback then calls the virtual
		/// CreateWebSocket so a C# override takes effect.
		/// </summary>
		static IntPtr n_CreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Org.Java_websocket.Server.DefaultWebSocketServerFactory __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.DefaultWebSocketServerFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.WebSocketAdapter p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketAdapter> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Java List handle is exposed as IList<Draft> through JavaList.FromJniHandle
			// rather than as a plain wrapper object.
			global::System.Collections.Generic.IList<global::Org.Java_websocket.Drafts.Draft> p1 = global::Android.Runtime.JavaList<global::Org.Java_websocket.Drafts.Draft>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.Socket p2 = global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.IWebSocket __ret = __this.CreateWebSocket (p0, p1, p2);
			// The result goes back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.server']/class[@name='DefaultWebSocketServerFactory']/method[@name='createWebSocket' and count(parameter)=3 and parameter[1][@type='org.java_websocket.WebSocketAdapter'] and parameter[2][@type='java.util.List&lt;org.java_websocket.drafts.Draft&gt;'] and parameter[3][@type='java.net.Socket']]"
		[Register ("createWebSocket", "(Lorg/java_websocket/WebSocketAdapter;Ljava/util/List;Ljava/net/Socket;)Lorg/java_websocket/WebSocketImpl;", "GetCreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_Handler")]
		public virtual unsafe global::Org.Java_websocket.IWebSocket CreateWebSocket (global::Org.Java_websocket.WebSocketAdapter? p0, global::System.Collections.Generic.IList<global::Org.Java_websocket.Drafts.Draft>? p1, global::Java.Net.Socket? p2)
		{
			// Converts the managed list into a Java list local reference before the call. That
			// reference belongs to this method, and the finally block deletes it even when the
			// Java call throws.
			global::System.IntPtr native_p1 = global::Android.Runtime.JavaList<global::Org.Java_websocket.Drafts.Draft>.ToLocalJniHandle (p1);
			try {
				// One stack slot per Java parameter, filled in declaration order to match the
				// signature string.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null argument becomes IntPtr.Zero, which Java receives as null; the same holds
				// for the socket.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Looks the method up by its "name.signature" key. The Java signature returns
				// WebSocketImpl, but the managed result is typed as IWebSocket.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createWebSocket.(Lorg/java_websocket/WebSocketAdapter;Ljava/util/List;Ljava/net/Socket;)Lorg/java_websocket/WebSocketImpl;", this, __args);
				// TransferLocalRef hands ownership of the returned local reference to the wrapper,
				// so it is not deleted here.
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached callback delegate for the overload that takes a single Draft instead of a list.
		/// </summary>
		static Delegate cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy create-once pattern as the list overload's handler.
		/// </summary>
		static Delegate GetCreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_Handler ()
		{
			if (cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_ == null)
				cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_CreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_);
			return cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_;
		}

		/// <summary>
		/// Mirrors the list overload's callback, except the second argument is wrapped as a single
		/// Draft object.
		/// </summary>
		static IntPtr n_CreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Org.Java_websocket.Server.DefaultWebSocketServerFactory __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.DefaultWebSocketServerFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.WebSocketAdapter p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketAdapter> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.Drafts.Draft p1 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.Socket p2 = global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (native_p2, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual overload so a C# override of the single-Draft version runs.
			global::Org.Java_websocket.IWebSocket __ret = __this.CreateWebSocket (p0, p1, p2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.server']/class[@name='DefaultWebSocketServerFactory']/method[@name='createWebSocket' and count(parameter)=3 and parameter[1][@type='org.java_websocket.WebSocketAdapter'] and parameter[2][@type='org.java_websocket.drafts.Draft'] and parameter[3][@type='java.net.Socket']]"
		[Register ("createWebSocket", "(Lorg/java_websocket/WebSocketAdapter;Lorg/java_websocket/drafts/Draft;Ljava/net/Socket;)Lorg/java_websocket/WebSocketImpl;", "GetCreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_Handler")]
		public virtual unsafe global::Org.Java_websocket.IWebSocket CreateWebSocket (global::Org.Java_websocket.WebSocketAdapter? p0, global::Org.Java_websocket.Drafts.Draft? p1, global::Java.Net.Socket? p2)
		{
			// No handle needs cleanup here, because each argument is either an existing wrapper's
			// handle or IntPtr.Zero; that is why there is no try/finally.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			// Differs from the list overload only in the Draft parameter type inside the signature
			// key; the two keys must stay distinct for Java to tell the overloads apart.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createWebSocket.(Lorg/java_websocket/WebSocketAdapter;Lorg/java_websocket/drafts/Draft;Ljava/net/Socket;)Lorg/java_websocket/WebSocketImpl;", this, __args);
			return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for wrapChannel, created on first request.
		/// </summary>
		static Delegate cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_;
#pragma warning disable 0169
		static Delegate GetWrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_Handler ()
		{
			if (cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_ == null)
				cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_WrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_);
			return cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_;
		}

		/// <summary>
		/// Runs when Java calls wrapChannel on a managed subclass. It wraps the SocketChannel and
		/// SelectionKey handles without taking ownership, then returns the override's channel to
		/// Java as a new local reference.
		/// </summary>
		static IntPtr n_WrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Java_websocket.Server.DefaultWebSocketServerFactory __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.DefaultWebSocketServerFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.Channels.SocketChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.SocketChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.Channels.SelectionKey p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.SelectionKey> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.Channels.IByteChannel __ret = __this.WrapChannel (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.server']/class[@name='DefaultWebSocketServerFactory']/method[@name='wrapChannel' and count(parameter)=2 and parameter[1][@type='java.nio.channels.SocketChannel'] and parameter[2][@type='java.nio.channels.SelectionKey']]"
		[Register ("wrapChannel", "(Ljava/nio/channels/SocketChannel;Ljava/nio/channels/SelectionKey;)Ljava/nio/channels/SocketChannel;", "GetWrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_Handler")]
		public virtual unsafe global::Java.Nio.Channels.IByteChannel WrapChannel (global::Java.Nio.Channels.SocketChannel? p0, global::Java.Nio.Channels.SelectionKey? p1)
		{
			// Two slots, channel then key, in the order of the Java signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The Java signature returns SocketChannel, while the managed method exposes the
			// result only as IByteChannel.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("wrapChannel.(Ljava/nio/channels/SocketChannel;Ljava/nio/channels/SelectionKey;)Ljava/nio/channels/SocketChannel;", this, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IByteChannel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.java_websocket.server']/class[@name='DefaultWebSocketServerFactory']/constructor[@name='DefaultWebSocketServerFactory' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DefaultWebSocketServerFactory () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a handle is already set, so a wrapper that is already bound does
			// not create a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creation happens in steps. StartCreateInstance produces a Java object for the
				// runtime type, so a managed subclass gets its own peer. SetHandle then binds that
				// object to this wrapper and takes its local reference. Finally,
				// FinishCreateInstance completes construction with the no-argument constructor
				// signature.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
