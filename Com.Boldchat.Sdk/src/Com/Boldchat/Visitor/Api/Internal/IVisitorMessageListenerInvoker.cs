/*
 * Lets managed code call a Java object that implements the Java listener interface through the
 * managed IVisitorMessageListener, and lets Java calls reach a managed implementation. Each
 * interface method has two halves. The first is an instance method that looks up a JNI method ID
 * once, caches it, and invokes it on the wrapped object with arguments packed into a
 * stack-allocated JValue array. The second is a static n_ callback that turns raw JNI handles into
 * managed values and forwards to the managed implementation; a matching Get...Handler method
 * creates its delegate on first use and caches it. The constructor checks the handle against the
 * interface class and keeps a global reference to the object's concrete class, which Dispose
 * releases. Every method ID lookup uses that class reference, so calls only work between
 * construction and disposal.
 */
using System;
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api.Internal {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/interface[@name='VisitorMessageListener']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/internal/VisitorMessageListener", DoNotGenerateAcw=true)]
	internal class IVisitorMessageListenerInvoker : global::Java.Lang.Object, global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener
	{
		/// <summary>
		/// Ties this type to the Java interface name and is shared by every instance. The interface
		/// class handle and the managed peer type below are both read from it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/internal/VisitorMessageListener", typeof (IVisitorMessageListenerInvoker));

		/// <summary>
		/// Handle of the interface class itself, unlike class_ref, which is the concrete class of
		/// one wrapped object. Validate tests incoming objects against this one.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the per-instance concrete class held in class_ref, not the interface class. It
		/// therefore reads zero once Dispose has run.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Comes from the same _members object as JniPeerMembers, so the managed type and the Java
		/// interface name stay paired.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped Java object. It is set in the
		/// constructor and released in Dispose. Every GetMethodID call below resolves against it,
		/// so each cached method ID belongs to that object's actual class.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for a raw handle, typed as the interface. The transfer argument
		/// says whether the peer takes over the caller's reference.
		/// </summary>
		public static new global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base call, before the base class stores the handle. An
		/// object of the wrong kind is therefore rejected before any wrapper exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// Fails when the object does not implement the Java interface. The message names the
			// object's actual Java class next to the expected interface name, e.g. a plain
			// java.lang.String handle would be reported as java.lang.String.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.internal.VisitorMessageListener"));
			return handle;
		}

		/// <summary>
		/// Tears down the class reference first and the object handle second, through the base
		/// Dispose.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// Zeroing the field right after the delete lets this guard skip the delete when
			// Dispose runs a second time. The same global reference is never freed twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Takes a handle to a Java object that must implement the interface; otherwise Validate
		/// throws InvalidCastException. The transfer argument decides who owns the handle
		/// afterwards.
		/// </summary>
		public IVisitorMessageListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is only valid in the current JNI
			// frame. It is promoted to a global reference for the invoker's lifetime, and the
			// local one is freed at once so repeated construction does not fill the local
			// reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static cache for the addMessage callback delegate, so one delegate serves every
		/// instance. It stays null until the handler method is first asked for it.
		/// </summary>
		static Delegate cb_addMessage_JLcom_boldchat_visitor_api_json_JSONObject_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on the first request and returns the same object afterwards. The
		/// cast picks a delegate type whose parameters match n_AddMessage: environment, receiver, a
		/// long and an object handle.
		/// </summary>
		static Delegate GetAddMessage_JLcom_boldchat_visitor_api_json_JSONObject_Handler ()
		{
			if (cb_addMessage_JLcom_boldchat_visitor_api_json_JSONObject_ == null)
				cb_addMessage_JLcom_boldchat_visitor_api_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJL_V) n_AddMessage_JLcom_boldchat_visitor_api_json_JSONObject_);
			return cb_addMessage_JLcom_boldchat_visitor_api_json_JSONObject_;
		}

		/// <summary>
		/// Entry point for Java calling addMessage. The long arrives as a plain value. The receiver
		/// and JSON object handles are resolved to managed peers with DoNotTransfer, so the Java
		/// caller keeps owning those references.
		/// </summary>
		static void n_AddMessage_JLcom_boldchat_visitor_api_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AddMessage (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for addMessage. It is zero until the first managed call on this instance looks
		/// it up, and is then reused for every later call.
		/// </summary>
		IntPtr id_addMessage_JLcom_boldchat_visitor_api_json_JSONObject_;
		/// <summary>
		/// The descriptor "(JLcom/.../JSONObject;)V" means a long, then a JSONObject, returning
		/// void. So __args[0] must hold p0 and __args[1] the object handle; swapping the slots
		/// would not match the descriptor. For example, AddMessage(42, null) sends 42 and a zero
		/// handle.
		/// </summary>
		public unsafe void AddMessage (long p0, global::Com.Boldchat.Visitor.Api.Json.JSONObject p1)
		{
			if (id_addMessage_JLcom_boldchat_visitor_api_json_JSONObject_ == IntPtr.Zero)
				id_addMessage_JLcom_boldchat_visitor_api_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "addMessage", "(JLcom/boldchat/visitor/api/json/JSONObject;)V");
			// The argument array lives on the stack only for this call, which is as long as
			// CallVoidMethod needs it.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			// A null JSON object is passed as IntPtr.Zero, which Java receives as null.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_addMessage_JLcom_boldchat_visitor_api_json_JSONObject_, __args);
		}

		static Delegate cb_autoMessage_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, cached delegate creation as the addMessage handler, for a callback that takes
		/// one string handle.
		/// </summary>
		static Delegate GetAutoMessage_Ljava_lang_String_Handler ()
		{
			if (cb_autoMessage_Ljava_lang_String_ == null)
				cb_autoMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AutoMessage_Ljava_lang_String_);
			return cb_autoMessage_Ljava_lang_String_;
		}

		/// <summary>
		/// Java passes the text as a string handle. GetString copies it into a managed string
		/// without taking ownership, so the handle is not freed here.
		/// </summary>
		static void n_AutoMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AutoMessage (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for autoMessage, looked up on the first call through class_ref.
		/// </summary>
		IntPtr id_autoMessage_Ljava_lang_String_;
		/// <summary>
		/// A managed string has no Java handle. A new Java string is created for the call, and its
		/// local reference is deleted after CallVoidMethod returns. Each call therefore leaves the
		/// local reference count of the current frame where it found it.
		/// </summary>
		public unsafe void AutoMessage (string p0)
		{
			if (id_autoMessage_Ljava_lang_String_ == IntPtr.Zero)
				id_autoMessage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "autoMessage", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_autoMessage_Ljava_lang_String_, __args);
			// Deleting the reference here, after the call, is safe because Java has finished with
			// the argument by the time CallVoidMethod returns.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_beginActiveAssist_Lcom_boldchat_visitor_api_json_JSONObject_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the beginActiveAssist delegate; the delegate type matches a callback with one
		/// object handle after the environment and receiver.
		/// </summary>
		static Delegate GetBeginActiveAssist_Lcom_boldchat_visitor_api_json_JSONObject_Handler ()
		{
			if (cb_beginActiveAssist_Lcom_boldchat_visitor_api_json_JSONObject_ == null)
				cb_beginActiveAssist_Lcom_boldchat_visitor_api_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_BeginActiveAssist_Lcom_boldchat_visitor_api_json_JSONObject_);
			return cb_beginActiveAssist_Lcom_boldchat_visitor_api_json_JSONObject_;
		}

		/// <summary>
		/// Only the receiver and one JSON object handle need converting, both without taking
		/// ownership.
		/// </summary>
		static void n_BeginActiveAssist_Lcom_boldchat_visitor_api_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Json.JSONObject p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONObject> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.BeginActiveAssist (p0);
		}
