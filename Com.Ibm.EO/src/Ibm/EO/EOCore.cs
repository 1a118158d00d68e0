/*
 * Exposes the static Java entry points of a library core class to managed code through JNI. Each
 * property or method looks up a Java method ID on first use and caches it in a static field. It
 * then turns managed arguments into JNI local references, calls the Java method on the class
 * handle from class_ref, and wraps the result as a managed string, primitive or Java.Lang.Object
 * proxy. Argument references are released in finally blocks, and returned references are handed to
 * the wrappers with TransferLocalRef so the wrappers release them. Only Name needs an instance; it
 * calls through the wrapped object's Handle.
 */
using System;
using System.Linq;
using System.Text;
using Android.Runtime;

namespace Com.Ibm.EO
{
	/// <summary>
	/// Binds this managed type to the named Java class. DoNotGenerateAcw=true stops the build from
	/// generating a Java callable wrapper, because the Java class already exists in the bound
	/// library.
	/// </summary>
	[global::Android.Runtime.Register ("com/ibm/eo/EOCore", DoNotGenerateAcw=true)]
	public sealed class EOCore : global::Java.Lang.Object, global::Com.Ibm.EO.IEOLifecycleObjectName {
		/// <summary>
		/// Holds the class reference that JNIEnv.FindClass caches. It stays zero until class_ref is
		/// first read, and every later read reuses it.
		/// </summary>
		internal static IntPtr java_class_handle;	
    	/// <summary>
    	/// The runtime calls this constructor when it wraps an existing Java reference, for example
    	/// the object returned by Instance. transfer says whether the new wrapper owns that
    	/// reference and must release it. The constructor is internal, so managed callers cannot
    	/// create an instance directly.
    	/// </summary>
    	internal EOCore (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Every JNI call in this class passes this handle. FindClass takes the cache field by ref:
		/// it resolves the class on the first call and returns the stored handle after that.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ibm/eo/EOCore", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this binding stands for, which the base uses when deciding how to
		/// dispatch calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (EOCore); }
		}

