/*
 * Extends the Java byte channel binding with the extra members of WrappedByteChannel. These are
 * three boolean queries, IsBlocking, IsNeedRead and IsNeedWrite, and two methods. ReadMore takes a
 * ByteBuffer and returns a Java int; WriteMore takes nothing and returns nothing.
 */
using Android.Runtime;
using Java.Interop;
namespace Org.Java_websocket {
	/// <summary>
	/// Unlike the other interfaces here, it does not list IJavaObject directly. It inherits
	/// Java.Nio.Channels.IByteChannel, and that parent supplies the plain channel calls.
	/// </summary>
	[global::Android.Runtime.Register ("org/java_websocket/WrappedByteChannel", "", "Org.Java_websocket.IWrappedByteChannelInvoker")]
	public interface IWrappedByteChannel : global::Java.Nio.Channels.IByteChannel {

		// Metadata.xml XPath property reference: path="/api/package[@name='org.java_websocket']/interface[@name='WrappedByteChannel']/property[@name='IsBlocking']"
		bool IsBlocking {
			// The Java getter isBlocking, with signature ()Z, is bound as the read-only property
			// IsBlocking.
			[global::Android.Runtime.Register ("isBlocking", "()Z", "GetIsBlockingHandler:Org.Java_websocket.IWrappedByteChannelInvoker, Com.Boldchat.Sdk")] get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='org.java_websocket']/interface[@name='WrappedByteChannel']/property[@name='IsNeedRead']"
		bool IsNeedRead {
			// isNeedRead keeps the Java name, prefix included, as the property IsNeedRead.
			[global::Android.Runtime.Register ("isNeedRead", "()Z", "GetIsNeedReadHandler:Org.Java_websocket.IWrappedByteChannelInvoker, Com.Boldchat.Sdk")] get;
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='org.java_websocket']/interface[@name='WrappedByteChannel']/property[@name='IsNeedWrite']"
		bool IsNeedWrite {
			// Registered as isNeedWrite with signature ()Z; it is the write-side partner of
			// IsNeedRead.
			[global::Android.Runtime.Register ("isNeedWrite", "()Z", "GetIsNeedWriteHandler:Org.Java_websocket.IWrappedByteChannelInvoker, Com.Boldchat.Sdk")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/interface[@name='WrappedByteChannel']/method[@name='readMore' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[global::Android.Runtime.Register ("readMore", "(Ljava/nio/ByteBuffer;)I", "GetReadMore_Ljava_nio_ByteBuffer_Handler:Org.Java_websocket.IWrappedByteChannelInvoker, Com.Boldchat.Sdk")]
		int ReadMore (global::Java.Nio.ByteBuffer p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/interface[@name='WrappedByteChannel']/method[@name='writeMore' and count(parameter)=0]"
		[global::Android.Runtime.Register ("writeMore", "()V", "GetWriteMoreHandler:Org.Java_websocket.IWrappedByteChannelInvoker, Com.Boldchat.Sdk")]
		void WriteMore ();

	} // Org.Java_websocket.IWrappedByteChannel

}
