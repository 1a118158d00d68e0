/*
 * Delegate with the same parameters (socket, Draft, client handshake) and result as
 * IWebSocketListener.OnWebsocketHandshakeReceivedAsServer.
 */
using Android.Runtime;
using Java.Interop;

namespace Org.Java_websocket {
	public delegate global::Org.Java_websocket.Handshake.IServerHandshakeBuilder WebSocketOnWebsocketHandshakeReceivedAsServerHandler (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Drafts.Draft p1, global::Org.Java_websocket.Handshake.IClientHandshake p2);
}
