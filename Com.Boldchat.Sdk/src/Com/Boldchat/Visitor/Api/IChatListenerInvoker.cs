/*
 * Wraps a Java object implementing the chat listener interface so managed code can call its two
 * methods, and provides static native entry points through which Java reaches a managed
 * implementation. The constructor validates the handle's type and keeps its runtime class as a
 * global reference. Each outgoing method caches its method ID in an instance field, converts
 * arguments to JValue and calls the Java method. Incoming calls resolve the managed object for the
 * Java this and forward the converted arguments. The two EventArgs classes hold each callback's
 * arguments.
 */
using System;
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/ChatListener", DoNotGenerateAcw=true)]
	internal class IChatListenerInvoker : global::Java.Lang.Object, IChatListener {
		/// <summary>
		/// Describes the Java interface. The java_class_ref below, used by Validate, is this
		/// interface's class, whereas class_ref is the object's actual class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/boldchat/visitor/api/ChatListener", typeof (IChatListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the wrapped object's concrete class to the Java.Lang.Object base, together with
		/// the managed peer type below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		IntPtr class_ref;

		/// <summary>
		/// Hides the base GetObject so it returns the interface type; transfer decides whether
		/// ownership of the handle passes to the returned wrapper.
		/// </summary>
		public static new IChatListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.IChatListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.ChatListener"));
			return handle;
		}

		/// <summary>
		/// Frees the class reference once and zeroes it, so repeated disposal is harmless for this
		/// field.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs inside the base call, before the handle is stored, so a wrong type fails
		/// before any reference is taken.
		/// </summary>
		public IChatListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onChatFatalError_ILjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the marshalling delegate only on the first request; the static field keeps one
		/// shared instance for all later calls.
		/// </summary>
		static Delegate GetOnChatFatalError_ILjava_lang_String_Handler ()
		{
			if (cb_onChatFatalError_ILjava_lang_String_ == null)
				cb_onChatFatalError_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_OnChatFatalError_ILjava_lang_String_);
			return cb_onChatFatalError_ILjava_lang_String_;
		}

		/// <summary>
		/// The Java int arrives as a plain int. The string arrives as a reference and is copied
		/// into a managed string without taking ownership; a null reference gives null.
		/// </summary>
		static void n_OnChatFatalError_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Boldchat.Visitor.Api.IChatListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnChatFatalError (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onChatFatalError_ILjava_lang_String_;
		public unsafe void OnChatFatalError (int p0, string? p1)
		{
			// Resolved once per instance against class_ref. The signature (ILjava/lang/String;)V
			// means an int and a String, returning void.
			if (id_onChatFatalError_ILjava_lang_String_ == IntPtr.Zero)
				id_onChatFatalError_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onChatFatalError", "(ILjava/lang/String;)V");
			// NewString creates a Java string local reference that must be freed after the call.
			// The DeleteLocalRef at the end does that, so the local reference table does not grow
			// with each call.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChatFatalError_ILjava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate? cb_onChatUpdated_Lcom_boldchat_visitor_api_Chat_;
#pragma warning disable 0169
		static Delegate GetOnChatUpdated_Lcom_boldchat_visitor_api_Chat_Handler ()
		{
			if (cb_onChatUpdated_Lcom_boldchat_visitor_api_Chat_ == null)
				cb_onChatUpdated_Lcom_boldchat_visitor_api_Chat_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChatUpdated_Lcom_boldchat_visitor_api_Chat_);
			return cb_onChatUpdated_Lcom_boldchat_visitor_api_Chat_;
		}

		static void n_OnChatUpdated_Lcom_boldchat_visitor_api_Chat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.IChatListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Boldchat.Visitor.Api.Chat? p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Chat> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnChatUpdated (p0);
		}
#pragma warning restore 0169

		IntPtr id_onChatUpdated_Lcom_boldchat_visitor_api_Chat_;
		public unsafe void OnChatUpdated (global::Com.Boldchat.Visitor.Api.Chat? p0)
		{
			// Same lazy lookup as above, with a signature taking one object and returning void.
			// The Chat wrapper is passed directly in a JValue, so there is no reference to release
			// afterwards.
			if (id_onChatUpdated_Lcom_boldchat_visitor_api_Chat_ == IntPtr.Zero)
				id_onChatUpdated_Lcom_boldchat_visitor_api_Chat_ = JNIEnv.GetMethodID (class_ref, "onChatUpdated", "(Lcom/boldchat/visitor/api/Chat;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChatUpdated_Lcom_boldchat_visitor_api_Chat_, __args);
		}
	}

	/// <summary>
	/// Holds the error code and message from onChatFatalError; the message may be null.
	/// </summary>
	public class ChatFatalErrorEventArgs : global::System.EventArgs {

		public ChatFatalErrorEventArgs (int p0, string? p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		int p0;
		public int P0 {
			get { return p0; }
		}

		string? p1;
		public string? P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// Holds the possibly null Chat from onChatUpdated.
	/// </summary>
	public class ChatUpdatedEventArgs : global::System.EventArgs {

		public ChatUpdatedEventArgs (global::Com.Boldchat.Visitor.Api.Chat? p0)
		{
			this.p0 = p0;
		}

		global::Com.Boldchat.Visitor.Api.Chat? p0;
		public global::Com.Boldchat.Visitor.Api.Chat? P0 {
			get { return p0; }
		}
	}
}
