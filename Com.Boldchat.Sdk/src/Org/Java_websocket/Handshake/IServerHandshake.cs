/*
 * Binds the Java ServerHandshake interface: handshake data from IHandshakedata plus the HTTP
 * status code and status message of the response, read through GetHttpStatus and
 * GetHttpStatusMessage.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Org.Java_websocket.Handshake {
	/// <summary>
	/// GetHttpStatus has the signature ()S, a Java short, so the status arrives as a 16-bit signed
	/// value. Codes such as 101 or 404 fit, but nothing above 32767 can be carried.
	/// </summary>
	[global::Android.Runtime.Register ("org/java_websocket/handshake/ServerHandshake", "", "Org.Java_websocket.Handshake.IServerHandshakeInvoker")]
	public interface IServerHandshake : global::Android.Runtime.IJavaObject, global::Org.Java_websocket.Handshake.IHandshakedata {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.handshake']/interface[@name='ServerHandshake']/method[@name='getHttpStatus' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getHttpStatus", "()S", "GetGetHttpStatusHandler:Org.Java_websocket.Handshake.IServerHandshakeInvoker, Com.Boldchat.Sdk")]
		short GetHttpStatus ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.handshake']/interface[@name='ServerHandshake']/method[@name='getHttpStatusMessage' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getHttpStatusMessage", "()Ljava/lang/String;", "GetGetHttpStatusMessageHandler:Org.Java_websocket.Handshake.IServerHandshakeInvoker, Com.Boldchat.Sdk")]
		string GetHttpStatusMessage ();

	} // Org.Java_websocket.Handshake.IServerHandshake

}
