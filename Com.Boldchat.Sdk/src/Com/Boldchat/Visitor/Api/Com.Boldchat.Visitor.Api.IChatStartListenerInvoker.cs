/*
 * Lets managed code call the three ChatStartListener methods on a Java object, and gives Java
 * static entry points that call them on a managed implementation. The constructor checks the
 * handle's type through Validate and holds a global reference to the object's class, which Dispose
 * frees; each method ID is looked up against that class on first call and cached on the instance.
 * Outgoing calls pack arguments into a stack-allocated JValue array in Java parameter order;
 * incoming calls turn handles back into managed objects without taking ownership.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/ChatStartListener", DoNotGenerateAcw=true)]
	internal class IChatStartListenerInvoker : global::Java.Lang.Object, global::Com.Boldchat.Visitor.Api.IChatStartListener {
		/// <summary>
		/// Links the Java interface name to this type and backs JniPeerMembers, ThresholdType and
		/// java_class_ref.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/ChatStartListener", typeof (IChatStartListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The wrapped object's own runtime class, not the interface class from java_class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for handle, reusing one that exists; transfer says whether the
		/// caller's JNI reference is taken over.
		/// </summary>
		public static global::Com.Boldchat.Visitor.Api.IChatStartListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatStartListener> (handle, transfer);
		}

		/// <summary>
		/// Called in the base-constructor argument, so a handle whose object isn't a
		/// ChatStartListener throws InvalidCastException, naming its real class, before any wrapper
		/// state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.ChatStartListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the class global ref first and zeroes it, so a second Dispose doesn't delete
			// it twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IChatStartListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local ref valid only in the current JNI frame; it is promoted
			// to a global ref and the local one freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onChatStartFailed_ILjava_lang_String_;
		/// <summary>
		/// Builds the JNI delegate for the native onChatStartFailed once and caches it statically
		/// for reuse.
		/// </summary>
		static Delegate GetOnChatStartFailed_ILjava_lang_String_Handler ()
		{
			if (cb_onChatStartFailed_ILjava_lang_String_ == null)
				cb_onChatStartFailed_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_OnChatStartFailed_ILjava_lang_String_);
			return cb_onChatStartFailed_ILjava_lang_String_;
		}

		/// <summary>
		/// The int arrives as a plain value; only the string needs converting from a JNI handle.
		/// </summary>
		static void n_OnChatStartFailed_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Boldchat.Visitor.Api.IChatStartListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatStartListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnChatStartFailed (p0, p1);
		}

		IntPtr id_onChatStartFailed_ILjava_lang_String_;
		public unsafe void OnChatStartFailed (int p0, string p1)
		{
			if (id_onChatStartFailed_ILjava_lang_String_ == IntPtr.Zero)
				id_onChatStartFailed_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onChatStartFailed", "(ILjava/lang/String;)V");
			// NewString creates a Java string local ref that is deleted once the call returns; the
			// int goes straight into its JValue slot.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChatStartFailed_ILjava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate cb_onChatStarted;
		static Delegate GetOnChatStartedHandler ()
		{
			if (cb_onChatStarted == null)
				cb_onChatStarted = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnChatStarted);
			return cb_onChatStarted;
		}

		static void n_OnChatStarted (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.IChatStartListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatStartListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnChatStarted ();
		}

		IntPtr id_onChatStarted;
		public void OnChatStarted ()
		{
			if (id_onChatStarted == IntPtr.Zero)
				id_onChatStarted = JNIEnv.GetMethodID (class_ref, "onChatStarted", "()V");
			// No arguments, so no JValue array is allocated.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChatStarted);
		}

		static Delegate cb_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_Lcom_boldchat_visitor_api_UnavailableForm_;
		static Delegate GetOnChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_Lcom_boldchat_visitor_api_UnavailableForm_Handler ()
		{
			if (cb_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_Lcom_boldchat_visitor_api_UnavailableForm_ == null)
				cb_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_Lcom_boldchat_visitor_api_UnavailableForm_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_Lcom_boldchat_visitor_api_UnavailableForm_);
			return cb_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_Lcom_boldchat_visitor_api_UnavailableForm_;
		}

		static void n_OnChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_Lcom_boldchat_visitor_api_UnavailableForm_ (IntPtr jnienv, IntPtr native__this, IntPtr native_startP0, IntPtr native_startP1)
		{
			global::Com.Boldchat.Visitor.Api.IChatStartListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatStartListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// UnavailableReason and UnavailableForm are Java objects, so both handles are turned
			// into managed peers; a null handle yields null.
			global::Com.Boldchat.Visitor.Api.UnavailableReason startP0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.UnavailableReason> (native_startP0, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.UnavailableForm startP1 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.UnavailableForm> (native_startP1, JniHandleOwnership.DoNotTransfer);
			__this.OnChatUnavailable (startP0, startP1);
		}

		IntPtr id_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_Lcom_boldchat_visitor_api_UnavailableForm_;
		public unsafe void OnChatUnavailable (global::Com.Boldchat.Visitor.Api.UnavailableReason startP0, global::Com.Boldchat.Visitor.Api.UnavailableForm startP1)
		{
			if (id_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_Lcom_boldchat_visitor_api_UnavailableForm_ == IntPtr.Zero)
				id_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_Lcom_boldchat_visitor_api_UnavailableForm_ = JNIEnv.GetMethodID (class_ref, "onChatUnavailable", "(Lcom/boldchat/visitor/api/UnavailableReason;Lcom/boldchat/visitor/api/UnavailableForm;)V");
			JValue* __args = stackalloc JValue [2];
			// A null argument is sent as a null Java reference; otherwise the existing peer handle
			// is passed and not freed here, since this method didn't create it.
			__args [0] = new JValue (startP0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) startP0).Handle);
			__args [1] = new JValue (startP1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) startP1).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_Lcom_boldchat_visitor_api_UnavailableForm_, __args);
		}

	}
}
