/*
 * Lets .NET code call a Java object that implements ChatTyperListener, and supplies the native
 * callback that turns Java onTyperUpdated calls into calls on the managed listener. The
 * constructor validates the handle's Java type, then keeps the object's class in class_ref as a
 * global reference until Dispose. OnTyperUpdated looks up its method ID on that class once and
 * caches it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/ChatTyperListener", DoNotGenerateAcw=true)]
	internal class IChatTyperListenerInvoker : global::Java.Lang.Object, global::Com.Boldchat.Visitor.Api.IChatTyperListener {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/ChatTyperListener", typeof (IChatTyperListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::Com.Boldchat.Visitor.Api.IChatTyperListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatTyperListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects handles whose Java object does not implement the listener interface, and
			// names the actual class in the InvalidCastException.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.ChatTyperListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the global class reference taken in the constructor. Zeroing the field
			// afterwards keeps a second Dispose from deleting it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IChatTyperListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only in the current JNI
			// frame, so a global copy is kept and the local one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onTyperUpdated_Lcom_boldchat_visitor_api_Typer_;
		static Delegate GetOnTyperUpdated_Lcom_boldchat_visitor_api_Typer_Handler ()
		{
			// The delegate is built on the first request and cached in the static field, so later
			// requests reuse the same delegate.
			if (cb_onTyperUpdated_Lcom_boldchat_visitor_api_Typer_ == null)
				cb_onTyperUpdated_Lcom_boldchat_visitor_api_Typer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnTyperUpdated_Lcom_boldchat_visitor_api_Typer_);
			return cb_onTyperUpdated_Lcom_boldchat_visitor_api_Typer_;
		}

		static void n_OnTyperUpdated_Lcom_boldchat_visitor_api_Typer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// This is the entry point for calls from Java. Both handles are borrowed
			// (DoNotTransfer), so they are resolved to managed objects without taking ownership.
			global::Com.Boldchat.Visitor.Api.IChatTyperListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatTyperListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Typer p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Typer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnTyperUpdated (p0);
		}

		IntPtr id_onTyperUpdated_Lcom_boldchat_visitor_api_Typer_;
		public unsafe void OnTyperUpdated (global::Com.Boldchat.Visitor.Api.Typer p0)
		{
			if (id_onTyperUpdated_Lcom_boldchat_visitor_api_Typer_ == IntPtr.Zero)
				id_onTyperUpdated_Lcom_boldchat_visitor_api_Typer_ = JNIEnv.GetMethodID (class_ref, "onTyperUpdated", "(Lcom/boldchat/visitor/api/Typer;)V");
			JValue* __args = stackalloc JValue [1];
			// A null Typer is passed to Java as a null reference.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onTyperUpdated_Lcom_boldchat_visitor_api_Typer_, __args);
		}

	}
}
