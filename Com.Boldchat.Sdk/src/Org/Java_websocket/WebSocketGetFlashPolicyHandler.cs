/*
 * Delegate matching IWebSocketListener.GetFlashPolicy: takes an IWebSocket, returns a string.
 */
using Android.Runtime;
using Java.Interop;

namespace Org.Java_websocket {
	public delegate string WebSocketGetFlashPolicyHandler (global::Org.Java_websocket.IWebSocket p0);
}
