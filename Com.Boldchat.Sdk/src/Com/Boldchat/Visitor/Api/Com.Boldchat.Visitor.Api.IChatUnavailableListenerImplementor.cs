/*
 * Bridges Java ChatUnavailableListener callbacks to two .NET events. A Java peer is created for
 * each instance, and each callback wraps its arguments in an event-args object and raises the
 * matching handler with the stored sender. When a callback's handler is null, the callback does
 * nothing.
 */
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("mono/com/boldchat/visitor/api/ChatUnavailableListenerImplementor")]
	internal sealed class IChatUnavailableListenerImplementor : global::Java.Lang.Object, global::Com.Boldchat.Visitor.Api.IChatUnavailableListener {
	
		object sender;
	
		public IChatUnavailableListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/boldchat/visitor/api/ChatUnavailableListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// Completes the no-argument Java construction begun in the base initializer.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public global::System.EventHandler<global::Com.Boldchat.Visitor.Api.ChatUnavailableEventArgs> OnChatUnavailableHandler;

		public void OnChatUnavailable (global::Com.Boldchat.Visitor.Api.UnavailableForm unavailableP0)
		{
			global::System.EventHandler<global::Com.Boldchat.Visitor.Api.ChatUnavailableEventArgs> __h = OnChatUnavailableHandler;
			if (__h != null)
				__h (sender, new global::Com.Boldchat.Visitor.Api.ChatUnavailableEventArgs (unavailableP0));
		}

		public global::System.EventHandler<global::Com.Boldchat.Visitor.Api.ChatUnavailableFailedEventArgs> OnChatUnavailableFailedHandler;

		public void OnChatUnavailableFailed (int p0, string p1)
		{
			// Reads the handler once into a local so it cannot become null between the check and
			// the call.
			global::System.EventHandler<global::Com.Boldchat.Visitor.Api.ChatUnavailableFailedEventArgs> __h = OnChatUnavailableFailedHandler;
			if (__h != null)
				__h (sender, new global::Com.Boldchat.Visitor.Api.ChatUnavailableFailedEventArgs (p0, p1));
		}

		internal static bool __IsEmpty (global::Com.Boldchat.Visitor.Api.IChatUnavailableListenerImplementor value)
		{
			// True only when neither handler is attached.
			return value.OnChatUnavailableHandler == null && value.OnChatUnavailableFailedHandler == null;
		}
	}
}
