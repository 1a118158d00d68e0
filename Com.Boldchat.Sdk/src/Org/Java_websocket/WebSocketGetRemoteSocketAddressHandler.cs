/*
 * Delegate matching IWebSocketListener.GetRemoteSocketAddress: takes an IWebSocket, returns an
 * InetSocketAddress.
 */
using Android.Runtime;
using Java.Interop;

namespace Org.Java_websocket {
	public delegate global::Java.Net.InetSocketAddress WebSocketGetRemoteSocketAddressHandler (global::Org.Java_websocket.IWebSocket p0);
}
