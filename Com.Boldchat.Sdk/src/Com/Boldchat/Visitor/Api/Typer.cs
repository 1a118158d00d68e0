/*
 * Exposes a Java Typer object to managed code: a long PersonID, a PersonType, two strings
 * (ImageURL and Name), a boolean IsTyping and a protected Update taking a JSONObject. Each
 * property getter calls the matching Java method by name and signature through the shared _members
 * table and converts the result. The static n_* methods form the reverse path, used when Java
 * calls into a managed subclass: they find the managed peer, read its possibly overridden member
 * and convert the value back for Java. Each Get*Handler builds its delegate once and caches it in
 * a static field, and the names in the Register attributes tie each Java method to its handler.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/Typer", DoNotGenerateAcw=true)]
	public partial class Typer : global::Java.Lang.Object {

		/// <summary>
		/// Handle of the Java class resolved through _members; it hides the base class's class_ref.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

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
		/// Adopts an existing Java reference without creating a Java object; transfer says whether
		/// this wrapper takes ownership of that reference.
		/// </summary>
		protected Typer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		[Register (".ctor", "(JLcom/boldchat/visitor/api/json/JSONObject;)V", "")]
		protected unsafe Typer (long p0, global::Com.Boldchat.Visitor.Api.Json.JSONObject? p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java instance is already attached to this object, so going
			// on would create a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two slots in signature order: the long, then the JSONObject handle, where a null
				// p1 is passed as a zero handle.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Creation is split into two calls, and SetHandle attaches the new reference to
				// this wrapper between them, taking ownership of the local reference; the runtime
				// type is passed so that a managed subclass gets its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(JLcom/boldchat/visitor/api/json/JSONObject;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JLcom/boldchat/visitor/api/json/JSONObject;)V", this, __args);
			} finally {
			}
		}

		static Delegate? cb_getImageURL;
		/// <summary>
		/// Built on first request and reused; the handler name is referenced from the Register
		/// attribute on ImageURL.
		/// </summary>
		static Delegate GetGetImageURLHandler ()
		{
			if (cb_getImageURL == null)
				cb_getImageURL = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetImageURL);
			return cb_getImageURL;
		}

		static IntPtr n_GetImageURL (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the Java caller still owns the reference to this; the wrapper
			// only borrows it.
			global::Com.Boldchat.Visitor.Api.Typer __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Typer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the managed property, which may be overridden, and returns a new local Java
			// string built from it.
			return JNIEnv.NewString (__this.ImageURL);
		}

		static Delegate? cb_isTyping;
		static Delegate GetIsTypingHandler ()
		{
			if (cb_isTyping == null)
				cb_isTyping = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, bool>) n_IsTyping);
			return cb_isTyping;
		}

		static bool n_IsTyping (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Typer __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Typer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A boolean crosses JNI directly, so no conversion or reference handling is needed.
			bool __ret = __this.IsTyping;
			return __ret;
		}

		static Delegate? cb_getName;
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Typer __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Typer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Name);
		}

		static Delegate? cb_getPersonID;
		static Delegate GetGetPersonIDHandler ()
		{
			if (cb_getPersonID == null)
				cb_getPersonID = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, long>) n_GetPersonID);
			return cb_getPersonID;
		}

		static long n_GetPersonID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Typer __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Typer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A long maps directly onto a Java long, so the value is returned as is.
			long __ret = __this.PersonID;
			return __ret;
		}

		static Delegate? cb_getPersonType;
		static Delegate GetGetPersonTypeHandler ()
		{
			if (cb_getPersonType == null)
				cb_getPersonType = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetPersonType);
			return cb_getPersonType;
		}

		static IntPtr n_GetPersonType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Typer __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Typer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a local reference to the Java object behind the managed PersonType.
			return JNIEnv.ToLocalJniHandle (__this.PersonType);
		}

		static Delegate? cb_update_Lcom_boldchat_visitor_api_json_JSONObject_;
		static Delegate GetUpdate_Lcom_boldchat_visitor_api_json_JSONObject_Handler ()
		{
			if (cb_update_Lcom_boldchat_visitor_api_json_JSONObject_ == null)
				cb_update_Lcom_boldchat_visitor_api_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Update_Lcom_boldchat_visitor_api_json_JSONObject_);
			return cb_update_Lcom_boldchat_visitor_api_json_JSONObject_;
		}

		static void n_Update_Lcom_boldchat_visitor_api_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Typer __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Typer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both references are borrowed from the Java caller, so neither is freed here; a zero
			// p0 handle yields null.
			global::Com.Boldchat.Visitor.Api.Json.JSONObject p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONObject> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the managed Update, which can be a subclass override.
			__this.Update (p0);
		}

		// Metadata.xml XPath class reference path: bind/Com.Boldchat.Visitor.Api/Typer
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/Typer", typeof (Typer));

		/// <summary>
		/// A virtual call, so a Java-side override of getImageURL is honoured; the returned local
		/// string reference is freed once converted.
		/// </summary>
		public virtual unsafe string ImageURL {
			// Metadata.xml XPath method reference: bind/Com.Boldchat.Visitor.Api/Typer/getImageURL
			[Register ("getImageURL", "()Ljava/lang/String;", "GetGetImageURLHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getImageURL.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public virtual unsafe bool IsTyping {
			// Metadata.xml XPath method reference: bind/Com.Boldchat.Visitor.Api/Typer/isTyping
			[Register ("isTyping", "()Z", "GetIsTypingHandler")]
			get {
				try {
					// The boolean result needs no conversion and no reference to free.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isTyping.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		public virtual unsafe string Name {
			// Metadata.xml XPath method reference: bind/Com.Boldchat.Visitor.Api/Typer/getName
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public virtual unsafe long PersonID {
			// Metadata.xml XPath method reference: bind/Com.Boldchat.Visitor.Api/Typer/getPersonID
			[Register ("getPersonID", "()J", "GetGetPersonIDHandler")]
			get {
				try {
					// The Java long comes back as the managed long unchanged.
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getPersonID.()J", this, null);
					return __rm;
				} finally {
				}
			}
		}

		public virtual unsafe global::Com.Boldchat.Visitor.Api.PersonType PersonType {
			// Metadata.xml XPath method reference: bind/Com.Boldchat.Visitor.Api/Typer/getPersonType
			[Register ("getPersonType", "()Lcom/boldchat/visitor/api/PersonType;", "GetGetPersonTypeHandler")]
			get {
				try {
					// The returned Java enum object is mapped to its managed PersonType wrapper,
					// which takes over the local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPersonType.()Lcom/boldchat/visitor/api/PersonType;", this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.PersonType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: bind/Com.Boldchat.Visitor.Api/Typer/update
		[Register ("update", "(Lcom/boldchat/visitor/api/json/JSONObject;)V", "GetUpdate_Lcom_boldchat_visitor_api_json_JSONObject_Handler")]
		protected virtual unsafe void Update (global::Com.Boldchat.Visitor.Api.Json.JSONObject? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One argument slot; a null p0 is passed to Java as a zero handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// A virtual Java call, so an update override on the Java side runs; the method is
				// protected and meant to be called from subclasses.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("update.(Lcom/boldchat/visitor/api/json/JSONObject;)V", this, __args);
			} finally {
			}
		}

	}
}
