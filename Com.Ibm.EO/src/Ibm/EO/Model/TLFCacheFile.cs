// Binding type for the SDK's com.ibm.eo.model.TLFCacheFile, written from its callers (the wrappers and the app name it; no file held it).
using System;

using Android.Runtime;

namespace Com.Ibm.EO.Model
{
	[Register("com/ibm/eo/model/TLFCacheFile", DoNotGenerateAcw = true)]
	public class TLFCacheFile : Java.Lang.Object
	{
		internal static IntPtr java_class_handle;

		protected TLFCacheFile(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass("com/ibm/eo/model/TLFCacheFile", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override Type ThresholdType {
			get {
				return typeof(TLFCacheFile);
			}
		}
	}
}
