/*
 * Declares the read side of a websocket frame as seen from C#. It has four getters, for the fin
 * flag, the opcode, the payload buffer and the masking flag, plus Append, which takes another
 * IFramedata. ICloseFrame and IFrameBuilder both extend it, so close frames and frame builders
 * both answer these calls.
 */
using Android.Runtime;
using Java.Interop;
namespace Org.Java_websocket.Framing {
	/// <summary>
	/// It inherits IJavaObject, so every implementation must carry a Java object handle. Managed
	/// implementers normally derive from Java.Lang.Object.
	/// </summary>
	[global::Android.Runtime.Register ("org/java_websocket/framing/Framedata", "", "Org.Java_websocket.Framing.IFramedataInvoker")]
	public interface IFramedata : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath property reference: path="/api/package[@name='org.java_websocket.framing']/interface[@name='Framedata']/property[@name='IsFin']"
		bool IsFin {
			// The Java boolean getter isFin maps to the property IsFin. The signature ()Z means no
			// arguments and a boolean result.
			[global::Android.Runtime.Register ("isFin", "()Z", "GetIsFinHandler:Org.Java_websocket.Framing.IFramedataInvoker, Com.Boldchat.Sdk")] get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='org.java_websocket.framing']/interface[@name='Framedata']/property[@name='Opcode']"
		global::Org.Java_websocket.Framing.FramedataOpcode Opcode {
			// The $ in the JNI type marks Opcode as nested inside Framedata. It is bound as the C#
			// type FramedataOpcode.
			[global::Android.Runtime.Register ("getOpcode", "()Lorg/java_websocket/framing/Framedata$Opcode;", "GetGetOpcodeHandler:Org.Java_websocket.Framing.IFramedataInvoker, Com.Boldchat.Sdk")] get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='org.java_websocket.framing']/interface[@name='Framedata']/property[@name='PayloadData']"
		global::Java.Nio.ByteBuffer PayloadData {
			// Returns a java.nio.ByteBuffer peer, not a managed byte array, so reading the payload
			// goes through the Java buffer API.
			[global::Android.Runtime.Register ("getPayloadData", "()Ljava/nio/ByteBuffer;", "GetGetPayloadDataHandler:Org.Java_websocket.Framing.IFramedataInvoker, Com.Boldchat.Sdk")] get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='org.java_websocket.framing']/interface[@name='Framedata']/property[@name='TransfereMasked']"
		bool TransfereMasked {
			// The Java name getTransfereMasked must stay exactly as registered. The C# property
			// name may differ, but this string may not.
			[global::Android.Runtime.Register ("getTransfereMasked", "()Z", "GetGetTransfereMaskedHandler:Org.Java_websocket.Framing.IFramedataInvoker, Com.Boldchat.Sdk")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.framing']/interface[@name='Framedata']/method[@name='append' and count(parameter)=1 and parameter[1][@type='org.java_websocket.framing.Framedata']]"
		[global::Android.Runtime.Register ("append", "(Lorg/java_websocket/framing/Framedata;)V", "GetAppend_Lorg_java_websocket_framing_Framedata_Handler:Org.Java_websocket.Framing.IFramedataInvoker, Com.Boldchat.Sdk")]
		void Append (global::Org.Java_websocket.Framing.IFramedata p0);

	} // Org.Java_websocket.Framing.IFramedata

}
