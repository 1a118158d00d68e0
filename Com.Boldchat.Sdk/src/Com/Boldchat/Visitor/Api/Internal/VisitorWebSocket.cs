/*
 * Exposes a Java visitor web-socket class to C# through JNI. Calls made from C# look up the Java
 * virtual method in the shared _members table by a "name.signature" id, marshal each argument to a
 * JNI value, invoke it, and release any local references they created. Calls from Java go the
 * other way: each Register attribute names a Get...Handler method, which builds and caches a
 * delegate to a static n_ method. That n_ method finds the managed peer for the Java object and
 * calls the matching C# member, so a managed subclass's overrides run. The constructor creates the
 * Java instance in two steps around binding the handle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Boldchat.Visitor.Api.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorWebSocket']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/internal/VisitorWebSocket", DoNotGenerateAcw=true)]
	public class VisitorWebSocket : global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor, global::Com.Boldchat.Visitor.Api.Internal.IRPCSender
	{
		/// <summary>
		/// Shared lookup for the Java class "com/boldchat/visitor/api/internal/VisitorWebSocket".
		/// Every method id below is resolved through it by a "name.signature" string, so each such
		/// string must match the Java method's name and JNI signature exactly or the lookup fails
		/// at call time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/internal/VisitorWebSocket", typeof (VisitorWebSocket));

		/// <summary>
		/// Handle of the Java class that _members resolved, for code that needs the raw class
		/// reference.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning this class's own lookup table makes the base Java.Lang.Object calls resolve
		/// methods against this Java class rather than a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType, tells the base binding which Java class and managed type this
		/// wrapper corresponds to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object, for example when GetObject in an n_ callback needs a
		/// managed peer for a Java handle; transfer says whether this wrapper takes over the
		/// reference.
		/// </summary>
		protected VisitorWebSocket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorWebSocket']/constructor[@name='VisitorWebSocket' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.boldchat.visitor.api.Account'] and parameter[3][@type='com.boldchat.visitor.api.Chat'] and parameter[4][@type='com.boldchat.visitor.api.internal.VisitorMessageListener']]"
		[Register (".ctor", "(Ljava/lang/String;Lcom/boldchat/visitor/api/Account;Lcom/boldchat/visitor/api/Chat;Lcom/boldchat/visitor/api/internal/VisitorMessageListener;)V", "")]
		public unsafe VisitorWebSocket (string p0, global::Com.Boldchat.Visitor.Api.Account p1, global::Com.Boldchat.Visitor.Api.Chat p2, global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this instance, so creating
			// another Java instance is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// NewString returns a local reference, which the finally block deletes whether
			// construction succeeds or throws.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				// A null argument becomes a null Java reference. A non-null one must be a
				// Java.Lang.Object, or the cast throws InvalidCastException; this also applies to
				// a listener implementation.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				// GetType() is passed rather than a fixed type, so a managed subclass is taken
				// into account when the Java instance is created.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/boldchat/visitor/api/Account;Lcom/boldchat/visitor/api/Chat;Lcom/boldchat/visitor/api/internal/VisitorMessageListener;)V", GetType (), __args);
				// The handle is bound before FinishCreateInstance runs the Java constructor, so
				// any callback the constructor makes into overridden methods can already find this
				// managed peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/boldchat/visitor/api/Account;Lcom/boldchat/visitor/api/Chat;Lcom/boldchat/visitor/api/internal/VisitorMessageListener;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Reached through the handler name in the Register attribute on Close rather than by
		/// direct reference, hence the suppressed unused-field warning.
		/// </summary>
		static Delegate cb_close;
#pragma warning restore 0169

		static Delegate GetCloseHandler ()
		{
			// The delegate is built on first request and kept in a static field, so later requests
			// reuse it and it is not collected while Java may still call it.
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_Close));
			return cb_close;
		}

		/// <summary>
		/// Native entry point for Java's close(). It looks up the managed peer without taking
		/// ownership of the reference and returns the managed Close() result as the JNI boolean.
		/// </summary>
		static bool n_Close (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorWebSocket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Close ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorWebSocket']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()Z", "GetCloseHandler")]
		public override unsafe bool Close ()
		{
			// The id must match the Java name and JNI signature exactly; "()Z" means no arguments
			// and a boolean result.
			const string __id = "close.()Z";
			try {
				// null is passed as the argument list because the Java method takes no parameters.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_connect;
#pragma warning restore 0169

		static Delegate GetConnectHandler ()
		{
			if (cb_connect == null)
				cb_connect = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_Connect));
			return cb_connect;
		}

		/// <summary>
		/// Same pattern as n_Close: resolves the peer, then forwards to the managed Connect().
		/// </summary>
		static bool n_Connect (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorWebSocket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Connect ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorWebSocket']/method[@name='connect' and count(parameter)=0]"
		[Register ("connect", "()Z", "GetConnectHandler")]
		public override unsafe bool Connect ()
		{
			// The id has the same form as Close's: no arguments, with Java's boolean result
			// returned as a C# bool.
			const string __id = "connect.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_reconnect;
#pragma warning restore 0169

		static Delegate GetReconnectHandler ()
		{
			if (cb_reconnect == null)
				cb_reconnect = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_Reconnect));
			return cb_reconnect;
		}

		/// <summary>
		/// Forwards Java's reconnect() to the managed Reconnect() on the peer found for
		/// native__this.
		/// </summary>
		static bool n_Reconnect (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorWebSocket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Reconnect ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorWebSocket']/method[@name='reconnect' and count(parameter)=0]"
		[Register ("reconnect", "()Z", "GetReconnectHandler")]
		public override unsafe bool Reconnect ()
		{
			// Same shape as Connect; a subclass override of Reconnect is reached from Java through
			// n_Reconnect.
			const string __id = "reconnect.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_sendMessage_Ljava_lang_String_;
#pragma warning restore 0169

		static Delegate GetSendMessage_Ljava_lang_String_Handler ()
		{
			if (cb_sendMessage_Ljava_lang_String_ == null)
				cb_sendMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_SendMessage_Ljava_lang_String_));
			return cb_sendMessage_Ljava_lang_String_;
		}

		static bool n_SendMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorWebSocket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is read into a managed string without deleting its reference, since
			// DoNotTransfer leaves ownership with the caller; a null Java string yields null.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.SendMessage (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorWebSocket']/method[@name='sendMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sendMessage", "(Ljava/lang/String;)Z", "GetSendMessage_Ljava_lang_String_Handler")]
		public override unsafe bool SendMessage (string p0)
		{
			const string __id = "sendMessage.(Ljava/lang/String;)Z";
			// Example: SendMessage("hi") creates one Java string, passes it as the single
			// argument, returns Java's boolean, and deletes the local reference even if the call
			// throws.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

#pragma warning disable 0169
		static Delegate cb_sendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_;
#pragma warning restore 0169

		static Delegate GetSendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_Handler ()
		{
			if (cb_sendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_ == null)
				cb_sendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_SendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_));
			return cb_sendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_;
		}

		/// <summary>
		/// Converts all three JNI references to managed values without taking ownership of any of
		/// them, then forwards to SendRPC.
		/// </summary>
		static void n_SendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorWebSocket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Java Map is exposed as an IDictionary of string keys to Java objects.
			var p1 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// The Java listener object is resolved to its IResultListener wrapper, or to null if
			// the reference is null.
			var p2 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IResultListener> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.SendRPC (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorWebSocket']/method[@name='sendRPC' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;'] and parameter[3][@type='com.boldchat.visitor.api.internal.ResultListener']]"
		[Register ("sendRPC", "(Ljava/lang/String;Ljava/util/Map;Lcom/boldchat/visitor/api/internal/ResultListener;)V", "GetSendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_Handler")]
		public virtual unsafe void SendRPC (string p0, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1, global::Com.Boldchat.Visitor.Api.Internal.IResultListener p2)
		{
			const string __id = "sendRPC.(Ljava/lang/String;Ljava/util/Map;Lcom/boldchat/visitor/api/internal/ResultListener;)V";
			var native_p0 = JNIEnv.NewString (p0);
			// The dictionary is turned into a local Java Map reference; like the string, it is
			// deleted in the finally block after the call.
			var native_p1 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p1);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The listener is passed by its own Java handle, so it must derive from
				// Java.Lang.Object when non-null.
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// The Java method returns void, so nothing comes back from this call.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

#pragma warning disable 0169
		static Delegate cb_setCloseExpected_Z;
#pragma warning restore 0169

		static Delegate GetSetCloseExpected_ZHandler ()
		{
			if (cb_setCloseExpected_Z == null)
				cb_setCloseExpected_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetCloseExpected_Z));
			return cb_setCloseExpected_Z;
		}

		/// <summary>
		/// The JNI boolean arrives as a C# bool, so no conversion or lookup is needed beyond
		/// finding the peer.
		/// </summary>
		static void n_SetCloseExpected_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorWebSocket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCloseExpected (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorWebSocket']/method[@name='setCloseExpected' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setCloseExpected", "(Z)V", "GetSetCloseExpected_ZHandler")]
		public override unsafe void SetCloseExpected (bool p0)
		{
			const string __id = "setCloseExpected.(Z)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A single boolean argument is passed straight through to setCloseExpected(Z).
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

	}
}
