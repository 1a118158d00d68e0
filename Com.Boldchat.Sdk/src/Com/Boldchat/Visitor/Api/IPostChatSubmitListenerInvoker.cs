/*
 * Wraps a Java object that implements PostChatSubmitListener so C# code can call it, and exposes
 * static callbacks so Java can call into a C# implementation. The constructor checks the handle's
 * class, then caches a global reference to the object's runtime class. Each outgoing call looks up
 * its method ID once against that class, puts the arguments into a stack-allocated JValue array
 * and calls the Java method. The n_ callbacks go the other way, turning raw handles into managed
 * objects and calling the interface method on the peer; their Get…Handler methods build each
 * delegate once and cache it in a static field.
 */
using System;
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.visitor.api']/interface[@name='PostChatSubmitListener']"
	[Register ("com/boldchat/visitor/api/PostChatSubmitListener", DoNotGenerateAcw=true)]
	internal class IPostChatSubmitListenerInvoker : global::Java.Lang.Object, IPostChatSubmitListener {

		/// <summary>
		/// _members describes the Java interface type itself; java_class_ref, taken from it, is
		/// what Validate checks instances against, while class_ref holds the object's concrete
		/// class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/PostChatSubmitListener", typeof (IPostChatSubmitListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		IntPtr class_ref;

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static IPostChatSubmitListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IPostChatSubmitListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects any handle whose object does not implement the Java interface, so a wrong
			// handle fails here, with the Java class name in the message, instead of at the first
			// method call.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				        JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.PostChatSubmitListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the global class reference taken in the constructor; zeroing it afterwards
			// makes a second Dispose skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IPostChatSubmitListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame, so it is promoted to a global reference for later method-ID lookups and the
			// local one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onPostChatSubmitFailed_Lcom_boldchat_visitor_api_Form_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnPostChatSubmitFailed_Lcom_boldchat_visitor_api_Form_Ljava_lang_String_Handler ()
		{
			if (cb_onPostChatSubmitFailed_Lcom_boldchat_visitor_api_Form_Ljava_lang_String_ == null)
				cb_onPostChatSubmitFailed_Lcom_boldchat_visitor_api_Form_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnPostChatSubmitFailed_Lcom_boldchat_visitor_api_Form_Ljava_lang_String_);
			return cb_onPostChatSubmitFailed_Lcom_boldchat_visitor_api_Form_Ljava_lang_String_;
		}

		static void n_OnPostChatSubmitFailed_Lcom_boldchat_visitor_api_Form_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Boldchat.Visitor.Api.IPostChatSubmitListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IPostChatSubmitListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Boldchat.Visitor.Api.Form? p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Form> (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.OnPostChatSubmitFailed (p0!, p1!);
		}
#pragma warning restore 0169

		IntPtr id_onPostChatSubmitFailed_Lcom_boldchat_visitor_api_Form_Ljava_lang_String_;
		public unsafe void OnPostChatSubmitFailed (global::Com.Boldchat.Visitor.Api.Form? p0, string? p1)
		{
			// The method ID is looked up on the first call only and reused afterwards; it stays
			// valid while class_ref keeps the class loaded.
			if (id_onPostChatSubmitFailed_Lcom_boldchat_visitor_api_Form_Ljava_lang_String_ == IntPtr.Zero)
				id_onPostChatSubmitFailed_Lcom_boldchat_visitor_api_Form_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onPostChatSubmitFailed", "(Lcom/boldchat/visitor/api/Form;Ljava/lang/String;)V");
			// The Java string is a local reference created here, so it is deleted after the call;
			// p0 needs no cleanup because its existing handle is passed as is, or zero for null.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (  Handle, id_onPostChatSubmitFailed_Lcom_boldchat_visitor_api_Form_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate cb_onPostChatSubmitted_Lcom_boldchat_visitor_api_Form_;
#pragma warning disable 0169
		static Delegate GetOnPostChatSubmitted_Lcom_boldchat_visitor_api_Form_Handler ()
		{
			if (cb_onPostChatSubmitted_Lcom_boldchat_visitor_api_Form_ == null)
				cb_onPostChatSubmitted_Lcom_boldchat_visitor_api_Form_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnPostChatSubmitted_Lcom_boldchat_visitor_api_Form_);
			return cb_onPostChatSubmitted_Lcom_boldchat_visitor_api_Form_;
		}

		static void n_OnPostChatSubmitted_Lcom_boldchat_visitor_api_Form_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.IPostChatSubmitListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IPostChatSubmitListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Boldchat.Visitor.Api.Form? p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Form> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnPostChatSubmitted (p0!);
		}
#pragma warning restore 0169

		IntPtr id_onPostChatSubmitted_Lcom_boldchat_visitor_api_Form_;
		public unsafe void OnPostChatSubmitted (global::Com.Boldchat.Visitor.Api.Form? p0)
		{
			if (id_onPostChatSubmitted_Lcom_boldchat_visitor_api_Form_ == IntPtr.Zero)
				id_onPostChatSubmitted_Lcom_boldchat_visitor_api_Form_ = JNIEnv.GetMethodID (class_ref, "onPostChatSubmitted", "(Lcom/boldchat/visitor/api/Form;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (  Handle, id_onPostChatSubmitted_Lcom_boldchat_visitor_api_Form_, __args);
		}

	}
}
