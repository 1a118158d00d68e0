// Binding type for the SDK's org.java_websocket.framing.CloseFrame, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Java_websocket.Framing {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.java_websocket.framing']/interface[@name='CloseFrame']"
	/// <summary>
	/// Holder of the constants of the Java CloseFrame interface; the interface itself is
	/// ICloseFrame. It cannot be made from outside this assembly.
	/// </summary>
	[Register ("org/java_websocket/framing/CloseFrame", DoNotGenerateAcw=true)]
	public abstract class CloseFrame : Java.Lang.Object {

		internal CloseFrame ()
		{
		}
	}
}
