/*
 * Turns the Java chat-finished callback into a .NET event. The constructor creates and initializes
 * the Java peer, and each onChatFinished call invokes Handler, if set, with the stored sender and
 * a ChatFinishedEventArgs holding the two possibly null arguments.
 */
using System;
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.RegisterAttribute ("mono/com/boldchat/visitor/api/ChatFinishedListenerImplementor")]
	sealed class IChatFinishedListenerImplementor
		: global::Java.Lang.Object, IJavaObject, global::Com.Boldchat.Visitor.Api.IChatFinishedListener {

		object sender;

		public IChatFinishedListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/boldchat/visitor/api/ChatFinishedListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public EventHandler <global::Com.Boldchat.Visitor.Api.ChatFinishedEventArgs>? Handler;

		public void OnChatFinished (global::Com.Boldchat.Visitor.Api.Chat? p0, global::Com.Boldchat.Visitor.Api.PostChat? p1)
		{
			// Read once into a local, so the null check and the call see the same delegate.
			EventHandler <global::Com.Boldchat.Visitor.Api.ChatFinishedEventArgs>? handler = Handler;
			if (handler != null)
				handler (this.sender, new global::Com.Boldchat.Visitor.Api.ChatFinishedEventArgs (p0, p1));
		}

		internal static bool __IsEmpty (global::Com.Boldchat.Visitor.Api.IChatFinishedListenerImplementor value)
		{
			// Empty means Handler is null, since it is the only handler to check.
			return value.Handler == null;
		}
	}
}
