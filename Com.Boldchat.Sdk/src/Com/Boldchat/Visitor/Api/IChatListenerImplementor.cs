/*
 * Turns Java chat listener callbacks into .NET events. The constructor creates and initializes a
 * Java peer, and onChatFatalError and onChatUpdated each invoke their own delegate field, if set,
 * with the stored sender and new event args. The two handlers are independent, and __IsEmpty
 * reports when neither is set.
 */
using System;
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.RegisterAttribute ("mono/com/boldchat/visitor/api/ChatListenerImplementor")]
	sealed class IChatListenerImplementor
		: global::Java.Lang.Object, IJavaObject, global::Com.Boldchat.Visitor.Api.IChatListener {

		object sender;

		public IChatListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/boldchat/visitor/api/ChatListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// Completes the Java peer construction begun in the base initializer; the peer exists
			// but its constructor has not run until this call.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public EventHandler <global::Com.Boldchat.Visitor.Api.ChatFatalErrorEventArgs>? OnChatFatalErrorHandler;

		public void OnChatFatalError (int p0, string? p1)
		{
			// The local copy keeps the null test and the call on the same delegate even if the
			// field changes concurrently.
			EventHandler <global::Com.Boldchat.Visitor.Api.ChatFatalErrorEventArgs>? handler = OnChatFatalErrorHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Boldchat.Visitor.Api.ChatFatalErrorEventArgs (p0, p1));
		}

		public EventHandler <global::Com.Boldchat.Visitor.Api.ChatUpdatedEventArgs>? OnChatUpdatedHandler;

		public void OnChatUpdated (global::Com.Boldchat.Visitor.Api.Chat? p0)
		{
			EventHandler <global::Com.Boldchat.Visitor.Api.ChatUpdatedEventArgs>? handler = OnChatUpdatedHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Boldchat.Visitor.Api.ChatUpdatedEventArgs (p0));
		}

		internal static bool __IsEmpty (global::Com.Boldchat.Visitor.Api.IChatListenerImplementor value)
		{
			// False as soon as either handler is set.
			return value.OnChatFatalErrorHandler == null && value.OnChatUpdatedHandler == null;
		}
	}
}
