using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatFinishedListener']"
	[Register ("com/boldchat/visitor/api/ChatFinishedListener", "", "Com.Boldchat.Visitor.Api.IChatFinishedListenerInvoker")]
	public interface IChatFinishedListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatFinishedListener']/method[@name='onChatFinished' and count(parameter)=2 and parameter[1][@type='com.boldchat.visitor.api.Chat'] and parameter[2][@type='com.boldchat.visitor.api.PostChat']]"
		[Register ("onChatFinished", "(Lcom/boldchat/visitor/api/Chat;Lcom/boldchat/visitor/api/PostChat;)V", "GetOnChatFinished_Lcom_boldchat_visitor_api_Chat_Lcom_boldchat_visitor_api_PostChat_Handler:Com.Boldchat.Visitor.Api.IChatFinishedListenerInvoker, Com.Boldchat.Sdk")]
		void OnChatFinished (Chat? p0, PostChat? p1);

	}
}
