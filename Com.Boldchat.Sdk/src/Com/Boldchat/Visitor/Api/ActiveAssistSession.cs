/*
 * Exposes a Java ActiveAssistSession object to managed code through JNI. Each property getter
 * looks up the matching Java getter by its name and signature in the shared _members table. It
 * calls that getter virtually on this object's handle and wraps the returned reference as a
 * managed object or string. The static n_ methods carry calls the other way: when Java calls one
 * of these methods on a managed peer, they find the peer and return its property value as a new
 * JNI handle. The Get...Handler methods give the runtime those n_ methods as delegates that are
 * built once and then reused. The constructor creates a new Java object from a JSONObject.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistSession']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/ActiveAssistSession", DoNotGenerateAcw=true)]
	public class ActiveAssistSession : global::Java.Lang.Object {

		/// <summary>
		/// Wraps an existing Java object; transfer tells the base class who owns the JNI reference
		/// passed in javaReference.
		/// </summary>
		protected ActiveAssistSession (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Holds the delegate for n_GetActiveAssistID, built on the first
		/// GetGetActiveAssistIDHandler call and reused afterwards; each getter below repeats this
		/// lazy pattern.
		/// </summary>
		static Delegate? cb_getActiveAssistID;
#pragma warning disable 0169
		/// <summary>
		/// This method is named in the Register attribute on ActiveAssistID, so the runtime asks it
		/// for the delegate when it binds Java's getActiveAssistID to managed code.
		/// </summary>
		static Delegate GetGetActiveAssistIDHandler ()
		{
			if (cb_getActiveAssistID == null)
				cb_getActiveAssistID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetActiveAssistID);
			return cb_getActiveAssistID;
		}

		/// <summary>
		/// Java enters here when getActiveAssistID is called on a managed peer. DoNotTransfer
		/// leaves ownership of native__this with the caller. The property is read through virtual
		/// dispatch, so a subclass override answers. ToLocalJniHandle returns a new local reference
		/// as the Java result.
		/// </summary>
		static nint n_GetActiveAssistID (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.ActiveAssistSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ActiveAssistID);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java getter virtually on this object's handle; TransferLocalRef hands the
		/// returned local reference to the new wrapper instead of leaving it to be released
		/// separately.
		/// </summary>
		public virtual unsafe global::Java.Lang.Long ActiveAssistID {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistSession']/method[@name='getActiveAssistID' and count(parameter)=0]"
			[Register ("getActiveAssistID", "()Ljava/lang/Long;", "GetGetActiveAssistIDHandler")]
			get {
				// The id is the Java method name joined to its JNI signature, and both must match
				// the Java class for the lookup in _members to find the method.
				const string __id = "getActiveAssistID.()Ljava/lang/Long;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate? cb_getActiveAssistType;
#pragma warning disable 0169
		static Delegate GetGetActiveAssistTypeHandler ()
		{
			if (cb_getActiveAssistType == null)
				cb_getActiveAssistType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetActiveAssistType);
			return cb_getActiveAssistType;
		}

		static nint n_GetActiveAssistType (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.ActiveAssistSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ActiveAssistType);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Boldchat.Visitor.Api.ActiveAssistType ActiveAssistType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistSession']/method[@name='getActiveAssistType' and count(parameter)=0]"
			[Register ("getActiveAssistType", "()Lcom/boldchat/visitor/api/ActiveAssistType;", "GetGetActiveAssistTypeHandler")]
			get {
				const string __id = "getActiveAssistType.()Lcom/boldchat/visitor/api/ActiveAssistType;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.ActiveAssistType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate? cb_getEnded;
#pragma warning disable 0169
		static Delegate GetGetEndedHandler ()
		{
			if (cb_getEnded == null)
				cb_getEnded = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEnded);
			return cb_getEnded;
		}

		static nint n_GetEnded (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.ActiveAssistSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Ended);
		}
#pragma warning restore 0169

		/// <summary>
		/// Unlike ActiveAssistID and ActiveAssistType, this result is nullable: a null Java Date
		/// comes back as null, so callers must check it.
		/// </summary>
		public virtual unsafe global::Java.Util.Date? Ended {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistSession']/method[@name='getEnded' and count(parameter)=0]"
			[Register ("getEnded", "()Ljava/util/Date;", "GetGetEndedHandler")]
			get {
				const string __id = "getEnded.()Ljava/util/Date;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate? cb_getPinCode;
#pragma warning disable 0169
		static Delegate GetGetPinCodeHandler ()
		{
			if (cb_getPinCode == null)
				cb_getPinCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPinCode);
			return cb_getPinCode;
		}

		static nint n_GetPinCode (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.ActiveAssistSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Strings are converted rather than wrapped: NewString builds a Java string from the
			// managed value and returns its local reference as the result.
			return JNIEnv.NewString (__this.PinCode);
		}
#pragma warning restore 0169

		public virtual unsafe string? PinCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistSession']/method[@name='getPinCode' and count(parameter)=0]"
			[Register ("getPinCode", "()Ljava/lang/String;", "GetGetPinCodeHandler")]
			get {
				const string __id = "getPinCode.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString copies the Java string into a managed string and, under
					// TransferLocalRef, releases the returned local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate? cb_getStarted;
#pragma warning disable 0169
		static Delegate GetGetStartedHandler ()
		{
			if (cb_getStarted == null)
				cb_getStarted = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStarted);
			return cb_getStarted;
		}

		static nint n_GetStarted (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.ActiveAssistSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Started);
		}
#pragma warning restore 0169

		/// <summary>
		/// Like Ended, this returns null when the Java getter returns null.
		/// </summary>
		public virtual unsafe global::Java.Util.Date? Started {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistSession']/method[@name='getStarted' and count(parameter)=0]"
			[Register ("getStarted", "()Ljava/util/Date;", "GetGetStartedHandler")]
			get {
				const string __id = "getStarted.()Ljava/util/Date;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate? cb_updateValues_Lcom_boldchat_visitor_api_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetUpdateValues_Lcom_boldchat_visitor_api_json_JSONObject_Handler ()
		{
			if (cb_updateValues_Lcom_boldchat_visitor_api_json_JSONObject_ == null)
				cb_updateValues_Lcom_boldchat_visitor_api_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UpdateValues_Lcom_boldchat_visitor_api_json_JSONObject_);
			return cb_updateValues_Lcom_boldchat_visitor_api_json_JSONObject_;
		}

		/// <summary>
		/// Java calls this when updateValues runs on a managed peer. The peer and the JSONObject
		/// argument are both looked up with DoNotTransfer because their references belong to the
		/// calling Java frame. The managed UpdateValues is then invoked virtually.
		/// </summary>
		static void n_UpdateValues_Lcom_boldchat_visitor_api_json_JSONObject_ (nint jnienv, nint native__this, nint native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.ActiveAssistSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.Json.JSONObject> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.UpdateValues (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistSession']/constructor[@name='ActiveAssistSession' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.json.JSONObject']]"
		[Register (".ctor", "(Lcom/boldchat/visitor/api/json/JSONObject;)V", "")]
		protected unsafe ActiveAssistSession (global::Com.Boldchat.Visitor.Api.Json.JSONObject p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base was given IntPtr.Zero, so Handle is normally zero here; if a handle is
			// already attached, a Java object already backs this wrapper and construction stops.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Reserves one argument slot on the stack; a null p0 is passed to Java as a null
				// reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Passes GetType() so a subclass's own type is used. SetHandle then attaches the
				// returned local reference to this wrapper, taking ownership, before
				// FinishCreateInstance completes construction with the same arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/boldchat/visitor/api/json/JSONObject;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/boldchat/visitor/api/json/JSONObject;)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistSession']/method[@name='updateValues' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.json.JSONObject']]"
		[Register ("updateValues", "(Lcom/boldchat/visitor/api/json/JSONObject;)V", "GetUpdateValues_Lcom_boldchat_visitor_api_json_JSONObject_Handler")]
		protected virtual unsafe void UpdateValues (global::Com.Boldchat.Visitor.Api.Json.JSONObject? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Dispatches virtually, so an override of updateValues in the Java object's class
				// is the one that runs.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("updateValues.(Lcom/boldchat/visitor/api/json/JSONObject;)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Gives other code in this assembly the JNI class handle for ActiveAssistSession.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this binding's Java class and managed type to
		/// the base Java.Lang.Object code.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Holds one table per class. It maps the Java class name to this managed type and caches
		/// method lookups keyed by the name-plus-signature ids used above. Every JNI call in this
		/// class goes through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/ActiveAssistSession", typeof (ActiveAssistSession));
	}
}
