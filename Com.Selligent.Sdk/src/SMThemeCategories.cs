/*
 * Exposes the Java enum com/selligent/sdk/SMThemeCategories to .NET as a sealed, obsolete wrapper
 * class. Its five constants are static properties that read the matching Java static field on
 * every access and wrap the result. ValueOf and Values call the Java enum's static valueOf and
 * values methods. All lookups share the lazily resolved class_ref and cache their field and method
 * IDs in statics after first use.
 */
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	/// <java-name>com/selligent/sdk/SMThemeCategories</java-name>
	[global::System.Obsolete ("This class is obsoleted in this android platform")]
	[global::Android.Runtime.Register ("com/selligent/sdk/SMThemeCategories", DoNotGenerateAcw=true)]
	public sealed class SMThemeCategories : global::Java.Lang.Enum {


		/// <java-name>AppCompat</java-name>
		[global::Android.Runtime.Register ("AppCompat")]
		public static global::Com.Selligent.Sdk.SMThemeCategories AppCompat {
			// Static properties use GetStaticFieldID and GetStaticObjectField on the class instead
			// of an instance Handle; the ID is resolved once, and the local reference passes to
			// the returned wrapper.
			get {
				if (id_AppCompat_jfieldId == IntPtr.Zero)
					id_AppCompat_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AppCompat", "Lcom/selligent/sdk/SMThemeCategories;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, id_AppCompat_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMThemeCategories> (__ret, JniHandleOwnership.TransferLocalRef);
				}
		}
		static IntPtr id_AppCompat_jfieldId;

		/// <java-name>DeviceDefault</java-name>
		[global::Android.Runtime.Register ("DeviceDefault")]
		public static global::Com.Selligent.Sdk.SMThemeCategories DeviceDefault {
			get {
				if (id_DeviceDefault_jfieldId == IntPtr.Zero)
					id_DeviceDefault_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DeviceDefault", "Lcom/selligent/sdk/SMThemeCategories;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, id_DeviceDefault_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMThemeCategories> (__ret, JniHandleOwnership.TransferLocalRef);
				}
		}
		static IntPtr id_DeviceDefault_jfieldId;

		/// <java-name>Holo</java-name>
		[global::Android.Runtime.Register ("Holo")]
		public static global::Com.Selligent.Sdk.SMThemeCategories Holo {
			get {
				if (id_Holo_jfieldId == IntPtr.Zero)
					id_Holo_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Holo", "Lcom/selligent/sdk/SMThemeCategories;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, id_Holo_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMThemeCategories> (__ret, JniHandleOwnership.TransferLocalRef);
				}
		}
		static IntPtr id_Holo_jfieldId;

		/// <java-name>Material</java-name>
		[global::Android.Runtime.Register ("Material")]
		public static global::Com.Selligent.Sdk.SMThemeCategories Material {
			get {
				if (id_Material_jfieldId == IntPtr.Zero)
					id_Material_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Material", "Lcom/selligent/sdk/SMThemeCategories;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, id_Material_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMThemeCategories> (__ret, JniHandleOwnership.TransferLocalRef);
				}
		}
		static IntPtr id_Material_jfieldId;

		/// <java-name>Theme</java-name>
		[global::Android.Runtime.Register ("Theme")]
		public static global::Com.Selligent.Sdk.SMThemeCategories Theme {
			// Theme here is one of the enum's constants, distinct from the SMSettings.Theme
			// property that stores such a value.
			get {
				if (id_Theme_jfieldId == IntPtr.Zero)
					id_Theme_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Theme", "Lcom/selligent/sdk/SMThemeCategories;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, id_Theme_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMThemeCategories> (__ret, JniHandleOwnership.TransferLocalRef);
				}
		}
		static IntPtr id_Theme_jfieldId;

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Same lazy class lookup as in SMSettings, with its own cached handle for this
				// Java class.
				return JNIEnv.FindClass ("com/selligent/sdk/SMThemeCategories", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMThemeCategories); }
		}

		/// <summary>
		/// Internal, so .NET code cannot create new constants; instances come only from wrapping
		/// references that Java returns.
		/// </summary>
		internal SMThemeCategories (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		/// <java-name>valueOf</java-name>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/selligent/sdk/SMThemeCategories;", "")]
		public static unsafe global::Com.Selligent.Sdk.SMThemeCategories ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/selligent/sdk/SMThemeCategories;");
			// Java's valueOf matches the exact constant name: "Material" returns that constant,
			// while "material" makes Java throw IllegalArgumentException.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// A one-slot JValue buffer on the stack carries the single string argument; the
				// stackalloc is why the method is unsafe.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				var __rm = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMThemeCategories> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				// Runs after the call even when it throws, so the temporary Java name string is
				// released either way.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		/// <java-name>values</java-name>
		[global::Android.Runtime.Register ("values", "()[Lcom/selligent/sdk/SMThemeCategories;", "")]
		public static unsafe global::Com.Selligent.Sdk.SMThemeCategories[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/selligent/sdk/SMThemeCategories;");
			try {
				// Java's values() returns a fresh array on each call; GetArray builds a new .NET
				// array of wrappers from its elements and takes over the array's local reference.
				return (global::Com.Selligent.Sdk.SMThemeCategories[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Selligent.Sdk.SMThemeCategories));
			} finally {
			}
		}

	}
}
