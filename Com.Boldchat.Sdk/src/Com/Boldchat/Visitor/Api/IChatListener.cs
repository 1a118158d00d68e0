using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatListener']"
	[Register ("com/boldchat/visitor/api/ChatListener", "", "Com.Boldchat.Visitor.Api.IChatListenerInvoker")]
	public interface IChatListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatListener']/method[@name='onChatFatalError' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("onChatFatalError", "(ILjava/lang/String;)V", "GetOnChatFatalError_ILjava_lang_String_Handler:Com.Boldchat.Visitor.Api.IChatListenerInvoker, Com.Boldchat.Sdk")]
		void OnChatFatalError (int p0, string? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatListener']/method[@name='onChatUpdated' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.Chat']]"
		[Register ("onChatUpdated", "(Lcom/boldchat/visitor/api/Chat;)V", "GetOnChatUpdated_Lcom_boldchat_visitor_api_Chat_Handler:Com.Boldchat.Visitor.Api.IChatListenerInvoker, Com.Boldchat.Sdk")]
		void OnChatUpdated (Chat? p0);

	}
}
