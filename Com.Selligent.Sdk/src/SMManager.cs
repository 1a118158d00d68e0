/*
 * Gives managed code access to the Java SMManager class by forwarding its static fields,
 * properties and methods across JNI to the Java members with the same names. Callers get a wrapper
 * from the static Instance property. On first use, each member looks up a JNI field or method ID
 * and caches it. It then packs any arguments into a JValue array, calls Java, and turns the
 * returned local reference into a managed string, list, dictionary or peer object. Each public
 * instance member compares its runtime type with ThresholdType to choose between a virtual and a
 * non-virtual JNI call. A paired handler and n_ callback let Java call back into a managed
 * override. The IDs, class reference and delegates are static, so every wrapper shares them.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;

namespace Com.Selligent.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']"
	[global::Android.Runtime.Register ("com/selligent/sdk/SMManager", DoNotGenerateAcw=true)]
	public class SMManager : global::Java.Lang.Object {
		/// <summary>
		/// Caches the JNI ID of the static Java boolean DEBUG. It starts as IntPtr.Zero and is
		/// filled by whichever accessor, get or set, runs first. Field IDs stay valid while the
		/// class is loaded, so one lookup serves every later read and write. Two threads racing on
		/// the first call can both look it up, but they store the same ID.
		/// </summary>
		static IntPtr DEBUG_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public static bool Debug {
			// Reads the Java field afresh on every call and keeps no managed copy, so a change
			// made from the Java side shows up on the next read. "Z" is the JNI type signature for
			// boolean. The name and signature must match the Java declaration exactly, or the ID
			// lookup fails.
			get {
				if (DEBUG_jfieldId == IntPtr.Zero)
					DEBUG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEBUG", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, DEBUG_jfieldId);
			}
			// Writes the managed bool straight into the Java static field. A primitive needs no
			// local reference, so there is nothing to release in the finally block. The lookup is
			// repeated here because the setter may run before any getter has filled the shared ID.
			set {
				if (DEBUG_jfieldId == IntPtr.Zero)
					DEBUG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEBUG", "Z");
				try {
					
					JNIEnv.SetStaticField (class_ref, DEBUG_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Shared cache for the JNI ID of the boolean DISPLAY_ERROR_MESSAGE, filled lazily by the
		/// getter or setter below. The property is marked Obsolete, so managed callers get a
		/// compiler warning. The Java field itself is still read and written normally.
		/// </summary>
		static IntPtr DISPLAY_ERROR_MESSAGE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/field[@name='DISPLAY_ERROR_MESSAGE']"
		[Obsolete ("deprecated")]
		[Register ("DISPLAY_ERROR_MESSAGE")]
		public static bool DisplayErrorMessage {
			// Looks up the ID on first use, then returns the live Java value. No managed copy is
			// kept between calls.
			get {
				if (DISPLAY_ERROR_MESSAGE_jfieldId == IntPtr.Zero)
					DISPLAY_ERROR_MESSAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISPLAY_ERROR_MESSAGE", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, DISPLAY_ERROR_MESSAGE_jfieldId);
			}
			// Stores the bool into the Java static field. Like the getter, it resolves the shared
			// ID first if this is the first access of either kind.
			set {
				if (DISPLAY_ERROR_MESSAGE_jfieldId == IntPtr.Zero)
					DISPLAY_ERROR_MESSAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISPLAY_ERROR_MESSAGE", "Z");
				try {
					
					JNIEnv.SetStaticField (class_ref, DISPLAY_ERROR_MESSAGE_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached JNI ID for the boolean IS_LOCATIONTRACKER_ACTIF. The managed name keeps the Java
		/// spelling, transformed only by case, so it maps one-to-one to the Java field.
		/// </summary>
		static IntPtr IS_LOCATIONTRACKER_ACTIF_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/field[@name='IS_LOCATIONTRACKER_ACTIF']"
		[Obsolete ("deprecated")]
		[Register ("IS_LOCATIONTRACKER_ACTIF")]
		public static bool IsLocationtrackerActif {
			// Same lazy-lookup-then-read pattern as the other boolean fields, using the "Z"
			// signature. Each call costs one JNI field read.
			get {
				if (IS_LOCATIONTRACKER_ACTIF_jfieldId == IntPtr.Zero)
					IS_LOCATIONTRACKER_ACTIF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "IS_LOCATIONTRACKER_ACTIF", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, IS_LOCATIONTRACKER_ACTIF_jfieldId);
			}
			// Writes the managed value into the Java static field. No references are created, so
			// the finally block has nothing to release.
			set {
				if (IS_LOCATIONTRACKER_ACTIF_jfieldId == IntPtr.Zero)
					IS_LOCATIONTRACKER_ACTIF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "IS_LOCATIONTRACKER_ACTIF", "Z");
				try {
					
					JNIEnv.SetStaticField (class_ref, IS_LOCATIONTRACKER_ACTIF_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached JNI ID for MAIN_ACTIVITY, a static field that holds a java.lang.Class object
		/// rather than a primitive. Its signature "Ljava/lang/Class;" is the JNI form of that
		/// reference type.
		/// </summary>
		static IntPtr MAIN_ACTIVITY_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/field[@name='MAIN_ACTIVITY']"
		[Register ("MAIN_ACTIVITY")]
		public static global::Java.Lang.Class MainActivity {
			// GetStaticObjectField returns a new local reference, or zero when the Java field is
			// null.
			get {
				if (MAIN_ACTIVITY_jfieldId == IntPtr.Zero)
					MAIN_ACTIVITY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAIN_ACTIVITY", "Ljava/lang/Class;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MAIN_ACTIVITY_jfieldId);
				// TransferLocalRef hands that local reference to the wrapper, which releases it,
				// so the getter must not delete it itself. If the field holds null, GetObject
				// yields null instead of a wrapper.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The setter needs a JNI handle for the managed Class wrapper before it can store it.
			// A null value becomes a zero handle, which stores Java null in the field.
			set {
				if (MAIN_ACTIVITY_jfieldId == IntPtr.Zero)
					MAIN_ACTIVITY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAIN_ACTIVITY", "Ljava/lang/Class;");
				// ToLocalJniHandle makes a fresh local reference that this method owns. The Java
				// field keeps its own reference to the object after the set, so this temporary
				// reference is only needed for the duration of the call.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					
					JNIEnv.SetStaticField (class_ref, MAIN_ACTIVITY_jfieldId, native_value);
				} finally {
					// Releases the temporary local reference even if SetStaticField throws.
					// Without this, every assignment would hold one more slot in the thread's
					// bounded local-reference table until control returned to Java.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached JNI ID for MIN_DISTANCE_CHANGE_FOR_UPDATES, a Java float. The "F" signature means
		/// a 32-bit IEEE value, which maps directly to C# float.
		/// </summary>
		static IntPtr MIN_DISTANCE_CHANGE_FOR_UPDATES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/field[@name='MIN_DISTANCE_CHANGE_FOR_UPDATES']"
		[Obsolete ("deprecated")]
		[Register ("MIN_DISTANCE_CHANGE_FOR_UPDATES")]
		public static float MinDistanceChangeForUpdates {
			// Returns the current Java float value on every call. Values such as 10.5f round-trip
			// exactly because both sides use the same 32-bit format.
			get {
				if (MIN_DISTANCE_CHANGE_FOR_UPDATES_jfieldId == IntPtr.Zero)
					MIN_DISTANCE_CHANGE_FOR_UPDATES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MIN_DISTANCE_CHANGE_FOR_UPDATES", "F");
				return JNIEnv.GetStaticFloatField (class_ref, MIN_DISTANCE_CHANGE_FOR_UPDATES_jfieldId);
			}
			// Writes a managed float into the Java field. Values that don't fit exactly, such as
			// 0.1, are stored as the nearest 32-bit float on both sides alike.
			set {
				if (MIN_DISTANCE_CHANGE_FOR_UPDATES_jfieldId == IntPtr.Zero)
					MIN_DISTANCE_CHANGE_FOR_UPDATES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MIN_DISTANCE_CHANGE_FOR_UPDATES", "F");
				try {
					
					JNIEnv.SetStaticField (class_ref, MIN_DISTANCE_CHANGE_FOR_UPDATES_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached JNI ID for MIN_TIME_BW_UPDATES, a Java long. The "J" signature is the JNI code
		/// for a 64-bit signed integer, matching C# long.
		/// </summary>
		static IntPtr MIN_TIME_BW_UPDATES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/field[@name='MIN_TIME_BW_UPDATES']"
		[Obsolete ("deprecated")]
		[Register ("MIN_TIME_BW_UPDATES")]
		public static long MinTimeBwUpdates {
			// Reads the 64-bit field. The full range of C# long, such as 60000L or long.MaxValue,
			// passes through unchanged.
			get {
				if (MIN_TIME_BW_UPDATES_jfieldId == IntPtr.Zero)
					MIN_TIME_BW_UPDATES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MIN_TIME_BW_UPDATES", "J");
				return JNIEnv.GetStaticLongField (class_ref, MIN_TIME_BW_UPDATES_jfieldId);
			}
			// Stores the managed long into the Java static field. Primitives need no reference
			// cleanup, unlike the Class-typed fields.
			set {
				if (MIN_TIME_BW_UPDATES_jfieldId == IntPtr.Zero)
					MIN_TIME_BW_UPDATES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MIN_TIME_BW_UPDATES", "J");
				try {
					
					JNIEnv.SetStaticField (class_ref, MIN_TIME_BW_UPDATES_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached JNI ID for NOTIFICATION_ACTIVITY, the second static field of type
		/// java.lang.Class. It follows the same reference-handling rules as MAIN_ACTIVITY.
		/// </summary>
		static IntPtr NOTIFICATION_ACTIVITY_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/field[@name='NOTIFICATION_ACTIVITY']"
		[Register ("NOTIFICATION_ACTIVITY")]
		public static global::Java.Lang.Class NotificationActivity {
			// The local reference returned by the field read passes to the wrapper through
			// TransferLocalRef. A null Java field gives a null managed result.
			get {
				if (NOTIFICATION_ACTIVITY_jfieldId == IntPtr.Zero)
					NOTIFICATION_ACTIVITY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOTIFICATION_ACTIVITY", "Ljava/lang/Class;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOTIFICATION_ACTIVITY_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Assigning a Class wrapper creates a temporary local reference for the JNI call. A
			// null value clears the Java field.
			set {
				if (NOTIFICATION_ACTIVITY_jfieldId == IntPtr.Zero)
					NOTIFICATION_ACTIVITY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOTIFICATION_ACTIVITY", "Ljava/lang/Class;");
				// This handle is owned here and must be released once the field has been set.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					
					JNIEnv.SetStaticField (class_ref, NOTIFICATION_ACTIVITY_jfieldId, native_value);
				} finally {
					// The release happens in finally, so the temporary reference is freed even
					// when the JNI call throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// Each constant carries the Java field name in its Register attribute. C# const values are
		/// copied into callers at compile time, so changing one here has no effect on assemblies
		/// already built against this class until they are recompiled. The string values are fixed
		/// here and are not read from Java.
		/// </summary>
		[Register ("BROADCAST_DATA_BUTTON")]
		[Obsolete ("deprecated")]
		public const string BroadcastDataButton = "SMDataButton";
		/// <summary>
		/// Like the other Register-mapped constants, this value is compiled into callers and never
		/// fetched from the Java side at run time. Use of it produces an obsolete warning.
		/// </summary>
		[Register ("BROADCAST_DATA_GCM_TOKEN")]
		[Obsolete ("deprecated")]
		public const string BroadcastDataGcmToken = "SMDataGCMToken";
		/// <summary>
		/// One of a group of Obsolete string constants that mirror Java static final fields. Code
		/// that compares against these names depends on the literal matching the Java value
		/// exactly.
		/// </summary>
		[Register ("BROADCAST_DATA_IN_APP_CONTENTS")]
		[Obsolete ("deprecated")]
		public const string BroadcastDataInAppContents = "SMDataInAppContents";
		/// <summary>
		/// The Java constant is exposed as a managed const string, so reading it costs no JNI call.
		/// </summary>
		[Register ("BROADCAST_DATA_IN_APP_MESSAGES")]
		[Obsolete ("deprecated")]
		public const string BroadcastDataInAppMessages = "SMDataInAppMessages";
		/// <summary>
		/// The literal is used as-is. Two different constants must keep distinct values if callers
		/// switch on them.
		/// </summary>
		[Register ("BROADCAST_EVENT_BUTTON_CLICKED")]
		[Obsolete ("deprecated")]
		public const string BroadcastEventButtonClicked = "SMEventButtonClicked";
		/// <summary>
		/// Mirrors a Java constant of the same Register name. It is marked Obsolete, so any use
		/// warns at compile time.
		/// </summary>
		[Register ("BROADCAST_EVENT_RECEIVED_GCM_TOKEN")]
		[Obsolete ("deprecated")]
		public const string BroadcastEventReceivedGcmToken = "SMReceivedGCMToken";
		/// <summary>
		/// The managed name and the string value differ in wording. The Register attribute, not the
		/// C# name, ties it to the Java field.
		/// </summary>
		[Register ("BROADCAST_EVENT_RECEIVED_IN_APP_CONTENTS")]
		[Obsolete ("deprecated")]
		public const string BroadcastEventReceivedInAppContents = "SMReceivedInAppContent";
		/// <summary>
		/// Another Obsolete string constant. It is copied into callers at compile time like the
		/// rest of the group.
		/// </summary>
		[Register ("BROADCAST_EVENT_RECEIVED_IN_APP_MESSAGE")]
		[Obsolete ("deprecated")]
		public const string BroadcastEventReceivedInAppMessage = "SMReceivedInAppMessage";
		/// <summary>
		/// Compile-time string tied to its Java field by the Register name. Its value is not
		/// checked against Java at run time.
		/// </summary>
		[Register ("BROADCAST_EVENT_RECEIVED_REMOTE_NOTIFICATION")]
		[Obsolete ("deprecated")]
		public const string BroadcastEventReceivedRemoteNotification = "SMReceivedRemoteNotification";
		/// <summary>
		/// Obsolete constant. The literal is the only link to the Java-side string, so it must be
		/// kept identical to it.
		/// </summary>
		[Register ("BROADCAST_EVENT_WILL_DISMISS_NOTIFICATION")]
		[Obsolete ("deprecated")]
		public const string BroadcastEventWillDismissNotification = "SMEventWillDismissNotification";
		/// <summary>
		/// Last of the Obsolete string constants. It is inlined into each caller in the same way.
		/// </summary>
		[Register ("BROADCAST_EVENT_WILL_DISPLAY_NOTIFICATION")]
		[Obsolete ("deprecated")]
		public const string BroadcastEventWillDisplayNotification = "SMEventWillDisplayNotification";
		/// <summary>
		/// This one is not marked Obsolete, but like the others it is baked into callers at compile
		/// time. Comparing it with a value fetched from Java can therefore show a mismatch if the
		/// Java library is swapped without rebuilding.
		/// </summary>
		[Register ("VERSION_LIB")]
		public const string VersionLib = "3.6.0";

		/// <summary>
		/// Holds the global class reference that JNIEnv.FindClass fills on first use. It is passed
		/// by ref so the lookup runs once and later calls reuse the handle. It is internal so other
		/// wrappers in the assembly can reach the same class.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every field, method and static call in this class uses this reference. The first access
		/// loads the Java class by its slash-separated JNI name, and later accesses return the
		/// cached handle. If the class is missing from the app, every member fails at this point.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/selligent/sdk/SMManager", ref java_class_handle);
			}
		}

		/// <summary>
		/// The runtime uses this to decide which Java class a non-virtual call should target. All
		/// instance wrappers pass it to CallNonvirtual* when the object is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every instance member. Equality means the object is exactly
		/// SMManager, so the ordinary virtual JNI call is correct. Any managed subclass takes the
		/// non-virtual branch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SMManager); }
		}

		/// <summary>
		/// Called by the runtime when it wraps an existing Java object, for example the one
		/// returned by Instance. The transfer flag says whether the new wrapper takes over the
		/// given reference or makes its own. It is protected, so managed code cannot create a new
		/// Java object through it.
		/// </summary>
		protected SMManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the delegate that Java calls when a managed subclass overrides DeviceId. It is
		/// created once on demand and then reused, and keeping it in a static field also holds it
		/// in memory for as long as Java may call it.
		/// </summary>
		static Delegate cb_getDeviceId;
#pragma warning disable 0169
		/// <summary>
		/// Named in the third argument of DeviceId's Register attribute, so the runtime calls this
		/// when registering native methods for a managed subclass. JNINativeWrapper.CreateDelegate
		/// wraps n_GetDeviceId so that a managed exception is passed back to Java instead of
		/// crossing the native boundary unhandled.
		/// </summary>
		static Delegate GetGetDeviceIdHandler ()
		{
			if (cb_getDeviceId == null)
				cb_getDeviceId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDeviceId);
			return cb_getDeviceId;
		}

		/// <summary>
		/// Entry point for Java calling the getter on a managed subclass. The JNI handles are
		/// borrowed from the Java caller, hence DoNotTransfer. GetObject finds the managed peer for
		/// the Java object and then calls the C# property, which may be overridden.
		/// </summary>
		static IntPtr n_GetDeviceId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString turns the managed result into a new Java string local reference that
			// becomes the JNI return value. A null managed string becomes a zero handle, which
			// Java sees as null.
			return JNIEnv.NewString (__this.DeviceId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getDeviceId with signature "()Ljava/lang/String;", meaning no
		/// arguments and a String result. It is shared by every instance and filled on the first
		/// call.
		/// </summary>
		static IntPtr id_getDeviceId;
		/// <summary>
		/// Virtual so a managed subclass can override it. The Java side then reaches the override
		/// through the handler and callback above, while managed calls go through this getter.
		/// </summary>
		public virtual unsafe string DeviceId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='getDeviceId' and count(parameter)=0]"
			[Register ("getDeviceId", "()Ljava/lang/String;", "GetGetDeviceIdHandler")]
			get {
				// GetMethodID resolves against class_ref. Because the ID is cached only for this
				// class, the subclass branch below looks up the ID again against ThresholdClass on
				// every call.
				if (id_getDeviceId == IntPtr.Zero)
					id_getDeviceId = JNIEnv.GetMethodID (class_ref, "getDeviceId", "()Ljava/lang/String;");
				try {
					// Taking the virtual call when the runtime type is exactly SMManager lets Java
					// dispatch normally. A managed subclass that calls base.DeviceId instead goes
					// through CallNonvirtualObjectMethod, which runs the Java SMManager code
					// directly. A virtual call there would route back into the subclass override
					// and recurse without end. In both cases GetString owns the returned local
					// reference and releases it after copying the text.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceId), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDeviceId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to a managed override of GCMToken. It follows the same
		/// lazy pattern as cb_getDeviceId.
		/// </summary>
		static Delegate cb_getGCMToken;
#pragma warning disable 0169
		/// <summary>
		/// Referenced by name in the Register attribute of GCMToken's getter. It is only used when
		/// the runtime registers native methods for a managed subclass.
		/// </summary>
		static Delegate GetGetGCMTokenHandler ()
		{
			if (cb_getGCMToken == null)
				cb_getGCMToken = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetGCMToken);
			return cb_getGCMToken;
		}

		/// <summary>
		/// Java-to-managed path for getGCMToken. It wraps the borrowed object handle and calls the
		/// managed property, which may be an override.
		/// </summary>
		static IntPtr n_GetGCMToken (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed token string is copied into a new Java string whose reference is
			// returned to Java. A null token returns a zero handle.
			return JNIEnv.NewString (__this.GCMToken);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getGCMToken with signature "()Ljava/lang/String;", cached on first use and
		/// shared by all instances.
		/// </summary>
		static IntPtr id_getGCMToken;
		/// <summary>
		/// Returns the Java string as a managed string. A null Java result becomes null.
		/// </summary>
		public virtual unsafe string GCMToken {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='getGCMToken' and count(parameter)=0]"
			[Register ("getGCMToken", "()Ljava/lang/String;", "GetGetGCMTokenHandler")]
			get {
				if (id_getGCMToken == IntPtr.Zero)
					id_getGCMToken = JNIEnv.GetMethodID (class_ref, "getGCMToken", "()Ljava/lang/String;");
				try {
					// Chooses between a virtual and a non-virtual call by exact type. A subclass's
					// base call must not dispatch back into its own override. The returned local
					// reference is freed by GetString because of TransferLocalRef.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getGCMToken), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGCMToken", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached static method ID for getInstance. It uses GetStaticMethodID because the Java
		/// method is static and no object handle is involved.
		/// </summary>
		static IntPtr id_getInstance;
		/// <summary>
		/// Static, so it has no handler or callback and cannot be overridden. Each read performs
		/// one JNI static call.
		/// </summary>
		public static unsafe global::Com.Selligent.Sdk.SMManager Instance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='getInstance' and count(parameter)=0]"
			[Register ("getInstance", "()Lcom/selligent/sdk/SMManager;", "")]
			get {
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/selligent/sdk/SMManager;");
				try {
					// GetObject returns the managed peer already registered for the returned Java
					// object, or builds one through the protected constructor, so repeated reads
					// of the same Java object give back the same wrapper. TransferLocalRef lets
					// the wrapper own the returned reference. A null Java return gives null.
					return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to a managed override of IsGeolocationEnabled. The "_Z"
		/// marshaller suffix means the callback returns a boolean.
		/// </summary>
		static Delegate cb_isGeolocationEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapped delegate once and returns the cached one afterwards. The runtime
		/// finds this method through the getter's Register attribute.
		/// </summary>
		static Delegate GetIsGeolocationEnabledHandler ()
		{
			if (cb_isGeolocationEnabled == null)
				cb_isGeolocationEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsGeolocationEnabled);
			return cb_isGeolocationEnabled;
		}

		/// <summary>
		/// Called from Java on a managed subclass. It returns the managed property's bool, which
		/// JNI passes back as a boolean.
		/// </summary>
		static bool n_IsGeolocationEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsGeolocationEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for isGeolocationEnabled with signature "()Z": no arguments, boolean result.
		/// </summary>
		static IntPtr id_isGeolocationEnabled;
		/// <summary>
		/// Read-only wrapper over a Java boolean method, with no caching on the managed side. Each
		/// read asks Java again.
		/// </summary>
		public virtual unsafe bool IsGeolocationEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='isGeolocationEnabled' and count(parameter)=0]"
			[Register ("isGeolocationEnabled", "()Z", "GetIsGeolocationEnabledHandler")]
			get {
				if (id_isGeolocationEnabled == IntPtr.Zero)
					id_isGeolocationEnabled = JNIEnv.GetMethodID (class_ref, "isGeolocationEnabled", "()Z");
				try {
					// A primitive result needs no reference handling. The branch on ThresholdType
					// only decides virtual versus non-virtual dispatch, so a subclass's base call
					// reaches the Java code.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isGeolocationEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isGeolocationEnabled", "()Z"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden LastRemotePushNotification getter. The
		/// "_L" marshaller means the callback returns an object reference.
		/// </summary>
		static Delegate cb_getLastRemotePushNotification;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once. The runtime looks it up through the getter's Register
		/// connector.
		/// </summary>
		static Delegate GetGetLastRemotePushNotificationHandler ()
		{
			if (cb_getLastRemotePushNotification == null)
				cb_getLastRemotePushNotification = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLastRemotePushNotification);
			return cb_getLastRemotePushNotification;
		}

		/// <summary>
		/// Takes the managed dictionary from the property, possibly an override, and converts it to
		/// a Java map handle for the Java caller.
		/// </summary>
		static IntPtr n_GetLastRemotePushNotification (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaDictionary.ToLocalJniHandle yields a local reference for any IDictionary,
			// creating a Java map when the value is not already backed by one. A null dictionary
			// gives a zero handle.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.LastRemotePushNotification);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getLastRemotePushNotification. Its return type is java.util.HashMap, not
		/// the Map interface, so the signature must name HashMap.
		/// </summary>
		static IntPtr id_getLastRemotePushNotification;
		/// <summary>
		/// Exposes the Java map as IDictionary&lt;string, string&gt;. The result wraps the Java
		/// HashMap returned by the call rather than holding a managed copy. A null Java return
		/// gives null.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> LastRemotePushNotification {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='getLastRemotePushNotification' and count(parameter)=0]"
			[Register ("getLastRemotePushNotification", "()Ljava/util/HashMap;", "GetGetLastRemotePushNotificationHandler")]
			get {
				if (id_getLastRemotePushNotification == IntPtr.Zero)
					id_getLastRemotePushNotification = JNIEnv.GetMethodID (class_ref, "getLastRemotePushNotification", "()Ljava/util/HashMap;");
				try {
					// FromJniHandle takes over the returned local reference through
					// TransferLocalRef. Entries are read from Java when the dictionary is
					// accessed, so both keys and values are expected to be strings.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getLastRemotePushNotification), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLastRemotePushNotification", "()Ljava/util/HashMap;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to the getter of an overridden NotificationIconColor. The
		/// "_I" suffix means the callback returns a 32-bit int.
		/// </summary>
		static Delegate cb_getNotificationIconColor;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the getter's wrapped delegate. It is paired with a separate handler for
		/// the setter below.
		/// </summary>
		static Delegate GetGetNotificationIconColorHandler ()
		{
			if (cb_getNotificationIconColor == null)
				cb_getNotificationIconColor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetNotificationIconColor);
			return cb_getNotificationIconColor;
		}

		/// <summary>
		/// Returns the managed property value straight to Java. An int needs no conversion or
		/// reference management.
		/// </summary>
		static int n_GetNotificationIconColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NotificationIconColor;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setter side. The property has both a get and a set Java method,
		/// so it needs two connectors, two callbacks and two method IDs.
		/// </summary>
		static Delegate cb_setNotificationIconColor_I;
#pragma warning disable 0169
		/// <summary>
		/// The "_PPI_V" marshaller shape means JNI env, object, one int argument and a void return.
		/// </summary>
		static Delegate GetSetNotificationIconColor_IHandler ()
		{
			if (cb_setNotificationIconColor_I == null)
				cb_setNotificationIconColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetNotificationIconColor_I);
			return cb_setNotificationIconColor_I;
		}

		/// <summary>
		/// Java calling setNotificationIconColor on a managed subclass lands here. The value is
		/// assigned through the managed setter, so an override of the property sees it.
		/// </summary>
		static void n_SetNotificationIconColor_I (IntPtr jnienv, IntPtr native__this, int argb)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.NotificationIconColor = argb;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter and setter are distinct Java methods, so each keeps its own cached ID.
		/// </summary>
		static IntPtr id_getNotificationIconColor;
		/// <summary>
		/// Method ID for setNotificationIconColor with signature "(I)V": one int argument, void
		/// result.
		/// </summary>
		static IntPtr id_setNotificationIconColor_I;
		/// <summary>
		/// Maps a Java getter/setter pair onto one C# property. The value crosses JNI unchanged as
		/// a signed 32-bit int, so an ARGB value written as 0xFFFF0000 arrives as -65536 in C#, and
		/// both sides see the same bits.
		/// </summary>
		public virtual unsafe int NotificationIconColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='getNotificationIconColor' and count(parameter)=0]"
			[Register ("getNotificationIconColor", "()I", "GetGetNotificationIconColorHandler")]
			get {
				if (id_getNotificationIconColor == IntPtr.Zero)
					id_getNotificationIconColor = JNIEnv.GetMethodID (class_ref, "getNotificationIconColor", "()I");
				try {
					// Virtual call for an exact SMManager, non-virtual call for a managed
					// subclass's base access. This keeps an override from calling itself through
					// Java.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getNotificationIconColor);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNotificationIconColor", "()I"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='setNotificationIconColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setNotificationIconColor", "(I)V", "GetSetNotificationIconColor_IHandler")]
			set {
				// The setter resolves its own ID. The getter's cached ID does not help here
				// because the method name and signature differ.
				if (id_setNotificationIconColor_I == IntPtr.Zero)
					id_setNotificationIconColor_I = JNIEnv.GetMethodID (class_ref, "setNotificationIconColor", "(I)V");
				try {
					// stackalloc puts the argument array on the current stack frame, so it is
					// freed when the setter returns and never needs cleanup. One slot is enough
					// for the single int argument.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setNotificationIconColor_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNotificationIconColor", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden NotificationLargeIcon getter, which
		/// returns an object reference.
		/// </summary>
		static Delegate cb_getNotificationLargeIcon;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapped delegate once and reuses it for every later registration lookup.
		/// </summary>
		static Delegate GetGetNotificationLargeIconHandler ()
		{
			if (cb_getNotificationLargeIcon == null)
				cb_getNotificationLargeIcon = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNotificationLargeIcon);
			return cb_getNotificationLargeIcon;
		}

		/// <summary>
		/// Returns the managed Bitmap to Java. ToLocalJniHandle creates a new local reference for
		/// the JNI return value, or zero for null.
		/// </summary>
		static IntPtr n_GetNotificationLargeIcon (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.NotificationLargeIcon);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getNotificationLargeIcon, which returns android.graphics.Bitmap.
		/// </summary>
		static IntPtr id_getNotificationLargeIcon;
		/// <summary>
		/// Read-only here. The matching setter is the separate SetNotificationLargeIcon(int), which
		/// takes a resource number rather than a Bitmap, so the value set and the value read have
		/// different types.
		/// </summary>
		public virtual unsafe global::Android.Graphics.Bitmap NotificationLargeIcon {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='getNotificationLargeIcon' and count(parameter)=0]"
			[Register ("getNotificationLargeIcon", "()Landroid/graphics/Bitmap;", "GetGetNotificationLargeIconHandler")]
			get {
				if (id_getNotificationLargeIcon == IntPtr.Zero)
					id_getNotificationLargeIcon = JNIEnv.GetMethodID (class_ref, "getNotificationLargeIcon", "()Landroid/graphics/Bitmap;");
				try {
					// GetObject reuses an existing Bitmap peer or creates one that owns the
					// returned reference. A null Java result gives null.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallObjectMethod  (Handle, id_getNotificationLargeIcon), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNotificationLargeIcon", "()Landroid/graphics/Bitmap;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to the getter of an overridden NotificationSmallIcon.
		/// </summary>
		static Delegate cb_getNotificationSmallIcon;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the int-returning getter callback. The Register attribute on the getter
		/// names it.
		/// </summary>
		static Delegate GetGetNotificationSmallIconHandler ()
		{
			if (cb_getNotificationSmallIcon == null)
				cb_getNotificationSmallIcon = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetNotificationSmallIcon);
			return cb_getNotificationSmallIcon;
		}

		/// <summary>
		/// Returns the managed property value to Java unchanged.
		/// </summary>
		static int n_GetNotificationSmallIcon (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NotificationSmallIcon;
		}
#pragma warning restore 0169

		/// <summary>
		/// Setter-side delegate cache. Like NotificationIconColor, the property pairs two Java
		/// methods and so needs two connectors.
		/// </summary>
		static Delegate cb_setNotificationSmallIcon_I;
#pragma warning disable 0169
		/// <summary>
		/// The delegate shape takes one int argument and returns nothing.
		/// </summary>
		static Delegate GetSetNotificationSmallIcon_IHandler ()
		{
			if (cb_setNotificationSmallIcon_I == null)
				cb_setNotificationSmallIcon_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetNotificationSmallIcon_I);
			return cb_setNotificationSmallIcon_I;
		}

		/// <summary>
		/// Java-to-managed path for the setter. The value is named iconResource on the Java side
		/// and is assigned to the managed property as a plain int.
		/// </summary>
		static void n_SetNotificationSmallIcon_I (IntPtr jnienv, IntPtr native__this, int iconResource)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.NotificationSmallIcon = iconResource;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the int getter.
		/// </summary>
		static IntPtr id_getNotificationSmallIcon;
		/// <summary>
		/// Cached ID for the int setter, signature "(I)V".
		/// </summary>
		static IntPtr id_setNotificationSmallIcon_I;
		/// <summary>
		/// Get and set both cross JNI as 32-bit ints with no translation, so the number written is
		/// the number the Java side stores.
		/// </summary>
		public virtual unsafe int NotificationSmallIcon {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='getNotificationSmallIcon' and count(parameter)=0]"
			[Register ("getNotificationSmallIcon", "()I", "GetGetNotificationSmallIconHandler")]
			get {
				if (id_getNotificationSmallIcon == IntPtr.Zero)
					id_getNotificationSmallIcon = JNIEnv.GetMethodID (class_ref, "getNotificationSmallIcon", "()I");
				try {
					// Exact-type check as elsewhere. A managed subclass's base access is sent to
					// the Java SMManager implementation.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getNotificationSmallIcon);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNotificationSmallIcon", "()I"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='setNotificationSmallIcon' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setNotificationSmallIcon", "(I)V", "GetSetNotificationSmallIcon_IHandler")]
			set {
				// The setter looks up its own ID on first use.
				if (id_setNotificationSmallIcon_I == IntPtr.Zero)
					id_setNotificationSmallIcon_I = JNIEnv.GetMethodID (class_ref, "setNotificationSmallIcon", "(I)V");
				try {
					// Single-slot argument array on the stack for the int value. It needs no
					// release.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setNotificationSmallIcon_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNotificationSmallIcon", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden ObserverManager getter.
		/// </summary>
		static Delegate cb_getObserverManager;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate for the object-returning callback on first request.
		/// </summary>
		static Delegate GetGetObserverManagerHandler ()
		{
			if (cb_getObserverManager == null)
				cb_getObserverManager = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetObserverManager);
			return cb_getObserverManager;
		}

		/// <summary>
		/// Converts the managed SMObserverManager to a local JNI reference for the Java caller.
		/// </summary>
		static IntPtr n_GetObserverManager (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ObserverManager);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getObserverManager. The return signature names the Java class
		/// com/selligent/sdk/SMObserverManager.
		/// </summary>
		static IntPtr id_getObserverManager;
		/// <summary>
		/// Returns the peer for the Java object the getter hands back. Repeated reads that return
		/// the same Java object map to the same managed wrapper, because GetObject reuses
		/// registered peers.
		/// </summary>
		public virtual unsafe global::Com.Selligent.Sdk.SMObserverManager ObserverManager {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='getObserverManager' and count(parameter)=0]"
			[Register ("getObserverManager", "()Lcom/selligent/sdk/SMObserverManager;", "GetGetObserverManagerHandler")]
			get {
				if (id_getObserverManager == IntPtr.Zero)
					id_getObserverManager = JNIEnv.GetMethodID (class_ref, "getObserverManager", "()Lcom/selligent/sdk/SMObserverManager;");
				try {
					// The returned local reference is owned by the wrapper through
					// TransferLocalRef. A null return gives null.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMObserverManager> (JNIEnv.CallObjectMethod  (Handle, id_getObserverManager), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMObserverManager> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getObserverManager", "()Lcom/selligent/sdk/SMObserverManager;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden RemoteMessagesDisplayType getter.
		/// </summary>
		static Delegate cb_getRemoteMessagesDisplayType;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for the object-returning callback once.
		/// </summary>
		static Delegate GetGetRemoteMessagesDisplayTypeHandler ()
		{
			if (cb_getRemoteMessagesDisplayType == null)
				cb_getRemoteMessagesDisplayType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRemoteMessagesDisplayType);
			return cb_getRemoteMessagesDisplayType;
		}

		/// <summary>
		/// Hands the managed value back to Java as a new local reference, or zero for null.
		/// </summary>
		static IntPtr n_GetRemoteMessagesDisplayType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RemoteMessagesDisplayType);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getRemoteMessagesDisplayType, which returns a Java object of type
		/// SMRemoteMessageDisplayType.
		/// </summary>
		static IntPtr id_getRemoteMessagesDisplayType;
		/// <summary>
		/// The result is a reference-type wrapper around a Java object, not a C# enum. Comparing
		/// two results by reference works only because GetObject reuses peers for the same Java
		/// object.
		/// </summary>
		public virtual unsafe global::Com.Selligent.Sdk.SMRemoteMessageDisplayType RemoteMessagesDisplayType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='getRemoteMessagesDisplayType' and count(parameter)=0]"
			[Register ("getRemoteMessagesDisplayType", "()Lcom/selligent/sdk/SMRemoteMessageDisplayType;", "GetGetRemoteMessagesDisplayTypeHandler")]
			get {
				if (id_getRemoteMessagesDisplayType == IntPtr.Zero)
					id_getRemoteMessagesDisplayType = JNIEnv.GetMethodID (class_ref, "getRemoteMessagesDisplayType", "()Lcom/selligent/sdk/SMRemoteMessageDisplayType;");
				try {
					// The exact-type check and ownership transfer are the same as for the other
					// object getters.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMRemoteMessageDisplayType> (JNIEnv.CallObjectMethod  (Handle, id_getRemoteMessagesDisplayType), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMRemoteMessageDisplayType> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRemoteMessagesDisplayType", "()Lcom/selligent/sdk/SMRemoteMessageDisplayType;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden AreInAppMessagesEnabled method. It
		/// returns a boolean.
		/// </summary>
		static Delegate cb_areInAppMessagesEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the method's Register attribute. It is only consulted when a managed
		/// subclass is registered with Java.
		/// </summary>
		static Delegate GetAreInAppMessagesEnabledHandler ()
		{
			if (cb_areInAppMessagesEnabled == null)
				cb_areInAppMessagesEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_AreInAppMessagesEnabled);
			return cb_areInAppMessagesEnabled;
		}

		/// <summary>
		/// Calls the managed method, possibly an override, and returns its bool to Java.
		/// </summary>
		static bool n_AreInAppMessagesEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AreInAppMessagesEnabled ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for areInAppMessagesEnabled, signature "()Z".
		/// </summary>
		static IntPtr id_areInAppMessagesEnabled;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='areInAppMessagesEnabled' and count(parameter)=0]"
		[Register ("areInAppMessagesEnabled", "()Z", "GetAreInAppMessagesEnabledHandler")]
		public virtual unsafe bool AreInAppMessagesEnabled ()
		{
			if (id_areInAppMessagesEnabled == IntPtr.Zero)
				id_areInAppMessagesEnabled = JNIEnv.GetMethodID (class_ref, "areInAppMessagesEnabled", "()Z");
			try {
				// No arguments are passed, so the plain CallBooleanMethod overload without a
				// JValue array is used. Subclass base calls still go non-virtual to avoid
				// recursing through the override.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_areInAppMessagesEnabled);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "areInAppMessagesEnabled", "()Z"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden AreNotificationEnabled method.
		/// </summary>
		static Delegate cb_areNotificationEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the wrapped delegate for the boolean callback.
		/// </summary>
		static Delegate GetAreNotificationEnabledHandler ()
		{
			if (cb_areNotificationEnabled == null)
				cb_areNotificationEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_AreNotificationEnabled);
			return cb_areNotificationEnabled;
		}

		/// <summary>
		/// Runs the managed implementation for a Java caller and returns its result.
		/// </summary>
		static bool n_AreNotificationEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AreNotificationEnabled ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for areNotificationEnabled, signature "()Z".
		/// </summary>
		static IntPtr id_areNotificationEnabled;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='areNotificationEnabled' and count(parameter)=0]"
		[Register ("areNotificationEnabled", "()Z", "GetAreNotificationEnabledHandler")]
		public virtual unsafe bool AreNotificationEnabled ()
		{
			if (id_areNotificationEnabled == IntPtr.Zero)
				id_areNotificationEnabled = JNIEnv.GetMethodID (class_ref, "areNotificationEnabled", "()Z");
			try {
				// Same dispatch rule as AreInAppMessagesEnabled. Each call queries Java, with no
				// managed caching.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_areNotificationEnabled);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "areNotificationEnabled", "()Z"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the two-argument CheckAndDisplayMessage. The overload with three
		/// arguments keeps its own cache because each Java overload is a separate native method.
		/// </summary>
		static Delegate cb_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_;
#pragma warning disable 0169
		/// <summary>
		/// The long handler name encodes the parameter types, which keeps it distinct from the
		/// three-argument overload's handler.
		/// </summary>
		static Delegate GetCheckAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_Handler ()
		{
			if (cb_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_ == null)
				cb_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_CheckAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_);
			return cb_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_;
		}

		/// <summary>
		/// Java-to-managed path. The intent and context handles are borrowed from the caller, so
		/// their wrappers are made with DoNotTransfer and must not release them.
		/// </summary>
		static void n_CheckAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_intent, IntPtr native_context)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the borrowed Intent handle. A zero handle becomes a null Intent.
			global::Android.Content.Intent intent = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_intent, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Calls the managed overload, so an override in a subclass runs for Java callers too.
			__this.CheckAndDisplayMessage (intent, context);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the (Intent, Context) overload. The full signature is needed to tell it
		/// apart from the three-parameter checkAndDisplayMessage.
		/// </summary>
		static IntPtr id_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='checkAndDisplayMessage' and count(parameter)=2 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='android.content.Context']]"
		[Register ("checkAndDisplayMessage", "(Landroid/content/Intent;Landroid/content/Context;)V", "GetCheckAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_Handler")]
		public virtual unsafe void CheckAndDisplayMessage (global::Android.Content.Intent intent, global::Android.Content.Context context)
		{
			// The ID lookup uses the two-argument signature. Using the wrong overload's signature
			// would resolve a different Java method or fail.
			if (id_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_ == IntPtr.Zero)
				id_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "checkAndDisplayMessage", "(Landroid/content/Intent;Landroid/content/Context;)V");
			try {
				// Two stack slots hold the arguments in Java parameter order: Intent first, then
				// Context. Swapping them would pass the objects in the wrong positions.
				JValue* __args = stackalloc JValue [2];
				// new JValue(intent) stores the wrapper's existing handle, or zero for null,
				// without creating a new reference. That is why there is nothing to delete
				// afterwards.
				__args [0] = new JValue (intent);
				__args [1] = new JValue (context);
				// Exact SMManager takes the virtual call. A managed subclass calling base reaches
				// the Java implementation through the non-virtual call instead of its own
				// override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkAndDisplayMessage", "(Landroid/content/Intent;Landroid/content/Context;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the three-argument overload, which adds an SMInAppMessageDisplay
		/// object.
		/// </summary>
		static Delegate cb_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_Lcom_selligent_sdk_SMInAppMessageDisplay_;
#pragma warning disable 0169
		/// <summary>
		/// Separate handler for the three-argument overload. Its name encodes all three parameter
		/// types.
		/// </summary>
		static Delegate GetCheckAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_Lcom_selligent_sdk_SMInAppMessageDisplay_Handler ()
		{
			if (cb_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_Lcom_selligent_sdk_SMInAppMessageDisplay_ == null)
				cb_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_Lcom_selligent_sdk_SMInAppMessageDisplay_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_CheckAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_Lcom_selligent_sdk_SMInAppMessageDisplay_);
			return cb_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_Lcom_selligent_sdk_SMInAppMessageDisplay_;
		}

		/// <summary>
		/// Wraps three borrowed handles and calls the managed overload. The third argument is
		/// wrapped as the interface type ISMInAppMessageDisplay.
		/// </summary>
		static void n_CheckAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_Lcom_selligent_sdk_SMInAppMessageDisplay_ (IntPtr jnienv, IntPtr native__this, IntPtr native_intent, IntPtr native_context, IntPtr native_inAppMessageDisplay)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent intent = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_intent, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// GetObject for an interface type returns either the managed implementation already
			// bound to that Java object or a generated invoker wrapper. A zero handle gives null.
			global::Com.Selligent.Sdk.ISMInAppMessageDisplay inAppMessageDisplay = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMInAppMessageDisplay> (native_inAppMessageDisplay, JniHandleOwnership.DoNotTransfer);
			__this.CheckAndDisplayMessage (intent, context, inAppMessageDisplay);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the overload whose third parameter is SMInAppMessageDisplay.
		/// </summary>
		static IntPtr id_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_Lcom_selligent_sdk_SMInAppMessageDisplay_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='checkAndDisplayMessage' and count(parameter)=3 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='com.selligent.sdk.SMInAppMessageDisplay']]"
		[Register ("checkAndDisplayMessage", "(Landroid/content/Intent;Landroid/content/Context;Lcom/selligent/sdk/SMInAppMessageDisplay;)V", "GetCheckAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_Lcom_selligent_sdk_SMInAppMessageDisplay_Handler")]
		public virtual unsafe void CheckAndDisplayMessage (global::Android.Content.Intent intent, global::Android.Content.Context context, global::Com.Selligent.Sdk.ISMInAppMessageDisplay inAppMessageDisplay)
		{
			if (id_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_Lcom_selligent_sdk_SMInAppMessageDisplay_ == IntPtr.Zero)
				id_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_Lcom_selligent_sdk_SMInAppMessageDisplay_ = JNIEnv.GetMethodID (class_ref, "checkAndDisplayMessage", "(Landroid/content/Intent;Landroid/content/Context;Lcom/selligent/sdk/SMInAppMessageDisplay;)V");
			try {
				// Three stack slots, in Java parameter order: Intent, Context, display object.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (intent);
				__args [1] = new JValue (context);
				// A managed implementation of the interface supplies its Java peer handle here, so
				// Java can call back into it.
				__args [2] = new JValue (inAppMessageDisplay);
				// Same exact-type dispatch rule. The ID used in the non-virtual branch is looked
				// up afresh on each call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_checkAndDisplayMessage_Landroid_content_Intent_Landroid_content_Context_Lcom_selligent_sdk_SMInAppMessageDisplay_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkAndDisplayMessage", "(Landroid/content/Intent;Landroid/content/Context;Lcom/selligent/sdk/SMInAppMessageDisplay;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden DeleteInAppMessage(string).
		/// </summary>
		static Delegate cb_deleteInAppMessage_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the one-object-argument, void-returning callback shape.
		/// </summary>
		static Delegate GetDeleteInAppMessage_Ljava_lang_String_Handler ()
		{
			if (cb_deleteInAppMessage_Ljava_lang_String_ == null)
				cb_deleteInAppMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DeleteInAppMessage_Ljava_lang_String_);
			return cb_deleteInAppMessage_Ljava_lang_String_;
		}

		/// <summary>
		/// Java passes a string handle. It is converted without taking ownership, because the Java
		/// caller still owns it.
		/// </summary>
		static void n_DeleteInAppMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageId)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java characters into a managed string. A zero handle gives
			// null.
			string messageId = JNIEnv.GetString (native_messageId, JniHandleOwnership.DoNotTransfer);
			__this.DeleteInAppMessage (messageId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for deleteInAppMessage with one String argument and a void result.
		/// </summary>
		static IntPtr id_deleteInAppMessage_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='deleteInAppMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("deleteInAppMessage", "(Ljava/lang/String;)V", "GetDeleteInAppMessage_Ljava_lang_String_Handler")]
		public virtual unsafe void DeleteInAppMessage (string messageId)
		{
			if (id_deleteInAppMessage_Ljava_lang_String_ == IntPtr.Zero)
				id_deleteInAppMessage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "deleteInAppMessage", "(Ljava/lang/String;)V");
			// The managed string must become a Java string before the call. NewString creates a
			// local reference that this method owns, and a null string gives a zero handle that
			// Java reads as null.
			IntPtr native_messageId = JNIEnv.NewString (messageId);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_messageId);
				// The string handle is in the single argument slot. Dispatch follows the usual
				// exact-type rule.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_deleteInAppMessage_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "deleteInAppMessage", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Frees the Java string local reference after the call, even on an exception, so
				// repeated calls do not use up local-reference slots.
				JNIEnv.DeleteLocalRef (native_messageId);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden DeleteInAppMessages(string[]).
		/// </summary>
		static Delegate cb_deleteInAppMessages_arrayLjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the array-argument callback. Its JNI shape is one object reference and a
		/// void return.
		/// </summary>
		static Delegate GetDeleteInAppMessages_arrayLjava_lang_String_Handler ()
		{
			if (cb_deleteInAppMessages_arrayLjava_lang_String_ == null)
				cb_deleteInAppMessages_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DeleteInAppMessages_arrayLjava_lang_String_);
			return cb_deleteInAppMessages_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java passes a String[] handle. The managed override receives a managed copy, and the
		/// copy is written back afterwards.
		/// </summary>
		static void n_DeleteInAppMessages_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageIds)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray builds a new managed string[] from the Java array, borrowing the handle. A
			// zero handle gives null.
			string[] messageIds = (string[]) JNIEnv.GetArray (native_messageIds, JniHandleOwnership.DoNotTransfer, typeof (string));
			__this.DeleteInAppMessages (messageIds);
			// If the managed override changes elements of its array, this copies them back into
			// the Java array so the Java caller sees the changes. The copy is skipped when the
			// array is null.
			if (messageIds != null)
				JNIEnv.CopyArray (messageIds, native_messageIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for deleteInAppMessages, signature "([Ljava/lang/String;)V": one String array,
		/// void result.
		/// </summary>
		static IntPtr id_deleteInAppMessages_arrayLjava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='deleteInAppMessages' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[Register ("deleteInAppMessages", "([Ljava/lang/String;)V", "GetDeleteInAppMessages_arrayLjava_lang_String_Handler")]
		public virtual unsafe void DeleteInAppMessages (string[] messageIds)
		{
			if (id_deleteInAppMessages_arrayLjava_lang_String_ == IntPtr.Zero)
				id_deleteInAppMessages_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "deleteInAppMessages", "([Ljava/lang/String;)V");
			// NewArray creates a Java String[] holding copies of the managed strings. The
			// resulting local reference is owned here.
			IntPtr native_messageIds = JNIEnv.NewArray (messageIds);
			try {
				JValue* __args = stackalloc JValue [1];
				// The array handle goes in the only argument slot.
				__args [0] = new JValue (native_messageIds);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_deleteInAppMessages_arrayLjava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "deleteInAppMessages", "([Ljava/lang/String;)V"), __args);
			} finally {
				// The null check matters because a null managed array has no Java array to copy
				// from or release.
				if (messageIds != null) {
					// Copies the Java array back into the managed one, so if Java replaced
					// elements the caller's string[] now holds the new values. For example, an
					// element set to null on the Java side becomes null in messageIds.
					JNIEnv.CopyArray (native_messageIds, messageIds);
					// Releases the Java array local reference after the copy-back. This runs even
					// if the JNI call threw, because it sits in finally.
					JNIEnv.DeleteLocalRef (native_messageIds);
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden DisableGeolocation.
		/// </summary>
		static Delegate cb_disableGeolocation;
#pragma warning disable 0169
		/// <summary>
		/// Handler for a callback with no arguments and no return value.
		/// </summary>
		static Delegate GetDisableGeolocationHandler ()
		{
			if (cb_disableGeolocation == null)
				cb_disableGeolocation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DisableGeolocation);
			return cb_disableGeolocation;
		}

		/// <summary>
		/// Java-to-managed entry that just calls the managed method on the wrapped peer.
		/// </summary>
		static void n_DisableGeolocation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableGeolocation ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for disableGeolocation, signature "()V".
		/// </summary>
		static IntPtr id_disableGeolocation;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='disableGeolocation' and count(parameter)=0]"
		[Register ("disableGeolocation", "()V", "GetDisableGeolocationHandler")]
		public virtual unsafe void DisableGeolocation ()
		{
			if (id_disableGeolocation == IntPtr.Zero)
				id_disableGeolocation = JNIEnv.GetMethodID (class_ref, "disableGeolocation", "()V");
			try {
				// No arguments are passed, so the plain CallVoidMethod overload is used. A
				// subclass's base call still goes non-virtual.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_disableGeolocation);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disableGeolocation", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden DisableInAppMessages.
		/// </summary>
		static Delegate cb_disableInAppMessages;
#pragma warning disable 0169
		/// <summary>
		/// Builds the no-argument, void delegate once.
		/// </summary>
		static Delegate GetDisableInAppMessagesHandler ()
		{
			if (cb_disableInAppMessages == null)
				cb_disableInAppMessages = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DisableInAppMessages);
			return cb_disableInAppMessages;
		}

		/// <summary>
		/// Runs the managed method, or its override, for a Java caller.
		/// </summary>
		static void n_DisableInAppMessages (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableInAppMessages ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for disableInAppMessages, signature "()V".
		/// </summary>
		static IntPtr id_disableInAppMessages;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='disableInAppMessages' and count(parameter)=0]"
		[Register ("disableInAppMessages", "()V", "GetDisableInAppMessagesHandler")]
		public virtual unsafe void DisableInAppMessages ()
		{
			if (id_disableInAppMessages == IntPtr.Zero)
				id_disableInAppMessages = JNIEnv.GetMethodID (class_ref, "disableInAppMessages", "()V");
			try {
				// Exact-type dispatch with no arguments. Nothing is allocated or released.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_disableInAppMessages);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disableInAppMessages", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden DisableNotifications.
		/// </summary>
		static Delegate cb_disableNotifications;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the no-argument callback. Its name matches the connector in the Register
		/// attribute below.
		/// </summary>
		static Delegate GetDisableNotificationsHandler ()
		{
			if (cb_disableNotifications == null)
				cb_disableNotifications = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DisableNotifications);
			return cb_disableNotifications;
		}

		/// <summary>
		/// Forwards the Java call to the managed method.
		/// </summary>
		static void n_DisableNotifications (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableNotifications ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for disableNotifications, signature "()V".
		/// </summary>
		static IntPtr id_disableNotifications;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='disableNotifications' and count(parameter)=0]"
		[Register ("disableNotifications", "()V", "GetDisableNotificationsHandler")]
		public virtual unsafe void DisableNotifications ()
		{
			if (id_disableNotifications == IntPtr.Zero)
				id_disableNotifications = JNIEnv.GetMethodID (class_ref, "disableNotifications", "()V");
			try {
				// Virtual call for an exact SMManager, non-virtual call for a subclass's base
				// call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_disableNotifications);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disableNotifications", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden
		/// DisplayLastReceivedRemotePushNotification.
		/// </summary>
		static Delegate cb_displayLastReceivedRemotePushNotification_Landroid_app_Activity_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the callback that takes one Activity argument.
		/// </summary>
		static Delegate GetDisplayLastReceivedRemotePushNotification_Landroid_app_Activity_Handler ()
		{
			if (cb_displayLastReceivedRemotePushNotification_Landroid_app_Activity_ == null)
				cb_displayLastReceivedRemotePushNotification_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DisplayLastReceivedRemotePushNotification_Landroid_app_Activity_);
			return cb_displayLastReceivedRemotePushNotification_Landroid_app_Activity_;
		}

		/// <summary>
		/// Wraps the borrowed Activity handle and calls the managed method.
		/// </summary>
		static void n_DisplayLastReceivedRemotePushNotification_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activity)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer because the Activity reference belongs to the Java caller. A zero
			// handle gives null.
			global::Android.App.Activity activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			__this.DisplayLastReceivedRemotePushNotification (activity);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for displayLastReceivedRemotePushNotification(Activity).
		/// </summary>
		static IntPtr id_displayLastReceivedRemotePushNotification_Landroid_app_Activity_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='displayLastReceivedRemotePushNotification' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[Register ("displayLastReceivedRemotePushNotification", "(Landroid/app/Activity;)V", "GetDisplayLastReceivedRemotePushNotification_Landroid_app_Activity_Handler")]
		public virtual unsafe void DisplayLastReceivedRemotePushNotification (global::Android.App.Activity activity)
		{
			if (id_displayLastReceivedRemotePushNotification_Landroid_app_Activity_ == IntPtr.Zero)
				id_displayLastReceivedRemotePushNotification_Landroid_app_Activity_ = JNIEnv.GetMethodID (class_ref, "displayLastReceivedRemotePushNotification", "(Landroid/app/Activity;)V");
			try {
				// One slot holds the Activity's existing handle. No new reference is made, so none
				// is released.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (activity);
				// Dispatch follows the same exact-type rule as the rest of the class.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_displayLastReceivedRemotePushNotification_Landroid_app_Activity_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "displayLastReceivedRemotePushNotification", "(Landroid/app/Activity;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden DisplayMessage(string, Activity).
		/// </summary>
		static Delegate cb_displayMessage_Ljava_lang_String_Landroid_app_Activity_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the two-reference, void callback shape.
		/// </summary>
		static Delegate GetDisplayMessage_Ljava_lang_String_Landroid_app_Activity_Handler ()
		{
			if (cb_displayMessage_Ljava_lang_String_Landroid_app_Activity_ == null)
				cb_displayMessage_Ljava_lang_String_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_DisplayMessage_Ljava_lang_String_Landroid_app_Activity_);
			return cb_displayMessage_Ljava_lang_String_Landroid_app_Activity_;
		}

		/// <summary>
		/// Converts the borrowed Java string to a managed string and wraps the borrowed Activity,
		/// then calls the managed method.
		/// </summary>
		static void n_DisplayMessage_Ljava_lang_String_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageId, IntPtr native_activity)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string messageId = JNIEnv.GetString (native_messageId, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			__this.DisplayMessage (messageId, activity);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for displayMessage, signature "(Ljava/lang/String;Landroid/app/Activity;)V".
		/// </summary>
		static IntPtr id_displayMessage_Ljava_lang_String_Landroid_app_Activity_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='displayMessage' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.app.Activity']]"
		[Register ("displayMessage", "(Ljava/lang/String;Landroid/app/Activity;)V", "GetDisplayMessage_Ljava_lang_String_Landroid_app_Activity_Handler")]
		public virtual unsafe void DisplayMessage (string messageId, global::Android.App.Activity activity)
		{
			if (id_displayMessage_Ljava_lang_String_Landroid_app_Activity_ == IntPtr.Zero)
				id_displayMessage_Ljava_lang_String_Landroid_app_Activity_ = JNIEnv.GetMethodID (class_ref, "displayMessage", "(Ljava/lang/String;Landroid/app/Activity;)V");
			// Creates the Java string argument first, as a local reference owned by this method.
			// Wrapper objects such as the Activity need no such step.
			IntPtr native_messageId = JNIEnv.NewString (messageId);
			try {
				// Two slots in Java order: the message ID string, then the Activity.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_messageId);
				__args [1] = new JValue (activity);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_displayMessage_Ljava_lang_String_Landroid_app_Activity_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "displayMessage", "(Ljava/lang/String;Landroid/app/Activity;)V"), __args);
			} finally {
				// Releases only the string reference created above. The Activity handle belongs to
				// its wrapper.
				JNIEnv.DeleteLocalRef (native_messageId);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden DisplayNotification(Context, Intent).
		/// </summary>
		static Delegate cb_displayNotification_Landroid_content_Context_Landroid_content_Intent_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the two-argument callback. Unlike CheckAndDisplayMessage, the Context comes
		/// first here.
		/// </summary>
		static Delegate GetDisplayNotification_Landroid_content_Context_Landroid_content_Intent_Handler ()
		{
			if (cb_displayNotification_Landroid_content_Context_Landroid_content_Intent_ == null)
				cb_displayNotification_Landroid_content_Context_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_DisplayNotification_Landroid_content_Context_Landroid_content_Intent_);
			return cb_displayNotification_Landroid_content_Context_Landroid_content_Intent_;
		}

		/// <summary>
		/// Wraps the borrowed Context and Intent handles in that order and calls the managed
		/// method.
		/// </summary>
		static void n_DisplayNotification_Landroid_content_Context_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_intent)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent intent = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_intent, JniHandleOwnership.DoNotTransfer);
			__this.DisplayNotification (context, intent);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for displayNotification with Context first and Intent second. The order is
		/// part of the signature.
		/// </summary>
		static IntPtr id_displayNotification_Landroid_content_Context_Landroid_content_Intent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='displayNotification' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.Intent']]"
		[Register ("displayNotification", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetDisplayNotification_Landroid_content_Context_Landroid_content_Intent_Handler")]
		public virtual unsafe void DisplayNotification (global::Android.Content.Context context, global::Android.Content.Intent intent)
		{
			if (id_displayNotification_Landroid_content_Context_Landroid_content_Intent_ == IntPtr.Zero)
				id_displayNotification_Landroid_content_Context_Landroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "displayNotification", "(Landroid/content/Context;Landroid/content/Intent;)V");
			try {
				// Two stack slots: Context in slot 0 and Intent in slot 1, matching the Java
				// declaration.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (context);
				__args [1] = new JValue (intent);
				// Exact-type dispatch. Both handles are borrowed from their wrappers, so the
				// finally block has nothing to free.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_displayNotification_Landroid_content_Context_Landroid_content_Intent_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "displayNotification", "(Landroid/content/Context;Landroid/content/Intent;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden EnableGeolocation.
		/// </summary>
		static Delegate cb_enableGeolocation;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for the no-argument callback.
		/// </summary>
		static Delegate GetEnableGeolocationHandler ()
		{
			if (cb_enableGeolocation == null)
				cb_enableGeolocation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EnableGeolocation);
			return cb_enableGeolocation;
		}

		/// <summary>
		/// Forwards a Java call to the managed method, or its override.
		/// </summary>
		static void n_EnableGeolocation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnableGeolocation ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for enableGeolocation, signature "()V".
		/// </summary>
		static IntPtr id_enableGeolocation;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='enableGeolocation' and count(parameter)=0]"
		[Register ("enableGeolocation", "()V", "GetEnableGeolocationHandler")]
		public virtual unsafe void EnableGeolocation ()
		{
			if (id_enableGeolocation == IntPtr.Zero)
				id_enableGeolocation = JNIEnv.GetMethodID (class_ref, "enableGeolocation", "()V");
			try {
				// No-argument virtual or non-virtual call, chosen by the exact runtime type.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_enableGeolocation);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableGeolocation", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden EnableInAppMessages(SMInAppRefreshType).
		/// </summary>
		static Delegate cb_enableInAppMessages_Lcom_selligent_sdk_SMInAppRefreshType_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the callback with one object argument.
		/// </summary>
		static Delegate GetEnableInAppMessages_Lcom_selligent_sdk_SMInAppRefreshType_Handler ()
		{
			if (cb_enableInAppMessages_Lcom_selligent_sdk_SMInAppRefreshType_ == null)
				cb_enableInAppMessages_Lcom_selligent_sdk_SMInAppRefreshType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_EnableInAppMessages_Lcom_selligent_sdk_SMInAppRefreshType_);
			return cb_enableInAppMessages_Lcom_selligent_sdk_SMInAppRefreshType_;
		}

		/// <summary>
		/// Wraps the borrowed refresh-type handle as a managed peer and calls the managed method.
		/// </summary>
		static void n_EnableInAppMessages_Lcom_selligent_sdk_SMInAppRefreshType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_refreshType)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The refresh type is a Java object, not a C# enum. GetObject reuses an existing peer
			// for it when one is registered.
			global::Com.Selligent.Sdk.SMInAppRefreshType refreshType = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMInAppRefreshType> (native_refreshType, JniHandleOwnership.DoNotTransfer);
			__this.EnableInAppMessages (refreshType);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for enableInAppMessages, whose one parameter is a
		/// com/selligent/sdk/SMInAppRefreshType object.
		/// </summary>
		static IntPtr id_enableInAppMessages_Lcom_selligent_sdk_SMInAppRefreshType_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='enableInAppMessages' and count(parameter)=1 and parameter[1][@type='com.selligent.sdk.SMInAppRefreshType']]"
		[Register ("enableInAppMessages", "(Lcom/selligent/sdk/SMInAppRefreshType;)V", "GetEnableInAppMessages_Lcom_selligent_sdk_SMInAppRefreshType_Handler")]
		public virtual unsafe void EnableInAppMessages (global::Com.Selligent.Sdk.SMInAppRefreshType refreshType)
		{
			if (id_enableInAppMessages_Lcom_selligent_sdk_SMInAppRefreshType_ == IntPtr.Zero)
				id_enableInAppMessages_Lcom_selligent_sdk_SMInAppRefreshType_ = JNIEnv.GetMethodID (class_ref, "enableInAppMessages", "(Lcom/selligent/sdk/SMInAppRefreshType;)V");
			try {
				// One slot carries the refresh-type object's handle. A null argument passes Java
				// null.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (refreshType);
				// Same dispatch rule. The non-virtual branch looks up the method against
				// ThresholdClass on each call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_enableInAppMessages_Lcom_selligent_sdk_SMInAppRefreshType_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableInAppMessages", "(Lcom/selligent/sdk/SMInAppRefreshType;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden EnableNotifications.
		/// </summary>
		static Delegate cb_enableNotifications;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the no-argument, void callback.
		/// </summary>
		static Delegate GetEnableNotificationsHandler ()
		{
			if (cb_enableNotifications == null)
				cb_enableNotifications = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EnableNotifications);
			return cb_enableNotifications;
		}

		/// <summary>
		/// Runs the managed method for a Java caller.
		/// </summary>
		static void n_EnableNotifications (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnableNotifications ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for enableNotifications, signature "()V".
		/// </summary>
		static IntPtr id_enableNotifications;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='enableNotifications' and count(parameter)=0]"
		[Register ("enableNotifications", "()V", "GetEnableNotificationsHandler")]
		public virtual unsafe void EnableNotifications ()
		{
			if (id_enableNotifications == IntPtr.Zero)
				id_enableNotifications = JNIEnv.GetMethodID (class_ref, "enableNotifications", "()V");
			try {
				// Exact-type dispatch with no arguments to pass or release.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_enableNotifications);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableNotifications", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden ExecuteButtonAction with Context,
		/// SMNotificationButton and SMInAppMessage arguments.
		/// </summary>
		static Delegate cb_executeButtonAction_Landroid_content_Context_Lcom_selligent_sdk_SMNotificationButton_Lcom_selligent_sdk_SMInAppMessage_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the three-reference, void callback shape.
		/// </summary>
		static Delegate GetExecuteButtonAction_Landroid_content_Context_Lcom_selligent_sdk_SMNotificationButton_Lcom_selligent_sdk_SMInAppMessage_Handler ()
		{
			if (cb_executeButtonAction_Landroid_content_Context_Lcom_selligent_sdk_SMNotificationButton_Lcom_selligent_sdk_SMInAppMessage_ == null)
				cb_executeButtonAction_Landroid_content_Context_Lcom_selligent_sdk_SMNotificationButton_Lcom_selligent_sdk_SMInAppMessage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_ExecuteButtonAction_Landroid_content_Context_Lcom_selligent_sdk_SMNotificationButton_Lcom_selligent_sdk_SMInAppMessage_);
			return cb_executeButtonAction_Landroid_content_Context_Lcom_selligent_sdk_SMNotificationButton_Lcom_selligent_sdk_SMInAppMessage_;
		}

		/// <summary>
		/// Wraps three borrowed handles, in Java parameter order, and calls the managed method.
		/// </summary>
		static void n_ExecuteButtonAction_Landroid_content_Context_Lcom_selligent_sdk_SMNotificationButton_Lcom_selligent_sdk_SMInAppMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_button, IntPtr native_message)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.SMNotificationButton button = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMNotificationButton> (native_button, JniHandleOwnership.DoNotTransfer);
			// Each wrapper is built with DoNotTransfer because the Java caller keeps ownership of
			// all three references.
			global::Com.Selligent.Sdk.SMInAppMessage message = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMInAppMessage> (native_message, JniHandleOwnership.DoNotTransfer);
			__this.ExecuteButtonAction (context, button, message);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for executeButtonAction. Its signature lists the three parameter classes in
		/// order.
		/// </summary>
		static IntPtr id_executeButtonAction_Landroid_content_Context_Lcom_selligent_sdk_SMNotificationButton_Lcom_selligent_sdk_SMInAppMessage_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='executeButtonAction' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.selligent.sdk.SMNotificationButton'] and parameter[3][@type='com.selligent.sdk.SMInAppMessage']]"
		[Register ("executeButtonAction", "(Landroid/content/Context;Lcom/selligent/sdk/SMNotificationButton;Lcom/selligent/sdk/SMInAppMessage;)V", "GetExecuteButtonAction_Landroid_content_Context_Lcom_selligent_sdk_SMNotificationButton_Lcom_selligent_sdk_SMInAppMessage_Handler")]
		public virtual unsafe void ExecuteButtonAction (global::Android.Content.Context context, global::Com.Selligent.Sdk.SMNotificationButton button, global::Com.Selligent.Sdk.SMInAppMessage message)
		{
			if (id_executeButtonAction_Landroid_content_Context_Lcom_selligent_sdk_SMNotificationButton_Lcom_selligent_sdk_SMInAppMessage_ == IntPtr.Zero)
				id_executeButtonAction_Landroid_content_Context_Lcom_selligent_sdk_SMNotificationButton_Lcom_selligent_sdk_SMInAppMessage_ = JNIEnv.GetMethodID (class_ref, "executeButtonAction", "(Landroid/content/Context;Lcom/selligent/sdk/SMNotificationButton;Lcom/selligent/sdk/SMInAppMessage;)V");
			try {
				// Three stack slots for Context, button and message, in that order.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (context);
				__args [1] = new JValue (button);
				__args [2] = new JValue (message);
				// Exact-type dispatch. All three handles come from existing wrappers, so none is
				// released here.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_executeButtonAction_Landroid_content_Context_Lcom_selligent_sdk_SMNotificationButton_Lcom_selligent_sdk_SMInAppMessage_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "executeButtonAction", "(Landroid/content/Context;Lcom/selligent/sdk/SMNotificationButton;Lcom/selligent/sdk/SMInAppMessage;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden ExecuteLinkAction(Context, SMLink,
		/// SMInAppContent).
		/// </summary>
		static Delegate cb_executeLinkAction_Landroid_content_Context_Lcom_selligent_sdk_SMLink_Lcom_selligent_sdk_SMInAppContent_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for this three-argument callback. Its shape matches ExecuteButtonAction's, but
		/// the types differ.
		/// </summary>
		static Delegate GetExecuteLinkAction_Landroid_content_Context_Lcom_selligent_sdk_SMLink_Lcom_selligent_sdk_SMInAppContent_Handler ()
		{
			if (cb_executeLinkAction_Landroid_content_Context_Lcom_selligent_sdk_SMLink_Lcom_selligent_sdk_SMInAppContent_ == null)
				cb_executeLinkAction_Landroid_content_Context_Lcom_selligent_sdk_SMLink_Lcom_selligent_sdk_SMInAppContent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_ExecuteLinkAction_Landroid_content_Context_Lcom_selligent_sdk_SMLink_Lcom_selligent_sdk_SMInAppContent_);
			return cb_executeLinkAction_Landroid_content_Context_Lcom_selligent_sdk_SMLink_Lcom_selligent_sdk_SMInAppContent_;
		}

		/// <summary>
		/// Wraps the borrowed Context, link and content handles and calls the managed method.
		/// </summary>
		static void n_ExecuteLinkAction_Landroid_content_Context_Lcom_selligent_sdk_SMLink_Lcom_selligent_sdk_SMInAppContent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_link, IntPtr native_content)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.SMLink link = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMLink> (native_link, JniHandleOwnership.DoNotTransfer);
			// The content parameter is SMInAppContent here, whereas ExecuteButtonAction takes an
			// SMInAppMessage in this position.
			global::Com.Selligent.Sdk.SMInAppContent content = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMInAppContent> (native_content, JniHandleOwnership.DoNotTransfer);
			__this.ExecuteLinkAction (context, link, content);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for executeLinkAction, which takes Context, SMLink and SMInAppContent in that
		/// order.
		/// </summary>
		static IntPtr id_executeLinkAction_Landroid_content_Context_Lcom_selligent_sdk_SMLink_Lcom_selligent_sdk_SMInAppContent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='executeLinkAction' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.selligent.sdk.SMLink'] and parameter[3][@type='com.selligent.sdk.SMInAppContent']]"
		[Register ("executeLinkAction", "(Landroid/content/Context;Lcom/selligent/sdk/SMLink;Lcom/selligent/sdk/SMInAppContent;)V", "GetExecuteLinkAction_Landroid_content_Context_Lcom_selligent_sdk_SMLink_Lcom_selligent_sdk_SMInAppContent_Handler")]
		public virtual unsafe void ExecuteLinkAction (global::Android.Content.Context context, global::Com.Selligent.Sdk.SMLink link, global::Com.Selligent.Sdk.SMInAppContent content)
		{
			if (id_executeLinkAction_Landroid_content_Context_Lcom_selligent_sdk_SMLink_Lcom_selligent_sdk_SMInAppContent_ == IntPtr.Zero)
				id_executeLinkAction_Landroid_content_Context_Lcom_selligent_sdk_SMLink_Lcom_selligent_sdk_SMInAppContent_ = JNIEnv.GetMethodID (class_ref, "executeLinkAction", "(Landroid/content/Context;Lcom/selligent/sdk/SMLink;Lcom/selligent/sdk/SMInAppContent;)V");
			try {
				// Three stack slots filled in Java order with the wrappers' existing handles.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (context);
				__args [1] = new JValue (link);
				__args [2] = new JValue (content);
				// Virtual call for an exact SMManager, non-virtual call for a subclass's base
				// call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_executeLinkAction_Landroid_content_Context_Lcom_selligent_sdk_SMLink_Lcom_selligent_sdk_SMInAppContent_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "executeLinkAction", "(Landroid/content/Context;Lcom/selligent/sdk/SMLink;Lcom/selligent/sdk/SMInAppContent;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden three-argument GetInAppContents that
		/// returns a list. The asynchronous four-argument overload has its own cache.
		/// </summary>
		static Delegate cb_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_I;
#pragma warning disable 0169
		/// <summary>
		/// The "_PPLLI_L" shape means a string reference, a type reference and an int in, and an
		/// object reference out.
		/// </summary>
		static Delegate GetGetInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_IHandler ()
		{
			if (cb_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_I == null)
				cb_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_GetInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_I);
			return cb_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_I;
		}

		/// <summary>
		/// Converts the borrowed arguments, calls the managed overload, and returns its list to
		/// Java as a local reference.
		/// </summary>
		static IntPtr n_GetInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_I (IntPtr jnienv, IntPtr native__this, IntPtr native_category, IntPtr native_type, int max)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string category = JNIEnv.GetString (native_category, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.SMContentType type = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMContentType> (native_type, JniHandleOwnership.DoNotTransfer);
			// JavaList.ToLocalJniHandle turns the managed IList into a Java list handle, creating
			// a Java list when the value isn't already Java-backed. A null list gives zero.
			var __ret = global::Android.Runtime.JavaList<global::Com.Selligent.Sdk.SMInAppContent>.ToLocalJniHandle (__this.GetInAppContents (category, type, max));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getInAppContents returning java.util.ArrayList. The signature differs from
		/// the four-argument overload, which returns void.
		/// </summary>
		static IntPtr id_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='getInAppContents' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.selligent.sdk.SMContentType'] and parameter[3][@type='int']]"
		[Register ("getInAppContents", "(Ljava/lang/String;Lcom/selligent/sdk/SMContentType;I)Ljava/util/ArrayList;", "GetGetInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_IHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Selligent.Sdk.SMInAppContent> GetInAppContents (string category, global::Com.Selligent.Sdk.SMContentType type, int max)
		{
			if (id_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_I == IntPtr.Zero)
				id_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_I = JNIEnv.GetMethodID (class_ref, "getInAppContents", "(Ljava/lang/String;Lcom/selligent/sdk/SMContentType;I)Ljava/util/ArrayList;");
			// Creates the Java string for category, which this method must release. A null
			// category gives a zero handle.
			IntPtr native_category = JNIEnv.NewString (category);
			try {
				// Three slots: category string, content-type object, then the int max. The int is
				// passed by value and needs no cleanup.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_category);
				__args [1] = new JValue (type);
				// max crosses JNI as a signed 32-bit int with no range check here. A value such as
				// 5 or 0 is passed through as-is.
				__args [2] = new JValue (max);
				// The result is kept in a local variable rather than returned directly from each
				// branch, because the category reference must stay valid until the Java call
				// completes.
				global::System.Collections.Generic.IList<global::Com.Selligent.Sdk.SMInAppContent> __ret;
				// Exact-type dispatch. In either branch, FromJniHandle wraps the returned
				// ArrayList and takes its local reference through TransferLocalRef. A null Java
				// list gives null.
				if (GetType () == ThresholdType)
					__ret = global::Android.Runtime.JavaList<global::Com.Selligent.Sdk.SMInAppContent>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Android.Runtime.JavaList<global::Com.Selligent.Sdk.SMInAppContent>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInAppContents", "(Ljava/lang/String;Lcom/selligent/sdk/SMContentType;I)Ljava/util/ArrayList;"), __args), JniHandleOwnership.TransferLocalRef);
				// The result is returned from inside the try. The finally block below still runs
				// before control leaves the method, releasing the category string after the list
				// has been obtained.
				return __ret;
			} finally {
				// Frees only the category string. The returned list's reference belongs to the
				// JavaList wrapper.
				JNIEnv.DeleteLocalRef (native_category);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden GetInAppContents that reports results
		/// through a callback object instead of returning them.
		/// </summary>
		static Delegate cb_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_ILcom_selligent_sdk_SMInAppContentReturn_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the four-argument shape: string, type, int and callback in, void out.
		/// </summary>
		static Delegate GetGetInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_ILcom_selligent_sdk_SMInAppContentReturn_Handler ()
		{
			if (cb_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_ILcom_selligent_sdk_SMInAppContentReturn_ == null)
				cb_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_ILcom_selligent_sdk_SMInAppContentReturn_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLIL_V) n_GetInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_ILcom_selligent_sdk_SMInAppContentReturn_);
			return cb_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_ILcom_selligent_sdk_SMInAppContentReturn_;
		}

		/// <summary>
		/// Wraps four Java arguments and calls the managed asynchronous overload. The callback
		/// handle is wrapped as the interface ISMInAppContentReturn.
		/// </summary>
		static void n_GetInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_ILcom_selligent_sdk_SMInAppContentReturn_ (IntPtr jnienv, IntPtr native__this, IntPtr native_category, IntPtr native_type, int max, IntPtr native_callbackEvent)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string category = JNIEnv.GetString (native_category, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.SMContentType type = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMContentType> (native_type, JniHandleOwnership.DoNotTransfer);
			// GetObject returns the managed implementation already bound to that Java object, or
			// an invoker that forwards calls to Java. A zero handle gives null.
			global::Com.Selligent.Sdk.ISMInAppContentReturn callbackEvent = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMInAppContentReturn> (native_callbackEvent, JniHandleOwnership.DoNotTransfer);
			__this.GetInAppContents (category, type, max, callbackEvent);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the four-parameter getInAppContents, which returns void.
		/// </summary>
		static IntPtr id_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_ILcom_selligent_sdk_SMInAppContentReturn_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='getInAppContents' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.selligent.sdk.SMContentType'] and parameter[3][@type='int'] and parameter[4][@type='com.selligent.sdk.SMInAppContentReturn']]"
		[Register ("getInAppContents", "(Ljava/lang/String;Lcom/selligent/sdk/SMContentType;ILcom/selligent/sdk/SMInAppContentReturn;)V", "GetGetInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_ILcom_selligent_sdk_SMInAppContentReturn_Handler")]
		public virtual unsafe void GetInAppContents (string category, global::Com.Selligent.Sdk.SMContentType type, int max, global::Com.Selligent.Sdk.ISMInAppContentReturn callbackEvent)
		{
			if (id_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_ILcom_selligent_sdk_SMInAppContentReturn_ == IntPtr.Zero)
				id_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_ILcom_selligent_sdk_SMInAppContentReturn_ = JNIEnv.GetMethodID (class_ref, "getInAppContents", "(Ljava/lang/String;Lcom/selligent/sdk/SMContentType;ILcom/selligent/sdk/SMInAppContentReturn;)V");
			// Allocates the Java string for category. It must be released after the call.
			IntPtr native_category = JNIEnv.NewString (category);
			try {
				// Four slots in Java order: category, type, max, callback object.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_category);
				__args [1] = new JValue (type);
				__args [2] = new JValue (max);
				// A managed implementation of the callback interface passes its Java peer's handle
				// here, so Java can call back into managed code later.
				__args [3] = new JValue (callbackEvent);
				// Exact-type dispatch. The method returns nothing, so results can only arrive
				// through the callback object.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_getInAppContents_Ljava_lang_String_Lcom_selligent_sdk_SMContentType_ILcom_selligent_sdk_SMInAppContentReturn_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInAppContents", "(Ljava/lang/String;Lcom/selligent/sdk/SMContentType;ILcom/selligent/sdk/SMInAppContentReturn;)V"), __args);
			} finally {
				// Releases the category string after the call has returned, including on failure.
				JNIEnv.DeleteLocalRef (native_category);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden GetInAppMessages(callback).
		/// </summary>
		static Delegate cb_getInAppMessages_Lcom_selligent_sdk_SMInAppMessageReturn_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the single-object-argument, void callback.
		/// </summary>
		static Delegate GetGetInAppMessages_Lcom_selligent_sdk_SMInAppMessageReturn_Handler ()
		{
			if (cb_getInAppMessages_Lcom_selligent_sdk_SMInAppMessageReturn_ == null)
				cb_getInAppMessages_Lcom_selligent_sdk_SMInAppMessageReturn_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GetInAppMessages_Lcom_selligent_sdk_SMInAppMessageReturn_);
			return cb_getInAppMessages_Lcom_selligent_sdk_SMInAppMessageReturn_;
		}

		/// <summary>
		/// Wraps the borrowed callback handle as the interface ISMInAppMessageReturn and calls the
		/// managed method.
		/// </summary>
		static void n_GetInAppMessages_Lcom_selligent_sdk_SMInAppMessageReturn_ (IntPtr jnienv, IntPtr native__this, IntPtr native_callbackEvent)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.ISMInAppMessageReturn callbackEvent = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMInAppMessageReturn> (native_callbackEvent, JniHandleOwnership.DoNotTransfer);
			__this.GetInAppMessages (callbackEvent);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getInAppMessages, whose only parameter is an SMInAppMessageReturn.
		/// </summary>
		static IntPtr id_getInAppMessages_Lcom_selligent_sdk_SMInAppMessageReturn_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='getInAppMessages' and count(parameter)=1 and parameter[1][@type='com.selligent.sdk.SMInAppMessageReturn']]"
		[Register ("getInAppMessages", "(Lcom/selligent/sdk/SMInAppMessageReturn;)V", "GetGetInAppMessages_Lcom_selligent_sdk_SMInAppMessageReturn_Handler")]
		public virtual unsafe void GetInAppMessages (global::Com.Selligent.Sdk.ISMInAppMessageReturn callbackEvent)
		{
			if (id_getInAppMessages_Lcom_selligent_sdk_SMInAppMessageReturn_ == IntPtr.Zero)
				id_getInAppMessages_Lcom_selligent_sdk_SMInAppMessageReturn_ = JNIEnv.GetMethodID (class_ref, "getInAppMessages", "(Lcom/selligent/sdk/SMInAppMessageReturn;)V");
			try {
				// One slot holds the callback object's handle. Results come back through that
				// object, not through a return value.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (callbackEvent);
				// Same exact-type dispatch rule. The finally block releases nothing because no
				// reference was created.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_getInAppMessages_Lcom_selligent_sdk_SMInAppMessageReturn_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInAppMessages", "(Lcom/selligent/sdk/SMInAppMessageReturn;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden RegisterDevice(Context). The method is
		/// marked Obsolete.
		/// </summary>
		static Delegate cb_registerDevice_Landroid_content_Context_;
#pragma warning disable 0169
		/// <summary>
		/// Marking the handler Obsolete keeps the compiler from warning about the reference to the
		/// Obsolete callback inside it. C# raises no obsolete warning for uses that occur within an
		/// obsolete member.
		/// </summary>
		[global::System.ObsoleteAttribute]
		static Delegate GetRegisterDevice_Landroid_content_Context_Handler ()
		{
			if (cb_registerDevice_Landroid_content_Context_ == null)
				cb_registerDevice_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RegisterDevice_Landroid_content_Context_);
			return cb_registerDevice_Landroid_content_Context_;
		}

		/// <summary>
		/// Also marked Obsolete, so its call to the Obsolete RegisterDevice compiles without a
		/// warning.
		/// </summary>
		[global::System.ObsoleteAttribute]
		static void n_RegisterDevice_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			// Wraps the borrowed handles and forwards to the managed method.
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			__this.RegisterDevice (context);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for registerDevice(Context).
		/// </summary>
		static IntPtr id_registerDevice_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='registerDevice' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Obsolete ("deprecated")]
		[Register ("registerDevice", "(Landroid/content/Context;)V", "GetRegisterDevice_Landroid_content_Context_Handler")]
		public virtual unsafe void RegisterDevice (global::Android.Content.Context context)
		{
			if (id_registerDevice_Landroid_content_Context_ == IntPtr.Zero)
				id_registerDevice_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "registerDevice", "(Landroid/content/Context;)V");
			try {
				// One slot carries the Context's existing handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (context);
				// Exact-type dispatch. Managed callers of this method get an obsolete warning at
				// compile time, but the call itself runs normally.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_registerDevice_Landroid_content_Context_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "registerDevice", "(Landroid/content/Context;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the Obsolete Reload(SMSettings, Activity). The newer
		/// Reload(SMSettings, ISMCallback) overload keeps a separate cache.
		/// </summary>
		static Delegate cb_reload_Lcom_selligent_sdk_SMSettings_Landroid_app_Activity_;
#pragma warning disable 0169
		/// <summary>
		/// Obsolete attribute so that referencing the Obsolete callback does not warn.
		/// </summary>
		[global::System.ObsoleteAttribute]
		static Delegate GetReload_Lcom_selligent_sdk_SMSettings_Landroid_app_Activity_Handler ()
		{
			if (cb_reload_Lcom_selligent_sdk_SMSettings_Landroid_app_Activity_ == null)
				cb_reload_Lcom_selligent_sdk_SMSettings_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Reload_Lcom_selligent_sdk_SMSettings_Landroid_app_Activity_);
			return cb_reload_Lcom_selligent_sdk_SMSettings_Landroid_app_Activity_;
		}

		/// <summary>
		/// Marked Obsolete for the same reason. It wraps the settings and activity handles and
		/// calls the managed overload.
		/// </summary>
		[global::System.ObsoleteAttribute]
		static void n_Reload_Lcom_selligent_sdk_SMSettings_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_settings, IntPtr native_activity)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.SMSettings settings = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMSettings> (native_settings, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			__this.Reload (settings, activity);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the reload overload whose second parameter is an Activity. Both reload
		/// overloads have two parameters, so only the signature tells them apart.
		/// </summary>
		static IntPtr id_reload_Lcom_selligent_sdk_SMSettings_Landroid_app_Activity_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='reload' and count(parameter)=2 and parameter[1][@type='com.selligent.sdk.SMSettings'] and parameter[2][@type='android.app.Activity']]"
		[Obsolete ("deprecated")]
		[Register ("reload", "(Lcom/selligent/sdk/SMSettings;Landroid/app/Activity;)V", "GetReload_Lcom_selligent_sdk_SMSettings_Landroid_app_Activity_Handler")]
		public virtual unsafe void Reload (global::Com.Selligent.Sdk.SMSettings settings, global::Android.App.Activity activity)
		{
			if (id_reload_Lcom_selligent_sdk_SMSettings_Landroid_app_Activity_ == IntPtr.Zero)
				id_reload_Lcom_selligent_sdk_SMSettings_Landroid_app_Activity_ = JNIEnv.GetMethodID (class_ref, "reload", "(Lcom/selligent/sdk/SMSettings;Landroid/app/Activity;)V");
			try {
				// Two slots: settings, then activity.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (settings);
				__args [1] = new JValue (activity);
				// Exact-type dispatch, as for every instance member.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_reload_Lcom_selligent_sdk_SMSettings_Landroid_app_Activity_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "reload", "(Lcom/selligent/sdk/SMSettings;Landroid/app/Activity;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Reload(SMSettings, ISMCallback). It is not marked Obsolete, unlike
		/// the Activity overload.
		/// </summary>
		static Delegate cb_reload_Lcom_selligent_sdk_SMSettings_Lcom_selligent_sdk_SMCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the two-reference, void callback. Its name encodes SMCallback to keep it
		/// apart from the Activity overload's handler.
		/// </summary>
		static Delegate GetReload_Lcom_selligent_sdk_SMSettings_Lcom_selligent_sdk_SMCallback_Handler ()
		{
			if (cb_reload_Lcom_selligent_sdk_SMSettings_Lcom_selligent_sdk_SMCallback_ == null)
				cb_reload_Lcom_selligent_sdk_SMSettings_Lcom_selligent_sdk_SMCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Reload_Lcom_selligent_sdk_SMSettings_Lcom_selligent_sdk_SMCallback_);
			return cb_reload_Lcom_selligent_sdk_SMSettings_Lcom_selligent_sdk_SMCallback_;
		}

		/// <summary>
		/// Wraps the settings and the callback interface handle and calls the managed overload.
		/// </summary>
		static void n_Reload_Lcom_selligent_sdk_SMSettings_Lcom_selligent_sdk_SMCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_settings, IntPtr native__callback)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.SMSettings settings = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMSettings> (native_settings, JniHandleOwnership.DoNotTransfer);
			// The callback arrives as the interface ISMCallback. GetObject yields the bound
			// managed implementation or an invoker, and a zero handle gives null.
			global::Com.Selligent.Sdk.ISMCallback _callback = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.Reload (settings, _callback);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for reload with an SMCallback second parameter.
		/// </summary>
		static IntPtr id_reload_Lcom_selligent_sdk_SMSettings_Lcom_selligent_sdk_SMCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='reload' and count(parameter)=2 and parameter[1][@type='com.selligent.sdk.SMSettings'] and parameter[2][@type='com.selligent.sdk.SMCallback']]"
		[Register ("reload", "(Lcom/selligent/sdk/SMSettings;Lcom/selligent/sdk/SMCallback;)V", "GetReload_Lcom_selligent_sdk_SMSettings_Lcom_selligent_sdk_SMCallback_Handler")]
		public virtual unsafe void Reload (global::Com.Selligent.Sdk.SMSettings settings, global::Com.Selligent.Sdk.ISMCallback callback)
		{
			if (id_reload_Lcom_selligent_sdk_SMSettings_Lcom_selligent_sdk_SMCallback_ == IntPtr.Zero)
				id_reload_Lcom_selligent_sdk_SMSettings_Lcom_selligent_sdk_SMCallback_ = JNIEnv.GetMethodID (class_ref, "reload", "(Lcom/selligent/sdk/SMSettings;Lcom/selligent/sdk/SMCallback;)V");
			try {
				// Two slots: settings, then the callback's peer handle.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (settings);
				__args [1] = new JValue (callback);
				// Exact-type dispatch. Any callback results arrive through the passed object.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_reload_Lcom_selligent_sdk_SMSettings_Lcom_selligent_sdk_SMCallback_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "reload", "(Lcom/selligent/sdk/SMSettings;Lcom/selligent/sdk/SMCallback;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the Obsolete SendDeviceInfos with no arguments. The overload that
		/// takes an SMDeviceInfos has its own cache.
		/// </summary>
		static Delegate cb_sendDeviceInfos;
#pragma warning disable 0169
		/// <summary>
		/// Obsolete so that its reference to the Obsolete callback does not warn.
		/// </summary>
		[global::System.ObsoleteAttribute]
		static Delegate GetSendDeviceInfosHandler ()
		{
			if (cb_sendDeviceInfos == null)
				cb_sendDeviceInfos = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SendDeviceInfos);
			return cb_sendDeviceInfos;
		}

		/// <summary>
		/// Marked Obsolete because it calls the Obsolete managed method.
		/// </summary>
		[global::System.ObsoleteAttribute]
		static void n_SendDeviceInfos (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards the Java call to the managed no-argument overload.
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SendDeviceInfos ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for sendDeviceInfos with no parameters, signature "()V".
		/// </summary>
		static IntPtr id_sendDeviceInfos;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='sendDeviceInfos' and count(parameter)=0]"
		[Obsolete ("deprecated")]
		[Register ("sendDeviceInfos", "()V", "GetSendDeviceInfosHandler")]
		public virtual unsafe void SendDeviceInfos ()
		{
			if (id_sendDeviceInfos == IntPtr.Zero)
				id_sendDeviceInfos = JNIEnv.GetMethodID (class_ref, "sendDeviceInfos", "()V");
			try {
				// Virtual or non-virtual call with no arguments.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_sendDeviceInfos);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendDeviceInfos", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for SendDeviceInfos(SMDeviceInfos), the overload that is not marked
		/// Obsolete.
		/// </summary>
		static Delegate cb_sendDeviceInfos_Lcom_selligent_sdk_SMDeviceInfos_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the one-object, void callback of this overload.
		/// </summary>
		static Delegate GetSendDeviceInfos_Lcom_selligent_sdk_SMDeviceInfos_Handler ()
		{
			if (cb_sendDeviceInfos_Lcom_selligent_sdk_SMDeviceInfos_ == null)
				cb_sendDeviceInfos_Lcom_selligent_sdk_SMDeviceInfos_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SendDeviceInfos_Lcom_selligent_sdk_SMDeviceInfos_);
			return cb_sendDeviceInfos_Lcom_selligent_sdk_SMDeviceInfos_;
		}

		/// <summary>
		/// Wraps the borrowed SMDeviceInfos handle and calls the managed overload.
		/// </summary>
		static void n_SendDeviceInfos_Lcom_selligent_sdk_SMDeviceInfos_ (IntPtr jnienv, IntPtr native__this, IntPtr native_deviceInfos)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.SMDeviceInfos deviceInfos = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMDeviceInfos> (native_deviceInfos, JniHandleOwnership.DoNotTransfer);
			__this.SendDeviceInfos (deviceInfos);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for sendDeviceInfos taking an SMDeviceInfos. The parameter list distinguishes
		/// it from the zero-argument overload.
		/// </summary>
		static IntPtr id_sendDeviceInfos_Lcom_selligent_sdk_SMDeviceInfos_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='sendDeviceInfos' and count(parameter)=1 and parameter[1][@type='com.selligent.sdk.SMDeviceInfos']]"
		[Register ("sendDeviceInfos", "(Lcom/selligent/sdk/SMDeviceInfos;)V", "GetSendDeviceInfos_Lcom_selligent_sdk_SMDeviceInfos_Handler")]
		public virtual unsafe void SendDeviceInfos (global::Com.Selligent.Sdk.SMDeviceInfos deviceInfos)
		{
			if (id_sendDeviceInfos_Lcom_selligent_sdk_SMDeviceInfos_ == IntPtr.Zero)
				id_sendDeviceInfos_Lcom_selligent_sdk_SMDeviceInfos_ = JNIEnv.GetMethodID (class_ref, "sendDeviceInfos", "(Lcom/selligent/sdk/SMDeviceInfos;)V");
			try {
				// One slot with the device-info object's handle. Null passes Java null.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (deviceInfos);
				// Same exact-type dispatch rule.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_sendDeviceInfos_Lcom_selligent_sdk_SMDeviceInfos_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendDeviceInfos", "(Lcom/selligent/sdk/SMDeviceInfos;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the Obsolete SendEvent(SMEvent). SendSMEvent below takes the same
		/// argument type.
		/// </summary>
		static Delegate cb_sendEvent_Lcom_selligent_sdk_SMEvent_;
#pragma warning disable 0169
		/// <summary>
		/// Obsolete handler, so the reference to the Obsolete callback compiles without a warning.
		/// </summary>
		[global::System.ObsoleteAttribute]
		static Delegate GetSendEvent_Lcom_selligent_sdk_SMEvent_Handler ()
		{
			if (cb_sendEvent_Lcom_selligent_sdk_SMEvent_ == null)
				cb_sendEvent_Lcom_selligent_sdk_SMEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SendEvent_Lcom_selligent_sdk_SMEvent_);
			return cb_sendEvent_Lcom_selligent_sdk_SMEvent_;
		}

		/// <summary>
		/// Obsolete callback that wraps the event handle and calls the managed SendEvent.
		/// </summary>
		[global::System.ObsoleteAttribute]
		static void n_SendEvent_Lcom_selligent_sdk_SMEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			// Looks up the managed peer for the borrowed Java object handle.
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.SMEvent e = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			__this.SendEvent (e);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for sendEvent(SMEvent).
		/// </summary>
		static IntPtr id_sendEvent_Lcom_selligent_sdk_SMEvent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='sendEvent' and count(parameter)=1 and parameter[1][@type='com.selligent.sdk.SMEvent']]"
		[Obsolete ("deprecated")]
		[Register ("sendEvent", "(Lcom/selligent/sdk/SMEvent;)V", "GetSendEvent_Lcom_selligent_sdk_SMEvent_Handler")]
		public virtual unsafe void SendEvent (global::Com.Selligent.Sdk.SMEvent e)
		{
			if (id_sendEvent_Lcom_selligent_sdk_SMEvent_ == IntPtr.Zero)
				id_sendEvent_Lcom_selligent_sdk_SMEvent_ = JNIEnv.GetMethodID (class_ref, "sendEvent", "(Lcom/selligent/sdk/SMEvent;)V");
			try {
				// One slot with the event object's handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (e);
				// Exact-type dispatch. Managed callers of this method get an obsolete warning.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_sendEvent_Lcom_selligent_sdk_SMEvent_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendEvent", "(Lcom/selligent/sdk/SMEvent;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for SendSMEvent(SMEvent), which is not marked Obsolete.
		/// </summary>
		static Delegate cb_sendSMEvent_Lcom_selligent_sdk_SMEvent_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the one-object, void callback of SendSMEvent.
		/// </summary>
		static Delegate GetSendSMEvent_Lcom_selligent_sdk_SMEvent_Handler ()
		{
			if (cb_sendSMEvent_Lcom_selligent_sdk_SMEvent_ == null)
				cb_sendSMEvent_Lcom_selligent_sdk_SMEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SendSMEvent_Lcom_selligent_sdk_SMEvent_);
			return cb_sendSMEvent_Lcom_selligent_sdk_SMEvent_;
		}

		/// <summary>
		/// Wraps the borrowed event handle and calls the managed method.
		/// </summary>
		static void n_SendSMEvent_Lcom_selligent_sdk_SMEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.SMEvent e = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			__this.SendSMEvent (e);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for sendSMEvent, a different Java method from sendEvent even though the
		/// signatures are identical.
		/// </summary>
		static IntPtr id_sendSMEvent_Lcom_selligent_sdk_SMEvent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='sendSMEvent' and count(parameter)=1 and parameter[1][@type='com.selligent.sdk.SMEvent']]"
		[Register ("sendSMEvent", "(Lcom/selligent/sdk/SMEvent;)V", "GetSendSMEvent_Lcom_selligent_sdk_SMEvent_Handler")]
		public virtual unsafe void SendSMEvent (global::Com.Selligent.Sdk.SMEvent e)
		{
			if (id_sendSMEvent_Lcom_selligent_sdk_SMEvent_ == IntPtr.Zero)
				id_sendSMEvent_Lcom_selligent_sdk_SMEvent_ = JNIEnv.GetMethodID (class_ref, "sendSMEvent", "(Lcom/selligent/sdk/SMEvent;)V");
			try {
				// One slot with the event's handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (e);
				// Virtual call for an exact SMManager, non-virtual call for a subclass's base
				// call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_sendSMEvent_Lcom_selligent_sdk_SMEvent_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendSMEvent", "(Lcom/selligent/sdk/SMEvent;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden SetApplication(Application).
		/// </summary>
		static Delegate cb_setApplication_Landroid_app_Application_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the one-object, void callback.
		/// </summary>
		static Delegate GetSetApplication_Landroid_app_Application_Handler ()
		{
			if (cb_setApplication_Landroid_app_Application_ == null)
				cb_setApplication_Landroid_app_Application_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetApplication_Landroid_app_Application_);
			return cb_setApplication_Landroid_app_Application_;
		}

		/// <summary>
		/// Wraps the borrowed Application handle and forwards it to the managed method.
		/// </summary>
		static void n_SetApplication_Landroid_app_Application_ (IntPtr jnienv, IntPtr native__this, IntPtr native_app)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Application app = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_app, JniHandleOwnership.DoNotTransfer);
			__this.SetApplication (app);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setApplication(Application).
		/// </summary>
		static IntPtr id_setApplication_Landroid_app_Application_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='setApplication' and count(parameter)=1 and parameter[1][@type='android.app.Application']]"
		[Register ("setApplication", "(Landroid/app/Application;)V", "GetSetApplication_Landroid_app_Application_Handler")]
		public virtual unsafe void SetApplication (global::Android.App.Application app)
		{
			if (id_setApplication_Landroid_app_Application_ == IntPtr.Zero)
				id_setApplication_Landroid_app_Application_ = JNIEnv.GetMethodID (class_ref, "setApplication", "(Landroid/app/Application;)V");
			try {
				// One slot with the Application's existing handle. Nothing is created, so nothing
				// is freed.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (app);
				// Exact-type dispatch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setApplication_Landroid_app_Application_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setApplication", "(Landroid/app/Application;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden SetFirebaseToken(string).
		/// </summary>
		static Delegate cb_setFirebaseToken_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the callback taking one string argument.
		/// </summary>
		static Delegate GetSetFirebaseToken_Ljava_lang_String_Handler ()
		{
			if (cb_setFirebaseToken_Ljava_lang_String_ == null)
				cb_setFirebaseToken_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetFirebaseToken_Ljava_lang_String_);
			return cb_setFirebaseToken_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the borrowed Java string into a managed string, or null for a zero handle, and
		/// calls the managed method.
		/// </summary>
		static void n_SetFirebaseToken_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_token)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string token = JNIEnv.GetString (native_token, JniHandleOwnership.DoNotTransfer);
			__this.SetFirebaseToken (token);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setFirebaseToken(String).
		/// </summary>
		static IntPtr id_setFirebaseToken_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='setFirebaseToken' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setFirebaseToken", "(Ljava/lang/String;)V", "GetSetFirebaseToken_Ljava_lang_String_Handler")]
		public virtual unsafe void SetFirebaseToken (string token)
		{
			if (id_setFirebaseToken_Ljava_lang_String_ == IntPtr.Zero)
				id_setFirebaseToken_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setFirebaseToken", "(Ljava/lang/String;)V");
			// The token string becomes a Java string owned by this method and released in finally.
			IntPtr native_token = JNIEnv.NewString (token);
			try {
				JValue* __args = stackalloc JValue [1];
				// The single argument slot holds the new string handle.
				__args [0] = new JValue (native_token);
				// Exact-type dispatch on the current instance.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setFirebaseToken_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFirebaseToken", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the token's local reference whether or not the call threw.
				JNIEnv.DeleteLocalRef (native_token);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden SetInAppContentAsSeen.
		/// </summary>
		static Delegate cb_setInAppContentAsSeen_Lcom_selligent_sdk_SMInAppContent_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the one-object, void callback.
		/// </summary>
		static Delegate GetSetInAppContentAsSeen_Lcom_selligent_sdk_SMInAppContent_Handler ()
		{
			if (cb_setInAppContentAsSeen_Lcom_selligent_sdk_SMInAppContent_ == null)
				cb_setInAppContentAsSeen_Lcom_selligent_sdk_SMInAppContent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetInAppContentAsSeen_Lcom_selligent_sdk_SMInAppContent_);
			return cb_setInAppContentAsSeen_Lcom_selligent_sdk_SMInAppContent_;
		}

		/// <summary>
		/// Wraps the borrowed SMInAppContent handle and calls the managed method.
		/// </summary>
		static void n_SetInAppContentAsSeen_Lcom_selligent_sdk_SMInAppContent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_inAppContent)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.SMInAppContent inAppContent = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMInAppContent> (native_inAppContent, JniHandleOwnership.DoNotTransfer);
			__this.SetInAppContentAsSeen (inAppContent);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setInAppContentAsSeen(SMInAppContent).
		/// </summary>
		static IntPtr id_setInAppContentAsSeen_Lcom_selligent_sdk_SMInAppContent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='setInAppContentAsSeen' and count(parameter)=1 and parameter[1][@type='com.selligent.sdk.SMInAppContent']]"
		[Register ("setInAppContentAsSeen", "(Lcom/selligent/sdk/SMInAppContent;)V", "GetSetInAppContentAsSeen_Lcom_selligent_sdk_SMInAppContent_Handler")]
		public virtual unsafe void SetInAppContentAsSeen (global::Com.Selligent.Sdk.SMInAppContent inAppContent)
		{
			if (id_setInAppContentAsSeen_Lcom_selligent_sdk_SMInAppContent_ == IntPtr.Zero)
				id_setInAppContentAsSeen_Lcom_selligent_sdk_SMInAppContent_ = JNIEnv.GetMethodID (class_ref, "setInAppContentAsSeen", "(Lcom/selligent/sdk/SMInAppContent;)V");
			try {
				// One slot with the content object's handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (inAppContent);
				// Exact-type dispatch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setInAppContentAsSeen_Lcom_selligent_sdk_SMInAppContent_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInAppContentAsSeen", "(Lcom/selligent/sdk/SMInAppContent;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden SetInAppMessageAsSeen. The unseen variant
		/// below keeps its own cache.
		/// </summary>
		static Delegate cb_setInAppMessageAsSeen_Lcom_selligent_sdk_SMInAppMessage_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for this one-object callback.
		/// </summary>
		static Delegate GetSetInAppMessageAsSeen_Lcom_selligent_sdk_SMInAppMessage_Handler ()
		{
			if (cb_setInAppMessageAsSeen_Lcom_selligent_sdk_SMInAppMessage_ == null)
				cb_setInAppMessageAsSeen_Lcom_selligent_sdk_SMInAppMessage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetInAppMessageAsSeen_Lcom_selligent_sdk_SMInAppMessage_);
			return cb_setInAppMessageAsSeen_Lcom_selligent_sdk_SMInAppMessage_;
		}

		/// <summary>
		/// Wraps the borrowed SMInAppMessage handle and calls the managed method.
		/// </summary>
		static void n_SetInAppMessageAsSeen_Lcom_selligent_sdk_SMInAppMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_inAppMessage)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.SMInAppMessage inAppMessage = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMInAppMessage> (native_inAppMessage, JniHandleOwnership.DoNotTransfer);
			__this.SetInAppMessageAsSeen (inAppMessage);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setInAppMessageAsSeen(SMInAppMessage).
		/// </summary>
		static IntPtr id_setInAppMessageAsSeen_Lcom_selligent_sdk_SMInAppMessage_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='setInAppMessageAsSeen' and count(parameter)=1 and parameter[1][@type='com.selligent.sdk.SMInAppMessage']]"
		[Register ("setInAppMessageAsSeen", "(Lcom/selligent/sdk/SMInAppMessage;)V", "GetSetInAppMessageAsSeen_Lcom_selligent_sdk_SMInAppMessage_Handler")]
		public virtual unsafe void SetInAppMessageAsSeen (global::Com.Selligent.Sdk.SMInAppMessage inAppMessage)
		{
			if (id_setInAppMessageAsSeen_Lcom_selligent_sdk_SMInAppMessage_ == IntPtr.Zero)
				id_setInAppMessageAsSeen_Lcom_selligent_sdk_SMInAppMessage_ = JNIEnv.GetMethodID (class_ref, "setInAppMessageAsSeen", "(Lcom/selligent/sdk/SMInAppMessage;)V");
			try {
				// One slot with the message object's handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (inAppMessage);
				// Virtual call for an exact SMManager, non-virtual call for a subclass's base
				// call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setInAppMessageAsSeen_Lcom_selligent_sdk_SMInAppMessage_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInAppMessageAsSeen", "(Lcom/selligent/sdk/SMInAppMessage;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden SetInAppMessageAsUnseen, which takes the
		/// same parameter type as the seen variant.
		/// </summary>
		static Delegate cb_setInAppMessageAsUnseen_Lcom_selligent_sdk_SMInAppMessage_;
#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the delegate for this callback.
		/// </summary>
		static Delegate GetSetInAppMessageAsUnseen_Lcom_selligent_sdk_SMInAppMessage_Handler ()
		{
			if (cb_setInAppMessageAsUnseen_Lcom_selligent_sdk_SMInAppMessage_ == null)
				cb_setInAppMessageAsUnseen_Lcom_selligent_sdk_SMInAppMessage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetInAppMessageAsUnseen_Lcom_selligent_sdk_SMInAppMessage_);
			return cb_setInAppMessageAsUnseen_Lcom_selligent_sdk_SMInAppMessage_;
		}

		/// <summary>
		/// Wraps the borrowed message handle and forwards it to the managed method.
		/// </summary>
		static void n_SetInAppMessageAsUnseen_Lcom_selligent_sdk_SMInAppMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_inAppMessage)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.SMInAppMessage inAppMessage = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMInAppMessage> (native_inAppMessage, JniHandleOwnership.DoNotTransfer);
			__this.SetInAppMessageAsUnseen (inAppMessage);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setInAppMessageAsUnseen. Only the method name separates it from the seen
		/// variant.
		/// </summary>
		static IntPtr id_setInAppMessageAsUnseen_Lcom_selligent_sdk_SMInAppMessage_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='setInAppMessageAsUnseen' and count(parameter)=1 and parameter[1][@type='com.selligent.sdk.SMInAppMessage']]"
		[Register ("setInAppMessageAsUnseen", "(Lcom/selligent/sdk/SMInAppMessage;)V", "GetSetInAppMessageAsUnseen_Lcom_selligent_sdk_SMInAppMessage_Handler")]
		public virtual unsafe void SetInAppMessageAsUnseen (global::Com.Selligent.Sdk.SMInAppMessage inAppMessage)
		{
			if (id_setInAppMessageAsUnseen_Lcom_selligent_sdk_SMInAppMessage_ == IntPtr.Zero)
				id_setInAppMessageAsUnseen_Lcom_selligent_sdk_SMInAppMessage_ = JNIEnv.GetMethodID (class_ref, "setInAppMessageAsUnseen", "(Lcom/selligent/sdk/SMInAppMessage;)V");
			try {
				// One slot with the message handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (inAppMessage);
				// Exact-type dispatch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setInAppMessageAsUnseen_Lcom_selligent_sdk_SMInAppMessage_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInAppMessageAsUnseen", "(Lcom/selligent/sdk/SMInAppMessage;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the Obsolete SetNotificationCallback.
		/// </summary>
		static Delegate cb_setNotificationCallback_Lcom_selligent_sdk_SMNotificationCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Obsolete so that referencing the Obsolete callback compiles without a warning.
		/// </summary>
		[global::System.ObsoleteAttribute]
		static Delegate GetSetNotificationCallback_Lcom_selligent_sdk_SMNotificationCallback_Handler ()
		{
			if (cb_setNotificationCallback_Lcom_selligent_sdk_SMNotificationCallback_ == null)
				cb_setNotificationCallback_Lcom_selligent_sdk_SMNotificationCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetNotificationCallback_Lcom_selligent_sdk_SMNotificationCallback_);
			return cb_setNotificationCallback_Lcom_selligent_sdk_SMNotificationCallback_;
		}

		/// <summary>
		/// Obsolete callback that wraps the interface handle and calls the managed method.
		/// </summary>
		[global::System.ObsoleteAttribute]
		static void n_SetNotificationCallback_Lcom_selligent_sdk_SMNotificationCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The callback handle is wrapped as ISMNotificationCallback, either the bound managed
			// implementation or an invoker. A zero handle gives null.
			global::Com.Selligent.Sdk.ISMNotificationCallback _callback = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMNotificationCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.SetNotificationCallback (_callback);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setNotificationCallback(SMNotificationCallback).
		/// </summary>
		static IntPtr id_setNotificationCallback_Lcom_selligent_sdk_SMNotificationCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='setNotificationCallback' and count(parameter)=1 and parameter[1][@type='com.selligent.sdk.SMNotificationCallback']]"
		[Obsolete ("deprecated")]
		[Register ("setNotificationCallback", "(Lcom/selligent/sdk/SMNotificationCallback;)V", "GetSetNotificationCallback_Lcom_selligent_sdk_SMNotificationCallback_Handler")]
		public virtual unsafe void SetNotificationCallback (global::Com.Selligent.Sdk.ISMNotificationCallback callback)
		{
			if (id_setNotificationCallback_Lcom_selligent_sdk_SMNotificationCallback_ == IntPtr.Zero)
				id_setNotificationCallback_Lcom_selligent_sdk_SMNotificationCallback_ = JNIEnv.GetMethodID (class_ref, "setNotificationCallback", "(Lcom/selligent/sdk/SMNotificationCallback;)V");
			try {
				// One slot with the callback's peer handle, which lets Java call into a managed
				// implementation.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (callback);
				// Exact-type dispatch. Managed callers get an obsolete warning at compile time.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setNotificationCallback_Lcom_selligent_sdk_SMNotificationCallback_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNotificationCallback", "(Lcom/selligent/sdk/SMNotificationCallback;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden SetNotificationLargeIcon(int).
		/// </summary>
		static Delegate cb_setNotificationLargeIcon_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the one-int, void callback.
		/// </summary>
		static Delegate GetSetNotificationLargeIcon_IHandler ()
		{
			if (cb_setNotificationLargeIcon_I == null)
				cb_setNotificationLargeIcon_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetNotificationLargeIcon_I);
			return cb_setNotificationLargeIcon_I;
		}

		/// <summary>
		/// Forwards the int from Java unchanged to the managed method.
		/// </summary>
		static void n_SetNotificationLargeIcon_I (IntPtr jnienv, IntPtr native__this, int iconResource)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetNotificationLargeIcon (iconResource);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setNotificationLargeIcon, signature "(I)V". The NotificationLargeIcon
		/// getter returns a Bitmap, so this setter is a separate method rather than part of a
		/// property.
		/// </summary>
		static IntPtr id_setNotificationLargeIcon_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='setNotificationLargeIcon' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setNotificationLargeIcon", "(I)V", "GetSetNotificationLargeIcon_IHandler")]
		public virtual unsafe void SetNotificationLargeIcon (int iconResource)
		{
			if (id_setNotificationLargeIcon_I == IntPtr.Zero)
				id_setNotificationLargeIcon_I = JNIEnv.GetMethodID (class_ref, "setNotificationLargeIcon", "(I)V");
			try {
				// One slot holds the int argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (iconResource);
				// Exact-type dispatch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setNotificationLargeIcon_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNotificationLargeIcon", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to an overridden Start(SMSettings). The two-argument Start
		/// keeps its own cache.
		/// </summary>
		static Delegate cb_start_Lcom_selligent_sdk_SMSettings_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the one-object, void callback of this overload.
		/// </summary>
		static Delegate GetStart_Lcom_selligent_sdk_SMSettings_Handler ()
		{
			if (cb_start_Lcom_selligent_sdk_SMSettings_ == null)
				cb_start_Lcom_selligent_sdk_SMSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Start_Lcom_selligent_sdk_SMSettings_);
			return cb_start_Lcom_selligent_sdk_SMSettings_;
		}

		/// <summary>
		/// Wraps the borrowed settings handle and calls the managed one-argument Start.
		/// </summary>
		static void n_Start_Lcom_selligent_sdk_SMSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_settings)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.SMSettings settings = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMSettings> (native_settings, JniHandleOwnership.DoNotTransfer);
			__this.Start (settings);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for start with only an SMSettings parameter.
		/// </summary>
		static IntPtr id_start_Lcom_selligent_sdk_SMSettings_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='start' and count(parameter)=1 and parameter[1][@type='com.selligent.sdk.SMSettings']]"
		[Register ("start", "(Lcom/selligent/sdk/SMSettings;)V", "GetStart_Lcom_selligent_sdk_SMSettings_Handler")]
		public virtual unsafe void Start (global::Com.Selligent.Sdk.SMSettings settings)
		{
			if (id_start_Lcom_selligent_sdk_SMSettings_ == IntPtr.Zero)
				id_start_Lcom_selligent_sdk_SMSettings_ = JNIEnv.GetMethodID (class_ref, "start", "(Lcom/selligent/sdk/SMSettings;)V");
			try {
				// One slot with the settings object's handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (settings);
				// Virtual call for an exact SMManager, non-virtual call for a subclass's base
				// call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_start_Lcom_selligent_sdk_SMSettings_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "start", "(Lcom/selligent/sdk/SMSettings;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Start(SMSettings, Application).
		/// </summary>
		static Delegate cb_start_Lcom_selligent_sdk_SMSettings_Landroid_app_Application_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the two-object, void callback.
		/// </summary>
		static Delegate GetStart_Lcom_selligent_sdk_SMSettings_Landroid_app_Application_Handler ()
		{
			if (cb_start_Lcom_selligent_sdk_SMSettings_Landroid_app_Application_ == null)
				cb_start_Lcom_selligent_sdk_SMSettings_Landroid_app_Application_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Start_Lcom_selligent_sdk_SMSettings_Landroid_app_Application_);
			return cb_start_Lcom_selligent_sdk_SMSettings_Landroid_app_Application_;
		}

		/// <summary>
		/// Wraps the settings and Application handles in Java order and calls the managed
		/// two-argument Start.
		/// </summary>
		static void n_Start_Lcom_selligent_sdk_SMSettings_Landroid_app_Application_ (IntPtr jnienv, IntPtr native__this, IntPtr native_settings, IntPtr native_application)
		{
			global::Com.Selligent.Sdk.SMManager __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Selligent.Sdk.SMSettings settings = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMSettings> (native_settings, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Application application = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_application, JniHandleOwnership.DoNotTransfer);
			__this.Start (settings, application);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for start with SMSettings and Application. The parameter list separates it
		/// from the one-argument overload.
		/// </summary>
		static IntPtr id_start_Lcom_selligent_sdk_SMSettings_Landroid_app_Application_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMManager']/method[@name='start' and count(parameter)=2 and parameter[1][@type='com.selligent.sdk.SMSettings'] and parameter[2][@type='android.app.Application']]"
		[Register ("start", "(Lcom/selligent/sdk/SMSettings;Landroid/app/Application;)V", "GetStart_Lcom_selligent_sdk_SMSettings_Landroid_app_Application_Handler")]
		public virtual unsafe void Start (global::Com.Selligent.Sdk.SMSettings settings, global::Android.App.Application application)
		{
			if (id_start_Lcom_selligent_sdk_SMSettings_Landroid_app_Application_ == IntPtr.Zero)
				id_start_Lcom_selligent_sdk_SMSettings_Landroid_app_Application_ = JNIEnv.GetMethodID (class_ref, "start", "(Lcom/selligent/sdk/SMSettings;Landroid/app/Application;)V");
			try {
				// Two slots: settings first, then application.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (settings);
				__args [1] = new JValue (application);
				// Exact-type dispatch. Both handles belong to their wrappers, so nothing is
				// released.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_start_Lcom_selligent_sdk_SMSettings_Landroid_app_Application_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "start", "(Lcom/selligent/sdk/SMSettings;Landroid/app/Application;)V"), __args);
			} finally {
			}
		}

	}
}
