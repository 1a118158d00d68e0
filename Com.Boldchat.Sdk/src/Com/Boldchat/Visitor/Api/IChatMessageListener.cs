using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatMessageListener']"
	[Register ("com/boldchat/visitor/api/ChatMessageListener", "", "Com.Boldchat.Visitor.Api.IChatMessageListenerInvoker")]
	public interface IChatMessageListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatMessageListener']/method[@name='onAutoMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onAutoMessage", "(Ljava/lang/String;)V", "GetOnAutoMessage_Ljava_lang_String_Handler:Com.Boldchat.Visitor.Api.IChatMessageListenerInvoker, Com.Boldchat.Sdk")]
		void OnAutoMessage (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatMessageListener']/method[@name='onMessageAdded' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.Message']]"
		[Register ("onMessageAdded", "(Lcom/boldchat/visitor/api/Message;)V", "GetOnMessageAdded_Lcom_boldchat_visitor_api_Message_Handler:Com.Boldchat.Visitor.Api.IChatMessageListenerInvoker, Com.Boldchat.Sdk")]
		void OnMessageAdded (Message? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatMessageListener']/method[@name='onPreliminaryMessageAdded' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.Message']]"
		[Register ("onPreliminaryMessageAdded", "(Lcom/boldchat/visitor/api/Message;)V", "GetOnPreliminaryMessageAdded_Lcom_boldchat_visitor_api_Message_Handler:Com.Boldchat.Visitor.Api.IChatMessageListenerInvoker, Com.Boldchat.Sdk")]
		void OnPreliminaryMessageAdded (Message? p0);

	}
}
