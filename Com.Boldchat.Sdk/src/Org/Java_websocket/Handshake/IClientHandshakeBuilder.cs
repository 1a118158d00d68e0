/*
 * Combines the client-side handshake roles. IClientHandshakeBuilder extends both IClientHandshake
 * and IHandshakeBuilder, so one object carries the readable fields, the Put and SetContent
 * writers, and SetResourceDescriptor, which pairs with GetResourceDescriptor.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Org.Java_websocket.Handshake {
	/// <summary>
	/// Both parent interfaces inherit IHandshakedata, so an implementation supplies those members
	/// once and they serve both parents.
	/// </summary>
	[global::Android.Runtime.Register ("org/java_websocket/handshake/ClientHandshakeBuilder", "", "Org.Java_websocket.Handshake.IClientHandshakeBuilderInvoker")]
	public interface IClientHandshakeBuilder : global::Android.Runtime.IJavaObject, global::Org.Java_websocket.Handshake.IClientHandshake, global::Org.Java_websocket.Handshake.IHandshakeBuilder {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.handshake']/interface[@name='ClientHandshakeBuilder']/method[@name='setResourceDescriptor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setResourceDescriptor", "(Ljava/lang/String;)V", "GetSetResourceDescriptor_Ljava_lang_String_Handler:Org.Java_websocket.Handshake.IClientHandshakeBuilderInvoker, Com.Boldchat.Sdk")]
		void SetResourceDescriptor (string p0);

	} // Org.Java_websocket.Handshake.IClientHandshakeBuilder

}
