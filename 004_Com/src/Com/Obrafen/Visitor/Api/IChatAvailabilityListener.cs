using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Obrafen.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatAvailabilityListener']"
	[Register ("com/obrafen/visitor/api/ChatAvailabilityListener", "", "Com.Obrafen.Visitor.Api.IChatAvailabilityListenerInvoker")]
	public interface IChatAvailabilityListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatAvailabilityListener']/method[@name='onChatAvailabilityFailed' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("onChatAvailabilityFailed", "(ILjava/lang/String;)V", "GetOnChatAvailabilityFailed_ILjava_lang_String_Handler:Com.Obrafen.Visitor.Api.IChatAvailabilityListenerInvoker, Com.Obrafen.Sdk")]
		void OnChatAvailabilityFailed (int p0, string? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatAvailabilityListener']/method[@name='onChatAvailable' and count(parameter)=0]"
		[Register ("onChatAvailable", "()V", "GetOnChatAvailableHandler:Com.Obrafen.Visitor.Api.IChatAvailabilityListenerInvoker, Com.Obrafen.Sdk")]
		void OnChatAvailable ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.obrafen.visitor.api']/interface[@name='ChatAvailabilityListener']/method[@name='onChatUnavailable' and count(parameter)=1 and parameter[1][@type='com.obrafen.visitor.api.UnavailableReason']]"
		[Register ("onChatUnavailable", "(Lcom/obrafen/visitor/api/UnavailableReason;)V", "GetOnChatUnavailable_Lcom_obrafen_visitor_api_UnavailableReason_Handler:Com.Obrafen.Visitor.Api.IChatAvailabilityListenerInvoker, Com.Obrafen.Sdk")]
		void OnChatUnavailable (UnavailableReason? p0);

	}
}
