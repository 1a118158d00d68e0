/*
 * Converts Java chat message callbacks into .NET events. The constructor creates and initializes
 * the Java peer, and each of the three listener methods invokes its own delegate field, if set,
 * with the stored sender and a new event-args object wrapping the single argument. Subscribers may
 * attach any subset of the handlers, and __IsEmpty tells whether none remain.
 */
using System;
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.RegisterAttribute ("mono/com/boldchat/visitor/api/ChatMessageListenerImplementor")]
	sealed class IChatMessageListenerImplementor
		: global::Java.Lang.Object, IJavaObject, global::Com.Boldchat.Visitor.Api.IChatMessageListener {

		/// <summary>
		/// Supplied by the creator and passed unchanged as sender to every handler.
		/// </summary>
		object sender;

		public IChatMessageListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/boldchat/visitor/api/ChatMessageListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public EventHandler <global::Com.Boldchat.Visitor.Api.AutoMessageEventArgs>? OnAutoMessageHandler;

		public void OnAutoMessage (string? p0)
		{
			// Each method reads its field into a local first, so the delegate checked for null is
			// the one invoked.
			EventHandler <global::Com.Boldchat.Visitor.Api.AutoMessageEventArgs>? handler = OnAutoMessageHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Boldchat.Visitor.Api.AutoMessageEventArgs (p0));
		}

		public EventHandler <global::Com.Boldchat.Visitor.Api.MessageAddedEventArgs>? OnMessageAddedHandler;

		public void OnMessageAdded (global::Com.Boldchat.Visitor.Api.Message? p0)
		{
			EventHandler <global::Com.Boldchat.Visitor.Api.MessageAddedEventArgs>? handler = OnMessageAddedHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Boldchat.Visitor.Api.MessageAddedEventArgs (p0));
		}

		public EventHandler <global::Com.Boldchat.Visitor.Api.PreliminaryMessageAddedEventArgs>? OnPreliminaryMessageAddedHandler;

		/// <summary>
		/// Preliminary and final message callbacks have separate handlers and separate event-args
		/// types, although both carry a Message.
		/// </summary>
		public void OnPreliminaryMessageAdded (global::Com.Boldchat.Visitor.Api.Message? p0)
		{
			EventHandler <global::Com.Boldchat.Visitor.Api.PreliminaryMessageAddedEventArgs>? handler = OnPreliminaryMessageAddedHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Boldchat.Visitor.Api.PreliminaryMessageAddedEventArgs (p0));
		}

		internal static bool __IsEmpty (global::Com.Boldchat.Visitor.Api.IChatMessageListenerImplementor value)
		{
			// True only if all three fields are null; any single subscriber keeps it false.
			return value.OnAutoMessageHandler == null && value.OnMessageAddedHandler == null && value.OnPreliminaryMessageAddedHandler == null;
		}
	}
}
