using System;
using Android.Runtime;
using Java.Interop;
using Android.Views;
using Com.Obrafen.Visitor.Api;

namespace Com.Obrafen.Sdk {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.obrafen.sdk']/interface[@name='ObraFenHistory']"
	[global::Android.Runtime.Register ("com/obrafen/sdk/ObraFenHistory", "", "Com.Obrafen.Sdk.IObraFenHistoryInvoker")]
	public interface IObraFenHistory : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.sdk']/interface[@name='ObraFenHistory']/method[@name='addMessage' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.obrafen.visitor.api.PersonType'] and parameter[3][@type='long'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String']]"
		[Register ("addMessage", "(Ljava/lang/String;Lcom/obrafen/visitor/api/PersonType;JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetAddMessage_Ljava_lang_String_Lcom_obrafen_visitor_api_PersonType_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Obrafen.Sdk.IObraFenHistoryInvoker, Com.Obrafen.Sdk")]
		void AddMessage (string? p0, PersonType p1, long p2, string? p3, string? p4, string? p5);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.sdk']/interface[@name='ObraFenHistory']/method[@name='clearChatHistory' and count(parameter)=0]"
		[Register ("clearChatHistory", "()V", "GetClearChatHistoryHandler:Com.Obrafen.Sdk.IObraFenHistoryInvoker, Com.Obrafen.Sdk")]
		void ClearChatHistory ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.sdk']/interface[@name='ObraFenHistory']/method[@name='scrollToBottom' and count(parameter)=0]"
		[Register ("scrollToBottom", "()V", "GetScrollToBottomHandler:Com.Obrafen.Sdk.IObraFenHistoryInvoker, Com.Obrafen.Sdk")]
		void ScrollToBottom ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.sdk']/interface[@name='ObraFenHistory']/method[@name='setStatus' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setStatus", "(Ljava/lang/String;)V", "GetSetStatus_Ljava_lang_String_Handler:Com.Obrafen.Sdk.IObraFenHistoryInvoker, Com.Obrafen.Sdk")]
		void SetStatus (string? p0);

	}
}