#pragma warning restore 0169

		IntPtr id_beginActiveAssist_Lcom_boldchat_visitor_api_json_JSONObject_;
		/// <summary>
		/// The descriptor lists a single JSONObject parameter, so one JValue slot is enough. A null
		/// argument becomes a zero handle.
		/// </summary>
		public unsafe void BeginActiveAssist (global::Com.Boldchat.Visitor.Api.Json.JSONObject p0)
		{
			if (id_beginActiveAssist_Lcom_boldchat_visitor_api_json_JSONObject_ == IntPtr.Zero)
				id_beginActiveAssist_Lcom_boldchat_visitor_api_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "beginActiveAssist", "(Lcom/boldchat/visitor/api/json/JSONObject;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_beginActiveAssist_Lcom_boldchat_visitor_api_json_JSONObject_, __args);
		}

		static Delegate cb_chatClosed_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the chatClosed delegate, built once and shared by all instances.
		/// </summary>
		static Delegate GetChatClosed_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_Handler ()
		{
			if (cb_chatClosed_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ == null)
				cb_chatClosed_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ChatClosed_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_);
			return cb_chatClosed_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
		}

		/// <summary>
		/// Resolves the receiver and the processor handle to managed peers, then forwards. The
		/// processor arrives as whatever managed peer GetObject finds or creates for that handle.
		/// </summary>
		static void n_ChatClosed_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ChatClosed (p0);
		}
