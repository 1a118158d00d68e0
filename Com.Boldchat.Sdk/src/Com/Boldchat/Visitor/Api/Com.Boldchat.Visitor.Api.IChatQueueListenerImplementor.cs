/*
 * Java-visible IChatQueueListener that turns each OnUpdateQueue call into a .NET event. The
 * constructor has Java create the matching peer object first, then records the sender.
 * OnUpdateQueue raises Handler with that sender and a ChatQueueEventArgs built from the int and
 * bool; __IsEmpty reports when Handler is null.
 */
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("mono/com/boldchat/visitor/api/ChatQueueListenerImplementor")]
	internal sealed class IChatQueueListenerImplementor : global::Java.Lang.Object, global::Com.Boldchat.Visitor.Api.IChatQueueListener {
	
		object sender;
	
		public IChatQueueListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/boldchat/visitor/api/ChatQueueListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public global::System.EventHandler<global::Com.Boldchat.Visitor.Api.ChatQueueEventArgs> Handler;

		public void OnUpdateQueue (int p0, bool p1)
		{
			// Reading Handler into a local once means an unsubscribe between the null check and
			// the call can't cause a NullReferenceException.
			global::System.EventHandler<global::Com.Boldchat.Visitor.Api.ChatQueueEventArgs> __h = Handler;
			if (__h != null)
				__h (sender, new global::Com.Boldchat.Visitor.Api.ChatQueueEventArgs (p0, p1));
		}

		internal static bool __IsEmpty (global::Com.Boldchat.Visitor.Api.IChatQueueListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
