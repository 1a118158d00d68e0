// Binding type for the SDK's com.selligent.sdk.SMInAppRefreshType, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	/// <summary>
	/// <para>Enum used to set how often the in-app messages are fetched.</para>
	/// </summary>
	/// <java-name>com/selligent/sdk/SMInAppRefreshType</java-name>
	[global::Android.Runtime.Register ("com/selligent/sdk/SMInAppRefreshType", DoNotGenerateAcw=true)]
	public sealed class SMInAppRefreshType : global::Java.Lang.Enum {

		/// <java-name>Minutely</java-name>
		[global::Android.Runtime.Register ("Minutely")]
		public static global::Com.Selligent.Sdk.SMInAppRefreshType Minutely {
			get {
				if (id_Minutely_jfieldId == IntPtr.Zero)
					id_Minutely_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Minutely", "Lcom/selligent/sdk/SMInAppRefreshType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, id_Minutely_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMInAppRefreshType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
		}
		static IntPtr id_Minutely_jfieldId;

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/selligent/sdk/SMInAppRefreshType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMInAppRefreshType); }
		}

		internal SMInAppRefreshType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
