// Binding type for the SDK's com.evlalia.sdk.SMDeviceInfos, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;

namespace Com.Evlalia.Sdk {
	/// <summary>
	/// <para>Device information sent to the service.</para>
	/// </summary>
	/// <java-name>com/evlalia/sdk/SMDeviceInfos</java-name>
	[global::Android.Runtime.Register ("com/evlalia/sdk/SMDeviceInfos", DoNotGenerateAcw=true)]
	public class SMDeviceInfos : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/evlalia/sdk/SMDeviceInfos", ref java_class_handle);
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
