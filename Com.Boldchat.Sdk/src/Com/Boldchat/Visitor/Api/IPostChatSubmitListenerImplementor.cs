/*
 * Lets C# code receive Java PostChatSubmitListener callbacks as events: the constructor creates
 * the Java peer and keeps the sender, and each callback builds an event-args object from its
 * arguments and passes it, with that sender, to the matching handler field if one is set.
 * __IsEmpty is true only when neither handler is set.
 */
using System;
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='PostChatSubmitListener']"
	[Register ("mono/com/boldchat/visitor/api/PostChatSubmitListenerImplementor")]
	internal sealed class IPostChatSubmitListenerImplementor : global::Java.Lang.Object, IPostChatSubmitListener {
		object sender;
		public IPostChatSubmitListenerImplementor (object sender) : base (
			JNIEnv.StartCreateInstance ("mono/com/boldchat/visitor/api/PostChatSubmitListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}


		public EventHandler<PostChatSubmitFailedEventArgs> OnPostChatSubmitFailedHandler;
		public void OnPostChatSubmitFailed (global::Com.Boldchat.Visitor.Api.Form? p0, string? p1)
		{
			// Reading the field into a local once keeps the null check and the call on the same
			// delegate, even if the field is changed in between.
			var __h = OnPostChatSubmitFailedHandler;
			if (__h != null)
				__h (sender, new PostChatSubmitFailedEventArgs (p0, p1));
		}

		public EventHandler<PostChatSubmittedEventArgs> OnPostChatSubmittedHandler;
		public void OnPostChatSubmitted (global::Com.Boldchat.Visitor.Api.Form? p0)
		{
			var __h = OnPostChatSubmittedHandler;
			if (__h != null)
				__h (sender, new PostChatSubmittedEventArgs (p0));
		}

		internal static bool __IsEmpty (IPostChatSubmitListenerImplementor value)
		{
			return value.OnPostChatSubmitFailedHandler == null && value.OnPostChatSubmittedHandler == null;
		}
	}
}
