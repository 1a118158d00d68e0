/*
 * Registers an abstract type against the Java CloseFrame class; Obsolete with error set makes any
 * use fail to compile, pointing to CloseFrame.
 */
namespace Org.Java_websocket.Framing {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.java_websocket.framing']/interface[@name='CloseFrame']"
	[global::Android.Runtime.Register ("org/java_websocket/framing/CloseFrame", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'CloseFrame' type. This type will be removed in a future release.", true)]
	public abstract class CloseFrameConsts : global::Org.Java_websocket.Framing.CloseFrame {
		/// <summary>
		/// Private, so no outside code can instantiate or subclass it.
		/// </summary>
		private CloseFrameConsts ()
		{
		}
	}
}
