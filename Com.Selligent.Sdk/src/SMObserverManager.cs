// Binding type for the SDK's com.selligent.sdk.SMObserverManager, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	/// <summary>
	/// <para>Holds the SDK's observers.</para>
	/// </summary>
	/// <java-name>com/selligent/sdk/SMObserverManager</java-name>
	[global::Android.Runtime.Register ("com/selligent/sdk/SMObserverManager", DoNotGenerateAcw=true)]
	public class SMObserverManager : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/selligent/sdk/SMObserverManager", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMObserverManager); }
		}

		protected SMObserverManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
