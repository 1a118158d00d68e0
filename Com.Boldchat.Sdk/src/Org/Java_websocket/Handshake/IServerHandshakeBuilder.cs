/*
 * The server-side counterpart of IClientHandshakeBuilder. It extends IHandshakeBuilder and
 * IServerHandshake, so one object holds header fields and content, exposes them for reading, and
 * takes a status code and message through SetHttpStatus and SetHttpStatusMessage.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Org.Java_websocket.Handshake {
	/// <summary>
	/// IWebSocketListener.OnWebsocketHandshakeReceivedAsServer returns this type, so a listener
	/// handling a client handshake hands back an object of it. SetHttpStatus takes a short, (S)V,
	/// which is the same width GetHttpStatus returns.
	/// </summary>
	[global::Android.Runtime.Register ("org/java_websocket/handshake/ServerHandshakeBuilder", "", "Org.Java_websocket.Handshake.IServerHandshakeBuilderInvoker")]
	public interface IServerHandshakeBuilder : global::Android.Runtime.IJavaObject, global::Org.Java_websocket.Handshake.IHandshakeBuilder, global::Org.Java_websocket.Handshake.IServerHandshake {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.handshake']/interface[@name='ServerHandshakeBuilder']/method[@name='setHttpStatus' and count(parameter)=1 and parameter[1][@type='short']]"
		[global::Android.Runtime.Register ("setHttpStatus", "(S)V", "GetSetHttpStatus_SHandler:Org.Java_websocket.Handshake.IServerHandshakeBuilderInvoker, Com.Boldchat.Sdk")]
		void SetHttpStatus (short p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.handshake']/interface[@name='ServerHandshakeBuilder']/method[@name='setHttpStatusMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setHttpStatusMessage", "(Ljava/lang/String;)V", "GetSetHttpStatusMessage_Ljava_lang_String_Handler:Org.Java_websocket.Handshake.IServerHandshakeBuilderInvoker, Com.Boldchat.Sdk")]
		void SetHttpStatusMessage (string p0);

	} // Org.Java_websocket.Handshake.IServerHandshakeBuilder

}
