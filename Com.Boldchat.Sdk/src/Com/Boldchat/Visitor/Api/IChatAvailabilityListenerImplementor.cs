/*
 * Bridges Java chat-availability listener callbacks to .NET events. The constructor creates a
 * matching Java peer object. When the Java side calls one of the three listener methods, the call
 * invokes the matching delegate field with the stored sender and a new event-args object. Each
 * handler field is independent, so subscribers may set any subset, and __IsEmpty reports when none
 * is set.
 */
using System;
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.RegisterAttribute ("mono/com/boldchat/visitor/api/ChatAvailabilityListenerImplementor")]
	sealed class IChatAvailabilityListenerImplementor
		: global::Java.Lang.Object, IJavaObject, global::Com.Boldchat.Visitor.Api.IChatAvailabilityListener {

		/// <summary>
		/// Passed unchanged as the sender argument to every handler, and fixed at construction.
		/// </summary>
		object sender;

		public IChatAvailabilityListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/boldchat/visitor/api/ChatAvailabilityListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// The base initializer only allocates the Java peer through the no-argument
			// constructor signature and hands its local reference to this object. This call then
			// runs the Java constructor, so it must come before the peer is used.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public EventHandler <global::Com.Boldchat.Visitor.Api.ChatAvailabilityFailedEventArgs>? OnChatAvailabilityFailedHandler;

		public void OnChatAvailabilityFailed (int p0, string? p1)
		{
			// Copying the delegate into a local before the null test means a handler removed on
			// another thread between the test and the call cannot cause a null invocation.
			EventHandler <global::Com.Boldchat.Visitor.Api.ChatAvailabilityFailedEventArgs>? handler = OnChatAvailabilityFailedHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Boldchat.Visitor.Api.ChatAvailabilityFailedEventArgs (p0, p1));
		}

		public EventHandler? OnChatAvailableHandler;

		public void OnChatAvailable ()
		{
			EventHandler ? handler = OnChatAvailableHandler;
			if (handler != null)
				handler (this.sender, new global::System.EventArgs ());
		}

		public EventHandler <global::Com.Boldchat.Visitor.Api.ChatUnavailableEventArgs>? OnChatUnavailableHandler;

		public void OnChatUnavailable (global::Com.Boldchat.Visitor.Api.UnavailableReason p0)
		{
			EventHandler <global::Com.Boldchat.Visitor.Api.ChatUnavailableEventArgs>? handler = OnChatUnavailableHandler;
			if (handler != null)
				handler (this.sender, new global::Com.Boldchat.Visitor.Api.ChatUnavailableEventArgs (p0));
		}

		internal static bool __IsEmpty (global::Com.Boldchat.Visitor.Api.IChatAvailabilityListenerImplementor value)
		{
			// True only when all three handler fields are null; a single handler that is set makes
			// it false.
			return value.OnChatAvailabilityFailedHandler == null && value.OnChatAvailableHandler == null && value.OnChatUnavailableHandler == null;
		}
	}
}
