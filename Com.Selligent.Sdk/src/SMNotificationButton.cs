// Binding type for the SDK's com.selligent.sdk.SMNotificationButton, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	/// <summary>
	/// <para>A button of a push notification.</para>
	/// </summary>
	/// <java-name>com/selligent/sdk/SMNotificationButton</java-name>
	[global::Android.Runtime.Register ("com/selligent/sdk/SMNotificationButton", DoNotGenerateAcw=true)]
	public class SMNotificationButton : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/selligent/sdk/SMNotificationButton", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMNotificationButton); }
		}

		protected SMNotificationButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
