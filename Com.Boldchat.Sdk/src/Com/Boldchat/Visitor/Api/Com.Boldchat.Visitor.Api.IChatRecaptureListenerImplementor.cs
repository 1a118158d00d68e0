/*
 * Java-visible IChatRecaptureListener that forwards each OnChatRecapture call to the Handler
 * delegate, passing the sender given at construction and empty EventArgs. The constructor has Java
 * create the peer object before the sender is stored. __IsEmpty is true once Handler is null,
 * meaning no subscriber is left.
 */
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("mono/com/boldchat/visitor/api/ChatRecaptureListenerImplementor")]
	internal sealed class IChatRecaptureListenerImplementor : global::Java.Lang.Object, global::Com.Boldchat.Visitor.Api.IChatRecaptureListener {
	
		object sender;
	
		public IChatRecaptureListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/boldchat/visitor/api/ChatRecaptureListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public global::System.EventHandler Handler;

		public void OnChatRecapture ()
		{
			global::System.EventHandler __h = Handler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

		internal static bool __IsEmpty (global::Com.Boldchat.Visitor.Api.IChatRecaptureListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
