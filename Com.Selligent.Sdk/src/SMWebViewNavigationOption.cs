/*
 * Wraps the Java enum com/selligent/sdk/SMWebViewNavigationOption, whose three constants are
 * exposed as static properties. Every property read fetches the Java static field anew, through a
 * field ID cached after its first lookup, and wraps it. ValueOf and Values map to the Java enum's
 * own static methods, and the same class_ref backs every lookup.
 */
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	/// <summary>
	/// <para>Enum used to set the navigation option.</para>
	/// </summary>
	/// <java-name>com/selligent/sdk/SMWebViewNavigationOption</java-name>
	[global::Android.Runtime.Register ("com/selligent/sdk/SMWebViewNavigationOption", DoNotGenerateAcw=true)]
	public sealed class SMWebViewNavigationOption : global::Java.Lang.Enum {


		/// <java-name>ResumeNavigation</java-name>
		[global::Android.Runtime.Register ("ResumeNavigation")]
		public static global::Com.Selligent.Sdk.SMWebViewNavigationOption ResumeNavigation {
			// Each read crosses JNI: the field ID lookup runs only while the cached ID is zero,
			// but GetStaticObjectField runs every time, and its local reference passes to the
			// returned wrapper.
			get {
				if (id_ResumeNavigation_jfieldId == IntPtr.Zero)
					id_ResumeNavigation_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ResumeNavigation", "Lcom/selligent/sdk/SMWebViewNavigationOption;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, id_ResumeNavigation_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMWebViewNavigationOption> (__ret, JniHandleOwnership.TransferLocalRef);
				}
		}
		static IntPtr id_ResumeNavigation_jfieldId;

		/// <java-name>StopNavigation</java-name>
		[global::Android.Runtime.Register ("StopNavigation")]
		public static global::Com.Selligent.Sdk.SMWebViewNavigationOption StopNavigation {
			get {
				if (id_StopNavigation_jfieldId == IntPtr.Zero)
					id_StopNavigation_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "StopNavigation", "Lcom/selligent/sdk/SMWebViewNavigationOption;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, id_StopNavigation_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMWebViewNavigationOption> (__ret, JniHandleOwnership.TransferLocalRef);
				}
		}
		static IntPtr id_StopNavigation_jfieldId;

		/// <java-name>StopNavigationAndExecuteDeeplink</java-name>
		[global::Android.Runtime.Register ("StopNavigationAndExecuteDeeplink")]
		public static global::Com.Selligent.Sdk.SMWebViewNavigationOption StopNavigationAndExecuteDeeplink {
			// The JNI signature repeats the enum's own class, since each constant is a static
			// field of that very type.
			get {
				if (id_StopNavigationAndExecuteDeeplink_jfieldId == IntPtr.Zero)
					id_StopNavigationAndExecuteDeeplink_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "StopNavigationAndExecuteDeeplink", "Lcom/selligent/sdk/SMWebViewNavigationOption;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, id_StopNavigationAndExecuteDeeplink_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMWebViewNavigationOption> (__ret, JniHandleOwnership.TransferLocalRef);
				}
		}
		static IntPtr id_StopNavigationAndExecuteDeeplink_jfieldId;

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Resolved on first use and kept in java_class_handle for every later call.
				return JNIEnv.FindClass ("com/selligent/sdk/SMWebViewNavigationOption", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMWebViewNavigationOption); }
		}

		/// <summary>
		/// Only wraps references that Java hands back; .NET code obtains values through the static
		/// properties, ValueOf or Values.
		/// </summary>
		internal SMWebViewNavigationOption (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		/// <java-name>valueOf</java-name>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/selligent/sdk/SMWebViewNavigationOption;", "")]
		public static unsafe global::Com.Selligent.Sdk.SMWebViewNavigationOption ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/selligent/sdk/SMWebViewNavigationOption;");
			// For example, ValueOf("StopNavigation") returns the StopNavigation constant, while an
			// unknown or differently cased name makes Java's valueOf throw
			// IllegalArgumentException.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				// CallStaticObjectMethod returns a local reference to the constant, which
				// GetObject takes over through TransferLocalRef.
				var __rm = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMWebViewNavigationOption> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				// Deletes the local reference NewString created, whether or not valueOf succeeded.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		/// <java-name>values</java-name>
		[global::Android.Runtime.Register ("values", "()[Lcom/selligent/sdk/SMWebViewNavigationOption;", "")]
		public static unsafe global::Com.Selligent.Sdk.SMWebViewNavigationOption[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/selligent/sdk/SMWebViewNavigationOption;");
			try {
				// The array lists the constants in their Java declaration order, and changing its
				// elements does not affect the enum itself.
				return (global::Com.Selligent.Sdk.SMWebViewNavigationOption[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Selligent.Sdk.SMWebViewNavigationOption));
			} finally {
			}
		}

	}
}
