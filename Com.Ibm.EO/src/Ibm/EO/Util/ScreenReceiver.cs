// Binding type for the SDK's com.ibm.eo.util.ScreenReceiver, written from its callers (the wrappers and the app name it; no file held it).
using System;

using Android.Runtime;

namespace Com.Ibm.EO.Util
{
	/// <summary>
	/// Binds the Java receiver that EnvironmentalDataService registers for screen on and off.
	/// </summary>
	[Register("com/ibm/eo/util/ScreenReceiver", DoNotGenerateAcw = true)]
	public class ScreenReceiver : global::Android.Content.BroadcastReceiver
	{
		internal static IntPtr java_class_handle;
		static IntPtr id_onReceive_Landroid_content_Context_Landroid_content_Intent_;

		protected ScreenReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass("com/ibm/eo/util/ScreenReceiver", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override Type ThresholdType {
			get {
				return typeof(ScreenReceiver);
			}
		}

		[Register("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler")]
		public override unsafe void OnReceive(global::Android.Content.Context context, global::Android.Content.Intent intent)
		{
			if (id_onReceive_Landroid_content_Context_Landroid_content_Intent_ == IntPtr.Zero)
				id_onReceive_Landroid_content_Context_Landroid_content_Intent_ = JNIEnv.GetMethodID(class_ref, "onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue(context);
			__args [1] = new JValue(intent);
			JNIEnv.CallVoidMethod(Handle, id_onReceive_Landroid_content_Context_Landroid_content_Intent_, __args);
		}
	}
}
