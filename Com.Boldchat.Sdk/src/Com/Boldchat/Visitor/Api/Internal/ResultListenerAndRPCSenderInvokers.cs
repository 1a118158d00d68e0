/*
 * Bridges the Java callback interfaces ResultListener and RPCSender to managed code over JNI, in
 * both directions. Each invoker wraps an existing Java object. Its constructor checks the handle's
 * type and keeps the object's class as a global reference, and each call looks up a Java method ID
 * once, packs the arguments into a JValue array and calls into Java. The static n_ methods go the
 * other way: they turn the JNI handles Java passes into managed peers and forward to the managed
 * implementation. IResultListenerImplementor is a Java-visible listener that raises one managed
 * EventHandler per callback, using the three EventArgs classes as payloads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api.Internal {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/interface[@name='ResultListener']"
	[Register ("com/boldchat/visitor/api/internal/ResultListener", DoNotGenerateAcw=true)]
	internal class IResultListenerInvoker : Java.Lang.Object, IResultListener {
		/// <summary>
		/// Global reference to the Java class of the wrapped object. It is set in the constructor
		/// and released in Dispose, and every method ID below is resolved against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Handle of the ResultListener class held by _members, which Validate uses for its
		/// instance check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the wrapped object's runtime class and this
		/// invoker's managed type to the Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Hides the inherited GetObject so that a raw handle comes back typed as IResultListener,
		/// with ownership decided by transfer.
		/// </summary>
		public static new IResultListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IResultListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, before any peer is bound. A handle whose object
		/// is not a ResultListener throws InvalidCastException, and the message names the object's
		/// actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.internal.ResultListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deleting the global reference and then zeroing the field makes a second Dispose skip
			// the delete, so the same reference is never freed twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass yields only a local reference, valid for the current JNI frame. It is
		/// promoted to a global one for later calls, and the local one is freed at once.
		/// </summary>
		public IResultListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed failure(int, String, JSONObject) path. The
		/// getter below creates it on first request and returns the same instance afterwards.
		/// </summary>
		static Delegate? cb_failure_ILjava_lang_String_Lcom_boldchat_visitor_api_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetFailure_ILjava_lang_String_Lcom_boldchat_visitor_api_json_JSONObject_Handler ()
		{
			if (cb_failure_ILjava_lang_String_Lcom_boldchat_visitor_api_json_JSONObject_ is null)
				cb_failure_ILjava_lang_String_Lcom_boldchat_visitor_api_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILL_V) n_Failure_ILjava_lang_String_Lcom_boldchat_visitor_api_json_JSONObject_);
			return cb_failure_ILjava_lang_String_Lcom_boldchat_visitor_api_json_JSONObject_;
		}

		/// <summary>
		/// Entry point Java calls on a managed listener. Every reference is resolved with
		/// DoNotTransfer because the JNI caller still owns it, the int passes through as is, and
		/// the call goes to the managed Failure.
		/// </summary>
		static void n_Failure_ILjava_lang_String_Lcom_boldchat_visitor_api_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.Internal.IResultListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Boldchat.Visitor.Api.Json.JSONObject? p2 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONObject> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			__this.Failure (p0, p1!, p2!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID cache. IntPtr.Zero means the ID has not been looked up yet, so
		/// the lookup by name and signature happens only on the first call.
		/// </summary>
		IntPtr id_failure_ILjava_lang_String_Lcom_boldchat_visitor_api_json_JSONObject_;
		/// <summary>
		/// Sends failure(int, String, JSONObject) to the wrapped Java object. The string becomes a
		/// new local Java string that is deleted after the call. p2 goes in as its own handle, and
		/// the three JValues follow the order of the Java signature.
		/// </summary>
		public unsafe void Failure (int p0, string p1, global::Com.Boldchat.Visitor.Api.Json.JSONObject? p2)
		{
			if (id_failure_ILjava_lang_String_Lcom_boldchat_visitor_api_json_JSONObject_ == IntPtr.Zero)
				id_failure_ILjava_lang_String_Lcom_boldchat_visitor_api_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "failure", "(ILjava/lang/String;Lcom/boldchat/visitor/api/json/JSONObject;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod  (Handle, id_failure_ILjava_lang_String_Lcom_boldchat_visitor_api_json_JSONObject_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate? cb_failure_Ljava_io_IOException_;
#pragma warning disable 0169
		static Delegate GetResultExceptionFailure_Ljava_io_IOException_Handler ()
		{
			if (cb_failure_Ljava_io_IOException_ is null)
				cb_failure_Ljava_io_IOException_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ResultExceptionFailure_Ljava_io_IOException_);
			return cb_failure_Ljava_io_IOException_;
		}

		/// <summary>
		/// Java calls this for failure(IOException). It forwards to ResultExceptionFailure, the
		/// managed name that keeps this overload apart from the three-argument Failure.
		/// </summary>
		static void n_ResultExceptionFailure_Ljava_io_IOException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.Internal.IResultListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.IO.IOException? p0 = global::Java.Lang.Object.GetObject<global::Java.IO.IOException> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.ResultExceptionFailure (p0!);
		}
#pragma warning restore 0169

		IntPtr id_failure_Ljava_io_IOException_;
		/// <summary>
		/// Both Java overloads are named failure, so only the signature string
		/// (Ljava/io/IOException;)V selects this one. No local reference is created because p0 is
		/// already a Java object.
		/// </summary>
		public unsafe void ResultExceptionFailure (global::Java.IO.IOException? p0)
		{
			if (id_failure_Ljava_io_IOException_ == IntPtr.Zero)
				id_failure_Ljava_io_IOException_ = JNIEnv.GetMethodID (class_ref, "failure", "(Ljava/io/IOException;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_failure_Ljava_io_IOException_, __args);
		}

		static Delegate? cb_success_Lcom_boldchat_visitor_api_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetSuccess_Lcom_boldchat_visitor_api_json_JSONObject_Handler ()
		{
			if (cb_success_Lcom_boldchat_visitor_api_json_JSONObject_ is null)
				cb_success_Lcom_boldchat_visitor_api_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Success_Lcom_boldchat_visitor_api_json_JSONObject_);
			return cb_success_Lcom_boldchat_visitor_api_json_JSONObject_;
		}

		/// <summary>
		/// Resolves the receiver and the JSONObject argument as borrowed references and forwards
		/// them to the managed Success.
		/// </summary>
		static void n_Success_Lcom_boldchat_visitor_api_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.Internal.IResultListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Boldchat.Visitor.Api.Json.JSONObject? p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONObject> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Success (p0!);
		}
#pragma warning restore 0169

		IntPtr id_success_Lcom_boldchat_visitor_api_json_JSONObject_;
		/// <summary>
		/// Calls success(JSONObject) on the wrapped object with a one-slot argument array. As with
		/// the failure overloads, the method ID is looked up on first use and then reused.
		/// </summary>
		public unsafe void Success (global::Com.Boldchat.Visitor.Api.Json.JSONObject? p0)
		{
			if (id_success_Lcom_boldchat_visitor_api_json_JSONObject_ == IntPtr.Zero)
				id_success_Lcom_boldchat_visitor_api_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "success", "(Lcom/boldchat/visitor/api/json/JSONObject;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_success_Lcom_boldchat_visitor_api_json_JSONObject_, __args);
		}

		/// <summary>
		/// Ties the Java ResultListener class name to this invoker. java_class_ref and
		/// ThresholdType both read from this instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/internal/ResultListener", typeof (IResultListenerInvoker));
	}

	/// <summary>
	/// Payload for FailureHandler, holding the three failure arguments as P0 to P2 in Java
	/// parameter order. The string and the JSONObject may be null.
	/// </summary>
	public class FailureEventArgs : global::System.EventArgs
	{
		int p0;
		string? p1;
		global::Com.Boldchat.Visitor.Api.Json.JSONObject? p2;

		public FailureEventArgs (int p0, string? p1, global::Com.Boldchat.Visitor.Api.Json.JSONObject? p2)
		{
			this.p0 = p0;
			this.p1 = p1;
			this.p2 = p2;
		}

		public int P0 {
			get { return p0; }
		}

		public string? P1 {
			get { return p1; }
		}

		public global::Com.Boldchat.Visitor.Api.Json.JSONObject? P2 {
			get { return p2; }
		}
	}

	/// <summary>
	/// Payload for ResultExceptionFailureHandler, holding the IOException, which may be null.
	/// </summary>
	public class ResultExceptionFailureEventArgs : global::System.EventArgs
	{
		global::Java.IO.IOException? p0;

		public ResultExceptionFailureEventArgs (global::Java.IO.IOException? p0)
		{
			this.p0 = p0;
		}

		public global::Java.IO.IOException? P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Payload for SuccessHandler, holding the JSONObject result, which may be null.
	/// </summary>
	public class SuccessEventArgs : global::System.EventArgs
	{
		global::Com.Boldchat.Visitor.Api.Json.JSONObject? p0;

		public SuccessEventArgs (global::Com.Boldchat.Visitor.Api.Json.JSONObject? p0)
		{
			this.p0 = p0;
		}

		public global::Com.Boldchat.Visitor.Api.Json.JSONObject? P0 {
			get { return p0; }
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/interface[@name='ResultListener']"
	[Register ("mono/com/boldchat/visitor/api/internal/ResultListenerImplementor")]
	internal sealed class IResultListenerImplementor : global::Java.Lang.Object, IResultListener {
		/// <summary>
		/// Object passed as sender to every handler this listener raises. It is fixed at
		/// construction.
		/// </summary>
		object sender;

		/// <summary>
		/// Creates a Java object of the registered implementor class through its no-argument
		/// constructor. TransferLocalRef hands the new local reference to this wrapper, and sender
		/// is stored only after FinishCreateInstance completes the Java side.
		/// </summary>
		public IResultListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/boldchat/visitor/api/internal/ResultListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}


#pragma warning disable 0649
		public EventHandler<FailureEventArgs>? FailureHandler;
#pragma warning restore 0649

		public void Failure (int p0, string? p1, global::Com.Boldchat.Visitor.Api.Json.JSONObject? p2)
		{
			// The delegate field is read once, so a handler removed on another thread between the
			// null check and the call cannot make the call hit null.
			var __h = FailureHandler;
			if (__h != null)
				__h (sender, new FailureEventArgs (p0, p1, p2));
		}

#pragma warning disable 0649
		public EventHandler<ResultExceptionFailureEventArgs>? ResultExceptionFailureHandler;
#pragma warning restore 0649

		/// <summary>
		/// Raises ResultExceptionFailureHandler with the same copy-then-call pattern. With no
		/// handler attached, the callback does nothing.
		/// </summary>
		public void ResultExceptionFailure (global::Java.IO.IOException? p0)
		{
			var __h = ResultExceptionFailureHandler;
			if (__h != null)
				__h (sender, new ResultExceptionFailureEventArgs (p0));
		}

#pragma warning disable 0649
		public EventHandler<SuccessEventArgs>? SuccessHandler;
#pragma warning restore 0649

		public void Success (global::Com.Boldchat.Visitor.Api.Json.JSONObject? p0)
		{
			var __h = SuccessHandler;
			if (__h != null)
				__h (sender, new SuccessEventArgs (p0));
		}

		/// <summary>
		/// True only when none of the three handler fields is set, meaning this listener would
		/// forward no callback at all.
		/// </summary>
		internal static bool __IsEmpty (IResultListenerImplementor value)
		{
			return value.FailureHandler == null && value.ResultExceptionFailureHandler == null && value.SuccessHandler == null;
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/interface[@name='RPCSender']"
	[Register ("com/boldchat/visitor/api/internal/RPCSender", DoNotGenerateAcw=true)]
	internal class IRPCSenderInvoker : global::Java.Lang.Object, IRPCSender {
		/// <summary>
		/// Same role as in the ResultListener invoker: the wrapped object's class as a global
		/// reference, freed in Dispose.
		/// </summary>
		IntPtr class_ref;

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

		public static new IRPCSender? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IRPCSender> (handle, transfer);
		}

		/// <summary>
		/// Throws InvalidCastException before any peer is bound when the handle's object is not an
		/// RPCSender.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.internal.RPCSender"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// As in the ResultListener invoker, the local class reference is promoted to a global one
		/// and then freed.
		/// </summary>
		public IRPCSenderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_sendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_;
#pragma warning disable 0169
		static Delegate GetSendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_Handler ()
		{
			if (cb_sendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_ is null)
				cb_sendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_SendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_);
			return cb_sendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_;
		}

		/// <summary>
		/// Java-to-managed path for sendRPC. The string, the java.util.Map wrapped as an
		/// IDictionary and the listener are all borrowed with DoNotTransfer and passed to the
		/// managed SendRPC.
		/// </summary>
		static void n_SendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.Internal.IRPCSender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object?>? p1 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object?>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Boldchat.Visitor.Api.Internal.IResultListener? p2 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IResultListener> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			__this.SendRPC (p0!, p1!, p2!);
		}
#pragma warning restore 0169

		IntPtr id_sendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_;
		/// <summary>
		/// Calls sendRPC on the wrapped object. The string and the dictionary become new local
		/// references, a Java string and a Java map, and both are deleted after the call. The
		/// listener p2 is passed as its own handle.
		/// </summary>
		public unsafe void SendRPC (string? p0, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object?>? p1, global::Com.Boldchat.Visitor.Api.Internal.IResultListener? p2)
		{
			if (id_sendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_ == IntPtr.Zero)
				id_sendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_ = JNIEnv.GetMethodID (class_ref, "sendRPC", "(Ljava/lang/String;Ljava/util/Map;Lcom/boldchat/visitor/api/internal/ResultListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JavaDictionary<string, global::Java.Lang.Object?>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod  (Handle, id_sendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Binds the Java RPCSender class name to this invoker type for the class lookup in
		/// Validate and for ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/internal/RPCSender", typeof (IRPCSenderInvoker));
	}
}
