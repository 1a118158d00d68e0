/*
 * Exposes a Java BroadcastReceiver class to C#. The public constructor creates the matching Java
 * object, and OnReceive forwards both of its arguments to the Java onReceive method, which does
 * the actual handling. class_ref finds the Java class once and caches its handle, and both the
 * constructor and OnReceive use it.
 */
using System;
using Android.Runtime;

namespace Com.Valnolor.Android.Tracker {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='ReferralCapture']"
	[global::Android.Runtime.Register ("com/valnolor/android/tracker/ReferralCapture", DoNotGenerateAcw=true)]
	public sealed class ReferralCapture : global::Android.Content.BroadcastReceiver {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/valnolor/android/tracker/ReferralCapture", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ReferralCapture); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, for example one that the system created and
		/// handed to managed code.
		/// </summary>
		internal ReferralCapture (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='ReferralCapture']/constructor[@name='ReferralCapture' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ReferralCapture () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java side created this object first, so no
			// second Java instance may be made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				if (GetType () != typeof (ReferralCapture)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Cached ID of the no-argument Java constructor, looked up once.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// The Java object is allocated first and its constructor runs only in
				// FinishCreateInstance, after the handle is set on this wrapper.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_onReceive_Landroid_content_Context_Landroid_content_Intent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='ReferralCapture']/method[@name='onReceive' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.Intent']]"
		[Register ("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "")]
		public sealed override unsafe void OnReceive (global::Android.Content.Context p0, global::Android.Content.Intent p1)
		{
			// ID of the Java onReceive method, cached after the first call.
			if (id_onReceive_Landroid_content_Context_Landroid_content_Intent_ == IntPtr.Zero)
				id_onReceive_Landroid_content_Context_Landroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The call goes to the Java object behind Handle, so the receiver must have a Java
			// peer, as the constructors ensure.
			JNIEnv.CallVoidMethod  (Handle, id_onReceive_Landroid_content_Context_Landroid_content_Intent_, __args);
		}

	}
}
