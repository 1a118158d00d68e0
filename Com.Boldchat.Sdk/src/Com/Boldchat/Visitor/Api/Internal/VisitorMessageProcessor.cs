/*
 * Binds an abstract Java message-processor class so managed code can call it, subclass it in C#,
 * and receive Java objects of that type. Close, Connect, Reconnect, SendMessage and
 * SetCloseExpected are abstract here. A C# subclass supplies them, and
 * VisitorMessageProcessorInvoker supplies them for Java objects seen only as this type.
 * LastMessageID, VisitorMessageListener, AddResultListener and ProcessMessage call the Java
 * implementation but stay overridable. For each method Java can call back into, a cached delegate
 * from a Get...Handler method leads to an n_ method that finds the managed object and runs its
 * override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/internal/VisitorMessageProcessor", DoNotGenerateAcw = true)]
	public abstract class VisitorMessageProcessor : global::Java.Lang.Object
	{
		/// <summary>
		/// Every Java call, the class handle and the peer type in this class resolve through this
		/// table. The Invoker below keeps a separate table for the same Java class, keyed to its
		/// own managed type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/internal/VisitorMessageProcessor", typeof (VisitorMessageProcessor));

		/// <summary>
		/// Handle of the abstract Java class. VisitorLongPoll hides this member with its own
		/// class_ref, which returns the subclass handle instead.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Subclasses such as VisitorLongPoll replace this with their own table, so calls made
		/// through them resolve against their Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class handle and managed type to the runtime; the Invoker
		/// overrides only the type, not the class handle.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object rather than creating one; transfer says whether the
		/// wrapper takes over the reference.
		/// </summary>
		protected VisitorMessageProcessor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/constructor[@name='VisitorMessageProcessor' and count(parameter)=2 and parameter[1][@type='com.boldchat.visitor.api.internal.VisitorMessageListener'] and parameter[2][@type='boolean']]"
		[Register (".ctor", "(Lcom/boldchat/visitor/api/internal/VisitorMessageListener;Z)V", "")]
		public unsafe VisitorMessageProcessor (global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener p0, bool p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When the runtime has already bound this managed object to a Java instance,
			// construction stops here so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null listener reaches Java as null. Otherwise the interface is cast to
				// Java.Lang.Object for its handle, which throws InvalidCastException for an
				// implementation that is not a Java object.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				// Because this class is abstract, GetType() always names some subclass. The object
				// is therefore allocated here from that subclass's Java class and only constructed
				// by FinishCreateInstance, after SetHandle has stored the reference.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/boldchat/visitor/api/internal/VisitorMessageListener;Z)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/boldchat/visitor/api/internal/VisitorMessageListener;Z)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Holds the delegate Java uses to reach a managed LastMessageID override; it is built the
		/// first time the handler is requested.
		/// </summary>
		static Delegate cb_getLastMessageID;
#pragma warning disable 0169
		static Delegate GetGetLastMessageIDHandler ()
		{
			if (cb_getLastMessageID == null)
				cb_getLastMessageID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLastMessageID);
			return cb_getLastMessageID;
		}

		/// <summary>
		/// Runs when Java calls getLastMessageID() on an object whose managed class overrides
		/// LastMessageID. The managed string becomes a new Java local reference, which Java
		/// receives as the return value and owns from then on.
		/// </summary>
		static IntPtr n_GetLastMessageID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.LastMessageID);
		}
#pragma warning restore 0169

		static Delegate cb_getVisitorMessageListener;
#pragma warning disable 0169
		static Delegate GetGetVisitorMessageListenerHandler ()
		{
			if (cb_getVisitorMessageListener == null)
				cb_getVisitorMessageListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVisitorMessageListener);
			return cb_getVisitorMessageListener;
		}

		/// <summary>
		/// Returns the managed listener as a local JNI handle for Java to use as the return value;
		/// a null listener becomes a Java null.
		/// </summary>
		static IntPtr n_GetVisitorMessageListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.VisitorMessageListener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/method[@name='getLastMessageID' and count(parameter)=0]"
		public virtual unsafe string LastMessageID {
			[Register ("getLastMessageID", "()Ljava/lang/String;", "GetGetLastMessageIDHandler")]
			get {
				// The key pairs the Java getter name with its signature, which returns a Java
				// string.
				const string __id = "getLastMessageID.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the returned Java string into a managed string and releases the local
					// reference in the same step; a null Java return gives null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/method[@name='getVisitorMessageListener' and count(parameter)=0]"
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener VisitorMessageListener {
			[Register ("getVisitorMessageListener", "()Lcom/boldchat/visitor/api/internal/VisitorMessageListener;", "GetGetVisitorMessageListenerHandler")]
			get {
				const string __id = "getVisitorMessageListener.()Lcom/boldchat/visitor/api/internal/VisitorMessageListener;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned reference as the listener interface, reusing the managed
					// object that already stands for it if there is one. It takes over the local
					// reference, so nothing is left to free here.
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Holds the delegate Java uses to reach a managed AddResultListener override.
		/// </summary>
		static Delegate cb_addResultListener_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_ResultListener_;
#pragma warning disable 0169
		static Delegate GetAddResultListener_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_ResultListener_Handler ()
		{
			if (cb_addResultListener_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_ResultListener_ == null)
				cb_addResultListener_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_ResultListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AddResultListener_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_ResultListener_);
			return cb_addResultListener_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_ResultListener_;
		}

		/// <summary>
		/// Runs when Java calls addResultListener on an object with a managed override. Both
		/// arguments are converted without taking over Java's references, which remain owned by the
		/// Java caller.
		/// </summary>
		static void n_AddResultListener_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_ResultListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Internal.IResultListener p1 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IResultListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AddResultListener (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/method[@name='addResultListener' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.boldchat.visitor.api.internal.ResultListener']]"
		[Register ("addResultListener", "(Ljava/lang/String;Lcom/boldchat/visitor/api/internal/ResultListener;)V", "GetAddResultListener_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_ResultListener_Handler")]
		public virtual unsafe void AddResultListener (string p0, global::Com.Boldchat.Visitor.Api.Internal.IResultListener p1)
		{
			const string __id = "addResultListener.(Ljava/lang/String;Lcom/boldchat/visitor/api/internal/ResultListener;)V";
			// The string key becomes a Java local reference that is released in finally. The
			// listener is passed as its existing handle, or as null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Holds the delegate for Java calls to close(). VisitorLongPoll keeps its own copy of this
		/// field and handler for its Close override.
		/// </summary>
		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Java's this is looked up without taking ownership. The virtual call to the abstract
		/// Close then always lands in a concrete subclass, either a C# subclass or the Invoker.
		/// </summary>
		static bool n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Close ();
		}
#pragma warning restore 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()Z", "GetCloseHandler")]
		public abstract bool Close ();

		static Delegate cb_connect;
#pragma warning disable 0169
		static Delegate GetConnectHandler ()
		{
			if (cb_connect == null)
				cb_connect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Connect);
			return cb_connect;
		}

		/// <summary>
		/// Same path as n_Close, for connect(); the bool result goes back to Java as its boolean
		/// return.
		/// </summary>
		static bool n_Connect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Connect ();
		}
#pragma warning restore 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/method[@name='connect' and count(parameter)=0]"
		[Register ("connect", "()Z", "GetConnectHandler")]
		public abstract bool Connect ();

		static Delegate cb_processMessage_Lcom_boldchat_visitor_api_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetProcessMessage_Lcom_boldchat_visitor_api_json_JSONObject_Handler ()
		{
			if (cb_processMessage_Lcom_boldchat_visitor_api_json_JSONObject_ == null)
				cb_processMessage_Lcom_boldchat_visitor_api_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ProcessMessage_Lcom_boldchat_visitor_api_json_JSONObject_);
			return cb_processMessage_Lcom_boldchat_visitor_api_json_JSONObject_;
		}

		/// <summary>
		/// Java's JSONObject argument is wrapped as the managed JSONObject type without taking over
		/// Java's reference, then handed to the managed override.
		/// </summary>
		static void n_ProcessMessage_Lcom_boldchat_visitor_api_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.Json.JSONObject p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONObject> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ProcessMessage (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/method[@name='processMessage' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.json.JSONObject']]"
		[Register ("processMessage", "(Lcom/boldchat/visitor/api/json/JSONObject;)V", "GetProcessMessage_Lcom_boldchat_visitor_api_json_JSONObject_Handler")]
		public virtual unsafe void ProcessMessage (global::Com.Boldchat.Visitor.Api.Json.JSONObject p0)
		{
			const string __id = "processMessage.(Lcom/boldchat/visitor/api/json/JSONObject;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null message reaches Java as null. A non-null one passes its existing handle,
				// so no reference is created or released here.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_reconnect;
#pragma warning disable 0169
		static Delegate GetReconnectHandler ()
		{
			if (cb_reconnect == null)
				cb_reconnect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Reconnect);
			return cb_reconnect;
		}

		/// <summary>
		/// Same path as n_Close, for reconnect(); the override's bool becomes the Java return
		/// value.
		/// </summary>
		static bool n_Reconnect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Reconnect ();
		}
#pragma warning restore 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/method[@name='reconnect' and count(parameter)=0]"
		[Register ("reconnect", "()Z", "GetReconnectHandler")]
		public abstract bool Reconnect ();

		static Delegate cb_sendMessage_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSendMessage_Ljava_lang_String_Handler ()
		{
			if (cb_sendMessage_Ljava_lang_String_ == null)
				cb_sendMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SendMessage_Ljava_lang_String_);
			return cb_sendMessage_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies Java's string argument without taking over its reference, runs the managed
		/// SendMessage override, and returns its bool to Java.
		/// </summary>
		static bool n_SendMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SendMessage (p0);
			return __ret;
		}
#pragma warning restore 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/method[@name='sendMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sendMessage", "(Ljava/lang/String;)Z", "GetSendMessage_Ljava_lang_String_Handler")]
		public abstract bool SendMessage (string p0);

		static Delegate cb_setCloseExpected_Z;
#pragma warning disable 0169
		static Delegate GetSetCloseExpected_ZHandler ()
		{
			if (cb_setCloseExpected_Z == null)
				cb_setCloseExpected_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCloseExpected_Z);
			return cb_setCloseExpected_Z;
		}

		/// <summary>
		/// The Java boolean arrives already as a C# bool, so it is passed straight to the override
		/// with no conversion or reference handling.
		/// </summary>
		static void n_SetCloseExpected_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCloseExpected (p0);
		}
#pragma warning restore 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/method[@name='setCloseExpected' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setCloseExpected", "(Z)V", "GetSetCloseExpected_ZHandler")]
		public abstract void SetCloseExpected (bool p0);

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/internal/VisitorMessageProcessor", DoNotGenerateAcw=true)]
	internal class VisitorMessageProcessorInvoker : VisitorMessageProcessor {

		/// <summary>
		/// Keyed to the same Java class but to the Invoker's own managed type, so ManagedPeerType
		/// here reports VisitorMessageProcessorInvoker.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/internal/VisitorMessageProcessor", typeof (VisitorMessageProcessorInvoker));

		/// <summary>
		/// The Invoker's only constructor, used to wrap an existing Java object known only as the
		/// abstract type; transfer says whether the wrapper takes over the reference.
		/// </summary>
		public VisitorMessageProcessorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()Z", "GetCloseHandler")]
		public override unsafe bool Close ()
		{
			try {
				// Uses abstract invocation because close() has no body in this Java class. The
				// call therefore goes to whatever the Java object's own class implements, and its
				// boolean is returned.
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("close.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/method[@name='connect' and count(parameter)=0]"
		[Register ("connect", "()Z", "GetConnectHandler")]
		public override unsafe bool Connect ()
		{
			try {
				// Dispatched the same way as Close, to the Java object's own connect()
				// implementation.
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("connect.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/method[@name='reconnect' and count(parameter)=0]"
		[Register ("reconnect", "()Z", "GetReconnectHandler")]
		public override unsafe bool Reconnect ()
		{
			try {
				// Dispatched the same way as Close, to the Java object's own reconnect()
				// implementation.
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("reconnect.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/method[@name='sendMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sendMessage", "(Ljava/lang/String;)Z", "GetSendMessage_Ljava_lang_String_Handler")]
		public override unsafe bool SendMessage (string p0)
		{
			// The message becomes a Java local reference for the abstract call and is released in
			// finally, even when the Java method throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("sendMessage.(Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorMessageProcessor']/method[@name='setCloseExpected' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setCloseExpected", "(Z)V", "GetSetCloseExpected_ZHandler")]
		public override unsafe void SetCloseExpected (bool p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Passes the bool as the single Java boolean argument to the object's own
				// setCloseExpected implementation.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setCloseExpected.(Z)V", this, __args);
			} finally {
			}
		}

	}

}
