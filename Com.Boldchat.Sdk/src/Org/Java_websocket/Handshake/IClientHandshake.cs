/*
 * Binds the Java ClientHandshake interface. It is handshake data, with the fields and content of
 * IHandshakedata, that also reports a resource descriptor string through GetResourceDescriptor.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Org.Java_websocket.Handshake {
	/// <summary>
	/// The signature ()Ljava/lang/String; returns a Java string, which the binding hands back as a
	/// C# string.
	/// </summary>
	[global::Android.Runtime.Register ("org/java_websocket/handshake/ClientHandshake", "", "Org.Java_websocket.Handshake.IClientHandshakeInvoker")]
	public interface IClientHandshake : global::Android.Runtime.IJavaObject, global::Org.Java_websocket.Handshake.IHandshakedata {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.handshake']/interface[@name='ClientHandshake']/method[@name='getResourceDescriptor' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getResourceDescriptor", "()Ljava/lang/String;", "GetGetResourceDescriptorHandler:Org.Java_websocket.Handshake.IClientHandshakeInvoker, Com.Boldchat.Sdk")]
		string GetResourceDescriptor ();

	} // Org.Java_websocket.Handshake.IClientHandshake

}
