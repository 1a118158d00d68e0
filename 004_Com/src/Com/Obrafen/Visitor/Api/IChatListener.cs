using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Obrafen.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatListener']"
	[Register ("com/obrafen/visitor/api/ChatListener", "", "Com.Obrafen.Visitor.Api.IChatListenerInvoker")]
	public interface IChatListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatListener']/method[@name='onChatFatalError' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("onChatFatalError", "(ILjava/lang/String;)V", "GetOnChatFatalError_ILjava_lang_String_Handler:Com.Obrafen.Visitor.Api.IChatListenerInvoker, Com.Obrafen.Sdk")]
		void OnChatFatalError (int p0, string? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatListener']/method[@name='onChatUpdated' and count(parameter)=1 and parameter[1][@type='com.obrafen.visitor.api.Chat']]"
		[Register ("onChatUpdated", "(Lcom/obrafen/visitor/api/Chat;)V", "GetOnChatUpdated_Lcom_obrafen_visitor_api_Chat_Handler:Com.Obrafen.Visitor.Api.IChatListenerInvoker, Com.Obrafen.Sdk")]
		void OnChatUpdated (Chat? p0);

	}
}
