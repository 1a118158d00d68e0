/*
 * Wraps a Java configuration-service class so that C# code can use it through JNI. The constants
 * mirror the Java class's static string fields: configuration file names, setting keys and HTTP
 * header names. Each wrapped method follows the same path. On first use it looks up the JNI method
 * ID on the shared class reference and caches it in a static field. It then calls the Java method
 * on this object's Handle and converts the result back to a managed value. Enable, Disable,
 * IsEnabled, Name and the On…EO members implement the lifecycle interfaces by forwarding each
 * event to the Java object.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Ibm.EO;

namespace Com.Ibm.EO.Service
{
	[Register ("com/ibm/eo/service/ConfigService", DoNotGenerateAcw=true)]
	public partial class ConfigService : Java.Lang.Object, IEOLifecycleObject, IEOLifecycleObjectName
	{
		/// <summary>
		/// Each Register attribute ties a constant to the Java static field of that name. The
		/// values are C# compile-time constants, so they are copied into calling assemblies, and
		/// editing one here does not change the Java side.
		/// </summary>
		[Register ("ADVANCED_CONFIGURATION_FILENAME")]
		public const System.String AdvancedConfigurationFilename = "AdvancedConfig.json";
		[Register ("BASIC_CONFIGURATION_FILENAME")]
		public const System.String BasicConfigurationFilename = "BasicConfig.properties";
		[Register ("DISPLAY_LOGGING")]
		public const System.String DisplayLogging = "DisplayLogging";
		[Register ("PERSIST_LOCAL_CACHE")]
		public const System.String PersistLocalCache = "PersistLocalCache";
		[Register ("TAG")]
		public const System.String Tag = "EOCore";
		[Register ("TLF_BUFFER_LIMIT")]
		public const System.String TlfBufferLimit = "BufferLimit";
		[Register ("TLF_BUFFER_PERCENT")]
		public const System.String TlfBufferPercent = "BufferPercent";
		[Register ("TLF_CACHED_FILE_MAX_BYTES_SIZE")]
		public const System.String TlfCachedFileMaxBytesSize = "CachedFileMaxBytesSize";
		[Register ("TLF_CACHED_LEVEL")]
		public const System.String TlfCachedLevel = "CachingLevel";
		[Register ("TLF_CACHE_DIR")]
		public const System.String TlfCacheDir = "TLFCache";
		[Register ("TLF_COMPRESS_POST_MESSAGE")]
		public const System.String TlfCompressPostMessage = "CompressPostMessage";
		[Register ("TLF_COOKIE_DOMAIN")]
		public const System.String TlfCookieDomain = "CookieDomain";
		[Register ("TLF_COOKIE_EXPIRES")]
		public const System.String TlfCookieExpires = "CookieExpires";
		[Register ("TLF_COOKIE_EXPIRES_FORMAT")]
		public const System.String TlfCookieExpiresFormat = "CookieExpiresFormat";
		[Register ("TLF_COOKIE_PARAM")]
		public const System.String TlfCookieParam = "CookieParam";
		[Register ("TLF_COOKIE_PARAM_NATIVE_REPLAY")]
		public const System.String TlfCookieParamNativeReplay = "TlNativeReplay";
		[Register ("TLF_COOKIE_PATH")]
		public const System.String TlfCookiePath = "CookiePath";
		[Register ("TLF_COOKIE_SECURE")]
		public const System.String TlfCookieSecure = "CookieSecure";
		[Register ("TLF_COOKIE_URL")]
		public const System.String TlfCookieUrl = "CookieUrl";
		[Register ("TLF_DO_POSTS_ON_INTERVALS")]
		public const System.String TlfDoPostsOnIntervals = "DoPostOnIntervals";
		[Register ("TLF_HASUICDATA_HEADER")]
		public const System.String TlfHasuicdataHeader = "X-TEALEAF_HASUICDATA";
		[Register ("TLF_HEADER")]
		public const System.String TlfHeader = "X-Tealeaf";
		[Register ("TLF_KILL_SWITCH_ASYNC")]
		public const System.String TlfKillSwitchAsync = "KillSwitchAsync";
		[Register ("TLF_KILL_SWITCH_ENABLED")]
		public const System.String TlfKillSwitchEnabled = "KillSwitchEnabled";
		[Register ("TLF_KILL_SWITCH_MAX_NUMBER_OF_TRIES")]
		public const System.String TlfKillSwitchMaxNumberOfTries = "KillSwitchMaxNumberOfTries";
		[Register ("TLF_KILL_SWITCH_TIME_INTERVAL")]
		public const System.String TlfKillSwitchTimeInterval = "KillSwitchTimeInterval";
		[Register ("TLF_KILL_SWITCH_URL")]
		public const System.String TlfKillSwitchUrl = "KillSwitchUrl";
		[Register ("TLF_LIBRARY_VERSION")]
		public const System.String TlfLibraryVersion = "LibraryVersion";
		[Register ("TLF_LOGGING_LEVEL")]
		public const System.String TlfLoggingLevel = "LoggingLevel";
		[Register ("TLF_MANUAL_POST_ENABLED")]
		public const System.String TlfManualPostEnabled = "ManualPostEnabled";
		[Register ("TLF_MAX_STRINGS_LENGTH")]
		public const System.String TlfMaxStringsLength = "MaxStringsLength";
		[Register ("TLF_MESSAGE_VERSION")]
		public const System.String TlfMessageVersion = "MessageVersion";
		[Register ("TLF_POST_MESSAGE_LEVEL_CELLULAR")]
		public const System.String TlfPostMessageLevelCellular = "PostMessageLevelCellular";
		[Register ("TLF_POST_MESSAGE_LEVEL_WIFI")]
		public const System.String TlfPostMessageLevelWifi = "PostMessageLevelWiFi";
		[Register ("TLF_POST_MESSAGE_MAX_BYTES_SIZE")]
		public const System.String TlfPostMessageMaxBytesSize = "PostMessageMaxBytesSize";
		[Register ("TLF_POST_MESSAGE_SOCKET_TIMEOUT")]
		public const System.String TlfPostMessageSocketTimeout = "PostMessageSocketTimeout";
		[Register ("TLF_POST_MESSAGE_TIMEOUT")]
		public const System.String TlfPostMessageTimeout = "PostMessageTimeout";
		[Register ("TLF_POST_MESSAGE_TIME_INTERVALS")]
		public const System.String TlfPostMessageTimeIntervals = "PostMessageTimeInterval";
		[Register ("TLF_POST_MESSAGE_URL")]
		public const System.String TlfPostMessageUrl = "PostMessageUrl";
		[Register ("TLF_PROPERTY_HEADER")]
		public const System.String TlfPropertyHeader = "X-Tealeaf-Property";
		[Register ("TLF_RANDOM_SAMPLE_PARAM")]
		public const System.String TlfRandomSampleParam = "RandomSampleParam";
		[Register ("TLF_SESSION_HEADER")]
		public const System.String TlfSessionHeader = "X-Tealeaf-Session";
		[Register ("TLF_SESSION_TIMEOUT")]
		public const System.String TlfSessionTimeout = "SessionTimeout";
		[Register ("TLF_SESSION_TIMEOUT_KILLSWITCH")]
		public const System.String TlfSessionTimeoutKillswitch = "SessionTimeoutKillSwitch";
		[Register ("TLF_USE_RANDOM_SAMPLE")]
		public const System.String TlfUseRandomSample = "UseRandomSample";
		[Register ("TLF_USE_WHITE_LIST")]
		public const System.String TlfUseWhiteList = "UseWhiteList";
		[Register ("TLF_WHITE_LIST_PARAM")]
		public const System.String TlfWhiteListParam = "WhiteListParam";

		/// <summary>
		/// Filled on the first read of class_ref; FindClass stores the class reference here and
		/// reuses it on later reads, so every method ID below is looked up against this one class.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/ibm/eo/service/ConfigService", ref java_class_handle); }
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class and managed type this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ConfigService); }
		}

		static IntPtr id_getConfig_Lcom_ibm_eo_EOLifecycleObjectName_;
		static IntPtr id_getConfigItem_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_;
		static IntPtr id_loadConfig_Lcom_ibm_eo_EOLifecycleObjectName_;
		static IntPtr id_updateConfig_Ljava_lang_String_Ljava_lang_String_Lcom_ibm_eo_EOLifecycleObjectName_;

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer states whether
		/// this wrapper takes ownership of the given reference.
		/// </summary>
		protected ConfigService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public ConfigService () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer is already attached, so returning here avoids
			// creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java instance is created from the subclass's own
			// registered Java type, found through GetType(). The cached id_ctor belongs to this
			// class only, so it cannot be used in that case.
			if (GetType () != typeof (ConfigService)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
				return;
			}

			// The constructor ID is looked up once and then reused for every later instance.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Creation takes two steps. Start allocates the object and sets Handle, then Finish
			// runs the Java constructor, so the managed peer is already attached when that
			// constructor executes.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		/// <summary>
		/// Uses the same lazy-ID pattern as the methods below. CallBooleanMethod dispatches
		/// virtually, so a Java override in a subclass is the one that runs.
		/// </summary>
		static IntPtr id_isEnabled;
		public bool IsEnabled {
			[Register ("isEnabled", "()Z", "GetIsEnabledHandler")]
			get {
				if (id_isEnabled == IntPtr.Zero)
					id_isEnabled = JNIEnv.GetMethodID (class_ref, "isEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isEnabled);
			}
		}

		/// <summary>
		/// Returns whatever boolean the Java disable method reports; this wrapper does not
		/// interpret it.
		/// </summary>
		static IntPtr id_disable;
		[Register ("disable", "()Z", "")]
		public bool Disable ()
		{
			if (id_disable == IntPtr.Zero)
				id_disable = JNIEnv.GetMethodID (class_ref, "disable", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_disable);
		}

		/// <summary>
		/// Mirrors Disable: forwards to the Java enable method and returns its boolean unchanged.
		/// </summary>
		static IntPtr id_enable;
		[Register ("enable", "()Z", "")]
		public bool Enable ()
		{
			if (id_enable == IntPtr.Zero)
				id_enable = JNIEnv.GetMethodID (class_ref, "enable", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_enable);
		}

		/// <summary>
		/// The Java method returns a HashMap. TransferLocalRef hands that local reference to the
		/// JavaDictionary wrapper, which then owns releasing it.
		/// </summary>
		static IntPtr id_httpHeaders;
		[Register ("httpHeaders", "()Ljava/util/HashMap;", "")]
		public IDictionary<string, string> HttpHeaders ()
		{
			if (id_httpHeaders == IntPtr.Zero)
				id_httpHeaders = JNIEnv.GetMethodID (class_ref, "httpHeaders", "()Ljava/util/HashMap;");
			IntPtr headers = JNIEnv.CallObjectMethod (Handle, id_httpHeaders);
			return JavaDictionary<string, string>.FromJniHandle (headers, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// GetString turns the returned Java string into a managed string and releases the local
		/// reference; a null Java result comes back as null.
		/// </summary>
		static IntPtr id_name;
		[Register ("name", "()Ljava/lang/String;", "")]
		public string Name ()
		{
			if (id_name == IntPtr.Zero)
				id_name = JNIEnv.GetMethodID (class_ref, "name", "()Ljava/lang/String;");
			IntPtr result = JNIEnv.CallObjectMethod (Handle, id_name);
			return JNIEnv.GetString (result, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Each lifecycle method from here on forwards one event to the Java object and returns its
		/// boolean result as-is. The method ID is fetched once per method and cached in its static
		/// field.
		/// </summary>
		static IntPtr id_onDestroyEO;
		[Register ("onDestroyEO", "()Z", "")]
		public bool OnDestroyEO ()
		{
			if (id_onDestroyEO == IntPtr.Zero)
				id_onDestroyEO = JNIEnv.GetMethodID (class_ref, "onDestroyEO", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_onDestroyEO);
		}

		/// <summary>
		/// Forwards a low-memory notification to the Java side with the same cached-ID pattern.
		/// </summary>
		static IntPtr id_onLowMemoryEO;
		[Register ("onLowMemoryEO", "()Z", "")]
		public bool OnLowMemoryEO ()
		{
			if (id_onLowMemoryEO == IntPtr.Zero)
				id_onLowMemoryEO = JNIEnv.GetMethodID (class_ref, "onLowMemoryEO", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_onLowMemoryEO);
		}

		/// <summary>
		/// The pause event goes straight to the Java object; any state kept across a pause lives on
		/// the Java side, not in this wrapper.
		/// </summary>
		static IntPtr id_onPauseEO;
		[Register ("onPauseEO", "()Z", "")]
		public bool OnPauseEO ()
		{
			if (id_onPauseEO == IntPtr.Zero)
				id_onPauseEO = JNIEnv.GetMethodID (class_ref, "onPauseEO", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_onPauseEO);
		}

		/// <summary>
		/// Resume is forwarded the same way; this wrapper keeps no state of its own between pause
		/// and resume.
		/// </summary>
		static IntPtr id_onResumeEO;
		[Register ("onResumeEO", "()Z", "")]
		public bool OnResumeEO ()
		{
			if (id_onResumeEO == IntPtr.Zero)
				id_onResumeEO = JNIEnv.GetMethodID (class_ref, "onResumeEO", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_onResumeEO);
		}

		/// <summary>
		/// Terminate is forwarded like the others. The wrapper keeps its Handle after the call, so
		/// releasing the Java object is left to the normal Java.Lang.Object disposal.
		/// </summary>
		static IntPtr id_onTerminateEO;
		[Register ("onTerminateEO", "()Z", "")]
		public bool OnTerminateEO ()
		{
			if (id_onTerminateEO == IntPtr.Zero)
				id_onTerminateEO = JNIEnv.GetMethodID (class_ref, "onTerminateEO", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_onTerminateEO);
		}
	}
}
