/*
 * Exposes the Java Message class to C#: a message with a creation date, message ID, name, person
 * ID, person type and text. Each property getter calls the Java getter through the shared
 * peer-member table and converts the returned reference into a managed object or string. Each
 * matching static n_ method lets Java reach the getter of an overriding C# subclass, and its
 * Get…Handler caches that delegate on first use. The two protected constructors create the Java
 * object only when no handle exists yet, pass their arguments as JNI values, and bind the new
 * handle to this instance before the Java constructor finishes.
 */
using Android.Runtime;
using Com.Boldchat.Visitor.Api.Json;
using Java.Interop;
using Java.Lang;
using Java.Util;
using System;

namespace Com.Boldchat.Visitor.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Message']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/Message", DoNotGenerateAcw=true)]
	public class Message : global::Java.Lang.Object {
		/// <summary>
		/// _members caches the Java class and looks up the constructor and getter ids, such as
		/// "getText.()Ljava/lang/String;". Every getter and constructor here goes through it, and
		/// JniPeerMembers, ThresholdClass and ThresholdType all report it, so calls on this type
		/// bind to the Java Message class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/Message", typeof (Message));

		static Delegate? cb_getCreated;

		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object: the runtime uses this to build a managed peer for a
		/// handle, and transfer decides whether this instance takes over the reference.
		/// </summary>
		protected Message (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		[Register (".ctor", "(Ljava/lang/String;JLjava/util/Date;Lcom/boldchat/visitor/api/PersonType;Ljava/lang/String;)V", "")]
		protected unsafe Message (string? p0, long p1, global::Java.Util.Date? p2, global::Com.Boldchat.Visitor.Api.PersonType? p3, string? p4)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the base constructor already left a handle, this instance is already bound to a
			// Java object and no new one is created.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings become JNI local references that the Java constructor reads; the
			// finally block deletes them whether or not construction throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			try {
				var __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				__args [4] = new JniArgumentValue (native_p4);
				// Passing GetType() lets StartCreateInstance build the Java class that matches
				// this instance's runtime type, so a C# subclass gets its own Java counterpart
				// rather than a plain Message.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;JLjava/util/Date;Lcom/boldchat/visitor/api/PersonType;Ljava/lang/String;)V", GetType (), __args);
				// The handle is attached before FinishCreateInstance runs the Java constructor, so
				// any call the Java constructor makes into an overridden getter already finds this
				// managed object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;JLjava/util/Date;Lcom/boldchat/visitor/api/PersonType;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Message']/constructor[@name='Message' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='com.boldchat.visitor.api.json.JSONObject']]"
		[Register (".ctor", "(JLcom/boldchat/visitor/api/json/JSONObject;)V", "")]
		protected unsafe Message (long p0, global::Com.Boldchat.Visitor.Api.Json.JSONObject? p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				// A null JSON object goes to Java as a zero handle.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(JLcom/boldchat/visitor/api/json/JSONObject;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JLcom/boldchat/visitor/api/json/JSONObject;)V", this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The getCreated Register attribute below names this method; the delegate wrapping
		/// n_GetCreated is built on the first request and cached in cb_getCreated for later
		/// registrations.
		/// </summary>
		static Delegate GetGetCreatedHandler ()
		{
			if (cb_getCreated == null)
				cb_getCreated = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCreated);
			return cb_getCreated;
		}

		static IntPtr n_GetCreated (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the Java object back to its managed Message, whose virtual Created may be
			// overridden, and returns the value as a new local reference for Java to consume.
			global::Com.Boldchat.Visitor.Api.Message __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Created);
		}
#pragma warning restore 0169

		public virtual unsafe global::Java.Util.Date? Created {
			[Register ("getCreated", "()Ljava/util/Date;", "GetGetCreatedHandler")]
			get {
				const string __id = "getCreated.()Ljava/util/Date;";

				try {
					// InvokeVirtualObjectMethod dispatches on the object's actual Java class, so a
					// Java subclass's override is used; the returned local reference passes to the
					// managed Date wrapper, which takes ownership, and a zero handle gives null.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate? cb_getMessageID;
#pragma warning disable 0169
		static Delegate GetGetMessageIDHandler ()
		{
			if (cb_getMessageID == null)
				cb_getMessageID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetMessageID);
			return cb_getMessageID;
		}

		static long n_GetMessageID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Message __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.MessageID;
		}
#pragma warning restore 0169

		public virtual unsafe long MessageID {
			[Register ("getMessageID", "()J", "GetGetMessageIDHandler")]
			get {
				const string __id = "getMessageID.()J";

				try {
					// A Java long maps directly to a C# long, so the result needs no conversion
					// and no reference cleanup.
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate? cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Message __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Unlike the object getters, a string result is copied into a new Java string rather
			// than passed by handle.
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		public virtual unsafe string? Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				const string __id = "getName.()Ljava/lang/String;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString copies the Java string into a managed string and, because
					// ownership is transferred, releases the local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate? cb_getPersonID;
#pragma warning disable 0169
		static Delegate GetGetPersonIDHandler ()
		{
			if (cb_getPersonID == null)
				cb_getPersonID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetPersonID);
			return cb_getPersonID;
		}

		static long n_GetPersonID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Message __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PersonID;
		}
#pragma warning restore 0169

		public virtual unsafe long PersonID {
			[Register ("getPersonID", "()J", "GetGetPersonIDHandler")]
			get {
				const string __id = "getPersonID.()J";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate? cb_getPersonType;
#pragma warning disable 0169
		static Delegate GetGetPersonTypeHandler ()
		{
			if (cb_getPersonType == null)
				cb_getPersonType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPersonType);
			return cb_getPersonType;
		}

		static IntPtr n_GetPersonType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Message __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.PersonType);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Boldchat.Visitor.Api.PersonType? PersonType {
			[Register ("getPersonType", "()Lcom/boldchat/visitor/api/PersonType;", "GetGetPersonTypeHandler")]
			get {
				const string __id = "getPersonType.()Lcom/boldchat/visitor/api/PersonType;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.PersonType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate? cb_getText;
#pragma warning disable 0169
		static Delegate GetGetTextHandler ()
		{
			if (cb_getText == null)
				cb_getText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetText);
			return cb_getText;
		}

		static IntPtr n_GetText (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Message __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Text);
		}
#pragma warning restore 0169

		public virtual unsafe string? Text {
			[Register ("getText", "()Ljava/lang/String;", "GetGetTextHandler")]
			get {
				const string __id = "getText.()Ljava/lang/String;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
