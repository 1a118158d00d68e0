/*
 * Gives C# a frame that can be changed as well as read. IFrameBuilder inherits the getters of
 * IFramedata and adds setters for the fin flag, the opcode, the payload and the masking flag, so
 * one reference serves for both reading and writing. Each member's Register attribute pairs the C#
 * name with the Java method name and its JNI signature. For example, setFin with (Z)V takes a
 * boolean and returns nothing. Editing either string breaks the lookup of the Java method.
 */
using Android.Runtime;
using Java.Interop;
namespace Org.Java_websocket.Framing {
	/// <summary>
	/// The third argument names the invoker type in the Com.Boldchat.Sdk assembly that wraps a Java
	/// object implementing FrameBuilder, so it must be updated if that type is renamed or moved.
	/// setOptcode takes Framedata$Opcode, the nested Java enum that is bound as FramedataOpcode.
	/// </summary>
	[global::Android.Runtime.Register ("org/java_websocket/framing/FrameBuilder", "", "Org.Java_websocket.Framing.IFrameBuilderInvoker")]
	public interface IFrameBuilder : global::Android.Runtime.IJavaObject, global::Org.Java_websocket.Framing.IFramedata {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.framing']/interface[@name='FrameBuilder']/method[@name='setFin' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setFin", "(Z)V", "GetSetFin_ZHandler:Org.Java_websocket.Framing.IFrameBuilderInvoker, Com.Boldchat.Sdk")]
		void SetFin (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.framing']/interface[@name='FrameBuilder']/method[@name='setOptcode' and count(parameter)=1 and parameter[1][@type='org.java_websocket.framing.Framedata.Opcode']]"
		[global::Android.Runtime.Register ("setOptcode", "(Lorg/java_websocket/framing/Framedata$Opcode;)V", "GetSetOptcode_Lorg_java_websocket_framing_Framedata_Opcode_Handler:Org.Java_websocket.Framing.IFrameBuilderInvoker, Com.Boldchat.Sdk")]
		void SetOptcode (global::Org.Java_websocket.Framing.FramedataOpcode p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.framing']/interface[@name='FrameBuilder']/method[@name='setPayload' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[global::Android.Runtime.Register ("setPayload", "(Ljava/nio/ByteBuffer;)V", "GetSetPayload_Ljava_nio_ByteBuffer_Handler:Org.Java_websocket.Framing.IFrameBuilderInvoker, Com.Boldchat.Sdk")]
		void SetPayload (global::Java.Nio.ByteBuffer p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.framing']/interface[@name='FrameBuilder']/method[@name='setTransferemasked' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setTransferemasked", "(Z)V", "GetSetTransferemasked_ZHandler:Org.Java_websocket.Framing.IFrameBuilderInvoker, Com.Boldchat.Sdk")]
		void SetTransferemasked (bool p0);

	} // Org.Java_websocket.Framing.IFrameBuilder

}
