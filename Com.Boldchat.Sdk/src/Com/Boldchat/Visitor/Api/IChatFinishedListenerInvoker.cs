/*
 * Lets managed code hold and call a Java object that implements the chat-finished listener
 * interface, and lets Java call into a managed implementation. Construction first checks the
 * handle's Java type, then keeps a global reference to its runtime class. Outgoing calls look up
 * the method ID on that class once and pass arguments through a stack array of JValue. Incoming
 * calls enter through a static native callback that finds the managed object for the Java this and
 * forwards to it. Dispose releases the class reference.
 */
using System;
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/ChatFinishedListener", DoNotGenerateAcw=true)]
	internal class IChatFinishedListenerInvoker : global::Java.Lang.Object, IChatFinishedListener {
		/// <summary>
		/// Binds this type to the Java interface; java_class_ref, JniPeerMembers and ThresholdType
		/// all read from it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/boldchat/visitor/api/ChatFinishedListener", typeof (IChatFinishedListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the object's concrete class and the managed peer type to the Java.Lang.Object
		/// base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object, not to the interface.
		/// Method IDs are resolved against it, and it must outlive the constructor's JNI frame,
		/// which is why it is global rather than local. It is zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		public static new IChatFinishedListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.IChatFinishedListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle. A handle whose object does not
		/// implement the Java interface throws InvalidCastException naming both classes instead of
		/// producing a wrapper.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.ChatFinishedListener"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference only if it is set, then zeroes it, so a second
		/// Dispose does not delete it twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IChatFinishedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference; it is promoted to a global one and then
			// freed so it does not pile up in the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onChatFinished_Lcom_boldchat_visitor_api_Chat_Lcom_boldchat_visitor_api_PostChat_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the marshalling delegate around the native callback on first use and returns the
		/// cached instance afterwards.
		/// </summary>
		static Delegate GetOnChatFinished_Lcom_boldchat_visitor_api_Chat_Lcom_boldchat_visitor_api_PostChat_Handler ()
		{
			if (cb_onChatFinished_Lcom_boldchat_visitor_api_Chat_Lcom_boldchat_visitor_api_PostChat_ == null)
				cb_onChatFinished_Lcom_boldchat_visitor_api_Chat_Lcom_boldchat_visitor_api_PostChat_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnChatFinished_Lcom_boldchat_visitor_api_Chat_Lcom_boldchat_visitor_api_PostChat_);
			return cb_onChatFinished_Lcom_boldchat_visitor_api_Chat_Lcom_boldchat_visitor_api_PostChat_;
		}

		/// <summary>
		/// Entry point for calls from Java. DoNotTransfer leaves ownership of the this reference
		/// and both argument references with the caller, so none is freed here. A null Java
		/// argument becomes a null managed argument.
		/// </summary>
		static void n_OnChatFinished_Lcom_boldchat_visitor_api_Chat_Lcom_boldchat_visitor_api_PostChat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Boldchat.Visitor.Api.IChatFinishedListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatFinishedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Boldchat.Visitor.Api.Chat? p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Chat> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.PostChat? p1 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.PostChat> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnChatFinished (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID cache, where IntPtr.Zero means not yet looked up. The signature
		/// string describes two object parameters and a void return.
		/// </summary>
		IntPtr id_onChatFinished_Lcom_boldchat_visitor_api_Chat_Lcom_boldchat_visitor_api_PostChat_;
		public unsafe void OnChatFinished (global::Com.Boldchat.Visitor.Api.Chat? p0, global::Com.Boldchat.Visitor.Api.PostChat? p1)
		{
			if (id_onChatFinished_Lcom_boldchat_visitor_api_Chat_Lcom_boldchat_visitor_api_PostChat_ == IntPtr.Zero)
				id_onChatFinished_Lcom_boldchat_visitor_api_Chat_Lcom_boldchat_visitor_api_PostChat_ = JNIEnv.GetMethodID (class_ref, "onChatFinished", "(Lcom/boldchat/visitor/api/Chat;Lcom/boldchat/visitor/api/PostChat;)V");
			// Both wrappers go straight into JValue slots in parameter order, and no local
			// reference is created that would need freeing.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChatFinished_Lcom_boldchat_visitor_api_Chat_Lcom_boldchat_visitor_api_PostChat_, __args);
		}
	}

	/// <summary>
	/// Read-only carrier of the two onChatFinished arguments; either may be null.
	/// </summary>
	public class ChatFinishedEventArgs : global::System.EventArgs {

		public ChatFinishedEventArgs (global::Com.Boldchat.Visitor.Api.Chat? p0, global::Com.Boldchat.Visitor.Api.PostChat? p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		global::Com.Boldchat.Visitor.Api.Chat? p0;
		public global::Com.Boldchat.Visitor.Api.Chat? P0 {
			get { return p0; }
		}

		global::Com.Boldchat.Visitor.Api.PostChat? p1;
		public global::Com.Boldchat.Visitor.Api.PostChat? P1 {
			get { return p1; }
		}
	}
}
