/*
 * Wraps a Java object implementing the chat message listener interface, exposing its three
 * callbacks as managed methods, and supplies static native callbacks through which Java reaches a
 * managed implementation. The constructor checks the handle's Java type and keeps a global
 * reference to its runtime class, which Dispose releases. Each outgoing method lazily caches its
 * JNI method ID, builds a JValue array on the stack and calls the Java method; the string variant
 * also creates and frees a Java string. Incoming callbacks look up the managed object for the Java
 * this, convert arguments and forward them.
 */
using System;
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/ChatMessageListener", DoNotGenerateAcw=true)]
	internal class IChatMessageListenerInvoker : global::Java.Lang.Object, IChatMessageListener {
		/// <summary>
		/// Peer metadata for the Java interface, shared by all instances and used for the type
		/// check and JniPeerMembers.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/boldchat/visitor/api/ChatMessageListener", typeof (IChatMessageListenerInvoker));

		/// <summary>
		/// The interface's class handle, which is distinct from class_ref, the wrapped object's
		/// actual class.
		/// </summary>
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
		/// <summary>
		/// Global reference that stays valid across calls until Dispose zeroes it; every method ID
		/// lookup below depends on it.
		/// </summary>
		IntPtr class_ref;

		public static new IChatMessageListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.IChatMessageListener> (handle, transfer);
		}

		/// <summary>
		/// An object that does not implement the Java interface throws InvalidCastException
		/// reporting its actual class name alongside the expected interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.ChatMessageListener"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference before the base disposes the handle, and zeroes it so a
		/// repeated call skips the delete.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Takes the object's class as a local reference, promotes it to a global one for later
		/// method lookups, then frees the local copy.
		/// </summary>
		public IChatMessageListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onAutoMessage_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the marshalling delegate for the native callback; the static field keeps
		/// it alive and reused across calls.
		/// </summary>
		static Delegate GetOnAutoMessage_Ljava_lang_String_Handler ()
		{
			if (cb_onAutoMessage_Ljava_lang_String_ == null)
				cb_onAutoMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAutoMessage_Ljava_lang_String_);
			return cb_onAutoMessage_Ljava_lang_String_;
		}

		/// <summary>
		/// Java passes references it still owns, so GetString with DoNotTransfer copies the text
		/// without freeing the reference; a null reference gives null.
		/// </summary>
		static void n_OnAutoMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.IChatMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnAutoMessage (p0);
		}
#pragma warning restore 0169

		IntPtr id_onAutoMessage_Ljava_lang_String_;
		/// <summary>
		/// For example, OnAutoMessage("hi") resolves onAutoMessage with signature
		/// (Ljava/lang/String;)V once, wraps a new Java string in the single JValue, calls the
		/// method and then deletes the string's local reference.
		/// </summary>
		public unsafe void OnAutoMessage (string? p0)
		{
			if (id_onAutoMessage_Ljava_lang_String_ == IntPtr.Zero)
				id_onAutoMessage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onAutoMessage", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onAutoMessage_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate? cb_onMessageAdded_Lcom_boldchat_visitor_api_Message_;
#pragma warning disable 0169
		static Delegate GetOnMessageAdded_Lcom_boldchat_visitor_api_Message_Handler ()
		{
			if (cb_onMessageAdded_Lcom_boldchat_visitor_api_Message_ == null)
				cb_onMessageAdded_Lcom_boldchat_visitor_api_Message_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnMessageAdded_Lcom_boldchat_visitor_api_Message_);
			return cb_onMessageAdded_Lcom_boldchat_visitor_api_Message_;
		}

		static void n_OnMessageAdded_Lcom_boldchat_visitor_api_Message_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The null-forgiving operator asserts that the receiver resolves; argument conversion
			// yields null for a null Java reference.
			global::Com.Boldchat.Visitor.Api.IChatMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Boldchat.Visitor.Api.Message? p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Message> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnMessageAdded (p0);
		}
#pragma warning restore 0169

		IntPtr id_onMessageAdded_Lcom_boldchat_visitor_api_Message_;
		/// <summary>
		/// Message is already a Java-backed object, so it goes straight into the JValue and no
		/// reference needs freeing.
		/// </summary>
		public unsafe void OnMessageAdded (global::Com.Boldchat.Visitor.Api.Message? p0)
		{
			if (id_onMessageAdded_Lcom_boldchat_visitor_api_Message_ == IntPtr.Zero)
				id_onMessageAdded_Lcom_boldchat_visitor_api_Message_ = JNIEnv.GetMethodID (class_ref, "onMessageAdded", "(Lcom/boldchat/visitor/api/Message;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onMessageAdded_Lcom_boldchat_visitor_api_Message_, __args);
		}

		static Delegate? cb_onPreliminaryMessageAdded_Lcom_boldchat_visitor_api_Message_;
#pragma warning disable 0169
		static Delegate GetOnPreliminaryMessageAdded_Lcom_boldchat_visitor_api_Message_Handler ()
		{
			if (cb_onPreliminaryMessageAdded_Lcom_boldchat_visitor_api_Message_ == null)
				cb_onPreliminaryMessageAdded_Lcom_boldchat_visitor_api_Message_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnPreliminaryMessageAdded_Lcom_boldchat_visitor_api_Message_);
			return cb_onPreliminaryMessageAdded_Lcom_boldchat_visitor_api_Message_;
		}

		static void n_OnPreliminaryMessageAdded_Lcom_boldchat_visitor_api_Message_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.IChatMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Boldchat.Visitor.Api.Message? p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Message> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnPreliminaryMessageAdded (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Has its own method ID cache, separate from onMessageAdded's, because each Java method
		/// has its own ID.
		/// </summary>
		IntPtr id_onPreliminaryMessageAdded_Lcom_boldchat_visitor_api_Message_;
		public unsafe void OnPreliminaryMessageAdded (global::Com.Boldchat.Visitor.Api.Message? p0)
		{
			if (id_onPreliminaryMessageAdded_Lcom_boldchat_visitor_api_Message_ == IntPtr.Zero)
				id_onPreliminaryMessageAdded_Lcom_boldchat_visitor_api_Message_ = JNIEnv.GetMethodID (class_ref, "onPreliminaryMessageAdded", "(Lcom/boldchat/visitor/api/Message;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onPreliminaryMessageAdded_Lcom_boldchat_visitor_api_Message_, __args);
		}
	}

	/// <summary>
	/// Holds the possibly null text from onAutoMessage.
	/// </summary>
	public class AutoMessageEventArgs : global::System.EventArgs {

		public AutoMessageEventArgs (string? p0)
		{
			this.p0 = p0;
		}

		string? p0;
		public string? P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Holds the possibly null Message from onMessageAdded.
	/// </summary>
	public class MessageAddedEventArgs : global::System.EventArgs {

		public MessageAddedEventArgs (global::Com.Boldchat.Visitor.Api.Message? p0)
		{
			this.p0 = p0;
		}

		global::Com.Boldchat.Visitor.Api.Message? p0;
		public global::Com.Boldchat.Visitor.Api.Message? P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Same shape as MessageAddedEventArgs but a distinct type, so handlers for the preliminary
	/// callback cannot be confused with those for the final one.
	/// </summary>
	public class PreliminaryMessageAddedEventArgs : global::System.EventArgs {

		public PreliminaryMessageAddedEventArgs (global::Com.Boldchat.Visitor.Api.Message? p0)
		{
			this.p0 = p0;
		}

		global::Com.Boldchat.Visitor.Api.Message? p0;
		public global::Com.Boldchat.Visitor.Api.Message? P0 {
			get { return p0; }
		}
	}
}
