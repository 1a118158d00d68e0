/*
 * Wraps a Java object that implements the JSONString interface so that managed code can call its
 * toJSONString method through JNI. The constructor first checks that the handle is an instance of
 * the interface's Java class. It then keeps a global reference to the object's actual runtime
 * class, and ToJSONString looks up the method on that class once and reuses the ID. n_ToJSONString
 * runs the other way: it turns a Java call into a call on the managed object and returns a new
 * Java string. Dispose releases the global class reference before the base cleanup runs.
 */
using System;
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api.Json {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.visitor.api.json']/interface[@name='JSONString']"
	[Register ("com/boldchat/visitor/api/json/JSONString", DoNotGenerateAcw=true)]
	internal class IJSONStringInvoker : global::Java.Lang.Object, global::Com.Boldchat.Visitor.Api.Json.IJSONString {

		/// <summary>
		/// Resolved by the interface's Java name, so Validate tests against the interface itself
		/// rather than a concrete class.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override  global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete class, created in the constructor,
		/// released in Dispose and zero afterward.
		/// </summary>
		IntPtr class_ref;

		public static new global::Com.Boldchat.Visitor.Api.Json.IJSONString? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.IJSONString> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Validate runs as the base constructor's argument, so a handle that does not
			// implement the interface fails with both class names before any state is set.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.json.JSONString"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The reset to zero below makes a second Dispose skip this delete instead of freeing
			// the same global reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IJSONStringInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference, which is only valid in the current native
			// frame; it is promoted to a global one and the local one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_toJSONString;
#pragma warning disable 0169
		static Delegate GetToJSONStringHandler ()
		{
			if (cb_toJSONString == null)
				cb_toJSONString = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_ToJSONString);
			return cb_toJSONString;
		}

		static IntPtr n_ToJSONString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Json.IJSONString __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.IJSONString> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ToJSONString ());
		}
#pragma warning restore 0169

		IntPtr id_toJSONString;
		public unsafe string ToJSONString ()
		{
			// The method ID is looked up on the concrete class on the first call and cached in
			// this instance.
			if (id_toJSONString == IntPtr.Zero)
				id_toJSONString = JNIEnv.GetMethodID (class_ref, "toJSONString", "()Ljava/lang/String;");
			// TransferLocalRef lets GetString free the returned Java string's local reference once
			// it has been converted.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_toJSONString), JniHandleOwnership.TransferLocalRef)!;
		}

		private static  readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/json/JSONString", typeof (IJSONStringInvoker));
	}
}
