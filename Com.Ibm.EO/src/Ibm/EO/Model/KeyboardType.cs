// Binding type for the SDK's com.ibm.eo.model.KeyboardType, written from its callers (the wrappers and the app name it; no file held it).
using System;

using Android.Runtime;

namespace Com.Ibm.EO.Model
{
	/// <summary>
	/// Binds the Java enum of the same name.
	/// </summary>
	[Register("com/ibm/eo/model/KeyboardType", DoNotGenerateAcw = true)]
	public sealed class KeyboardType : Java.Lang.Enum
	{
		internal static IntPtr java_class_handle;

		internal KeyboardType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass("com/ibm/eo/model/KeyboardType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override Type ThresholdType {
			get {
				return typeof(KeyboardType);
			}
		}
	}
}
