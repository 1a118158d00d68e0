using Android.Runtime;
using Java.Interop;

namespace Com.Obrafen.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatFinishedListener']"
	[Register ("com/obrafen/visitor/api/ChatFinishedListener", "", "Com.Obrafen.Visitor.Api.IChatFinishedListenerInvoker")]
	public interface IChatFinishedListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatFinishedListener']/method[@name='onChatFinished' and count(parameter)=2 and parameter[1][@type='com.obrafen.visitor.api.Chat'] and parameter[2][@type='com.obrafen.visitor.api.PostChat']]"
		[Register ("onChatFinished", "(Lcom/obrafen/visitor/api/Chat;Lcom/obrafen/visitor/api/PostChat;)V", "GetOnChatFinished_Lcom_obrafen_visitor_api_Chat_Lcom_obrafen_visitor_api_PostChat_Handler:Com.Obrafen.Visitor.Api.IChatFinishedListenerInvoker, Com.Obrafen.Sdk")]
		void OnChatFinished (Chat? p0, PostChat? p1);

	}
}
