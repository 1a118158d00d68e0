/*
 * Exposes the Java settings object com/selligent/sdk/SMSettings to .NET, turning each of its
 * public instance fields into a property that reads or writes the Java field directly. Each
 * property resolves its Java field ID lazily through the shared class_ref and caches it in a
 * static. It then calls the JNI get or set function on this object's Handle. String and object
 * values cross as temporary JNI local references: the getters hand them to a managed wrapper, and
 * the setters delete them right after the write. Booleans pass straight through. The constructors
 * either wrap an existing Java instance or create a new one, which must happen before any property
 * touches Handle.
 */
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	/// <java-name>com/selligent/sdk/SMSettings</java-name>
	[global::Android.Runtime.Register ("com/selligent/sdk/SMSettings", DoNotGenerateAcw=true)]
	public class SMSettings : global::Java.Lang.Object {

		/// <java-name>AddInAppMessageFromPushToInAppMessageList</java-name>
		[global::Android.Runtime.Register ("AddInAppMessageFromPushToInAppMessageList")]
		public  bool AddInAppMessageFromPushToInAppMessageList {
			// Reads the Java boolean field. The field ID is fetched only while the cached value is
			// still IntPtr.Zero. Getter and setter share that cache, so whichever runs first pays
			// for the lookup.
			get {
				if (id_AddInAppMessageFromPushToInAppMessageList_jfieldId == IntPtr.Zero)
					id_AddInAppMessageFromPushToInAppMessageList_jfieldId = JNIEnv.GetFieldID (class_ref, "AddInAppMessageFromPushToInAppMessageList", "Z");
				return JNIEnv.GetBooleanField (Handle, id_AddInAppMessageFromPushToInAppMessageList_jfieldId);
				}
			// Booleans go to SetField by value, so no JNI reference is created and the empty
			// finally block has nothing to release.
			set {
				if (id_AddInAppMessageFromPushToInAppMessageList_jfieldId == IntPtr.Zero)
					id_AddInAppMessageFromPushToInAppMessageList_jfieldId = JNIEnv.GetFieldID (class_ref, "AddInAppMessageFromPushToInAppMessageList", "Z");
				try {
					JNIEnv.SetField (Handle, id_AddInAppMessageFromPushToInAppMessageList_jfieldId, value);
				} finally {
				}
			}
		}
		/// <summary>
		/// Field IDs belong to the Java class, not to an instance, so one static cache serves every
		/// SMSettings object, subclasses included, since an ID found on a class stays valid for its
		/// subclasses. Two threads doing the first lookup at once both store the same ID.
		/// </summary>
		static IntPtr id_AddInAppMessageFromPushToInAppMessageList_jfieldId;

		/// <java-name>ClearCacheIntervalValue</java-name>
		[global::Android.Runtime.Register ("ClearCacheIntervalValue")]
		public  global::Com.Selligent.Sdk.SMClearCache ClearCacheIntervalValue {
			get {
				if (id_ClearCacheIntervalValue_jfieldId == IntPtr.Zero)
					id_ClearCacheIntervalValue_jfieldId = JNIEnv.GetFieldID (class_ref, "ClearCacheIntervalValue", "Lcom/selligent/sdk/SMClearCache;");
				// GetObjectField returns a new JNI local reference, or zero when the Java field
				// holds null.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_ClearCacheIntervalValue_jfieldId);
				// TransferLocalRef hands that local reference to GetObject, which takes over
				// deleting it, so no DeleteLocalRef follows here; a zero handle gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMClearCache> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			set {
				if (id_ClearCacheIntervalValue_jfieldId == IntPtr.Zero)
					id_ClearCacheIntervalValue_jfieldId = JNIEnv.GetFieldID (class_ref, "ClearCacheIntervalValue", "Lcom/selligent/sdk/SMClearCache;");
				// ToLocalJniHandle yields a fresh local reference to the wrapped Java object, or
				// zero for a null value, which stores null in the Java field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, id_ClearCacheIntervalValue_jfieldId, native_value);
				} finally {
					// After SetField the Java field holds its own reference to the object, so the
					// temporary local reference is released here, even when SetField throws;
					// otherwise each set would leave an entry in the thread's limited local
					// reference table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr id_ClearCacheIntervalValue_jfieldId;

		/// <java-name>ClientId</java-name>
		[global::Android.Runtime.Register ("ClientId")]
		public  string ClientId {
			get {
				if (id_ClientId_jfieldId == IntPtr.Zero)
					id_ClientId_jfieldId = JNIEnv.GetFieldID (class_ref, "ClientId", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_ClientId_jfieldId);
				// GetString copies the Java string into a .NET string and, because of
				// TransferLocalRef, deletes the local reference it was given.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			set {
				if (id_ClientId_jfieldId == IntPtr.Zero)
					id_ClientId_jfieldId = JNIEnv.GetFieldID (class_ref, "ClientId", "Ljava/lang/String;");
				// NewString builds a new Java string with the same characters behind a local
				// reference that lives only until the finally block below.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, id_ClientId_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr id_ClientId_jfieldId;

		/// <java-name>ConfigureGeolocation</java-name>
		[global::Android.Runtime.Register ("ConfigureGeolocation")]
		public  bool ConfigureGeolocation {
			get {
				// The "Z" signature is JNI's code for boolean; it must match the Java field's
				// declared type exactly or the field lookup fails.
				if (id_ConfigureGeolocation_jfieldId == IntPtr.Zero)
					id_ConfigureGeolocation_jfieldId = JNIEnv.GetFieldID (class_ref, "ConfigureGeolocation", "Z");
				return JNIEnv.GetBooleanField (Handle, id_ConfigureGeolocation_jfieldId);
				}
			set {
				if (id_ConfigureGeolocation_jfieldId == IntPtr.Zero)
					id_ConfigureGeolocation_jfieldId = JNIEnv.GetFieldID (class_ref, "ConfigureGeolocation", "Z");
				try {
					JNIEnv.SetField (Handle, id_ConfigureGeolocation_jfieldId, value);
				} finally {
				}
			}
		}
		static IntPtr id_ConfigureGeolocation_jfieldId;

		/// <java-name>DoNotFetchTheToken</java-name>
		[global::Android.Runtime.Register ("DoNotFetchTheToken")]
		public  bool DoNotFetchTheToken {
			get {
				if (id_DoNotFetchTheToken_jfieldId == IntPtr.Zero)
					id_DoNotFetchTheToken_jfieldId = JNIEnv.GetFieldID (class_ref, "DoNotFetchTheToken", "Z");
				return JNIEnv.GetBooleanField (Handle, id_DoNotFetchTheToken_jfieldId);
				}
			set {
				if (id_DoNotFetchTheToken_jfieldId == IntPtr.Zero)
					id_DoNotFetchTheToken_jfieldId = JNIEnv.GetFieldID (class_ref, "DoNotFetchTheToken", "Z");
				try {
					JNIEnv.SetField (Handle, id_DoNotFetchTheToken_jfieldId, value);
				} finally {
				}
			}
		}
		static IntPtr id_DoNotFetchTheToken_jfieldId;

		/// <java-name>DoNotListenToThePush</java-name>
		[global::Android.Runtime.Register ("DoNotListenToThePush")]
		public  bool DoNotListenToThePush {
			// Nothing but the field ID is cached on the .NET side, so every read goes back to the
			// Java field and sees changes made there by Java code.
			get {
				if (id_DoNotListenToThePush_jfieldId == IntPtr.Zero)
					id_DoNotListenToThePush_jfieldId = JNIEnv.GetFieldID (class_ref, "DoNotListenToThePush", "Z");
				return JNIEnv.GetBooleanField (Handle, id_DoNotListenToThePush_jfieldId);
				}
			set {
				if (id_DoNotListenToThePush_jfieldId == IntPtr.Zero)
					id_DoNotListenToThePush_jfieldId = JNIEnv.GetFieldID (class_ref, "DoNotListenToThePush", "Z");
				try {
					JNIEnv.SetField (Handle, id_DoNotListenToThePush_jfieldId, value);
				} finally {
				}
			}
		}
		static IntPtr id_DoNotListenToThePush_jfieldId;

		/// <java-name>EnableNotifications</java-name>
		[global::Android.Runtime.Register ("EnableNotifications")]
		public  bool EnableNotifications {
			get {
				if (id_EnableNotifications_jfieldId == IntPtr.Zero)
					id_EnableNotifications_jfieldId = JNIEnv.GetFieldID (class_ref, "EnableNotifications", "Z");
				return JNIEnv.GetBooleanField (Handle, id_EnableNotifications_jfieldId);
				}
			set {
				if (id_EnableNotifications_jfieldId == IntPtr.Zero)
					id_EnableNotifications_jfieldId = JNIEnv.GetFieldID (class_ref, "EnableNotifications", "Z");
				try {
					JNIEnv.SetField (Handle, id_EnableNotifications_jfieldId, value);
				} finally {
				}
			}
		}
		static IntPtr id_EnableNotifications_jfieldId;

		/// <java-name>GoogleApplicationId</java-name>
		[global::System.Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("GoogleApplicationId")]
		public  string GoogleApplicationId {
			// Marked obsolete, yet reading and writing still go straight to the Java field exactly
			// like the other string properties.
			get {
				if (id_GoogleApplicationId_jfieldId == IntPtr.Zero)
					id_GoogleApplicationId_jfieldId = JNIEnv.GetFieldID (class_ref, "GoogleApplicationId", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_GoogleApplicationId_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			set {
				if (id_GoogleApplicationId_jfieldId == IntPtr.Zero)
					id_GoogleApplicationId_jfieldId = JNIEnv.GetFieldID (class_ref, "GoogleApplicationId", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, id_GoogleApplicationId_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr id_GoogleApplicationId_jfieldId;

		/// <java-name>InAppContentRefreshType</java-name>
		[global::Android.Runtime.Register ("InAppContentRefreshType")]
		public  global::Com.Selligent.Sdk.SMInAppRefreshType InAppContentRefreshType {
			// The signature names the field's Java class in L...; form, and the returned reference
			// is wrapped as a SMInAppRefreshType.
			get {
				if (id_InAppContentRefreshType_jfieldId == IntPtr.Zero)
					id_InAppContentRefreshType_jfieldId = JNIEnv.GetFieldID (class_ref, "InAppContentRefreshType", "Lcom/selligent/sdk/SMInAppRefreshType;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_InAppContentRefreshType_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMInAppRefreshType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			set {
				if (id_InAppContentRefreshType_jfieldId == IntPtr.Zero)
					id_InAppContentRefreshType_jfieldId = JNIEnv.GetFieldID (class_ref, "InAppContentRefreshType", "Lcom/selligent/sdk/SMInAppRefreshType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, id_InAppContentRefreshType_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr id_InAppContentRefreshType_jfieldId;

		/// <java-name>InAppMessageRefreshType</java-name>
		[global::Android.Runtime.Register ("InAppMessageRefreshType")]
		public  global::Com.Selligent.Sdk.SMInAppRefreshType InAppMessageRefreshType {
			// A separate Java field from InAppContentRefreshType although both hold the same type,
			// with its own cached field ID.
			get {
				if (id_InAppMessageRefreshType_jfieldId == IntPtr.Zero)
					id_InAppMessageRefreshType_jfieldId = JNIEnv.GetFieldID (class_ref, "InAppMessageRefreshType", "Lcom/selligent/sdk/SMInAppRefreshType;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_InAppMessageRefreshType_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMInAppRefreshType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			set {
				if (id_InAppMessageRefreshType_jfieldId == IntPtr.Zero)
					id_InAppMessageRefreshType_jfieldId = JNIEnv.GetFieldID (class_ref, "InAppMessageRefreshType", "Lcom/selligent/sdk/SMInAppRefreshType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, id_InAppMessageRefreshType_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr id_InAppMessageRefreshType_jfieldId;

		/// <java-name>LoadCacheAsynchronously</java-name>
		[global::Android.Runtime.Register ("LoadCacheAsynchronously")]
		public  bool LoadCacheAsynchronously {
			get {
				if (id_LoadCacheAsynchronously_jfieldId == IntPtr.Zero)
					id_LoadCacheAsynchronously_jfieldId = JNIEnv.GetFieldID (class_ref, "LoadCacheAsynchronously", "Z");
				return JNIEnv.GetBooleanField (Handle, id_LoadCacheAsynchronously_jfieldId);
				}
			set {
				if (id_LoadCacheAsynchronously_jfieldId == IntPtr.Zero)
					id_LoadCacheAsynchronously_jfieldId = JNIEnv.GetFieldID (class_ref, "LoadCacheAsynchronously", "Z");
				try {
					JNIEnv.SetField (Handle, id_LoadCacheAsynchronously_jfieldId, value);
				} finally {
				}
			}
		}
		static IntPtr id_LoadCacheAsynchronously_jfieldId;

		/// <java-name>PrivateKey</java-name>
		[global::Android.Runtime.Register ("PrivateKey")]
		public  string PrivateKey {
			get {
				if (id_PrivateKey_jfieldId == IntPtr.Zero)
					id_PrivateKey_jfieldId = JNIEnv.GetFieldID (class_ref, "PrivateKey", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_PrivateKey_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			set {
				if (id_PrivateKey_jfieldId == IntPtr.Zero)
					id_PrivateKey_jfieldId = JNIEnv.GetFieldID (class_ref, "PrivateKey", "Ljava/lang/String;");
				// A null value gives a zero handle from NewString, which clears the Java field to
				// null.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, id_PrivateKey_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr id_PrivateKey_jfieldId;

		/// <java-name>RemoteMessageDisplayType</java-name>
		[global::Android.Runtime.Register ("RemoteMessageDisplayType")]
		public  global::Com.Selligent.Sdk.SMRemoteMessageDisplayType RemoteMessageDisplayType {
			get {
				if (id_RemoteMessageDisplayType_jfieldId == IntPtr.Zero)
					id_RemoteMessageDisplayType_jfieldId = JNIEnv.GetFieldID (class_ref, "RemoteMessageDisplayType", "Lcom/selligent/sdk/SMRemoteMessageDisplayType;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_RemoteMessageDisplayType_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMRemoteMessageDisplayType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			set {
				if (id_RemoteMessageDisplayType_jfieldId == IntPtr.Zero)
					id_RemoteMessageDisplayType_jfieldId = JNIEnv.GetFieldID (class_ref, "RemoteMessageDisplayType", "Lcom/selligent/sdk/SMRemoteMessageDisplayType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, id_RemoteMessageDisplayType_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr id_RemoteMessageDisplayType_jfieldId;

		/// <java-name>Theme</java-name>
		[global::System.Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("Theme")]
		public  global::Com.Selligent.Sdk.SMThemeCategories Theme {
			// Assigning one of the static constants of SMThemeCategories stores that Java enum
			// constant in the field.
			get {
				if (id_Theme_jfieldId == IntPtr.Zero)
					id_Theme_jfieldId = JNIEnv.GetFieldID (class_ref, "Theme", "Lcom/selligent/sdk/SMThemeCategories;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_Theme_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMThemeCategories> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			set {
				if (id_Theme_jfieldId == IntPtr.Zero)
					id_Theme_jfieldId = JNIEnv.GetFieldID (class_ref, "Theme", "Lcom/selligent/sdk/SMThemeCategories;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, id_Theme_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr id_Theme_jfieldId;

		/// <java-name>WebServiceUrl</java-name>
		[global::Android.Runtime.Register ("WebServiceUrl")]
		public  string WebServiceUrl {
			get {
				if (id_WebServiceUrl_jfieldId == IntPtr.Zero)
					id_WebServiceUrl_jfieldId = JNIEnv.GetFieldID (class_ref, "WebServiceUrl", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_WebServiceUrl_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			set {
				if (id_WebServiceUrl_jfieldId == IntPtr.Zero)
					id_WebServiceUrl_jfieldId = JNIEnv.GetFieldID (class_ref, "WebServiceUrl", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, id_WebServiceUrl_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr id_WebServiceUrl_jfieldId;

		/// <java-name>WebViewNavigationOverride</java-name>
		[global::Android.Runtime.Register ("WebViewNavigationOverride")]
		public  global::Com.Selligent.Sdk.ISMWebViewNavigationOverride WebViewNavigationOverride {
			get {
				if (id_WebViewNavigationOverride_jfieldId == IntPtr.Zero)
					id_WebViewNavigationOverride_jfieldId = JNIEnv.GetFieldID (class_ref, "WebViewNavigationOverride", "Lcom/selligent/sdk/SMWebViewNavigationOverride;");
				// The Java field is declared with the Java type SMWebViewNavigationOverride, while
				// the property is typed as the .NET interface ISMWebViewNavigationOverride, so
				// GetObject returns a wrapper implementing that interface.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_WebViewNavigationOverride_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMWebViewNavigationOverride> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			set {
				if (id_WebViewNavigationOverride_jfieldId == IntPtr.Zero)
					id_WebViewNavigationOverride_jfieldId = JNIEnv.GetFieldID (class_ref, "WebViewNavigationOverride", "Lcom/selligent/sdk/SMWebViewNavigationOverride;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, id_WebViewNavigationOverride_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr id_WebViewNavigationOverride_jfieldId;

		/// <summary>
		/// Holds the JNI class handle once FindClass has resolved it; zero until class_ref is first
		/// read.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass resolves the Java class only while java_class_handle is zero and
				// stores the result through the ref parameter, so every field and constructor
				// lookup reuses one class handle.
				return JNIEnv.FindClass ("com/selligent/sdk/SMSettings", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// .NET type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMSettings); }
		}

		/// <summary>
		/// Wraps an existing Java SMSettings reference; transfer says whether the wrapper takes
		/// over that reference, as GetObject does with TransferLocalRef.
		/// </summary>
		protected SMSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the Java no-argument constructor, looked up once on the first plain
		/// SMSettings construction and reused afterwards.
		/// </summary>
		static IntPtr id_ctor;
		/// <java-name>()V</java-name>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public SMSettings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes a zero handle, so a nonzero Handle here means a Java object was
			// already bound during base construction, and creating a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;
			
			try {
				// For a .NET subclass the Java object is created from the subclass's own Java type
				// with the "()V" signature, so Java gets an instance of that type rather than a
				// plain SMSettings.
				if (GetType () != typeof (SMSettings)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// StartCreateInstance only allocates; FinishCreateInstance then runs the Java
					// constructor on the handle SetHandle has just taken ownership of, so the
					// three calls must stay in this order.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}


				// Plain SMSettings path: resolve the constructor ID on first use, then allocate
				// and construct through class_ref with it.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

	}
}
