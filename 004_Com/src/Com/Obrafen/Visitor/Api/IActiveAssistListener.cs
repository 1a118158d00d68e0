using Android.Runtime;
using Java.Interop;

namespace Com.Obrafen.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ActiveAssistListener']"
	[Register ("com/obrafen/visitor/api/ActiveAssistListener", "", "Com.Obrafen.Visitor.Api.IActiveAssistListenerInvoker")]
	public interface IActiveAssistListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ActiveAssistListener']/method[@name='onActiveAssistUpdated' and count(parameter)=1 and parameter[1][@type='com.obrafen.visitor.api.ActiveAssistSession']]"
		[Register ("onActiveAssistUpdated", "(Lcom/obrafen/visitor/api/ActiveAssistSession;)V", "GetOnActiveAssistUpdated_Lcom_obrafen_visitor_api_ActiveAssistSession_Handler:Com.Obrafen.Visitor.Api.IActiveAssistListenerInvoker, Com.Obrafen.Sdk")]
		void OnActiveAssistUpdated (ActiveAssistSession? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ActiveAssistListener']/method[@name='onBeginActiveAssist' and count(parameter)=1 and parameter[1][@type='com.obrafen.visitor.api.ActiveAssistSession']]"
		[Register ("onBeginActiveAssist", "(Lcom/obrafen/visitor/api/ActiveAssistSession;)V", "GetOnBeginActiveAssist_Lcom_obrafen_visitor_api_ActiveAssistSession_Handler:Com.Obrafen.Visitor.Api.IActiveAssistListenerInvoker, Com.Obrafen.Sdk")]
		void OnBeginActiveAssist (ActiveAssistSession? p0);

	}
}
