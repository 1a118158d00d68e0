/*
 * Exposes the static functions of a Java RequestUtil class to managed code. Each method converts
 * its managed arguments to JNI values and invokes the Java static method by its exact name and
 * signature. It then converts the returned reference into a managed string, Date or dictionary,
 * and releases any local string references in a finally block. No instance state is involved, and
 * the only constructor wraps an existing Java reference.
 */
using System;
using Android.Runtime;
using Com.Boldchat.Visitor.Api.Internal;
using Java.Interop;
using Java.Util;

namespace Com.Boldchat.Visitor.Api.Internal {

	[global::Android.Runtime.Register ("com/boldchat/visitor/api/internal/RequestUtil", DoNotGenerateAcw=true)]
	public partial class RequestUtil : global::Java.Lang.Object {

		internal new static IntPtr class_ref {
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

		protected RequestUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the Java class and the static method IDs used by all calls below.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/boldchat/visitor/api/internal/RequestUtil", typeof (RequestUtil));
		/// <summary>
		/// Each read makes a fresh Java call, because the value is not cached on the managed side.
		/// </summary>
		public static unsafe string? DefaultUserAgentString {
			[global::Android.Runtime.Register ("getDefaultUserAgentString", "()Ljava/lang/String;", "")]
			get {
				try {
					global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("getDefaultUserAgentString.()Ljava/lang/String;", null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		[global::Android.Runtime.Register ("getAuthorizationHeader", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string? GetAuthorizationHeader (string? p0)
		{
			// Creates a local Java string that must be freed after the call. The finally block
			// frees it even when the Java method throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getAuthorizationHeader.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// TransferLocalRef lets GetString convert the returned Java string and then delete
				// its reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("getDateFromISO8601", "(Ljava/lang/String;)Ljava/util/Date;", "")]
		public static unsafe global::Java.Util.Date? GetDateFromISO8601 (string? p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getDateFromISO8601.(Ljava/lang/String;)Ljava/util/Date;", __args);
				// The Java Date is wrapped in a managed peer, which takes ownership of the
				// returned reference.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("getRequestURL", "(JLjava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string? GetRequestURL (long p0, string? p1, string? p2)
		{
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// The long goes straight into the argument array as a Java long, shown as J in the
				// signature. Only the two strings need JNI conversion and later deletion.
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getRequestURL.(JLjava/lang/String;Ljava/lang/String;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		[global::Android.Runtime.Register ("getStringMap", "(Lcom/boldchat/visitor/api/json/JSONObject;)Ljava/util/Map;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string>? GetStringMap (global::Com.Boldchat.Visitor.Api.Json.JSONObject? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null JSONObject is passed as a zero handle. No local reference is created
				// here, so the finally block has nothing to release.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getStringMap.(Lcom/boldchat/visitor/api/json/JSONObject;)Ljava/util/Map;", __args);
				// The returned Java map is exposed as a string-to-string dictionary that owns the
				// returned reference.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[global::Android.Runtime.Register ("setAdditionalInfo", "(Ljava/lang/String;)V", "")]
		public static unsafe void SetAdditionalInfo (string? p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Calls the void static method, and any state it keeps lives on the Java side.
				_members.StaticMethods.InvokeVoidMethod ("setAdditionalInfo.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