#pragma warning restore 0169

		IntPtr id_chatClosed_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
		/// <summary>
		/// Passes the processor's own Java handle, or zero for null, as the single argument the
		/// "(L...VisitorMessageProcessor;)V" descriptor expects.
		/// </summary>
		public unsafe void ChatClosed (global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p0)
		{
			if (id_chatClosed_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ == IntPtr.Zero)
				id_chatClosed_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ = JNIEnv.GetMethodID (class_ref, "chatClosed", "(Lcom/boldchat/visitor/api/internal/VisitorMessageProcessor;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_chatClosed_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_, __args);
		}

		static Delegate cb_heartbeat;
#pragma warning disable 0169
		/// <summary>
		/// Caches the heartbeat delegate; its delegate type takes only the environment and
		/// receiver, since the Java method has no parameters.
		/// </summary>
		static Delegate GetHeartbeatHandler ()
		{
			if (cb_heartbeat == null)
				cb_heartbeat = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Heartbeat);
			return cb_heartbeat;
		}

		/// <summary>
		/// Nothing besides the receiver needs converting before the forward.
		/// </summary>
		static void n_Heartbeat (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Heartbeat ();
		}
#pragma warning restore 0169

		IntPtr id_heartbeat;
		/// <summary>
		/// With the "()V" descriptor there are no arguments, so no JValue array is built and the
		/// call uses the CallVoidMethod overload without one.
		/// </summary>
		public unsafe void Heartbeat ()
		{
			if (id_heartbeat == IntPtr.Zero)
				id_heartbeat = JNIEnv.GetMethodID (class_ref, "heartbeat", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_heartbeat);
		}

		static Delegate cb_onClose_ILjava_lang_String_ZLcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the onClose delegate. It is the only callback here with four parameters after the
		/// environment and receiver: an int, a string handle, a bool and an object handle.
		/// </summary>
		static Delegate GetOnClose_ILjava_lang_String_ZLcom_boldchat_visitor_api_internal_VisitorMessageProcessor_Handler ()
		{
			if (cb_onClose_ILjava_lang_String_ZLcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ == null)
				cb_onClose_ILjava_lang_String_ZLcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILZL_V) n_OnClose_ILjava_lang_String_ZLcom_boldchat_visitor_api_internal_VisitorMessageProcessor_);
			return cb_onClose_ILjava_lang_String_ZLcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
		}

		/// <summary>
		/// The int and bool arrive as plain values and are forwarded unchanged. Only the string and
		/// processor handles go through GetString and GetObject, again without taking ownership.
		/// </summary>
		static void n_OnClose_ILjava_lang_String_ZLcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, bool p2, IntPtr native_p3)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p3 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.OnClose (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		IntPtr id_onClose_ILjava_lang_String_ZLcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
		/// <summary>
		/// The descriptor "(ILjava/lang/String;ZL...VisitorMessageProcessor;)V" fixes the slot
		/// order: int, String, boolean, processor. For example, OnClose(3, "bye", true, null) fills
		/// slots 0 to 3 with 3, a new Java string handle, true, and a zero handle.
		/// </summary>
		public unsafe void OnClose (int p0, string p1, bool p2, global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p3)
		{
			if (id_onClose_ILjava_lang_String_ZLcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ == IntPtr.Zero)
				id_onClose_ILjava_lang_String_ZLcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ = JNIEnv.GetMethodID (class_ref, "onClose", "(ILjava/lang/String;ZLcom/boldchat/visitor/api/internal/VisitorMessageProcessor;)V");
			// The Java string is created before the array is filled because its handle goes into
			// slot 1. It is freed only after the call.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onClose_ILjava_lang_String_ZLcom_boldchat_visitor_api_internal_VisitorMessageProcessor_, __args);
			// Frees the temporary Java string once Java has returned, so repeated OnClose calls do
			// not leave local references behind.
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate cb_onError_Ljava_lang_Exception_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the onError delegate, whose delegate type takes two object handles after the
		/// environment and receiver.
		/// </summary>
		static Delegate GetOnError_Ljava_lang_Exception_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_Handler ()
		{
			if (cb_onError_Ljava_lang_Exception_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ == null)
				cb_onError_Ljava_lang_Exception_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnError_Ljava_lang_Exception_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_);
			return cb_onError_Ljava_lang_Exception_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
		}

		/// <summary>
		/// The first handle is wrapped as a Java.Lang.Exception peer and the second as a processor
		/// peer. The Java caller keeps ownership of both.
		/// </summary>
		static void n_OnError_Ljava_lang_Exception_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Exception p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p1 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onError_Ljava_lang_Exception_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
		/// <summary>
		/// The cast to Java.Lang.Throwable only reaches the Handle property through the base class.
		/// Java.Lang.Exception derives from it, so the handle refers to the same Java exception
		/// object. A null exception is sent as a zero handle, like any other object argument.
		/// </summary>
		public unsafe void OnError (global::Java.Lang.Exception p0, global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p1)
		{
			if (id_onError_Ljava_lang_Exception_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ == IntPtr.Zero)
				id_onError_Ljava_lang_Exception_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ = JNIEnv.GetMethodID (class_ref, "onError", "(Ljava/lang/Exception;Lcom/boldchat/visitor/api/internal/VisitorMessageProcessor;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onError_Ljava_lang_Exception_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_, __args);
		}

		static Delegate cb_onOpen_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the onOpen delegate, which has the same one-object-handle shape as chatClosed and
		/// reset.
		/// </summary>
		static Delegate GetOnOpen_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_Handler ()
		{
			if (cb_onOpen_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ == null)
				cb_onOpen_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnOpen_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_);
			return cb_onOpen_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
		}

		/// <summary>
		/// Resolves the receiver and the processor, then forwards to the managed OnOpen.
		/// </summary>
		static void n_OnOpen_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnOpen (p0);
		}