		/// <summary>
		/// Each id_ field caches one method ID. Zero means the method has not been looked up yet.
		/// </summary>
		static IntPtr id_getApplication;
		static IntPtr id_setApplication_Landroid_app_Application_;
		public static global::Android.App.Application Application {
			[Register ("getApplication", "()Landroid/app/Application;", "GetGetApplicationHandler")]
			get {
				// The lookup needs the exact JNI signature. Here ()Landroid/app/Application; means
				// no arguments and an Application result, and a signature that differs from the
				// Java method makes the lookup fail.
				if (id_getApplication == IntPtr.Zero)
					id_getApplication = JNIEnv.GetStaticMethodID (class_ref, "getApplication", "()Landroid/app/Application;");
				try {
					// TransferLocalRef gives the wrapper ownership of the local reference returned
					// by the call. GetObject returns the existing managed peer when there is one,
					// or creates a wrapper otherwise.
					return global::Java.Lang.Object.GetObject<global::Android.App.Application> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getApplication), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setApplication", "(Landroid/app/Application;)V", "")]
			set {
				if (id_setApplication_Landroid_app_Application_ == IntPtr.Zero)
					id_setApplication_Landroid_app_Application_ = JNIEnv.GetStaticMethodID (class_ref, "setApplication", "(Landroid/app/Application;)V");
				// The null check runs before any JNI reference is created, so the Java setter
				// never receives null from this property.
				if (value == null)
					throw new ArgumentNullException ("value");
				IntPtr native_value;
				// ToLocalJniHandle makes a new local reference to the application's Java object.
				// The finally block deletes it even if the Java call throws, because local
				// references otherwise build up in the current JNI frame.
				native_value = JNIEnv.ToLocalJniHandle (value); 			try {
					JNIEnv.CallStaticVoidMethod (class_ref, id_setApplication_Landroid_app_Application_, new JValue (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr id_getCurrentSessionId;
		/// <summary>
		///  Gets the Current Session ID value.
		/// </summary>
		/// <returns>
		/// the Current Session ID
		/// </returns>
		public static string CurrentSessionId {
			[Register ("getCurrentSessionId", "()Ljava/lang/String;", "GetGetCurrentSessionIdHandler")]
			get {
				if (id_getCurrentSessionId == IntPtr.Zero)
					id_getCurrentSessionId = JNIEnv.GetStaticMethodID (class_ref, "getCurrentSessionId", "()Ljava/lang/String;");
				try {
					// GetString copies the returned java.lang.String into a managed string and,
					// because of TransferLocalRef, releases the local reference.
					return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getCurrentSessionId), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getDeviceId;
		static IntPtr id_setDeviceId_Ljava_lang_String_;
		/// <summary>
		///  Return the device ID.
		/// </summary>
		public static string DeviceId {
			[Register ("getDeviceId", "()Ljava/lang/String;", "GetGetDeviceIdHandler")]
			get {
				if (id_getDeviceId == IntPtr.Zero)
					id_getDeviceId = JNIEnv.GetStaticMethodID (class_ref, "getDeviceId", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDeviceId), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setDeviceId", "(Ljava/lang/String;)V", "")]
			set {
				if (id_setDeviceId_Ljava_lang_String_ == IntPtr.Zero)
					id_setDeviceId_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setDeviceId", "(Ljava/lang/String;)V");
				// NewString copies the managed string into a new Java string local reference,
				// which is deleted after the call in the finally block.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.CallStaticVoidMethod  (class_ref, id_setDeviceId_Ljava_lang_String_, new JValue (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr id_getEnvironmentalDataService;
		public static global::Com.Ibm.EO.Service.EnvironmentalDataService EnvironmentalDataService {
			[Register ("getEnvironmentalDataService", "()Lcom/ibm/eo/service/EnvironmentalDataService;", "GetGetEnvironmentalDataServiceHandler")]
			get {
				if (id_getEnvironmentalDataService == IntPtr.Zero)
					id_getEnvironmentalDataService = JNIEnv.GetStaticMethodID (class_ref, "getEnvironmentalDataService", "()Lcom/ibm/eo/service/EnvironmentalDataService;");
				try {
					// The service comes back as a managed wrapper over the Java object that
					// getEnvironmentalDataService returns, owned through TransferLocalRef.
					return global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.Service.EnvironmentalDataService> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getEnvironmentalDataService), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getHttpXTealeafProperty;
		/// <summary>
		///  Returns the HTTP XTealeaf property.
		/// </summary>
		/// <returns>
		/// String: the HTTP XTealeaf property
		/// </returns>
		public static string HttpXTealeafProperty {
			[Register ("getHttpXTealeafProperty", "()Ljava/lang/String;", "GetGetHttpXTealeafPropertyHandler")]
			get {
				if (id_getHttpXTealeafProperty == IntPtr.Zero)
					id_getHttpXTealeafProperty = JNIEnv.GetStaticMethodID (class_ref, "getHttpXTealeafProperty", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getHttpXTealeafProperty), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getInstance;
		public static global::Com.Ibm.EO.EOCore Instance {
			[Register ("getInstance", "()Lcom/ibm/eo/EOCore;", "GetGetInstanceHandler")]
			get {
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/ibm/eo/EOCore;");
				try {
					// When the returned Java object has no managed peer yet, GetObject builds one
					// through the internal constructor above. Otherwise it returns the existing
					// peer.
					return global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.EOCore> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_isEnabled;
		public static bool IsEnabled {
			[Register ("isEnabled", "()Z", "GetIsEnabledHandler")]
			get {
				if (id_isEnabled == IntPtr.Zero)
					id_isEnabled = JNIEnv.GetStaticMethodID (class_ref, "isEnabled", "()Z");
				try {
					// The result is a JNI primitive boolean, so there is no returned reference to
					// release.
					return JNIEnv.CallStaticBooleanMethod  (class_ref, id_isEnabled);
				} finally {
				}
			}
		}

		static IntPtr id_getLibraryVersion;
		/// <summary>
		///  Retrieves the version of the library.
		/// </summary>
		/// <returns>
		/// String: the version of the library.
		/// </returns>
		public static string LibraryVersion {
			[Register ("getLibraryVersion", "()Ljava/lang/String;", "GetGetLibraryVersionHandler")]
			get {
				if (id_getLibraryVersion == IntPtr.Zero)
					id_getLibraryVersion = JNIEnv.GetStaticMethodID (class_ref, "getLibraryVersion", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getLibraryVersion), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getMessageVersion;
		/// <summary>
		///  Returns the message version.
		/// </summary>
		public static string MessageVersion {
			[Register ("getMessageVersion", "()Ljava/lang/String;", "GetGetMessageVersionHandler")]
			get {
				if (id_getMessageVersion == IntPtr.Zero)
					id_getMessageVersion = JNIEnv.GetStaticMethodID (class_ref, "getMessageVersion", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getMessageVersion), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getTimestampFromSession;
		/// <summary>
		///  Gets the timestamp from the Current Session ID.
		/// </summary>
		/// <returns>
		/// the timestamp from the current Session Id
		/// </returns>
		public static long TimestampFromSession {
			[Register ("getTimestampFromSession", "()J", "GetGetTimestampFromSessionHandler")]
			get {
				if (id_getTimestampFromSession == IntPtr.Zero)
					id_getTimestampFromSession = JNIEnv.GetStaticMethodID (class_ref, "getTimestampFromSession", "()J");
				try {
					// The ()J signature means no arguments and a Java long, which maps directly to
					// the 64-bit C# long.
					return JNIEnv.CallStaticLongMethod  (class_ref, id_getTimestampFromSession);
				} finally {
				}
			}
		}

		static IntPtr id_addModule_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObject_;
		/// <summary>
		///  Adds an EO module to the library.
		/// </summary>
		/// <param name="p0">
		/// String: key of the module
		/// </param>
		/// <param name="p1">
		/// EOLifecycleObject: the module to be added
		/// </param>
		public static bool AddModule (string p0, global::Com.Ibm.EO.IEOLifecycleObject p1)
		{
			// The signature takes a Java String and a lifecycle object and returns a Java boolean
			// (Z).
			if (id_addModule_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObject_ == IntPtr.Zero)
				id_addModule_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObject_ = JNIEnv.GetStaticMethodID (class_ref, "addModule", "(Ljava/lang/String;Lcom/ibm/eo/EOLifecycleObject;)Z");
			// Both arguments are converted before the try block. Both local references are deleted
			// in the finally block after the call, whatever the call's outcome.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
			try {
				bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_addModule_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObject_, new JValue (native_p0), new JValue (native_p1));
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_canPostMessage_I;
		/// <summary>
		///  Helper to know if EO can post.
		/// </summary>
		/// <param name="p0">
		/// int: size of messages to be posted
		/// </param>
		public static bool CanPostMessage (int p0)
		{
			if (id_canPostMessage_I == IntPtr.Zero)
				id_canPostMessage_I = JNIEnv.GetStaticMethodID (class_ref, "canPostMessage", "(I)Z");
			try {
				// An int is passed by value inside the JValue, so no JNI reference is created and
				// there is nothing to delete.
				bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_canPostMessage_I, new JValue (p0));
				return __ret;
			} finally {
			}
		}

		static IntPtr id_disable;
		/// <summary>
		///  Disables the library at runtime.
		/// </summary>
		[Register ("disable", "()Z", "")]
		public static bool Disable ()
		{
			if (id_disable == IntPtr.Zero)
				id_disable = JNIEnv.GetStaticMethodID (class_ref, "disable", "()Z");
			try {
				// This call returns the Java method's boolean result unchanged.
				bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_disable);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_disableAll;
		[Register ("disableAll", "()Z", "")]
		public static bool DisableAll ()
		{
			if (id_disableAll == IntPtr.Zero)
				id_disableAll = JNIEnv.GetStaticMethodID (class_ref, "disableAll", "()Z");
			try {
				// This call returns the Java method's boolean result unchanged.
				bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_disableAll);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_enable_Landroid_app_Application_;
		/// <summary>
		///  Initializes and Enables the library.
		/// </summary>
		public static global::Android.App.Application ApplicationInstance {
			[Register ("enable", "(Landroid/app/Application;)V", "")]
			set {
				if (id_enable_Landroid_app_Application_ == IntPtr.Zero)
					id_enable_Landroid_app_Application_ = JNIEnv.GetStaticMethodID (class_ref, "enable", "(Landroid/app/Application;)V");
				if (value == null)
					throw new ArgumentNullException ("value");
				IntPtr native_value;
				// The application's local reference is released in the finally block after enable
				// returns or throws.
				native_value = JNIEnv.ToLocalJniHandle (value); 			try {
					JNIEnv.CallStaticVoidMethod (class_ref, id_enable_Landroid_app_Application_, new JValue (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr id_enableModule_Ljava_lang_String_;
		/// <summary>
		///  Re-enables an EO module's events.
		/// </summary>
		/// <param name="p0">
		/// String: Module key, used at time of add
		/// </param>
		public static bool EnableModule (string p0)
		{
			if (id_enableModule_Ljava_lang_String_ == IntPtr.Zero)
				id_enableModule_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "enableModule", "(Ljava/lang/String;)Z");
			// The module key is copied into a Java string for the call and deleted afterwards.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_enableModule_Ljava_lang_String_, new JValue (native_p0));
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_flushQueues;
		/// <summary>
		/// Sends any remaining events.
		/// </summary>
		[Register ("flushQueues", "()Ljava/lang/Boolean;", "")]
		public static Java.Lang.Boolean FlushQueues ()
		{
			if (id_flushQueues == IntPtr.Zero)
				id_flushQueues = JNIEnv.GetStaticMethodID (class_ref, "flushQueues", "()Ljava/lang/Boolean;");
			try {
				// The ()Ljava/lang/Boolean; signature returns a boxed Java Boolean, not a
				// primitive. The result can therefore be null and must be checked before its value
				// is read.
				return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallStaticObjectMethod  (class_ref, id_flushQueues), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_getConfigItemBoolean_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_;
		/// <summary>
		///  Helper to retrieve the Boolean value associated with a given module and key
		/// </summary>
		/// <param name="p0">
		/// String: the Key
		/// </param>
		/// <param name="p1">
		/// EOLifecycleObjectName: the name of the module
		/// </param>
		public static global::Java.Lang.Boolean GetConfigItemBoolean (string p0, global::Com.Ibm.EO.IEOLifecycleObjectName p1)
		{
			if (id_getConfigItemBoolean_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_ == IntPtr.Zero)
				id_getConfigItemBoolean_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_ = JNIEnv.GetStaticMethodID (class_ref, "getConfigItemBoolean", "(Ljava/lang/String;Lcom/ibm/eo/EOLifecycleObjectName;)Ljava/lang/Boolean;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
			try {
				// The result is a Java Boolean object, so a null returned from Java reaches the
				// caller as null rather than false.
				return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getConfigItemBoolean_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_getConfigItemInt_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_;
		/// <summary>
		///  Helper to retrieve the Int value associated with a given module and key
		/// </summary>
		/// <param name="p0">
		/// String: the Key
		/// </param>
		/// <param name="p1">
		/// EOLifecycleObjectName: the name of the module
		/// </param>
		public static global::Java.Lang.Integer GetConfigItemInt (string p0, global::Com.Ibm.EO.IEOLifecycleObjectName p1)
		{
			if (id_getConfigItemInt_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_ == IntPtr.Zero)
				id_getConfigItemInt_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_ = JNIEnv.GetStaticMethodID (class_ref, "getConfigItemInt", "(Ljava/lang/String;Lcom/ibm/eo/EOLifecycleObjectName;)Ljava/lang/Integer;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
			try {
				// The result is a Java Integer object, so a null returned from Java reaches the
				// caller as null rather than zero.
				return global::Java.Lang.Object.GetObject<Java.Lang.Integer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getConfigItemInt_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_getConfigItemLong_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_;
		/// <summary>
		///  Helper to retrieve the Long value associated with a given module and key
		/// </summary>
		/// <param name="p0">
		/// String: the Key
		/// </param>
		/// <param name="p1">
		/// EOLifecycleObjectName: the name of the module
		/// </param>
		public static global::Java.Lang.Long GetConfigItemLong (string p0, global::Com.Ibm.EO.IEOLifecycleObjectName p1)
		{
			if (id_getConfigItemLong_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_ == IntPtr.Zero)
				id_getConfigItemLong_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_ = JNIEnv.GetStaticMethodID (class_ref, "getConfigItemLong", "(Ljava/lang/String;Lcom/ibm/eo/EOLifecycleObjectName;)Ljava/lang/Long;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
			try {
				// The result is a Java Long object and may be null. The key and module-name
				// references are deleted after the call.
				return global::Java.Lang.Object.GetObject<Java.Lang.Long> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getConfigItemLong_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_getConfigItemLongMSFromMinute_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_;
		/// <summary>
		///  Helper to retrieve the Long value associated with a given module and key matching a minute count, converted in milliseconds
		/// </summary>
		/// <param name="p0">
		/// String: the Key
		/// </param>
		/// <param name="p1">
		/// EOLifecycleObjectName: the name of the module
		/// </param>
		public static global::Java.Lang.Long GetConfigItemLongMSFromMinute (string p0, global::Com.Ibm.EO.IEOLifecycleObjectName p1)
		{
			if (id_getConfigItemLongMSFromMinute_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_ == IntPtr.Zero)
				id_getConfigItemLongMSFromMinute_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_ = JNIEnv.GetStaticMethodID (class_ref, "getConfigItemLongMSFromMinute", "(Ljava/lang/String;Lcom/ibm/eo/EOLifecycleObjectName;)Ljava/lang/Long;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
			try {
				// The Long is returned exactly as the Java method produces it. This wrapper does
				// no unit conversion of its own.
				return global::Java.Lang.Object.GetObject<Java.Lang.Long> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getConfigItemLongMSFromMinute_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_getConfigItemString_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_;
		/// <summary>
		///  Helper to retrieve the String value associated with a given module and key
		/// </summary>
		/// <param name="p0">
		/// String: the Key
		/// </param>
		/// <param name="p1">
		/// EOLifecycleObjectName: the name of the module
		/// </param>
		public static string GetConfigItemString (string p0, global::Com.Ibm.EO.IEOLifecycleObjectName p1)
		{
			if (id_getConfigItemString_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_ == IntPtr.Zero)
				id_getConfigItemString_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_ = JNIEnv.GetStaticMethodID (class_ref, "getConfigItemString", "(Ljava/lang/String;Lcom/ibm/eo/EOLifecycleObjectName;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
			try {
				// GetString turns the Java result into a managed string and releases the returned
				// local reference.
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getConfigItemString_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_getLifecycleObject_Ljava_lang_String_;
		/// <summary>
		///  Helper to retrieve a EOLifecycleObject from its key
		/// </summary>
		/// <param name="p0">
		/// String: the key for the EOLifecycleObject
		/// </param>
		public static global::Com.Ibm.EO.IEOLifecycleObject GetLifecycleObject (string p0)
		{
			if (id_getLifecycleObject_Ljava_lang_String_ == IntPtr.Zero)
				id_getLifecycleObject_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getLifecycleObject", "(Ljava/lang/String;)Lcom/ibm/eo/EOLifecycleObject;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The lifecycle object is wrapped through the interface type. When no managed peer
				// exists, the runtime can wrap it through an invoker such as
				// IEOLifecycleObjectInvoker.
				return global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.IEOLifecycleObject> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getLifecycleObject_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_hasBeenPostedInBackground;
		/// <summary>
		///  Helper to know if we are or were in the background at some point during this session.
		/// </summary>
		[Register ("hasBeenPostedInBackground", "()Ljava/lang/Boolean;", "")]
		public static Java.Lang.Boolean HasBeenPostedInBackground ()
		{
			if (id_hasBeenPostedInBackground == IntPtr.Zero)
				id_hasBeenPostedInBackground = JNIEnv.GetStaticMethodID (class_ref, "hasBeenPostedInBackground", "()Ljava/lang/Boolean;");
			try {
				// The result is a boxed Java Boolean, so callers must allow for null.
				return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallStaticObjectMethod  (class_ref, id_hasBeenPostedInBackground), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_isApplicationInBackground;
		/// <summary>
		///  Helper to know if we are in the background.
		/// </summary>
		[Register ("isApplicationInBackground", "()Ljava/lang/Boolean;", "")]
		public static Java.Lang.Boolean IsApplicationInBackground ()
		{
			if (id_isApplicationInBackground == IntPtr.Zero)
				id_isApplicationInBackground = JNIEnv.GetStaticMethodID (class_ref, "isApplicationInBackground", "()Ljava/lang/Boolean;");
			try {
				// The result is a boxed Java Boolean, so callers must allow for null.
				return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallStaticObjectMethod  (class_ref, id_isApplicationInBackground), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_name;
		/// <summary>
		///  Returns the module name.
		/// </summary>
		/// <returns>
		/// EOCore module name
		/// </returns>
		[Register ("name", "()Ljava/lang/String;", "")]
		public string Name ()
		{
			if (id_name == IntPtr.Zero)
				id_name = JNIEnv.GetMethodID (class_ref, "name", "()Ljava/lang/String;");
			try {
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_name), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_onDestroy;
		[Register ("onDestroy", "()Z", "")]
		public static bool OnDestroy ()
		{
			if (id_onDestroy == IntPtr.Zero)
				id_onDestroy = JNIEnv.GetStaticMethodID (class_ref, "onDestroy", "()Z");
			try {
				// Like the other lifecycle forwarders below, this calls a static Java method with
				// no arguments and returns its primitive boolean result.
				bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_onDestroy);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_onLowMemory;
		[Register ("onLowMemory", "()Z", "")]
		public static bool OnLowMemory ()
		{
			if (id_onLowMemory == IntPtr.Zero)
				id_onLowMemory = JNIEnv.GetStaticMethodID (class_ref, "onLowMemory", "()Z");
			try {
				// This forwards the low-memory notification and returns Java's boolean.
				bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_onLowMemory);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_onPause;
		[Register ("onPause", "()Z", "")]
		public static bool OnPause ()
		{
			if (id_onPause == IntPtr.Zero)
				id_onPause = JNIEnv.GetStaticMethodID (class_ref, "onPause", "()Z");
			try {
				// This forwards the pause notification and returns Java's boolean.
				bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_onPause);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_onPauseNoActivityInForeground;
		/// <summary>
		///  Method called when the app is in onPause() and no other activities are in the foreground
		/// </summary>
		[Register ("onPauseNoActivityInForeground", "()Ljava/lang/Boolean;", "")]
		public static Java.Lang.Boolean OnPauseNoActivityInForeground ()
		{
			if (id_onPauseNoActivityInForeground == IntPtr.Zero)
				id_onPauseNoActivityInForeground = JNIEnv.GetStaticMethodID (class_ref, "onPauseNoActivityInForeground", "()Ljava/lang/Boolean;");
			try {
				// Unlike OnPause, this returns a boxed Java Boolean that may be null.
				return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallStaticObjectMethod  (class_ref, id_onPauseNoActivityInForeground), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_onResume;
		[Register ("onResume", "()Z", "")]
		public static bool OnResume ()
		{
			if (id_onResume == IntPtr.Zero)
				id_onResume = JNIEnv.GetStaticMethodID (class_ref, "onResume", "()Z");
			try {
				// This forwards the resume notification and returns Java's boolean.
				bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_onResume);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_onTerminate;
		[Register ("onTerminate", "()Z", "")]
		public static bool OnTerminate ()
		{
			if (id_onTerminate == IntPtr.Zero)
				id_onTerminate = JNIEnv.GetStaticMethodID (class_ref, "onTerminate", "()Z");
			try {
				// This forwards the terminate notification and returns Java's boolean.
				bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_onTerminate);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// These are method ID caches for two postMessage overloads and updateConfig. They follow
		/// the same convention: zero until looked up.
		/// </summary>
		static IntPtr id_postMessage_Lcom_ibm_eo_EOLifecycleObject_Lcom_ibm_eo_model_EOMessage_;
		static IntPtr id_postMessage_Lcom_ibm_eo_EOLifecycleObject_Lcom_ibm_eo_model_EOMessage_Ljava_lang_String_;
		static IntPtr id_updateConfig_Ljava_lang_String_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_;
	}
}
