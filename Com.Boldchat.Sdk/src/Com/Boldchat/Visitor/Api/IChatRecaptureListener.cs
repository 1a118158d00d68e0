using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatRecaptureListener']"
	[Register ("com/boldchat/visitor/api/ChatRecaptureListener", "", "Com.Boldchat.Visitor.Api.IChatRecaptureListenerInvoker")]
	public interface IChatRecaptureListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatRecaptureListener']/method[@name='onChatRecapture' and count(parameter)=0]"
		[Register ("onChatRecapture", "()V", "GetOnChatRecaptureHandler:Com.Boldchat.Visitor.Api.IChatRecaptureListenerInvoker, Com.Boldchat.Sdk")]
		void OnChatRecapture ();

	}
}
