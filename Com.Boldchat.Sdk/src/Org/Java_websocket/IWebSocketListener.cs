/*
 * Declares the callbacks that a websocket implementation drives on its listener, bound from the
 * Java WebSocketListener interface. Every method takes the IWebSocket concerned as its first
 * argument, so one listener can serve many sockets and tell them apart. Most are void
 * notifications about handshakes, messages, control frames, closing and errors. Four return values
 * to the caller: a flash policy string, the local and remote socket addresses, and a server
 * handshake builder. The four delegate types in this document mirror those four.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Org.Java_websocket {
	/// <summary>
	/// A managed class implementing this interface must be a Java peer. The connector strings route
	/// each Java call through IWebSocketListenerInvoker handlers to the matching C# member, and all
	/// seventeen members must be implemented.
	/// </summary>
	[global::Android.Runtime.Register ("org/java_websocket/WebSocketListener", "", "Org.Java_websocket.IWebSocketListenerInvoker")]
	public interface IWebSocketListener : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Returns a string for the given socket; the Java signature takes a WebSocket and returns
		/// java.lang.String.
		/// </summary>
		[global::Android.Runtime.Register ("getFlashPolicy", "(Lorg/java_websocket/WebSocket;)Ljava/lang/String;", "GetGetFlashPolicy_Lorg_java_websocket_WebSocket_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		string GetFlashPolicy (global::Org.Java_websocket.IWebSocket p0);

		/// <summary>
		/// Returns a java.net.InetSocketAddress, bound as Java.Net.InetSocketAddress, for the given
		/// socket.
		/// </summary>
		[global::Android.Runtime.Register ("getLocalSocketAddress", "(Lorg/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;", "GetGetLocalSocketAddress_Lorg_java_websocket_WebSocket_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		global::Java.Net.InetSocketAddress GetLocalSocketAddress (global::Org.Java_websocket.IWebSocket p0);

		/// <summary>
		/// Has the same shape as GetLocalSocketAddress but is registered under
		/// getRemoteSocketAddress. Swapping the two Java names would swap the answers.
		/// </summary>
		[global::Android.Runtime.Register ("getRemoteSocketAddress", "(Lorg/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;", "GetGetRemoteSocketAddress_Lorg_java_websocket_WebSocket_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		global::Java.Net.InetSocketAddress GetRemoteSocketAddress (global::Org.Java_websocket.IWebSocket p0);

		/// <summary>
		/// The signature is (WebSocket, int, String, boolean), so p1 is a Java int, p2 a string and
		/// p3 a boolean. This is the same shape as OnWebsocketClosing.
		/// </summary>
		[global::Android.Runtime.Register ("onWebsocketClose", "(Lorg/java_websocket/WebSocket;ILjava/lang/String;Z)V", "GetOnWebsocketClose_Lorg_java_websocket_WebSocket_ILjava_lang_String_ZHandler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		void OnWebsocketClose (global::Org.Java_websocket.IWebSocket p0, int p1, string p2, bool p3);

		/// <summary>
		/// Takes an int and a string but no boolean, unlike OnWebsocketClose and
		/// OnWebsocketClosing.
		/// </summary>
		[global::Android.Runtime.Register ("onWebsocketCloseInitiated", "(Lorg/java_websocket/WebSocket;ILjava/lang/String;)V", "GetOnWebsocketCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		void OnWebsocketCloseInitiated (global::Org.Java_websocket.IWebSocket p0, int p1, string p2);

		/// <summary>
		/// Has exactly the same JNI signature as OnWebsocketClose. Only the Java method name tells
		/// the two apart, so those names must stay distinct.
		/// </summary>
		[global::Android.Runtime.Register ("onWebsocketClosing", "(Lorg/java_websocket/WebSocket;ILjava/lang/String;Z)V", "GetOnWebsocketClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_ZHandler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		void OnWebsocketClosing (global::Org.Java_websocket.IWebSocket p0, int p1, string p2, bool p3);

		/// <summary>
		/// The error arrives as a Java.Lang.Exception argument, a Java object, rather than as a
		/// thrown .NET exception.
		/// </summary>
		[global::Android.Runtime.Register ("onWebsocketError", "(Lorg/java_websocket/WebSocket;Ljava/lang/Exception;)V", "GetOnWebsocketError_Lorg_java_websocket_WebSocket_Ljava_lang_Exception_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		void OnWebsocketError (global::Org.Java_websocket.IWebSocket p0, global::Java.Lang.Exception p1);

		/// <summary>
		/// Takes a client handshake and then a server handshake, both after the socket, as the
		/// typed interfaces IClientHandshake and IServerHandshake.
		/// </summary>
		[global::Android.Runtime.Register ("onWebsocketHandshakeReceivedAsClient", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/handshake/ClientHandshake;Lorg/java_websocket/handshake/ServerHandshake;)V", "GetOnWebsocketHandshakeReceivedAsClient_Lorg_java_websocket_WebSocket_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		void OnWebsocketHandshakeReceivedAsClient (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Handshake.IClientHandshake p1, global::Org.Java_websocket.Handshake.IServerHandshake p2);

		/// <summary>
		/// The only callback that returns a handshake object. Given the socket, a Draft and the
		/// client handshake, the implementation returns an IServerHandshakeBuilder to the Java
		/// caller.
		/// </summary>
		[global::Android.Runtime.Register ("onWebsocketHandshakeReceivedAsServer", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/drafts/Draft;Lorg/java_websocket/handshake/ClientHandshake;)Lorg/java_websocket/handshake/ServerHandshakeBuilder;", "GetOnWebsocketHandshakeReceivedAsServer_Lorg_java_websocket_WebSocket_Lorg_java_websocket_drafts_Draft_Lorg_java_websocket_handshake_ClientHandshake_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		global::Org.Java_websocket.Handshake.IServerHandshakeBuilder OnWebsocketHandshakeReceivedAsServer (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Drafts.Draft p1, global::Org.Java_websocket.Handshake.IClientHandshake p2);

		/// <summary>
		/// Receives only the client handshake, whereas OnWebsocketHandshakeReceivedAsClient
		/// receives it together with the server handshake.
		/// </summary>
		[global::Android.Runtime.Register ("onWebsocketHandshakeSentAsClient", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/handshake/ClientHandshake;)V", "GetOnWebsocketHandshakeSentAsClient_Lorg_java_websocket_WebSocket_Lorg_java_websocket_handshake_ClientHandshake_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		void OnWebsocketHandshakeSentAsClient (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Handshake.IClientHandshake p1);

		/// <summary>
		/// Java overloads onWebsocketMessage. This overload takes a String and keeps the plain C#
		/// name.
		/// </summary>
		[global::Android.Runtime.Register ("onWebsocketMessage", "(Lorg/java_websocket/WebSocket;Ljava/lang/String;)V", "GetOnWebsocketMessage_Lorg_java_websocket_WebSocket_Ljava_lang_String_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		void OnWebsocketMessage (global::Org.Java_websocket.IWebSocket p0, string p1);

		/// <summary>
		/// The second Java overload of onWebsocketMessage, taking a ByteBuffer. It is renamed
		/// OnWebsocketMessageByteBuffer and has its own handler. The JNI signature string alone
		/// selects which Java overload it binds to.
		/// </summary>
		[global::Android.Runtime.Register ("onWebsocketMessage", "(Lorg/java_websocket/WebSocket;Ljava/nio/ByteBuffer;)V", "GetOnWebsocketMessageByteBuffer_Lorg_java_websocket_WebSocket_Ljava_nio_ByteBuffer_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		void OnWebsocketMessageByteBuffer (global::Org.Java_websocket.IWebSocket p0, global::Java.Nio.ByteBuffer p1);

		/// <summary>
		/// Receives a single IFramedata frame rather than a whole string or buffer.
		/// </summary>
		[global::Android.Runtime.Register ("onWebsocketMessageFragment", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/framing/Framedata;)V", "GetOnWebsocketMessageFragment_Lorg_java_websocket_WebSocket_Lorg_java_websocket_framing_Framedata_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		void OnWebsocketMessageFragment (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Framing.IFramedata p1);

		/// <summary>
		/// Receives the general IHandshakedata view, not the client or server subtype.
		/// </summary>
		[global::Android.Runtime.Register ("onWebsocketOpen", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/handshake/Handshakedata;)V", "GetOnWebsocketOpen_Lorg_java_websocket_WebSocket_Lorg_java_websocket_handshake_Handshakedata_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		void OnWebsocketOpen (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Handshake.IHandshakedata p1);

		/// <summary>
		/// The ping and pong callbacks share one signature, a socket and an IFramedata. Only the
		/// registered name differs.
		/// </summary>
		[global::Android.Runtime.Register ("onWebsocketPing", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/framing/Framedata;)V", "GetOnWebsocketPing_Lorg_java_websocket_WebSocket_Lorg_java_websocket_framing_Framedata_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		void OnWebsocketPing (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Framing.IFramedata p1);

		/// <summary>
		/// Receives the frame as IFramedata, a type that ICloseFrame and IFrameBuilder objects also
		/// satisfy.
		/// </summary>
		[global::Android.Runtime.Register ("onWebsocketPong", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/framing/Framedata;)V", "GetOnWebsocketPong_Lorg_java_websocket_WebSocket_Lorg_java_websocket_framing_Framedata_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		void OnWebsocketPong (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Framing.IFramedata p1);

		/// <summary>
		/// The only void callback that takes just the socket; its signature is (WebSocket)V.
		/// </summary>
		[global::Android.Runtime.Register ("onWriteDemand", "(Lorg/java_websocket/WebSocket;)V", "GetOnWriteDemand_Lorg_java_websocket_WebSocket_Handler:Org.Java_websocket.IWebSocketListenerInvoker, Com.Boldchat.Sdk")]
		void OnWriteDemand (global::Org.Java_websocket.IWebSocket p0);

	} // Org.Java_websocket.IWebSocketListener

}
