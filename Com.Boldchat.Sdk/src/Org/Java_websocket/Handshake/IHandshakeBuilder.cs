/*
 * Adds writing to the handshake data view. Put takes two strings and SetContent takes a byte
 * array. Because the interface extends IHandshakedata, the same object also answers GetFieldValue,
 * HasFieldValue and GetContent. The client and server builder interfaces each extend it.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Org.Java_websocket.Handshake {
	/// <summary>
	/// Put is registered as (Ljava/lang/String;Ljava/lang/String;)V and SetContent as ([B)V, which
	/// takes a Java byte array; neither returns anything.
	/// </summary>
	[global::Android.Runtime.Register ("org/java_websocket/handshake/HandshakeBuilder", "", "Org.Java_websocket.Handshake.IHandshakeBuilderInvoker")]
	public interface IHandshakeBuilder : global::Android.Runtime.IJavaObject, global::Org.Java_websocket.Handshake.IHandshakedata {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.handshake']/interface[@name='HandshakeBuilder']/method[@name='put' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("put", "(Ljava/lang/String;Ljava/lang/String;)V", "GetPut_Ljava_lang_String_Ljava_lang_String_Handler:Org.Java_websocket.Handshake.IHandshakeBuilderInvoker, Com.Boldchat.Sdk")]
		void Put (string p0, string p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.handshake']/interface[@name='HandshakeBuilder']/method[@name='setContent' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("setContent", "([B)V", "GetSetContent_arrayBHandler:Org.Java_websocket.Handshake.IHandshakeBuilderInvoker, Com.Boldchat.Sdk")]
		void SetContent (byte[] p0);

	} // Org.Java_websocket.Handshake.IHandshakeBuilder

}
