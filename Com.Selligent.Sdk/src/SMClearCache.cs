// Binding type for the SDK's com.selligent.sdk.SMClearCache, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	/// <summary>
	/// <para>Enum used to set how often the cache is cleared.</para>
	/// </summary>
	/// <java-name>com/selligent/sdk/SMClearCache</java-name>
	[global::Android.Runtime.Register ("com/selligent/sdk/SMClearCache", DoNotGenerateAcw=true)]
	public sealed class SMClearCache : global::Java.Lang.Enum {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/selligent/sdk/SMClearCache", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMClearCache); }
		}

		internal SMClearCache (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
