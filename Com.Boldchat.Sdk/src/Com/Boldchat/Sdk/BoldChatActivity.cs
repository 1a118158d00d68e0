/*
 * Wraps a Java chat Activity so that managed code can call it and subclass it. Calls from managed
 * code to Java go through the shared _members lookup, and each is keyed by a "name.signature" id
 * that must match the Java method exactly. Calls from Java come in through static n_ methods. Each
 * Get...Handler builds its n_ method's delegate once and caches it in a cb_ field. Each n_ method
 * finds the managed wrapper for the Java object and calls the public virtual member, so a managed
 * subclass override runs instead. Constructing the activity from managed code creates the Java
 * instance first, unless one already exists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Boldchat.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatActivity']"
	[global::Android.Runtime.Register ("com/boldchat/sdk/BoldChatActivity", DoNotGenerateAcw=true)]
	public class BoldChatActivity : global::Android.App.Activity, global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener
	{
		/// <summary>
		/// Shared lookup for the Java class "com/boldchat/sdk/BoldChatActivity". The
		/// "name.signature" ids below must match the Java side exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/sdk/BoldChatActivity", typeof (BoldChatActivity));

		/// <summary>
		/// Raw JNI reference to the Java class, read from the shared _members rather than kept per
		/// instance.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the base class this type's lookup, so inherited calls resolve against the Java
		/// class registered above.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class this wrapper binds to; ThresholdType below gives the matching
		/// managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. transfer tells whether this wrapper takes over the JNI
		/// reference it is given or leaves it with the caller.
		/// </summary>
		protected BoldChatActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatActivity']/constructor[@name='BoldChatActivity' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BoldChatActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when Java created the activity first and is attaching this
			// managed peer. Returning here avoids building a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passes GetType() rather than this class, so a managed subclass is created as its
				// own Java subclass instance.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The handle must be stored before FinishCreateInstance, which runs the Java
				// no-argument constructor against this wrapper.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate that Java uses to call into getBoldChatSession; it stays null until the
		/// handler is first requested.
		/// </summary>
		static Delegate cb_getBoldChatSession;
#pragma warning restore 0169

		static Delegate GetGetBoldChatSessionHandler ()
		{
			// Built on the first request and reused afterwards, so every later request gets the
			// same delegate.
			if (cb_getBoldChatSession == null)
				cb_getBoldChatSession = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetBoldChatSession));
			return cb_getBoldChatSession;
		}

		static IntPtr n_GetBoldChatSession (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the Java caller; the wrapper only
			// borrows it.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so a managed override supplies the session. It then
			// returns a new local reference for Java to consume.
			return JNIEnv.ToLocalJniHandle (__this.BoldChatSession);
		}

		public virtual unsafe global::Com.Boldchat.Sdk.BoldChatSession BoldChatSession {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatActivity']/method[@name='getBoldChatSession' and count(parameter)=0]"
			[Register ("getBoldChatSession", "()Lcom/boldchat/sdk/BoldChatSession;", "GetGetBoldChatSessionHandler")]
			get {
				// Must match the Java getter's name and signature exactly, or the method cannot be
				// found when called.
				const string __id = "getBoldChatSession.()Lcom/boldchat/sdk/BoldChatSession;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands the returned local reference to the wrapper, which
					// then owns releasing it.
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate cb_chatSessionClosed;
#pragma warning restore 0169

		static Delegate GetChatSessionClosedHandler ()
		{
			// Same once-only caching as the session getter, here for the chatSessionClosed
			// callback.
			if (cb_chatSessionClosed == null)
				cb_chatSessionClosed = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_ChatSessionClosed));
			return cb_chatSessionClosed;
		}

		static void n_ChatSessionClosed (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual method, so a managed subclass override handles the event.
			__this.ChatSessionClosed ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatActivity']/method[@name='chatSessionClosed' and count(parameter)=0]"
		[Register ("chatSessionClosed", "()V", "GetChatSessionClosedHandler")]
		public virtual unsafe void ChatSessionClosed ()
		{
			const string __id = "chatSessionClosed.()V";
			try {
				// Calls Java's chatSessionClosed on the underlying object. The null argument
				// pointer fits the "()V" signature, which takes nothing.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_chatSessionCreated;
#pragma warning restore 0169

		static Delegate GetChatSessionCreatedHandler ()
		{
			if (cb_chatSessionCreated == null)
				cb_chatSessionCreated = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_ChatSessionCreated));
			return cb_chatSessionCreated;
		}

		static void n_ChatSessionCreated (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java's chatSessionCreated lands here; the virtual call lets an override react to the
			// new session.
			__this.ChatSessionCreated ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatActivity']/method[@name='chatSessionCreated' and count(parameter)=0]"
		[Register ("chatSessionCreated", "()V", "GetChatSessionCreatedHandler")]
		public virtual unsafe void ChatSessionCreated ()
		{
			const string __id = "chatSessionCreated.()V";
			try {
				// Forwards to the Java implementation, with no arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_chatSessionEnded;
#pragma warning restore 0169

		static Delegate GetChatSessionEndedHandler ()
		{
			if (cb_chatSessionEnded == null)
				cb_chatSessionEnded = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_ChatSessionEnded));
			return cb_chatSessionEnded;
		}

		static void n_ChatSessionEnded (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The ended event reaches the managed override through the virtual ChatSessionEnded.
			__this.ChatSessionEnded ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatActivity']/method[@name='chatSessionEnded' and count(parameter)=0]"
		[Register ("chatSessionEnded", "()V", "GetChatSessionEndedHandler")]
		public virtual unsafe void ChatSessionEnded ()
		{
			const string __id = "chatSessionEnded.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_chatSessionStarted;
#pragma warning restore 0169

		static Delegate GetChatSessionStartedHandler ()
		{
			if (cb_chatSessionStarted == null)
				cb_chatSessionStarted = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_ChatSessionStarted));
			return cb_chatSessionStarted;
		}

		static void n_ChatSessionStarted (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The started event reaches the managed override through the virtual
			// ChatSessionStarted.
			__this.ChatSessionStarted ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatActivity']/method[@name='chatSessionStarted' and count(parameter)=0]"
		[Register ("chatSessionStarted", "()V", "GetChatSessionStartedHandler")]
		public virtual unsafe void ChatSessionStarted ()
		{
			const string __id = "chatSessionStarted.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_messageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_;
#pragma warning restore 0169

		static Delegate GetMessageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_Handler ()
		{
			if (cb_messageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_ == null)
				cb_messageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_MessageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_));
			return cb_messageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_;
		}

		static void n_MessageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both strings are copied into managed strings; the Java references stay with the
			// caller.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The Date is wrapped rather than copied, and it is null when Java passes null.
			var p2 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.MessageArrived (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatActivity']/method[@name='messageArrived' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Date']]"
		[Register ("messageArrived", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;)V", "GetMessageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_Handler")]
		public virtual unsafe void MessageArrived (string p0, string p1, global::Java.Util.Date p2)
		{
			const string __id = "messageArrived.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;)V";
			// The Java strings are created before the try, so the finally can always release them
			// even if the call throws.
			var native_p0 = JNIEnv.NewString (p0);
			var native_p1 = JNIEnv.NewString (p1);
			try {
				// Three stack slots in signature order: two strings, then the Date handle, or
				// IntPtr.Zero for a null Date.
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the strings made here are freed. The Date's handle belongs to its wrapper,
				// so it is left alone.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

#pragma warning disable 0169
		static Delegate cb_onCreate_Landroid_os_Bundle_;
#pragma warning restore 0169

		static Delegate GetOnCreate_Landroid_os_Bundle_Handler ()
		{
			if (cb_onCreate_Landroid_os_Bundle_ == null)
				cb_onCreate_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnCreate_Landroid_os_Bundle_));
			return cb_onCreate_Landroid_os_Bundle_;
		}

		static void n_OnCreate_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Bundle can be null, for example when there is no saved state. GetObject then
			// yields null.
			var p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnCreate (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatActivity']/method[@name='onCreate' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("onCreate", "(Landroid/os/Bundle;)V", "GetOnCreate_Landroid_os_Bundle_Handler")]
		public virtual unsafe void OnCreate (global::Android.OS.Bundle p0)
		{
			const string __id = "onCreate.(Landroid/os/Bundle;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null bundle is passed to Java as a null reference.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_operatorTyping;
#pragma warning restore 0169

		static Delegate GetOperatorTypingHandler ()
		{
			if (cb_operatorTyping == null)
				cb_operatorTyping = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OperatorTyping));
			return cb_operatorTyping;
		}

		static void n_OperatorTyping (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual OperatorTyping so that a managed override runs.
			__this.OperatorTyping ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatActivity']/method[@name='operatorTyping' and count(parameter)=0]"
		[Register ("operatorTyping", "()V", "GetOperatorTypingHandler")]
		public virtual unsafe void OperatorTyping ()
		{
			const string __id = "operatorTyping.()V";
			try {
				// Calls Java's operatorTyping on the underlying object.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

	}
}
