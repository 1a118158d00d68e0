/*
 * Wraps a Java object that implements ChatRecaptureListener so managed code can call
 * onChatRecapture on it, and supplies the static callback Java uses to call OnChatRecapture on a
 * managed implementation. The constructor rejects handles of other types via Validate and keeps a
 * global reference to the object's class, which Dispose releases; the method ID is looked up
 * against that class on first use and cached.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/ChatRecaptureListener", DoNotGenerateAcw=true)]
	internal class IChatRecaptureListenerInvoker : global::Java.Lang.Object, global::Com.Boldchat.Visitor.Api.IChatRecaptureListener {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/ChatRecaptureListener", typeof (IChatRecaptureListenerInvoker));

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

		public static global::Com.Boldchat.Visitor.Api.IChatRecaptureListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatRecaptureListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle not implementing the interface throws
		/// InvalidCastException naming its actual class and no wrapper is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.ChatRecaptureListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IChatRecaptureListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class ref lasts only for the current JNI frame, so it is promoted to a
			// global ref and the local one freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onChatRecapture;
		static Delegate GetOnChatRecaptureHandler ()
		{
			if (cb_onChatRecapture == null)
				cb_onChatRecapture = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnChatRecapture);
			return cb_onChatRecapture;
		}

		/// <summary>
		/// Called from Java: resolves the managed listener for native__this without taking
		/// ownership of the reference, then forwards the call.
		/// </summary>
		static void n_OnChatRecapture (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.IChatRecaptureListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatRecaptureListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnChatRecapture ();
		}

		IntPtr id_onChatRecapture;
		public void OnChatRecapture ()
		{
			if (id_onChatRecapture == IntPtr.Zero)
				id_onChatRecapture = JNIEnv.GetMethodID (class_ref, "onChatRecapture", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChatRecapture);
		}

	}
}
