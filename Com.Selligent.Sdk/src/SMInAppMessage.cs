// Binding type for the SDK's com.selligent.sdk.SMInAppMessage, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	/// <summary>
	/// <para>An in-app message, as returned by GetInAppMessages.</para>
	/// </summary>
	/// <java-name>com/selligent/sdk/SMInAppMessage</java-name>
	[global::Android.Runtime.Register ("com/selligent/sdk/SMInAppMessage", DoNotGenerateAcw=true)]
	public class SMInAppMessage : global::Java.Lang.Object {

		static IntPtr id_getId;
		/// <java-name>getId</java-name>
		public virtual unsafe string Id {
			[Register ("getId", "()Ljava/lang/String;", "")]
			get {
				if (id_getId == IntPtr.Zero)
					id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()Ljava/lang/String;");
				try {
					// A new Java string comes back; GetString copies it and releases the local
					// reference.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getId), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getTitle;
		/// <java-name>getTitle</java-name>
		public virtual unsafe string Title {
			[Register ("getTitle", "()Ljava/lang/String;", "")]
			get {
				if (id_getTitle == IntPtr.Zero)
					id_getTitle = JNIEnv.GetMethodID (class_ref, "getTitle", "()Ljava/lang/String;");
				try {
					// A new Java string comes back; GetString copies it and releases the local
					// reference.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTitle), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTitle", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/selligent/sdk/SMInAppMessage", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMInAppMessage); }
		}

		protected SMInAppMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
