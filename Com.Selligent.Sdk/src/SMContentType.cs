// Binding type for the SDK's com.selligent.sdk.SMContentType, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	/// <summary>
	/// <para>Enum used to select a kind of in-app content.</para>
	/// </summary>
	/// <java-name>com/selligent/sdk/SMContentType</java-name>
	[global::Android.Runtime.Register ("com/selligent/sdk/SMContentType", DoNotGenerateAcw=true)]
	public sealed class SMContentType : global::Java.Lang.Enum {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/selligent/sdk/SMContentType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMContentType); }
		}

		internal SMContentType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
