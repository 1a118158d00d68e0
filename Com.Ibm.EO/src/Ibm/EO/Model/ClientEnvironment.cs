// Binding type for the SDK's com.ibm.eo.model.ClientEnvironment, written from its callers (the wrappers and the app name it; no file held it).
using System;

using Android.Runtime;

namespace Com.Ibm.EO.Model
{
	[Register("com/ibm/eo/model/ClientEnvironment", DoNotGenerateAcw = true)]
	public class ClientEnvironment : Java.Lang.Object
	{
		internal static IntPtr java_class_handle;

		protected ClientEnvironment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass("com/ibm/eo/model/ClientEnvironment", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override Type ThresholdType {
			get {
				return typeof(ClientEnvironment);
			}
		}
	}
}
