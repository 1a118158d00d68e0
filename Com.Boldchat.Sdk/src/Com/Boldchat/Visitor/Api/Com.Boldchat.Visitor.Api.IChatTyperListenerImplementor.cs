/*
 * Bridges Java typer callbacks to a .NET event. A Java peer object is created for each instance,
 * and each OnTyperUpdated call wraps the Typer in ChatTyperEventArgs and raises Handler with the
 * stored sender.
 */
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("mono/com/boldchat/visitor/api/ChatTyperListenerImplementor")]
	internal sealed class IChatTyperListenerImplementor : global::Java.Lang.Object, global::Com.Boldchat.Visitor.Api.IChatTyperListener {
	
		object sender;
	
		public IChatTyperListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/boldchat/visitor/api/ChatTyperListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// Finishes the no-argument Java construction started in the base initializer, so the
			// Java peer is ready before sender is stored.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public global::System.EventHandler<global::Com.Boldchat.Visitor.Api.ChatTyperEventArgs> Handler;

		public void OnTyperUpdated (global::Com.Boldchat.Visitor.Api.Typer p0)
		{
			// Reading Handler once into a local means a concurrent unsubscribe cannot null it
			// between the check and the call.
			global::System.EventHandler<global::Com.Boldchat.Visitor.Api.ChatTyperEventArgs> __h = Handler;
			if (__h != null)
				__h (sender, new global::Com.Boldchat.Visitor.Api.ChatTyperEventArgs (p0));
		}

		internal static bool __IsEmpty (global::Com.Boldchat.Visitor.Api.IChatTyperListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
