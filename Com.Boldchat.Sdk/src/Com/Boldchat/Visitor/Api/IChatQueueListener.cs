using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatQueueListener']"
	[Register ("com/boldchat/visitor/api/ChatQueueListener", "", "Com.Boldchat.Visitor.Api.IChatQueueListenerInvoker")]
	public interface IChatQueueListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatQueueListener']/method[@name='onUpdateQueue' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("onUpdateQueue", "(IZ)V", "GetOnUpdateQueue_IZHandler:Com.Boldchat.Visitor.Api.IChatQueueListenerInvoker, Com.Boldchat.Sdk")]
		void OnUpdateQueue (int p0, bool p1);

	}
}