#pragma warning restore 0169

		IntPtr id_onOpen_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
		/// <summary>
		/// The single JValue slot carries the processor handle, or zero when p0 is null, as the
		/// one-parameter descriptor requires.
		/// </summary>
		public unsafe void OnOpen (global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p0)
		{
			if (id_onOpen_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ == IntPtr.Zero)
				id_onOpen_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ = JNIEnv.GetMethodID (class_ref, "onOpen", "(Lcom/boldchat/visitor/api/internal/VisitorMessageProcessor;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onOpen_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_, __args);
		}

		static Delegate cb_onReconnecting_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the onReconnecting delegate, created once on first request.
		/// </summary>
		static Delegate GetOnReconnecting_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_Handler ()
		{
			if (cb_onReconnecting_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ == null)
				cb_onReconnecting_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnReconnecting_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_);
			return cb_onReconnecting_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
		}

		/// <summary>
		/// Forwards a Java onReconnecting call after converting the receiver and processor handles,
		/// without taking ownership of either.
		/// </summary>
		static void n_OnReconnecting_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnReconnecting (p0);
		}
#pragma warning restore 0169

		IntPtr id_onReconnecting_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
		/// <summary>
		/// Looks the method ID up once per instance, then sends the processor handle as the only
		/// argument.
		/// </summary>
		public unsafe void OnReconnecting (global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p0)
		{
			if (id_onReconnecting_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ == IntPtr.Zero)
				id_onReconnecting_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ = JNIEnv.GetMethodID (class_ref, "onReconnecting", "(Lcom/boldchat/visitor/api/internal/VisitorMessageProcessor;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onReconnecting_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_, __args);
		}

		static Delegate cb_redirect_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the redirect delegate; its delegate type takes two object handles, the first
		/// being the string.
		/// </summary>
		static Delegate GetRedirect_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_Handler ()
		{
			if (cb_redirect_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ == null)
				cb_redirect_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Redirect_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_);
			return cb_redirect_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
		}

		/// <summary>
		/// The string handle is copied into a managed string, and the processor handle is resolved
		/// to its managed peer, before the forward.
		/// </summary>
		static void n_Redirect_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p1 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Redirect (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_redirect_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
		/// <summary>
		/// The descriptor orders the parameters as String then processor. The temporary Java string
		/// therefore goes into slot 0 and the processor handle into slot 1.
		/// </summary>
		public unsafe void Redirect (string p0, global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p1)
		{
			if (id_redirect_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ == IntPtr.Zero)
				id_redirect_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ = JNIEnv.GetMethodID (class_ref, "redirect", "(Ljava/lang/String;Lcom/boldchat/visitor/api/internal/VisitorMessageProcessor;)V");
			// A new Java string is needed because the managed string has no Java handle of its
			// own. It is released after the call returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_redirect_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_, __args);
			// Freed only after CallVoidMethod returns, so Java never sees a deleted reference
			// while the call runs.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_reset_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the reset delegate, built from n_Reset on first use.
		/// </summary>
		static Delegate GetReset_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_Handler ()
		{
			if (cb_reset_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ == null)
				cb_reset_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Reset_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_);
			return cb_reset_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
		}

		/// <summary>
		/// Converts the receiver and processor handles to managed peers and forwards to Reset.
		/// </summary>
		static void n_Reset_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Reset (p0);
		}
