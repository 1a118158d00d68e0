/*
 * Holds the default ports for the Java WebSocket class, 80 for plain and 443 for secure
 * connections, plus an obsolete alias type registered to the same Java class.
 */
using System;
using Java.Interop;
using Android.Runtime;

namespace Org.Java_websocket {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket']"
	[global::Android.Runtime.Register ("org/java_websocket/WebSocket", DoNotGenerateAcw=true)]
	public abstract class WebSocket : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket']/field[@name='DEFAULT_PORT']"
		[Register ("DEFAULT_PORT")]
		public const int DefaultPort = (int) 80;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocket']/field[@name='DEFAULT_WSS_PORT']"
		[Register ("DEFAULT_WSS_PORT")]
		public const int DefaultWssPort = (int) 443;
		/// <summary>
		/// Internal, so only this assembly can derive from this abstract type, and no code can
		/// create it directly.
		/// </summary>
		internal WebSocket ()
		{
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocketConsts']"
	[global::Android.Runtime.Register ("org/java_websocket/WebSocket", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'WebSocket' type. This type will be removed in a future release.", true)]
	public abstract class WebSocketConsts : global::Org.Java_websocket.WebSocket {
		/// <summary>
		/// The type is marked obsolete as an error, so any use fails to compile, and the private
		/// constructor also blocks subclassing and creation.
		/// </summary>
		private WebSocketConsts ()
		{
		}

	}
}
