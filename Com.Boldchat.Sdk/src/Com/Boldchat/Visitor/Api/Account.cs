/*
 * Wraps an instance of the Java class registered under the JNI name
 * com/boldchat/visitor/api/Account so managed code can call its methods. Calls can also flow back
 * from Java into managed overrides. Calls from managed code look up each Java method by a
 * name-plus-signature id in the static _members table and invoke it on this object's handle. Calls
 * from Java arrive through the static n_ functions. Their delegates are built lazily by the
 * Get...Handler methods that each Register attribute names. Strings and maps become JNI local
 * references before a call and are deleted in finally blocks after it, so they are released even
 * when the Java side throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/Account", DoNotGenerateAcw=true)]
	public class Account : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI class handle held by the shared _members table. Nothing here creates or
		/// releases it, so callers must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared table to the base Java.Lang.Object, so base-class calls resolve methods
		/// against this Java class rather than a subclass.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This and ThresholdType below report this class as the boundary type. Calls made through
		/// _members use them to tell whether the instance is exactly this class or a managed
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer value decides whether this wrapper
		/// takes over the given reference or leaves it with the caller.
		/// </summary>
		protected Account (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/constructor[@name='Account' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe Account (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor received IntPtr.Zero, so Handle is nonzero only when the Java
			// peer already exists, for example when Java itself is constructing this object.
			// Creating a second Java instance then would leave the managed wrapper bound to the
			// wrong object.
			if (Handle != IntPtr.Zero)
				return;

			// Converts the managed string into a JNI local reference. The finally block below
			// deletes it once the constructor has consumed it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One stack slot, matching the single String parameter in the
				// "(Ljava/lang/String;)V" signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Passes GetType() so that a managed subclass is instantiated as its own Java peer
				// class rather than as the base Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				// The handle is attached before the Java constructor body runs. Any callback into
				// managed code made during that constructor can then find this object.
				// TransferLocalRef lets the wrapper take over the local reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the argument buffer, using the same signature
				// string as the allocation step.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs in finally, so the string's local reference is freed even if the Java
				// constructor throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for the getAccessKey callback. It stays null until a Java subclass needs
		/// the handler registered, then it is reused.
		/// </summary>
		static Delegate cb_getAccessKey;
#pragma warning disable 0169
		/// <summary>
		/// The runtime looks this method up by the name given in the Register attribute on
		/// AccessKey's getter. It builds the delegate once and returns the cached one on later
		/// calls.
		/// </summary>
		static Delegate GetGetAccessKeyHandler ()
		{
			if (cb_getAccessKey == null)
				cb_getAccessKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAccessKey);
			return cb_getAccessKey;
		}

		/// <summary>
		/// Entry point when Java calls getAccessKey on a managed subclass. It wraps the incoming
		/// this without taking ownership, reads the managed AccessKey property (which may be
		/// overridden), and returns a fresh local reference to Java.
		/// </summary>
		static IntPtr n_GetAccessKey (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.AccessKey);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java getAccessKey through _members. The property is nullable because the Java
		/// method may return null.
		/// </summary>
		public virtual unsafe global::Com.Boldchat.Visitor.Api.AccessKey? AccessKey {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='getAccessKey' and count(parameter)=0]"
			[Register ("getAccessKey", "()Lcom/boldchat/visitor/api/AccessKey;", "GetGetAccessKeyHandler")]
			get {
				// The id is the Java method name, a dot, then the JNI signature. It must match the
				// Java method exactly or the lookup fails when the call is made.
				const string __id = "getAccessKey.()Lcom/boldchat/visitor/api/AccessKey;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef makes the returned wrapper own the result's local
					// reference, which is why no DeleteLocalRef follows.
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.AccessKey> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getServerSet callback, filled on first request.
		/// </summary>
		static Delegate cb_getServerSet;
#pragma warning disable 0169
		static Delegate GetGetServerSetHandler ()
		{
			if (cb_getServerSet == null)
				cb_getServerSet = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetServerSet);
			return cb_getServerSet;
		}

		/// <summary>
		/// Java-to-managed path for getServerSet. The managed string is turned into a new Java
		/// string, and the returned local reference goes back to the JVM.
		/// </summary>
		static IntPtr n_GetServerSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ServerSet);
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected, so only subclasses can read it. Outside code sets the value through the
		/// public SetServerSet and cannot read it back.
		/// </summary>
		protected virtual unsafe string? ServerSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='getServerSet' and count(parameter)=0]"
			[Register ("getServerSet", "()Ljava/lang/String;", "GetGetServerSetHandler")]
			get {
				const string __id = "getServerSet.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the Java string into a managed string and, because of
					// TransferLocalRef, releases the returned local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// This field and the next cache separate delegates for the getter and the setter, because
		/// each Java method is registered on its own.
		/// </summary>
		static Delegate cb_getTimeout;
		static Delegate cb_setTimeout_I;
#pragma warning disable 0169
		static Delegate GetGetTimeoutHandler ()
		{
			if (cb_getTimeout == null)
				cb_getTimeout = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTimeout);
			return cb_getTimeout;
		}

		/// <summary>
		/// Primitive int results cross JNI by value, so no reference needs creating or freeing
		/// here.
		/// </summary>
		static int n_GetTimeout (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Timeout;
		}

		static Delegate GetSetTimeout_IHandler ()
		{
			if (cb_setTimeout_I == null)
				cb_setTimeout_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTimeout_I);
			return cb_setTimeout_I;
		}

		/// <summary>
		/// Java-to-managed path for setTimeout. It forwards the int to the managed property setter,
		/// which a subclass may override.
		/// </summary>
		static void n_SetTimeout_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Timeout = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The Java getTimeout/setTimeout pair appears as one property. Each accessor carries its
		/// own Register attribute and handler name.
		/// </summary>
		public virtual unsafe int Timeout {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='getTimeout' and count(parameter)=0]"
			[Register ("getTimeout", "()I", "GetGetTimeoutHandler")]
			get {
				const string __id = "getTimeout.()I";
				try {
					// InvokeVirtualInt32Method returns the Java int directly as a managed int.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setTimeout", "(I)V", "GetSetTimeout_IHandler")]
			set {
				const string __id = "setTimeout.(I)V";
				try {
					// One argument slot for the single int parameter of setTimeout.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// createChat has four Java overloads with different JNI signatures. Each overload
		/// therefore gets its own cached delegate, handler, and callback.
		/// </summary>
		static Delegate cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_;
#pragma warning disable 0169
		static Delegate GetCreateChat_Lcom_boldchat_visitor_api_CreateChatListener_Handler ()
		{
			if (cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_ == null)
				cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CreateChat_Lcom_boldchat_visitor_api_CreateChatListener_);
			return cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_;
		}

		/// <summary>
		/// Java-to-managed path for the one-argument createChat. The listener reference is wrapped
		/// without taking ownership, because Java keeps its own reference.
		/// </summary>
		static void n_CreateChat_Lcom_boldchat_visitor_api_CreateChatListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// If Java passed a null listener, native_p0 is zero and p0 ends up null despite the
			// null-forgiving operator.
			global::Com.Boldchat.Visitor.Api.ICreateChatListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.ICreateChatListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.CreateChat (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='createChat' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.CreateChatListener']]"
		[Register ("createChat", "(Lcom/boldchat/visitor/api/CreateChatListener;)V", "GetCreateChat_Lcom_boldchat_visitor_api_CreateChatListener_Handler")]
		public virtual unsafe void CreateChat (global::Com.Boldchat.Visitor.Api.ICreateChatListener? p0)
		{
			const string __id = "createChat.(Lcom/boldchat/visitor/api/CreateChatListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent as a null Java reference. Any other listener is cast to
				// Java.Lang.Object to get its handle, so implementations must derive from
				// Java.Lang.Object or the cast throws InvalidCastException.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_Z;
#pragma warning disable 0169
		static Delegate GetCreateChat_Lcom_boldchat_visitor_api_CreateChatListener_ZHandler ()
		{
			if (cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_Z == null)
				cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_CreateChat_Lcom_boldchat_visitor_api_CreateChatListener_Z);
			return cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_Z;
		}

		/// <summary>
		/// Java-to-managed path for the listener-plus-boolean overload. The boolean arrives already
		/// converted, so only the listener needs wrapping.
		/// </summary>
		static void n_CreateChat_Lcom_boldchat_visitor_api_CreateChatListener_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Boldchat.Visitor.Api.ICreateChatListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.ICreateChatListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.CreateChat (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='createChat' and count(parameter)=2 and parameter[1][@type='com.boldchat.visitor.api.CreateChatListener'] and parameter[2][@type='boolean']]"
		[Register ("createChat", "(Lcom/boldchat/visitor/api/CreateChatListener;Z)V", "GetCreateChat_Lcom_boldchat_visitor_api_CreateChatListener_ZHandler")]
		public virtual unsafe void CreateChat (global::Com.Boldchat.Visitor.Api.ICreateChatListener? p0, bool p1)
		{
			const string __id = "createChat.(Lcom/boldchat/visitor/api/CreateChatListener;Z)V";
			try {
				// Two slots, filled in signature order: the listener object (L) first, then the
				// boolean (Z).
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCreateChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_Handler ()
		{
			if (cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_ == null)
				cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZL_V) n_CreateChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_);
			return cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for the three-argument overload. The string parameter is copied
		/// into a managed string before the managed method is called.
		/// </summary>
		static void n_CreateChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Boldchat.Visitor.Api.ICreateChatListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.ICreateChatListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer is used because the incoming string reference belongs to the JVM's
			// call frame and must not be deleted here.
			string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.CreateChat (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='createChat' and count(parameter)=3 and parameter[1][@type='com.boldchat.visitor.api.CreateChatListener'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String']]"
		[Register ("createChat", "(Lcom/boldchat/visitor/api/CreateChatListener;ZLjava/lang/String;)V", "GetCreateChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_Handler")]
		public virtual unsafe void CreateChat (global::Com.Boldchat.Visitor.Api.ICreateChatListener? p0, bool p1, string? p2)
		{
			const string __id = "createChat.(Lcom/boldchat/visitor/api/CreateChatListener;ZLjava/lang/String;)V";
			// The string is converted before the try block, so the finally block deletes only a
			// reference that was actually created.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// Three slots, in signature order: listener, boolean, string.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the string reference whether or not the Java call throws.
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static Delegate cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCreateChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_Ljava_lang_String_ == null)
				cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZLL_V) n_CreateChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_Ljava_lang_String_);
			return cb_createChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for the four-argument overload. Both string parameters are copied
		/// with DoNotTransfer, since the JVM owns them.
		/// </summary>
		static void n_CreateChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Boldchat.Visitor.Api.ICreateChatListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.ICreateChatListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string? p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.CreateChat (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='createChat' and count(parameter)=4 and parameter[1][@type='com.boldchat.visitor.api.CreateChatListener'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register ("createChat", "(Lcom/boldchat/visitor/api/CreateChatListener;ZLjava/lang/String;Ljava/lang/String;)V", "GetCreateChat_Lcom_boldchat_visitor_api_CreateChatListener_ZLjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void CreateChat (global::Com.Boldchat.Visitor.Api.ICreateChatListener? p0, bool p1, string? p2, string? p3)
		{
			const string __id = "createChat.(Lcom/boldchat/visitor/api/CreateChatListener;ZLjava/lang/String;Ljava/lang/String;)V";
			// Both strings become local references up front. The finally block below deletes them
			// in the same order.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				// Four slots, in signature order: listener, boolean, then the two strings.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}

		/// <summary>
		/// Cached delegate for the getChatAvailability callback.
		/// </summary>
		static Delegate cb_getChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_;
#pragma warning disable 0169
		static Delegate GetGetChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_Handler ()
		{
			if (cb_getChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_ == null)
				cb_getChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GetChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_);
			return cb_getChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_;
		}

		/// <summary>
		/// Java-to-managed path for getChatAvailability. It wraps the listener without taking
		/// ownership and forwards it to the managed method.
		/// </summary>
		static void n_GetChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Boldchat.Visitor.Api.IChatAvailabilityListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatAvailabilityListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.GetChatAvailability (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='getChatAvailability' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.ChatAvailabilityListener']]"
		[Register ("getChatAvailability", "(Lcom/boldchat/visitor/api/ChatAvailabilityListener;)V", "GetGetChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_Handler")]
		public virtual unsafe void GetChatAvailability (global::Com.Boldchat.Visitor.Api.IChatAvailabilityListener? p0)
		{
			const string __id = "getChatAvailability.(Lcom/boldchat/visitor/api/ChatAvailabilityListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same listener handling as CreateChat: null becomes a null Java reference, and a
				// non-null listener must be a Java.Lang.Object.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for setChatWindowID. The J in the signature is a Java long, matched by
		/// the managed 64-bit long.
		/// </summary>
		static Delegate cb_setChatWindowID_J;
#pragma warning disable 0169
		static Delegate GetSetChatWindowID_JHandler ()
		{
			if (cb_setChatWindowID_J == null)
				cb_setChatWindowID_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetChatWindowID_J);
			return cb_setChatWindowID_J;
		}

		/// <summary>
		/// Java-to-managed path for setChatWindowID. The long arrives by value and is forwarded
		/// unchanged.
		/// </summary>
		static void n_SetChatWindowID_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetChatWindowID (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='setChatWindowID' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setChatWindowID", "(J)V", "GetSetChatWindowID_JHandler")]
		public virtual unsafe void SetChatWindowID (long p0)
		{
			const string __id = "setChatWindowID.(J)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Stores the 64-bit value as a jlong argument. No reference cleanup is needed for
				// primitives.
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for setDepartmentID, built on first request.
		/// </summary>
		static Delegate cb_setDepartmentID_J;
#pragma warning disable 0169
		static Delegate GetSetDepartmentID_JHandler ()
		{
			if (cb_setDepartmentID_J == null)
				cb_setDepartmentID_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetDepartmentID_J);
			return cb_setDepartmentID_J;
		}

		/// <summary>
		/// Java-to-managed path for setDepartmentID. It forwards the long to the managed method.
		/// </summary>
		static void n_SetDepartmentID_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetDepartmentID (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='setDepartmentID' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setDepartmentID", "(J)V", "GetSetDepartmentID_JHandler")]
		public virtual unsafe void SetDepartmentID (long p0)
		{
			const string __id = "setDepartmentID.(J)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for setExtraData, whose Java parameter is a Map of String to Object.
		/// </summary>
		static Delegate cb_setExtraData_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetExtraData_Ljava_util_Map_Handler ()
		{
			if (cb_setExtraData_Ljava_util_Map_ == null)
				cb_setExtraData_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetExtraData_Ljava_util_Map_);
			return cb_setExtraData_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path for setExtraData. The Java map is presented to managed code as an
		/// IDictionary.
		/// </summary>
		static void n_SetExtraData_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming map handle without taking ownership, since the JVM still owns the
			// argument reference.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetExtraData (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='setExtraData' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[Register ("setExtraData", "(Ljava/util/Map;)V", "GetSetExtraData_Ljava_util_Map_Handler")]
		public virtual unsafe void SetExtraData (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? p0)
		{
			const string __id = "setExtraData.(Ljava/util/Map;)V";
			// Converts the managed dictionary into a local reference to a Java Map. That reference
			// is deleted in the finally block after the call.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the map reference even if setExtraData throws on the Java side.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for the setLanguage callback.
		/// </summary>
		static Delegate cb_setLanguage_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetLanguage_Ljava_lang_String_Handler ()
		{
			if (cb_setLanguage_Ljava_lang_String_ == null)
				cb_setLanguage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLanguage_Ljava_lang_String_);
			return cb_setLanguage_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for setLanguage. The Java string is copied into a managed string
		/// before forwarding.
		/// </summary>
		static void n_SetLanguage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The parameter is declared non-nullable, so the null-forgiving operator hides the
			// case where Java passes null.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLanguage (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='setLanguage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setLanguage", "(Ljava/lang/String;)V", "GetSetLanguage_Ljava_lang_String_Handler")]
		public virtual unsafe void SetLanguage (string p0)
		{
			const string __id = "setLanguage.(Ljava/lang/String;)V";
			// Converts the language string into a local reference for the duration of the Java
			// call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for setServerSet. This is the public write side of the protected
		/// ServerSet getter.
		/// </summary>
		static Delegate cb_setServerSet_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetServerSet_Ljava_lang_String_Handler ()
		{
			if (cb_setServerSet_Ljava_lang_String_ == null)
				cb_setServerSet_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetServerSet_Ljava_lang_String_);
			return cb_setServerSet_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for setServerSet. It copies the string and forwards it to the
		/// managed method.
		/// </summary>
		static void n_SetServerSet_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetServerSet (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='setServerSet' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setServerSet", "(Ljava/lang/String;)V", "GetSetServerSet_Ljava_lang_String_Handler")]
		public virtual unsafe void SetServerSet (string p0)
		{
			const string __id = "setServerSet.(Ljava/lang/String;)V";
			// The string's local reference lives only for this call and is deleted in the finally
			// block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for setSkipPreChat, whose single parameter is a Java boolean (Z).
		/// </summary>
		static Delegate cb_setSkipPreChat_Z;
#pragma warning disable 0169
		static Delegate GetSetSkipPreChat_ZHandler ()
		{
			if (cb_setSkipPreChat_Z == null)
				cb_setSkipPreChat_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSkipPreChat_Z);
			return cb_setSkipPreChat_Z;
		}

		/// <summary>
		/// Java-to-managed path for setSkipPreChat. The bool arrives by value and is forwarded
		/// unchanged.
		/// </summary>
		static void n_SetSkipPreChat_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetSkipPreChat (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='setSkipPreChat' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setSkipPreChat", "(Z)V", "GetSetSkipPreChat_ZHandler")]
		public virtual unsafe void SetSkipPreChat (bool p0)
		{
			const string __id = "setSkipPreChat.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Stores the bool as a jboolean argument. There is nothing to release afterward.
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for setVisitorID, whose parameter is a Java long.
		/// </summary>
		static Delegate cb_setVisitorID_J;
#pragma warning disable 0169
		static Delegate GetSetVisitorID_JHandler ()
		{
			if (cb_setVisitorID_J == null)
				cb_setVisitorID_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetVisitorID_J);
			return cb_setVisitorID_J;
		}

		/// <summary>
		/// Java-to-managed path for setVisitorID. It forwards the long to the managed method.
		/// </summary>
		static void n_SetVisitorID_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetVisitorID (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='setVisitorID' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setVisitorID", "(J)V", "GetSetVisitorID_JHandler")]
		public virtual unsafe void SetVisitorID (long p0)
		{
			const string __id = "setVisitorID.(J)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for setWebsiteDefinitionID, built on first request.
		/// </summary>
		static Delegate cb_setWebsiteDefinitionID_J;
#pragma warning disable 0169
		static Delegate GetSetWebsiteDefinitionID_JHandler ()
		{
			if (cb_setWebsiteDefinitionID_J == null)
				cb_setWebsiteDefinitionID_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetWebsiteDefinitionID_J);
			return cb_setWebsiteDefinitionID_J;
		}

		/// <summary>
		/// Java-to-managed path for setWebsiteDefinitionID. It forwards the long unchanged.
		/// </summary>
		static void n_SetWebsiteDefinitionID_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Boldchat.Visitor.Api.Account __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetWebsiteDefinitionID (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Account']/method[@name='setWebsiteDefinitionID' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setWebsiteDefinitionID", "(J)V", "GetSetWebsiteDefinitionID_JHandler")]
		public virtual unsafe void SetWebsiteDefinitionID (long p0)
		{
			const string __id = "setWebsiteDefinitionID.(J)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Shared by every instance and by class_ref, JniPeerMembers, and the Threshold overrides.
		/// It binds the Java class name to this managed type and resolves each method from its __id
		/// string. As a static readonly field it is initialised before any of those members can use
		/// it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/Account", typeof (Account));
	}
}
