/*
 * Exposes a Java long-poll message processor that also implements Runnable, so managed code can
 * create it, call it and override its methods in C#. Calls from C# go out through the shared
 * _members table, which finds each Java method by its name and JNI signature and runs it on the
 * Java object held in Handle. Calls from Java into managed overrides come back through the static
 * n_ methods. The Get...Handler methods build their delegates on first use and cache them in the
 * cb_ fields. The public constructor creates the Java object and stores its handle, and every
 * later call targets that handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorLongPoll']"
	[global::Android.Runtime.Register("com/boldchat/visitor/api/internal/VisitorLongPoll", DoNotGenerateAcw=true)]
	public class VisitorLongPoll : global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor, global::Java.Lang.IRunnable
	{
		/// <summary>
		/// Binds this managed type to its Java class name. Every method lookup, the class handle
		/// and the peer type below come from this one table, so the class string must match the
		/// Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/internal/VisitorLongPoll", typeof (VisitorLongPoll));

		/// <summary>
		/// Hides the base class's class_ref, so code reaching it through this type gets this
		/// class's Java handle rather than the abstract base's.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's own table instead of the base one makes the calls below resolve
		/// their method IDs against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; transfer says whether
		/// this wrapper takes over the reference passed in.
		/// </summary>
		protected VisitorLongPoll (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Holds the delegate Java uses to reach a managed Close override; it stays null until
		/// GetCloseHandler first runs.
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
		/// Runs when Java calls close() on an object whose managed class overrides Close. It looks
		/// up the managed wrapper for the Java this without taking over Java's reference, then
		/// calls Close virtually so the override runs, and its bool becomes the Java result.
		/// </summary>
		static bool n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorLongPoll __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorLongPoll> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Close ();
		}
#pragma warning restore 0169

		static Delegate cb_connect;
#pragma warning disable 0169
		static Delegate GetConnectHandler ()
		{
			if (cb_connect == null)
				cb_connect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Connect);
			return cb_connect;
		}

		static bool n_Connect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorLongPoll __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorLongPoll> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Connect ();
		}
#pragma warning restore 0169

		static Delegate cb_reconnect;
#pragma warning disable 0169
		static Delegate GetReconnectHandler ()
		{
			if (cb_reconnect == null)
				cb_reconnect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Reconnect);
			return cb_reconnect;
		}

		static bool n_Reconnect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorLongPoll __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorLongPoll> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Reconnect ();
		}
#pragma warning restore 0169

		static Delegate cb_run;
#pragma warning disable 0169
		static Delegate GetRunHandler ()
		{
			if (cb_run == null)
				cb_run = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Run);
			return cb_run;
		}

		static void n_Run (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorLongPoll __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorLongPoll> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Run ();
		}
#pragma warning restore 0169

		static Delegate cb_sendMessage_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSendMessage_Ljava_lang_String_Handler ()
		{
			if (cb_sendMessage_Ljava_lang_String_ == null)
				cb_sendMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SendMessage_Ljava_lang_String_);
			return cb_sendMessage_Ljava_lang_String_;
		}

		/// <summary>
		/// Java's string argument is copied into a managed string without taking over Java's
		/// reference, which stays with the Java caller. The override's bool is then handed back as
		/// the Java return value.
		/// </summary>
		static bool n_SendMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorLongPoll __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorLongPoll> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SendMessage (p0);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_setCloseExpected_Z;
#pragma warning disable 0169
		static Delegate GetSetCloseExpected_ZHandler ()
		{
			if (cb_setCloseExpected_Z == null)
				cb_setCloseExpected_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCloseExpected_Z);
			return cb_setCloseExpected_Z;
		}

		static void n_SetCloseExpected_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Boldchat.Visitor.Api.Internal.VisitorLongPoll __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.VisitorLongPoll> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCloseExpected (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorLongPoll']/constructor[@name='VisitorLongPoll' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.boldchat.visitor.api.Account'] and parameter[3][@type='com.boldchat.visitor.api.Chat'] and parameter[4][@type='com.boldchat.visitor.api.internal.VisitorMessageListener']]"
		[Register (".ctor", "(Ljava/lang/String;Lcom/boldchat/visitor/api/Account;Lcom/boldchat/visitor/api/Chat;Lcom/boldchat/visitor/api/internal/VisitorMessageListener;)V", "")]
		public unsafe VisitorLongPoll (string p0, global::Com.Boldchat.Visitor.Api.Account p1, global::Com.Boldchat.Visitor.Api.Chat p2, global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the runtime is building this managed object for an
			// existing Java instance; in that case no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// The string becomes a Java local reference that has to be released in the finally
			// block, whether or not construction succeeds.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				// A null Account, Chat or listener reaches the Java constructor as a Java null.
				// The listener interface is cast to Java.Lang.Object for its handle, so an
				// implementation that is not a Java object throws InvalidCastException.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				__args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				// For this exact type the Java object is built in one step. For a managed subclass
				// it is only allocated here, and FinishCreateInstance runs the Java constructor
				// after SetHandle, so the handle is already stored when the constructor body runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/boldchat/visitor/api/Account;Lcom/boldchat/visitor/api/Chat;Lcom/boldchat/visitor/api/internal/VisitorMessageListener;)V", GetType (), __args);
				// Takes over the local reference Java returned, making it the reference this
				// wrapper owns from here on.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/boldchat/visitor/api/Account;Lcom/boldchat/visitor/api/Chat;Lcom/boldchat/visitor/api/internal/VisitorMessageListener;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorLongPoll']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()Z", "GetCloseHandler")]
		public override unsafe bool Close ()
		{
			try {
				// The key pairs the Java method name with its JNI signature, and the Java boolean
				// result is returned unchanged.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("close.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorLongPoll']/method[@name='connect' and count(parameter)=0]"
		[Register ("connect", "()Z", "GetConnectHandler")]
		public override unsafe bool Connect ()
		{
			try {
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("connect.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorLongPoll']/method[@name='reconnect' and count(parameter)=0]"
		[Register ("reconnect", "()Z", "GetReconnectHandler")]
		public override unsafe bool Reconnect ()
		{
			try {
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("reconnect.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorLongPoll']/method[@name='run' and count(parameter)=0]"
		[Register ("run", "()V", "GetRunHandler")]
		public virtual unsafe void Run ()
		{
			// Virtual rather than override because run() comes from the Java Runnable interface,
			// not from the base class; it runs the Java run() on this object.
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("run.()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorLongPoll']/method[@name='sendMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sendMessage", "(Ljava/lang/String;)Z", "GetSendMessage_Ljava_lang_String_Handler")]
		public override unsafe bool SendMessage (string p0)
		{
			// The message becomes a Java local reference just for the call and is released in
			// finally, even if the Java method throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("sendMessage.(Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='VisitorLongPoll']/method[@name='setCloseExpected' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setCloseExpected", "(Z)V", "GetSetCloseExpected_ZHandler")]
		public override unsafe void SetCloseExpected (bool p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A bool needs no Java reference, so unlike SendMessage there is nothing to
				// release afterward.
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setCloseExpected.(Z)V", this, __args);
			} finally {
			}
		}

	}
}
