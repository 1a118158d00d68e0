/*
 * Exposes the Java CloseFrame interface to C# as ICloseFrame, adding a close code and a message to
 * the frame data it inherits from IFramedata. The CloseFrame class in this document registers the
 * same Java name.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Org.Java_websocket.Framing {
	[global::Android.Runtime.Register ("org/java_websocket/framing/CloseFrame", "", "Org.Java_websocket.Framing.ICloseFrameInvoker")]
	public interface ICloseFrame : global::Android.Runtime.IJavaObject, global::Org.Java_websocket.Framing.IFramedata {

		// Metadata.xml XPath property reference: path="/api/package[@name='org.java_websocket.framing']/interface[@name='CloseFrame']/property[@name='CloseCode']"
		int CloseCode {
			[global::Android.Runtime.Register ("getCloseCode", "()I", "GetGetCloseCodeHandler:Org.Java_websocket.Framing.ICloseFrameInvoker, Com.Boldchat.Sdk")] get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='org.java_websocket.framing']/interface[@name='CloseFrame']/property[@name='Message']"
		string Message {
			[global::Android.Runtime.Register ("getMessage", "()Ljava/lang/String;", "GetGetMessageHandler:Org.Java_websocket.Framing.ICloseFrameInvoker, Com.Boldchat.Sdk")] get;
		}

	} // Org.Java_websocket.Framing.ICloseFrame

}
