// Binding type for the SDK's com.selligent.sdk.SMLink, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	/// <summary>
	/// <para>A link of an in-app content item.</para>
	/// </summary>
	/// <java-name>com/selligent/sdk/SMLink</java-name>
	[global::Android.Runtime.Register ("com/selligent/sdk/SMLink", DoNotGenerateAcw=true)]
	public class SMLink : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/selligent/sdk/SMLink", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMLink); }
		}

		protected SMLink (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
