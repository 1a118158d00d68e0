using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ActiveAssistListener']"
	[Register ("com/boldchat/visitor/api/ActiveAssistListener", "", "Com.Boldchat.Visitor.Api.IActiveAssistListenerInvoker")]
	public interface IActiveAssistListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ActiveAssistListener']/method[@name='onActiveAssistUpdated' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.ActiveAssistSession']]"
		[Register ("onActiveAssistUpdated", "(Lcom/boldchat/visitor/api/ActiveAssistSession;)V", "GetOnActiveAssistUpdated_Lcom_boldchat_visitor_api_ActiveAssistSession_Handler:Com.Boldchat.Visitor.Api.IActiveAssistListenerInvoker, Com.Boldchat.Sdk")]
		void OnActiveAssistUpdated (ActiveAssistSession? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ActiveAssistListener']/method[@name='onBeginActiveAssist' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.ActiveAssistSession']]"
		[Register ("onBeginActiveAssist", "(Lcom/boldchat/visitor/api/ActiveAssistSession;)V", "GetOnBeginActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_Handler:Com.Boldchat.Visitor.Api.IActiveAssistListenerInvoker, Com.Boldchat.Sdk")]
		void OnBeginActiveAssist (ActiveAssistSession? p0);

	}
}
