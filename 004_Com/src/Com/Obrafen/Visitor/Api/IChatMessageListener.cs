using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Obrafen.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatMessageListener']"
	[Register ("com/obrafen/visitor/api/ChatMessageListener", "", "Com.Obrafen.Visitor.Api.IChatMessageListenerInvoker")]
	public interface IChatMessageListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatMessageListener']/method[@name='onAutoMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onAutoMessage", "(Ljava/lang/String;)V", "GetOnAutoMessage_Ljava_lang_String_Handler:Com.Obrafen.Visitor.Api.IChatMessageListenerInvoker, Com.Obrafen.Sdk")]
		void OnAutoMessage (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatMessageListener']/method[@name='onMessageAdded' and count(parameter)=1 and parameter[1][@type='com.obrafen.visitor.api.Message']]"
		[Register ("onMessageAdded", "(Lcom/obrafen/visitor/api/Message;)V", "GetOnMessageAdded_Lcom_obrafen_visitor_api_Message_Handler:Com.Obrafen.Visitor.Api.IChatMessageListenerInvoker, Com.Obrafen.Sdk")]
		void OnMessageAdded (Message? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatMessageListener']/method[@name='onPreliminaryMessageAdded' and count(parameter)=1 and parameter[1][@type='com.obrafen.visitor.api.Message']]"
		[Register ("onPreliminaryMessageAdded", "(Lcom/obrafen/visitor/api/Message;)V", "GetOnPreliminaryMessageAdded_Lcom_obrafen_visitor_api_Message_Handler:Com.Obrafen.Visitor.Api.IChatMessageListenerInvoker, Com.Obrafen.Sdk")]
		void OnPreliminaryMessageAdded (Message? p0);

	}
}
