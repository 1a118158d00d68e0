// Binding type for the SDK's com.selligent.sdk.SMRemoteMessageDisplayType, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	/// <summary>
	/// <para>Enum used to set how a remote message is displayed.</para>
	/// </summary>
	/// <java-name>com/selligent/sdk/SMRemoteMessageDisplayType</java-name>
	[global::Android.Runtime.Register ("com/selligent/sdk/SMRemoteMessageDisplayType", DoNotGenerateAcw=true)]
	public sealed class SMRemoteMessageDisplayType : global::Java.Lang.Enum {

		/// <java-name>Automatic</java-name>
		[global::Android.Runtime.Register ("Automatic")]
		public static global::Com.Selligent.Sdk.SMRemoteMessageDisplayType Automatic {
			get {
				if (id_Automatic_jfieldId == IntPtr.Zero)
					id_Automatic_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Automatic", "Lcom/selligent/sdk/SMRemoteMessageDisplayType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, id_Automatic_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMRemoteMessageDisplayType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
		}
		static IntPtr id_Automatic_jfieldId;

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/selligent/sdk/SMRemoteMessageDisplayType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMRemoteMessageDisplayType); }
		}

		internal SMRemoteMessageDisplayType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
