// Binding type for the SDK's com.selligent.sdk.SMForegroundGcmBroadcastReceiver, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	/// <summary>
	/// <para>Receiver for the push messages that arrive while the app is in the foreground; register it with its IntentFilter.</para>
	/// </summary>
	/// <java-name>com/selligent/sdk/SMForegroundGcmBroadcastReceiver</java-name>
	[global::Android.Runtime.Register ("com/selligent/sdk/SMForegroundGcmBroadcastReceiver", DoNotGenerateAcw=true)]
	public class SMForegroundGcmBroadcastReceiver : global::Android.Content.BroadcastReceiver {

		/// <summary>
		/// Cached JNI class reference for the Java class. It stays zero until class_ref is first
		/// read, when JNIEnv.FindClass fills it through the ref argument, so later reads reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/selligent/sdk/SMForegroundGcmBroadcastReceiver", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the members below whether this object is exactly
		/// this binding type or a managed subclass, and that picks between a virtual and a
		/// nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMForegroundGcmBroadcastReceiver); }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java object that already exists; transfer says how the
		/// given reference is to be treated.
		/// </summary>
		protected SMForegroundGcmBroadcastReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_content_Context_;
		/// <java-name>SMForegroundGcmBroadcastReceiver</java-name>
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe SMForegroundGcmBroadcastReceiver (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object exists for this instance, so no
			// second one is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One JValue per Java constructor parameter (here only the context), on the stack
				// for the length of the call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (context);
				// A managed subclass needs its own Java peer class, so it is created by the
				// type's signature and not by this class's constructor ID.
				if (GetType () != typeof (SMForegroundGcmBroadcastReceiver)) {
					// The object is allocated and its handle set before FinishCreateInstance runs
					// the Java constructor, so the managed peer is already attached while that
					// constructor runs.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
					return;
				}

				// The constructor ID is looked up once and kept in the static field for every
				// later instance.
				if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
			} finally {
			}
		}

		static IntPtr id_getIntentFilter;
		/// <java-name>getIntentFilter</java-name>
		public virtual unsafe global::Android.Content.IntentFilter IntentFilter {
			[Register ("getIntentFilter", "()Landroid/content/IntentFilter;", "")]
			get {
				if (id_getIntentFilter == IntPtr.Zero)
					id_getIntentFilter = JNIEnv.GetMethodID (class_ref, "getIntentFilter", "()Landroid/content/IntentFilter;");
				try {
					// An exact instance makes an ordinary virtual call. A subclass calls this
					// class's getIntentFilter nonvirtually, so a subclass override that calls base
					// does not loop back into itself; that path looks the method ID up on each
					// call instead of using the cache. GetObject takes over the returned local
					// reference, and a null Java result gives null.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Content.IntentFilter> (JNIEnv.CallObjectMethod  (Handle, id_getIntentFilter), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Content.IntentFilter> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getIntentFilter", "()Landroid/content/IntentFilter;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_onReceive_Landroid_content_Context_Landroid_content_Intent_;
		/// <java-name>onReceive</java-name>
		[Register ("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "")]
		public override unsafe void OnReceive (global::Android.Content.Context context, global::Android.Content.Intent intent)
		{
			if (id_onReceive_Landroid_content_Context_Landroid_content_Intent_ == IntPtr.Zero)
				id_onReceive_Landroid_content_Context_Landroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V");
			try {
				// Arguments go in Java parameter order: the context first, then the intent.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (context);
				__args [1] = new JValue (intent);
				// Same dispatch rule as IntentFilter: virtual for this exact type, nonvirtual with
				// a newly looked-up method ID for a subclass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onReceive_Landroid_content_Context_Landroid_content_Intent_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V"), __args);
			} finally {
			}
		}

	}
}
