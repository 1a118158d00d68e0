// Binding type for the SDK's com.selligent.sdk.SMInAppContent, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	/// <summary>
	/// <para>An in-app content item.</para>
	/// </summary>
	/// <java-name>com/selligent/sdk/SMInAppContent</java-name>
	[global::Android.Runtime.Register ("com/selligent/sdk/SMInAppContent", DoNotGenerateAcw=true)]
	public class SMInAppContent : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/selligent/sdk/SMInAppContent", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMInAppContent); }
		}

		protected SMInAppContent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
