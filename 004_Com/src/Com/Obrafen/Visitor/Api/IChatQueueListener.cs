using Android.Runtime;
using Java.Interop;

namespace Com.Obrafen.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatQueueListener']"
	[Register ("com/obrafen/visitor/api/ChatQueueListener", "", "Com.Obrafen.Visitor.Api.IChatQueueListenerInvoker")]
	public interface IChatQueueListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatQueueListener']/method[@name='onUpdateQueue' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("onUpdateQueue", "(IZ)V", "GetOnUpdateQueue_IZHandler:Com.Obrafen.Visitor.Api.IChatQueueListenerInvoker, Com.Obrafen.Sdk")]
		void OnUpdateQueue (int p0, bool p1);

	}
}
