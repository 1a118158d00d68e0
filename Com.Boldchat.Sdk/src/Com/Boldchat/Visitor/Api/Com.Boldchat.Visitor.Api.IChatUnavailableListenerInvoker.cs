/*
 * Lets .NET code call a Java object that implements ChatUnavailableListener, and carries the
 * native callbacks that route Java calls of onChatUnavailable and onChatUnavailableFailed to the
 * managed listener. The constructor checks the handle's Java type and keeps a global reference to
 * its class in class_ref, which Dispose releases. Each outgoing call looks up its method ID on
 * that class the first time, caches it in a per-instance field, then marshals its arguments into a
 * JValue array.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/ChatUnavailableListener", DoNotGenerateAcw=true)]
	internal class IChatUnavailableListenerInvoker : global::Java.Lang.Object, global::Com.Boldchat.Visitor.Api.IChatUnavailableListener {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/ChatUnavailableListener", typeof (IChatUnavailableListenerInvoker));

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

		public static global::Com.Boldchat.Visitor.Api.IChatUnavailableListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatUnavailableListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Throws InvalidCastException, naming the real Java class, when the handle does not
			// implement the listener interface.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.ChatUnavailableListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the global class reference. Setting the field to zero afterwards makes a
			// repeated Dispose skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IChatUnavailableListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class comes back as a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference and the local one is deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableForm_;
		static Delegate GetOnChatUnavailable_Lcom_boldchat_visitor_api_UnavailableForm_Handler ()
		{
			// The delegate is created on the first request and cached, so later lookups return the
			// same delegate.
			if (cb_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableForm_ == null)
				cb_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableForm_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChatUnavailable_Lcom_boldchat_visitor_api_UnavailableForm_);
			return cb_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableForm_;
		}

		static void n_OnChatUnavailable_Lcom_boldchat_visitor_api_UnavailableForm_ (IntPtr jnienv, IntPtr native__this, IntPtr native_unavailableP0)
		{
			// Handles arrive borrowed from Java, so DoNotTransfer resolves them to managed objects
			// without taking ownership.
			global::Com.Boldchat.Visitor.Api.IChatUnavailableListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatUnavailableListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.UnavailableForm unavailableP0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.UnavailableForm> (native_unavailableP0, JniHandleOwnership.DoNotTransfer);
			__this.OnChatUnavailable (unavailableP0);
		}

		IntPtr id_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableForm_;
		public unsafe void OnChatUnavailable (global::Com.Boldchat.Visitor.Api.UnavailableForm unavailableP0)
		{
			// The method ID is looked up on the instance's own class once and reused on later
			// calls.
			if (id_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableForm_ == IntPtr.Zero)
				id_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableForm_ = JNIEnv.GetMethodID (class_ref, "onChatUnavailable", "(Lcom/boldchat/visitor/api/UnavailableForm;)V");
			JValue* __args = stackalloc JValue [1];
			// A null form is sent to Java as a null reference.
			__args [0] = new JValue (unavailableP0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) unavailableP0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableForm_, __args);
		}

		static Delegate cb_onChatUnavailableFailed_ILjava_lang_String_;
		static Delegate GetOnChatUnavailableFailed_ILjava_lang_String_Handler ()
		{
			// Uses the same lazy caching as the other callback delegate, with a marshalling
			// signature that takes an int and an object handle.
			if (cb_onChatUnavailableFailed_ILjava_lang_String_ == null)
				cb_onChatUnavailableFailed_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_OnChatUnavailableFailed_ILjava_lang_String_);
			return cb_onChatUnavailableFailed_ILjava_lang_String_;
		}

		static void n_OnChatUnavailableFailed_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Boldchat.Visitor.Api.IChatUnavailableListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatUnavailableListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java string handle to a .NET string without taking ownership of the
			// reference.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnChatUnavailableFailed (p0, p1);
		}

		IntPtr id_onChatUnavailableFailed_ILjava_lang_String_;
		public unsafe void OnChatUnavailableFailed (int p0, string p1)
		{
			if (id_onChatUnavailableFailed_ILjava_lang_String_ == IntPtr.Zero)
				id_onChatUnavailableFailed_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onChatUnavailableFailed", "(ILjava/lang/String;)V");
			// NewString creates a local Java string reference that must outlive the call. It is
			// freed only after CallVoidMethod returns.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChatUnavailableFailed_ILjava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

	}
}
