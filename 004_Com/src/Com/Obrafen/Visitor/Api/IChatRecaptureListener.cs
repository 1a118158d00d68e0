using Android.Runtime;
using Java.Interop;

namespace Com.Obrafen.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatRecaptureListener']"
	[Register ("com/obrafen/visitor/api/ChatRecaptureListener", "", "Com.Obrafen.Visitor.Api.IChatRecaptureListenerInvoker")]
	public interface IChatRecaptureListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatRecaptureListener']/method[@name='onChatRecapture' and count(parameter)=0]"
		[Register ("onChatRecapture", "()V", "GetOnChatRecaptureHandler:Com.Obrafen.Visitor.Api.IChatRecaptureListenerInvoker, Com.Obrafen.Sdk")]
		void OnChatRecapture ();

	}
}
