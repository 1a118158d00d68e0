using System;
using Android.Runtime;
using Java.Interop;
using Android.Views;
using Com.Boldchat.Visitor.Api;

namespace Com.Boldchat.Sdk {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.sdk']/interface[@name='BoldChatHistory']"
	[global::Android.Runtime.Register ("com/boldchat/sdk/BoldChatHistory", "", "Com.Boldchat.Sdk.IBoldChatHistoryInvoker")]
	public interface IBoldChatHistory : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/interface[@name='BoldChatHistory']/method[@name='addMessage' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.boldchat.visitor.api.PersonType'] and parameter[3][@type='long'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String']]"
		[Register ("addMessage", "(Ljava/lang/String;Lcom/boldchat/visitor/api/PersonType;JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetAddMessage_Ljava_lang_String_Lcom_boldchat_visitor_api_PersonType_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Boldchat.Sdk.IBoldChatHistoryInvoker, Com.Boldchat.Sdk")]
		void AddMessage (string? p0, PersonType p1, long p2, string? p3, string? p4, string? p5);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/interface[@name='BoldChatHistory']/method[@name='clearChatHistory' and count(parameter)=0]"
		[Register ("clearChatHistory", "()V", "GetClearChatHistoryHandler:Com.Boldchat.Sdk.IBoldChatHistoryInvoker, Com.Boldchat.Sdk")]
		void ClearChatHistory ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/interface[@name='BoldChatHistory']/method[@name='scrollToBottom' and count(parameter)=0]"
		[Register ("scrollToBottom", "()V", "GetScrollToBottomHandler:Com.Boldchat.Sdk.IBoldChatHistoryInvoker, Com.Boldchat.Sdk")]
		void ScrollToBottom ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/interface[@name='BoldChatHistory']/method[@name='setStatus' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setStatus", "(Ljava/lang/String;)V", "GetSetStatus_Ljava_lang_String_Handler:Com.Boldchat.Sdk.IBoldChatHistoryInvoker, Com.Boldchat.Sdk")]
		void SetStatus (string? p0);

	}
}
