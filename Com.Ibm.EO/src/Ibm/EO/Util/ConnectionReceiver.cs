/*
 * Wraps the Java BroadcastReceiver com/ibm/eo/util/ConnectionReceiver for C#. Each member resolves
 * its Java method ID by name and signature on first use, caches it in a static field, and calls it
 * on the wrapped Handle. ConnectionType, NetworkReachability and IsOnline read state held by the
 * Java object, and OnReceive passes broadcasts on to the Java onReceive. No connection state is
 * kept in C#.
 */
using System;
using Android.Runtime;


namespace Com.Ibm.EO.Util {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='ConnectionReceiver']"
	[global::Android.Runtime.Register ("com/ibm/eo/util/ConnectionReceiver", DoNotGenerateAcw=true)]
	public partial class ConnectionReceiver : global::Android.Content.BroadcastReceiver {
		/// <summary>
		/// Each ID stays zero until its member's first call and is reused for every later call.
		/// </summary>
		static IntPtr id_ctor;
		static IntPtr id_getConnectionType;
		static IntPtr id_getNetworkReachability;
		static IntPtr id_isOnline;
		static IntPtr id_onReceive_Landroid_content_Context_Landroid_content_Intent_;
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ibm/eo/util/ConnectionReceiver", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ConnectionReceiver); }
		}

		/// <summary>
		/// Attaches a wrapper to an existing Java ConnectionReceiver instead of creating one.
		/// transfer decides who owns the incoming reference.
		/// </summary>
		protected ConnectionReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe ConnectionReceiver () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// With a Handle already set, the Java object exists and this constructor must not
			// create another.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is created from its own Java type through GetType(). Only the
				// exact base type uses the cached <init> ID below.
				if (GetType () != typeof (ConnectionReceiver)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Handle is set from the allocated object before FinishCreateInstance runs the
				// Java constructor. The two calls must not be swapped.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='ConnectionReceiver']/method[@name='getConnectionType' and count(parameter)=0]"
		[Register ("getConnectionType", "()Ljava/lang/String;", "GetGetConnectionTypeHandler")]
		public unsafe string ConnectionType {
			get {
				if (id_getConnectionType == IntPtr.Zero)
					id_getConnectionType = JNIEnv.GetMethodID (class_ref, "getConnectionType", "()Ljava/lang/String;");
				try {
					// Returns a copy of the Java string with the local reference released, or null
					// when Java returns null.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getConnectionType), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='ConnectionReceiver']/method[@name='getNetworkReachability' and count(parameter)=0]"
		[Register ("getNetworkReachability", "()Lcom/ibm/eo/model/ReachabilityType;", "GetGetNetworkReachabilityHandler")]
		public unsafe global::Com.Ibm.EO.Model.ReachabilityType NetworkReachability {
			get {
				if (id_getNetworkReachability == IntPtr.Zero)
					id_getNetworkReachability = JNIEnv.GetMethodID (class_ref, "getNetworkReachability", "()Lcom/ibm/eo/model/ReachabilityType;");
				try {
					// GetObject wraps the returned Java object as the bound ReachabilityType. It
					// reuses a managed wrapper already registered for that Java object and returns
					// null when Java returns null.
					return global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.Model.ReachabilityType> (JNIEnv.CallObjectMethod  (Handle, id_getNetworkReachability), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='ConnectionReceiver']/method[@name='isOnline' and count(parameter)=0]"
		[Register ("isOnline", "()Ljava/lang/Boolean;", "")]
		public unsafe Java.Lang.Boolean IsOnline ()
		{
			// Returns a boxed Java Boolean rather than a primitive, so the result can be null as
			// well as true or false.
			if (id_isOnline == IntPtr.Zero)
				id_isOnline = JNIEnv.GetMethodID (class_ref, "isOnline", "()Ljava/lang/Boolean;");
			try {
				return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_isOnline), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='ConnectionReceiver']/method[@name='onReceive' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.Intent']]"
		[Register ("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler")]
		public override unsafe void OnReceive (global::Android.Content.Context p0, global::Android.Content.Intent p1)
		{
			if (id_onReceive_Landroid_content_Context_Landroid_content_Intent_ == IntPtr.Zero)
				id_onReceive_Landroid_content_Context_Landroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V");
			// The argument array lives on the stack for this call only. Its order, Context then
			// Intent, must match the JNI signature, and a null argument is passed to Java as a
			// null reference.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_onReceive_Landroid_content_Context_Landroid_content_Intent_, __args);
		}
	}
}
