/*
 * Declares the read-only view of handshake data that every handshake interface in this document
 * extends, either directly or through a parent. It offers the content as a byte array, a string
 * lookup by field name, a presence test for a field, and an iterator over the HTTP fields. The
 * listener also receives this plain view in OnWebsocketOpen.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Util;
namespace Org.Java_websocket.Handshake {
	/// <summary>
	/// IterateHttpFields returns the non-generic Java.Util.IIterator, which is why Java.Util is
	/// imported. Each element is typed as a Java object rather than a C# string. HasFieldValue has
	/// the signature (Ljava/lang/String;)Z and returns a Java boolean.
	/// </summary>
	[global::Android.Runtime.Register ("org/java_websocket/handshake/Handshakedata", "", "Org.Java_websocket.Handshake.IHandshakedataInvoker")]
	public interface IHandshakedata : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.handshake']/interface[@name='Handshakedata']/method[@name='getContent' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getContent", "()[B", "GetGetContentHandler:Org.Java_websocket.Handshake.IHandshakedataInvoker, Com.Boldchat.Sdk")]
		byte[] GetContent ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.handshake']/interface[@name='Handshakedata']/method[@name='getFieldValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getFieldValue", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetFieldValue_Ljava_lang_String_Handler:Org.Java_websocket.Handshake.IHandshakedataInvoker, Com.Boldchat.Sdk")]
		string GetFieldValue (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.handshake']/interface[@name='Handshakedata']/method[@name='hasFieldValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("hasFieldValue", "(Ljava/lang/String;)Z", "GetHasFieldValue_Ljava_lang_String_Handler:Org.Java_websocket.Handshake.IHandshakedataInvoker, Com.Boldchat.Sdk")]
		bool HasFieldValue (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.handshake']/interface[@name='Handshakedata']/method[@name='iterateHttpFields' and count(parameter)=0]"
		[global::Android.Runtime.Register ("iterateHttpFields", "()Ljava/util/Iterator;", "GetIterateHttpFieldsHandler:Org.Java_websocket.Handshake.IHandshakedataInvoker, Com.Boldchat.Sdk")]
		global::Java.Util.IIterator IterateHttpFields ();

	} // Org.Java_websocket.Handshake.IHandshakedata

}