#pragma warning restore 0169

		IntPtr id_reset_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_;
		/// <summary>
		/// Sends one argument, the processor handle or zero for null, through the method ID cached
		/// for this instance.
		/// </summary>
		public unsafe void Reset (global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p0)
		{
			if (id_reset_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ == IntPtr.Zero)
				id_reset_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_ = JNIEnv.GetMethodID (class_ref, "reset", "(Lcom/boldchat/visitor/api/internal/VisitorMessageProcessor;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_reset_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_, __args);
		}

		static Delegate cb_updateActiveAssist_JLcom_boldchat_visitor_api_json_JSONObject_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the updateActiveAssist delegate. It shares the long-plus-object shape with
		/// addMessage, updateChat and updateTyper.
		/// </summary>
		static Delegate GetUpdateActiveAssist_JLcom_boldchat_visitor_api_json_JSONObject_Handler ()
		{
			if (cb_updateActiveAssist_JLcom_boldchat_visitor_api_json_JSONObject_ == null)
				cb_updateActiveAssist_JLcom_boldchat_visitor_api_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJL_V) n_UpdateActiveAssist_JLcom_boldchat_visitor_api_json_JSONObject_);
			return cb_updateActiveAssist_JLcom_boldchat_visitor_api_json_JSONObject_;
		}

		/// <summary>
		/// The long comes through as a plain value. Only the JSON object handle is resolved to a
		/// managed peer before the forward.
		/// </summary>
		static void n_UpdateActiveAssist_JLcom_boldchat_visitor_api_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.UpdateActiveAssist (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_updateActiveAssist_JLcom_boldchat_visitor_api_json_JSONObject_;
		/// <summary>
		/// Slot 0 holds the long and slot 1 the JSON object handle, in the order
		/// "(JL...JSONObject;)V" requires. For example, UpdateActiveAssist(7, obj) sends 7 and
		/// obj's handle.
		/// </summary>
		public unsafe void UpdateActiveAssist (long p0, global::Com.Boldchat.Visitor.Api.Json.JSONObject p1)
		{
			if (id_updateActiveAssist_JLcom_boldchat_visitor_api_json_JSONObject_ == IntPtr.Zero)
				id_updateActiveAssist_JLcom_boldchat_visitor_api_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "updateActiveAssist", "(JLcom/boldchat/visitor/api/json/JSONObject;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_updateActiveAssist_JLcom_boldchat_visitor_api_json_JSONObject_, __args);
		}

		static Delegate cb_updateBusy_Lcom_boldchat_visitor_api_json_JSONObject_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the updateBusy delegate, which takes one JSON object handle after the environment
		/// and receiver.
		/// </summary>
		static Delegate GetUpdateBusy_Lcom_boldchat_visitor_api_json_JSONObject_Handler ()
		{
			if (cb_updateBusy_Lcom_boldchat_visitor_api_json_JSONObject_ == null)
				cb_updateBusy_Lcom_boldchat_visitor_api_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UpdateBusy_Lcom_boldchat_visitor_api_json_JSONObject_);
			return cb_updateBusy_Lcom_boldchat_visitor_api_json_JSONObject_;
		}

		/// <summary>
		/// Resolves the receiver and the JSON object without taking ownership of either reference,
		/// then forwards to UpdateBusy.
		/// </summary>
		static void n_UpdateBusy_Lcom_boldchat_visitor_api_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Json.JSONObject p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONObject> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.UpdateBusy (p0);
		}
