/*
 * Java-visible IChatStartListener that turns its three callbacks into .NET events, each with its
 * own handler field. The constructor has Java create the peer object, then stores the sender
 * passed to every handler. Each callback reads its handler once and does nothing if it is null;
 * __IsEmpty is true only when all three handlers are null.
 */
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("mono/com/boldchat/visitor/api/ChatStartListenerImplementor")]
	internal sealed class IChatStartListenerImplementor : global::Java.Lang.Object, global::Com.Boldchat.Visitor.Api.IChatStartListener {
	
		object sender;
	
		public IChatStartListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/boldchat/visitor/api/ChatStartListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public global::System.EventHandler<global::Com.Boldchat.Visitor.Api.ChatStartFailedEventArgs> OnChatStartFailedHandler;

		/// <summary>
		/// Both arguments go unchanged into ChatStartFailedEventArgs, so P0 is the int and P1 the
		/// string.
		/// </summary>
		public void OnChatStartFailed (int p0, string p1)
		{
			global::System.EventHandler<global::Com.Boldchat.Visitor.Api.ChatStartFailedEventArgs> __h = OnChatStartFailedHandler;
			if (__h != null)
				__h (sender, new global::Com.Boldchat.Visitor.Api.ChatStartFailedEventArgs (p0, p1));
		}

		public global::System.EventHandler OnChatStartedHandler;

		public void OnChatStarted ()
		{
			global::System.EventHandler __h = OnChatStartedHandler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

		public global::System.EventHandler<global::Com.Boldchat.Visitor.Api.ChatUnavailableEventArgs> OnChatUnavailableHandler;

		/// <summary>
		/// The startP0 and startP1 objects go into ChatUnavailableEventArgs as passed, with no
		/// conversion here.
		/// </summary>
		public void OnChatUnavailable (global::Com.Boldchat.Visitor.Api.UnavailableReason startP0, global::Com.Boldchat.Visitor.Api.UnavailableForm startP1)
		{
			global::System.EventHandler<global::Com.Boldchat.Visitor.Api.ChatUnavailableEventArgs> __h = OnChatUnavailableHandler;
			if (__h != null)
				__h (sender, new global::Com.Boldchat.Visitor.Api.ChatUnavailableEventArgs (startP0, startP1));
		}

		internal static bool __IsEmpty (global::Com.Boldchat.Visitor.Api.IChatStartListenerImplementor value)
		{
			return value.OnChatStartFailedHandler == null && value.OnChatStartedHandler == null && value.OnChatUnavailableHandler == null;
		}
	}
}
