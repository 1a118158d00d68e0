using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatAvailabilityListener']"
	[Register ("com/boldchat/visitor/api/ChatAvailabilityListener", "", "Com.Boldchat.Visitor.Api.IChatAvailabilityListenerInvoker")]
	public interface IChatAvailabilityListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatAvailabilityListener']/method[@name='onChatAvailabilityFailed' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("onChatAvailabilityFailed", "(ILjava/lang/String;)V", "GetOnChatAvailabilityFailed_ILjava_lang_String_Handler:Com.Boldchat.Visitor.Api.IChatAvailabilityListenerInvoker, Com.Boldchat.Sdk")]
		void OnChatAvailabilityFailed (int p0, string? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatAvailabilityListener']/method[@name='onChatAvailable' and count(parameter)=0]"
		[Register ("onChatAvailable", "()V", "GetOnChatAvailableHandler:Com.Boldchat.Visitor.Api.IChatAvailabilityListenerInvoker, Com.Boldchat.Sdk")]
		void OnChatAvailable ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='ChatAvailabilityListener']/method[@name='onChatUnavailable' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.UnavailableReason']]"
		[Register ("onChatUnavailable", "(Lcom/boldchat/visitor/api/UnavailableReason;)V", "GetOnChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_Handler:Com.Boldchat.Visitor.Api.IChatAvailabilityListenerInvoker, Com.Boldchat.Sdk")]
		void OnChatUnavailable (UnavailableReason? p0);

	}
}