#pragma warning restore 0169

		IntPtr id_updateBusy_Lcom_boldchat_visitor_api_json_JSONObject_;
		/// <summary>
		/// Unlike the update methods that take a long, this descriptor has only the JSONObject
		/// parameter, so one slot is used.
		/// </summary>
		public unsafe void UpdateBusy (global::Com.Boldchat.Visitor.Api.Json.JSONObject p0)
		{
			if (id_updateBusy_Lcom_boldchat_visitor_api_json_JSONObject_ == IntPtr.Zero)
				id_updateBusy_Lcom_boldchat_visitor_api_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "updateBusy", "(Lcom/boldchat/visitor/api/json/JSONObject;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_updateBusy_Lcom_boldchat_visitor_api_json_JSONObject_, __args);
		}

		static Delegate cb_updateChat_JLcom_boldchat_visitor_api_json_JSONObject_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the updateChat delegate, created once and shared by all instances.
		/// </summary>
		static Delegate GetUpdateChat_JLcom_boldchat_visitor_api_json_JSONObject_Handler ()
		{
			if (cb_updateChat_JLcom_boldchat_visitor_api_json_JSONObject_ == null)
				cb_updateChat_JLcom_boldchat_visitor_api_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJL_V) n_UpdateChat_JLcom_boldchat_visitor_api_json_JSONObject_);
			return cb_updateChat_JLcom_boldchat_visitor_api_json_JSONObject_;
		}

		/// <summary>
		/// The long needs no conversion. The JSON object handle becomes a managed peer before
		/// UpdateChat is called.
		/// </summary>
		static void n_UpdateChat_JLcom_boldchat_visitor_api_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.UpdateChat (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_updateChat_JLcom_boldchat_visitor_api_json_JSONObject_;
		/// <summary>
		/// Packs the long first and the JSON object handle second, matching the descriptor. A null
		/// object is sent as zero.
		/// </summary>
		public unsafe void UpdateChat (long p0, global::Com.Boldchat.Visitor.Api.Json.JSONObject p1)
		{
			if (id_updateChat_JLcom_boldchat_visitor_api_json_JSONObject_ == IntPtr.Zero)
				id_updateChat_JLcom_boldchat_visitor_api_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "updateChat", "(JLcom/boldchat/visitor/api/json/JSONObject;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_updateChat_JLcom_boldchat_visitor_api_json_JSONObject_, __args);
		}

		static Delegate cb_updateTyper_JLcom_boldchat_visitor_api_json_JSONObject_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the updateTyper delegate, with the same long-plus-object delegate shape as
		/// updateChat.
		/// </summary>
		static Delegate GetUpdateTyper_JLcom_boldchat_visitor_api_json_JSONObject_Handler ()
		{
			if (cb_updateTyper_JLcom_boldchat_visitor_api_json_JSONObject_ == null)
				cb_updateTyper_JLcom_boldchat_visitor_api_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJL_V) n_UpdateTyper_JLcom_boldchat_visitor_api_json_JSONObject_);
			return cb_updateTyper_JLcom_boldchat_visitor_api_json_JSONObject_;
		}

		/// <summary>
		/// Forwards the long unchanged, with the JSON object resolved to its managed peer and its
		/// reference left with the Java caller.
		/// </summary>
		static void n_UpdateTyper_JLcom_boldchat_visitor_api_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.UpdateTyper (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_updateTyper_JLcom_boldchat_visitor_api_json_JSONObject_;
		/// <summary>
		/// Last of the managed-to-Java calls. It looks up "updateTyper" once per instance through
		/// class_ref, then sends the long in slot 0 and the JSON object handle, or zero, in slot 1.
		/// </summary>
		public unsafe void UpdateTyper (long p0, global::Com.Boldchat.Visitor.Api.Json.JSONObject p1)
		{
			if (id_updateTyper_JLcom_boldchat_visitor_api_json_JSONObject_ == IntPtr.Zero)
				id_updateTyper_JLcom_boldchat_visitor_api_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "updateTyper", "(JLcom/boldchat/visitor/api/json/JSONObject;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_updateTyper_JLcom_boldchat_visitor_api_json_JSONObject_, __args);
		}

	}
}
