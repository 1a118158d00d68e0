// Binding type for the SDK's com.selligent.sdk.SMDeviceInfos, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	/// <summary>
	/// <para>Device information sent to the service.</para>
	/// </summary>
	/// <java-name>com/selligent/sdk/SMDeviceInfos</java-name>
	[global::Android.Runtime.Register ("com/selligent/sdk/SMDeviceInfos", DoNotGenerateAcw=true)]
	public class SMDeviceInfos : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/selligent/sdk/SMDeviceInfos", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMDeviceInfos); }
		}

		protected SMDeviceInfos (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
