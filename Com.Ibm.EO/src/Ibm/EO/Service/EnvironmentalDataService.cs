/*
 * Exposes a Java service object to .NET code through JNI, reporting application, device, network,
 * keyboard, orientation, memory and storage details, and switching battery, connection and screen
 * receivers on and off. Every member follows one path: resolve the Java class once, resolve and
 * cache the Java method ID on first use, call it on this instance's Handle, then turn the JNI
 * result into a .NET string, primitive, dictionary or wrapped peer. The class reference and all
 * method IDs are static, so every instance shares them and each is looked up only once. A member
 * works only after construction has given the instance a non-zero Handle.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.Runtime;

using Com.Ibm.EO.Util;
using Com.Ibm.EO.Model;

namespace Com.Ibm.EO.Service {
	// Metadata.xml XPath class reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']"
	[global::Android.Runtime.Register ("com/ibm/eo/service/EnvironmentalDataService", DoNotGenerateAcw=true)]
	public class EnvironmentalDataService : global::Java.Lang.Object, global::Com.Ibm.EO.IEOLifecycleObject, global::Com.Ibm.EO.IEOLifecycleObjectName {

		/// <summary>
		/// Holds the Java class reference that JNIEnv.FindClass fills in through its ref argument.
		/// It stays IntPtr.Zero until class_ref is first read. The new modifier hides the field of
		/// the same name on the base type.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every method-ID lookup and the plain constructor path read this property, so the class
		/// is resolved on first use rather than when the type loads.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// Passing the field by ref lets FindClass store the reference it resolves, so
				// later reads can reuse it instead of searching by name again.
				return JNIEnv.FindClass ("com/ibm/eo/service/EnvironmentalDataService", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base the Java class this binding is tied to. It pairs with
		/// ThresholdType below, and both name the same class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Always names EnvironmentalDataService, even when the runtime object is a subclass,
		/// because it describes the bound type rather than GetType().
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (EnvironmentalDataService); }
		}

		/// <summary>
		/// Used when a Java reference already exists and only needs a managed wrapper, for example
		/// when GetObject wraps a reference returned from Java. The transfer argument says whether
		/// the wrapper takes over the incoming reference.
		/// </summary>
		protected EnvironmentalDataService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the no-argument Java constructor; zero means it has not been looked up yet.
		/// Only construction of this exact type needs it, not construction of a subclass.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/constructor[@name='EnvironmentalDataService' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public EnvironmentalDataService () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Handle can already be set here when this managed object is being created as the
			// peer of an existing Java instance. Returning early avoids creating a second Java
			// object for the same wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object is created from the subclass's own
				// registered Java type with the "()V" signature. That way the Java instance
				// matches the derived type rather than the plain bound class.
				if (GetType () != typeof (EnvironmentalDataService)) {
					// StartCreateInstance returns a local reference, and TransferLocalRef hands
					// that reference to SetHandle to own. No separate DeleteLocalRef follows.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor on the object allocated just above. Handle must
					// already be set, because this call is given it.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Example: the first plain construction resolves "<init>" with "()V" and stores
				// the ID. Every later construction skips GetMethodID and reuses the stored value.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Same two-step create as the subclass path, but it uses the cached class_ref and
				// constructor ID instead of a type-based lookup.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Each static id_ field caches the JNI method ID of one Java method and is zero until its
		/// member is first used. The name and signature given to GetMethodID must match the Java
		/// method exactly, because JNI lookup is exact and case-sensitive.
		/// </summary>
		static IntPtr id_getApplicationName;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getApplicationName' and count(parameter)=0]"
		public string ApplicationName {
			// Ties the getter to the Java method getApplicationName. The signature
			// "()Ljava/lang/String;" means no arguments and a java.lang.String result.
			[Register ("getApplicationName", "()Ljava/lang/String;", "GetGetApplicationNameHandler")]
			get {
				// Only the first read pays for GetMethodID; later reads use the stored ID.
				if (id_getApplicationName == IntPtr.Zero)
					id_getApplicationName = JNIEnv.GetMethodID (class_ref, "getApplicationName", "()Ljava/lang/String;");
				try {
					// CallObjectMethod yields a local reference to the Java string. GetString with
					// TransferLocalRef copies it into a .NET string and takes over that local
					// reference, so nothing is freed by hand here.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getApplicationName), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getApplicationPackageName;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getApplicationPackageName' and count(parameter)=0]"
		public string ApplicationPackageName {
			[Register ("getApplicationPackageName", "()Ljava/lang/String;", "GetGetApplicationPackageNameHandler")]
			get {
				if (id_getApplicationPackageName == IntPtr.Zero)
					id_getApplicationPackageName = JNIEnv.GetMethodID (class_ref, "getApplicationPackageName", "()Ljava/lang/String;");
				try {
					// Same string conversion as ApplicationName, through the
					// getApplicationPackageName method ID.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getApplicationPackageName), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getApplicationVersion;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getApplicationVersion' and count(parameter)=0]"
		public string ApplicationVersion {
			[Register ("getApplicationVersion", "()Ljava/lang/String;", "GetGetApplicationVersionHandler")]
			get {
				if (id_getApplicationVersion == IntPtr.Zero)
					id_getApplicationVersion = JNIEnv.GetMethodID (class_ref, "getApplicationVersion", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getApplicationVersion), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getAvailableMemory;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getAvailableMemory' and count(parameter)=0]"
		public long AvailableMemory {
			// "()J" is JNI's code for a long result, which maps directly onto a C# long.
			[Register ("getAvailableMemory", "()J", "GetGetAvailableMemoryHandler")]
			get {
				if (id_getAvailableMemory == IntPtr.Zero)
					id_getAvailableMemory = JNIEnv.GetMethodID (class_ref, "getAvailableMemory", "()J");
				try {
					// A primitive comes back by value, so unlike the string getters there is no
					// local reference to convert or release.
					return JNIEnv.CallLongMethod (Handle, id_getAvailableMemory);
				} finally {
				}
			}
		}

		static IntPtr id_getBatteryReceiver;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getBatteryReceiver' and count(parameter)=0]"
		public unsafe global::Com.Ibm.EO.Util.BatteryReceiver BatteryReceiver {
			// The Java method returns an object of class com/ibm/eo/util/BatteryReceiver, which is
			// bound on the .NET side as Com.Ibm.EO.Util.BatteryReceiver.
			[Register ("getBatteryReceiver", "()Lcom/ibm/eo/util/BatteryReceiver;", "GetGetBatteryReceiverHandler")]
			get {
				if (id_getBatteryReceiver == IntPtr.Zero)
					id_getBatteryReceiver = JNIEnv.GetMethodID (class_ref, "getBatteryReceiver", "()Lcom/ibm/eo/util/BatteryReceiver;");
				try {
					// GetObject wraps the returned local reference in a managed BatteryReceiver
					// peer, and TransferLocalRef lets that wrapper take over the reference.
					return global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.Util.BatteryReceiver> (JNIEnv.CallObjectMethod  (Handle, id_getBatteryReceiver), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getCarrier;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getCarrier' and count(parameter)=0]"
		public string Carrier {
			[Register ("getCarrier", "()Ljava/lang/String;", "GetGetCarrierHandler")]
			get {
				if (id_getCarrier == IntPtr.Zero)
					id_getCarrier = JNIEnv.GetMethodID (class_ref, "getCarrier", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCarrier), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getConnectionReceiver;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getConnectionReceiver' and count(parameter)=0]"
		public unsafe global::Com.Ibm.EO.Util.ConnectionReceiver ConnectionReceiver {
			[Register ("getConnectionReceiver", "()Lcom/ibm/eo/util/ConnectionReceiver;", "GetGetConnectionReceiverHandler")]
			get {
				if (id_getConnectionReceiver == IntPtr.Zero)
					id_getConnectionReceiver = JNIEnv.GetMethodID (class_ref, "getConnectionReceiver", "()Lcom/ibm/eo/util/ConnectionReceiver;");
				try {
					// Same wrapping as BatteryReceiver, with the generic argument matching the
					// Java return class named in the signature.
					return global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.Util.ConnectionReceiver> (JNIEnv.CallObjectMethod  (Handle, id_getConnectionReceiver), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getDeviceId;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getDeviceId' and count(parameter)=0]"
		public string DeviceId {
			[Register ("getDeviceId", "()Ljava/lang/String;", "GetGetDeviceIdHandler")]
			get {
				if (id_getDeviceId == IntPtr.Zero)
					id_getDeviceId = JNIEnv.GetMethodID (class_ref, "getDeviceId", "()Ljava/lang/String;");
				try {
					// The getter reads through getDeviceId; SetDeviceId at the end of the class
					// writes through setDeviceId, and each caches its own ID.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceId), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getHttpXTealeafProperty;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getHttpXTealeafProperty' and count(parameter)=0]"
		public string HttpXTealeafProperty {
			[Register ("getHttpXTealeafProperty", "()Ljava/lang/String;", "GetGetHttpXTealeafPropertyHandler")]
			get {
				// The Java method name is passed exactly as spelled, including its letter case,
				// because that is what GetMethodID matches against.
				if (id_getHttpXTealeafProperty == IntPtr.Zero)
					id_getHttpXTealeafProperty = JNIEnv.GetMethodID (class_ref, "getHttpXTealeafProperty", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getHttpXTealeafProperty), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getIpAddress;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getIpAddress' and count(parameter)=0]"
		public string IpAddress {
			[Register ("getIpAddress", "()Ljava/lang/String;", "GetGetIpAddressHandler")]
			get {
				if (id_getIpAddress == IntPtr.Zero)
					id_getIpAddress = JNIEnv.GetMethodID (class_ref, "getIpAddress", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getIpAddress), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_isEnabled;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='isEnabled' and count(parameter)=0]"
		public bool IsEnabled {
			// "()Z" is JNI's code for a boolean result. The getter keeps the Java name isEnabled,
			// without a get prefix.
			[Register ("isEnabled", "()Z", "GetIsEnabledHandler")]
			get {
				if (id_isEnabled == IntPtr.Zero)
					id_isEnabled = JNIEnv.GetMethodID (class_ref, "isEnabled", "()Z");
				try {
					// CallBooleanMethod returns the Java boolean as a C# bool, so no reference
					// handling follows.
					return JNIEnv.CallBooleanMethod (Handle, id_isEnabled);
				} finally {
				}
			}
		}

		static IntPtr id_getKeyboardStateType;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getKeyboardStateType' and count(parameter)=0]"
		public unsafe global::Com.Ibm.EO.Model.KeyboardStateType KeyboardStateType {
			[Register ("getKeyboardStateType", "()Lcom/ibm/eo/model/KeyboardStateType;", "GetGetKeyboardStateTypeHandler")]
			get {
				if (id_getKeyboardStateType == IntPtr.Zero)
					id_getKeyboardStateType = JNIEnv.GetMethodID (class_ref, "getKeyboardStateType", "()Lcom/ibm/eo/model/KeyboardStateType;");
				try {
					// KeyboardStateType, KeyboardType and OrientationType are Java objects wrapped
					// through GetObject, not C# enum values.
					return global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.Model.KeyboardStateType> (JNIEnv.CallObjectMethod  (Handle, id_getKeyboardStateType), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getKeyboardType;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getKeyboardType' and count(parameter)=0]"
		public unsafe global::Com.Ibm.EO.Model.KeyboardType KeyboardType {
			[Register ("getKeyboardType", "()Lcom/ibm/eo/model/KeyboardType;", "GetGetKeyboardTypeHandler")]
			get {
				if (id_getKeyboardType == IntPtr.Zero)
					id_getKeyboardType = JNIEnv.GetMethodID (class_ref, "getKeyboardType", "()Lcom/ibm/eo/model/KeyboardType;");
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.Model.KeyboardType> (JNIEnv.CallObjectMethod  (Handle, id_getKeyboardType), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getManufacturer;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getManufacturer' and count(parameter)=0]"
		public string Manufacturer {
			[Register ("getManufacturer", "()Ljava/lang/String;", "GetGetManufacturerHandler")]
			get {
				if (id_getManufacturer == IntPtr.Zero)
					id_getManufacturer = JNIEnv.GetMethodID (class_ref, "getManufacturer", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getManufacturer), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getModel;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getModel' and count(parameter)=0]"
		public string Model {
			[Register ("getModel", "()Ljava/lang/String;", "GetGetModelHandler")]
			get {
				if (id_getModel == IntPtr.Zero)
					id_getModel = JNIEnv.GetMethodID (class_ref, "getModel", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getModel), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getOrientationType;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getOrientationType' and count(parameter)=0]"
		public unsafe global::Com.Ibm.EO.Model.OrientationType OrientationType {
			[Register ("getOrientationType", "()Lcom/ibm/eo/model/OrientationType;", "GetGetOrientationTypeHandler")]
			get {
				if (id_getOrientationType == IntPtr.Zero)
					id_getOrientationType = JNIEnv.GetMethodID (class_ref, "getOrientationType", "()Lcom/ibm/eo/model/OrientationType;");
				try {
					// Wraps the returned Java reference as an OrientationType peer; the wrapper
					// takes ownership of the local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.Model.OrientationType> (JNIEnv.CallObjectMethod  (Handle, id_getOrientationType), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getScreenReceiver;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getScreenReceiver' and count(parameter)=0]"
		public unsafe global::Com.Ibm.EO.Util.ScreenReceiver ScreenReceiver {
			[Register ("getScreenReceiver", "()Lcom/ibm/eo/util/ScreenReceiver;", "GetGetScreenReceiverHandler")]
			get {
				if (id_getScreenReceiver == IntPtr.Zero)
					id_getScreenReceiver = JNIEnv.GetMethodID (class_ref, "getScreenReceiver", "()Lcom/ibm/eo/util/ScreenReceiver;");
				try {
					// ScreenReceiver is returned the same way as the other receiver getters. The
					// matching EnableScreenReceiver and DisableScreenReceiver methods below act on
					// the Java side.
					return global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.Util.ScreenReceiver> (JNIEnv.CallObjectMethod  (Handle, id_getScreenReceiver), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Unlike the properties, createClientEnvironment is bound as a method, but it caches its
		/// ID in the same lazy way.
		/// </summary>
		static IntPtr id_createClientEnvironment;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='createClientEnvironment' and count(parameter)=0]"
		[Register ("createClientEnvironment", "()Lcom/ibm/eo/model/ClientEnvironment;", "")]
		public unsafe global::Com.Ibm.EO.Model.ClientEnvironment CreateClientEnvironment ()
		{
			if (id_createClientEnvironment == IntPtr.Zero)
				id_createClientEnvironment = JNIEnv.GetMethodID (class_ref, "createClientEnvironment", "()Lcom/ibm/eo/model/ClientEnvironment;");
			try {
				// Returns a wrapped ClientEnvironment; whether each call builds a new Java object
				// is up to the Java method.
				return global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.Model.ClientEnvironment> (JNIEnv.CallObjectMethod  (Handle, id_createClientEnvironment), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_disable;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='disable' and count(parameter)=0]"
		[Register ("disable", "()Z", "")]
		public unsafe bool Disable ()
		{
			if (id_disable == IntPtr.Zero)
				id_disable = JNIEnv.GetMethodID (class_ref, "disable", "()Z");
			try {
				// Returns the Java boolean result unchanged. Enable below is its counterpart and
				// has its own cached ID.
				return JNIEnv.CallBooleanMethod  (Handle, id_disable);
			} finally {
			}
		}

		static IntPtr id_disableBatteryManager;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='disableBatteryManager' and count(parameter)=0]"
		[Register ("disableBatteryManager", "()V", "")]
		public unsafe void DisableBatteryManager ()
		{
			if (id_disableBatteryManager == IntPtr.Zero)
				id_disableBatteryManager = JNIEnv.GetMethodID (class_ref, "disableBatteryManager", "()V");
			try {
				// This and the other enable/disable receiver calls return void. They are made only
				// for their effect on the Java object.
				JNIEnv.CallVoidMethod  (Handle, id_disableBatteryManager);
			} finally {
			}
		}

		static IntPtr id_disableConnectionListener;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='disableConnectionListener' and count(parameter)=0]"
		[Register ("disableConnectionListener", "()V", "")]
		public unsafe void DisableConnectionListener ()
		{
			if (id_disableConnectionListener == IntPtr.Zero)
				id_disableConnectionListener = JNIEnv.GetMethodID (class_ref, "disableConnectionListener", "()V");
			try {
				JNIEnv.CallVoidMethod  (Handle, id_disableConnectionListener);
			} finally {
			}
		}

		static IntPtr id_disableScreenReceiver;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='disableScreenReceiver' and count(parameter)=0]"
		[Register ("disableScreenReceiver", "()V", "")]
		public unsafe void DisableScreenReceiver ()
		{
			if (id_disableScreenReceiver == IntPtr.Zero)
				id_disableScreenReceiver = JNIEnv.GetMethodID (class_ref, "disableScreenReceiver", "()V");
			try {
				JNIEnv.CallVoidMethod  (Handle, id_disableScreenReceiver);
			} finally {
			}
		}

		static IntPtr id_enable;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='enable' and count(parameter)=0]"
		[Register ("enable", "()Z", "")]
		public unsafe bool Enable ()
		{
			if (id_enable == IntPtr.Zero)
				id_enable = JNIEnv.GetMethodID (class_ref, "enable", "()Z");
			try {
				// Forwards to the Java enable method and passes its boolean result straight back.
				return JNIEnv.CallBooleanMethod  (Handle, id_enable);
			} finally {
			}
		}

		static IntPtr id_enableBatteryManager;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='enableBatteryManager' and count(parameter)=0]"
		[Register ("enableBatteryManager", "()V", "")]
		public unsafe void EnableBatteryManager ()
		{
			if (id_enableBatteryManager == IntPtr.Zero)
				id_enableBatteryManager = JNIEnv.GetMethodID (class_ref, "enableBatteryManager", "()V");
			try {
				JNIEnv.CallVoidMethod  (Handle, id_enableBatteryManager);
			} finally {
			}
		}

		static IntPtr id_enableConnectionListener;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='enableConnectionListener' and count(parameter)=0]"
		[Register ("enableConnectionListener", "()V", "")]
		public unsafe void EnableConnectionListener ()
		{
			if (id_enableConnectionListener == IntPtr.Zero)
				id_enableConnectionListener = JNIEnv.GetMethodID (class_ref, "enableConnectionListener", "()V");
			try {
				JNIEnv.CallVoidMethod  (Handle, id_enableConnectionListener);
			} finally {
			}
		}

		static IntPtr id_enableScreenReceiver;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='enableScreenReceiver' and count(parameter)=0]"
		[Register ("enableScreenReceiver", "()V", "")]
		public unsafe void EnableScreenReceiver ()
		{
			if (id_enableScreenReceiver == IntPtr.Zero)
				id_enableScreenReceiver = JNIEnv.GetMethodID (class_ref, "enableScreenReceiver", "()V");
			try {
				JNIEnv.CallVoidMethod  (Handle, id_enableScreenReceiver);
			} finally {
			}
		}

		static IntPtr id_getApplicationData;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getApplicationData' and count(parameter)=0]"
		[Register ("getApplicationData", "()V", "")]
		public unsafe void GetApplicationData ()
		{
			// Despite the get prefix, the Java method returns void, as its "()V" signature shows.
			if (id_getApplicationData == IntPtr.Zero)
				id_getApplicationData = JNIEnv.GetMethodID (class_ref, "getApplicationData", "()V");
			try {
				// The call is made only for its effect on the Java object; no data comes back to
				// the caller.
				JNIEnv.CallVoidMethod  (Handle, id_getApplicationData);
			} finally {
			}
		}

		static IntPtr id_getStorage_Lcom_ibm_eo_model_StorageType_;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='getStorage' and count(parameter)=1 and parameter[1][@type='com.ibm.eo.model.StorageType']]"
		[Register ("getStorage", "(Lcom/ibm/eo/model/StorageType;)J", "")]
		public unsafe long GetStorage (global::Com.Ibm.EO.Model.StorageType p0)
		{
			// The ID field name includes the parameter signature, so it stays distinct from the
			// cache of any other getStorage binding.
			if (id_getStorage_Lcom_ibm_eo_model_StorageType_ == IntPtr.Zero)
				id_getStorage_Lcom_ibm_eo_model_StorageType_ = JNIEnv.GetMethodID (class_ref, "getStorage", "(Lcom/ibm/eo/model/StorageType;)J");
			// ToLocalJniHandle turns the StorageType wrapper into a local JNI reference that can
			// be passed as an argument. It is created before the try so that the finally can
			// always delete it.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				// stackalloc places the one-element argument array on the stack, which is why the
				// method is marked unsafe. The array lasts only until the method returns.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// "(Lcom/ibm/eo/model/StorageType;)J" takes one object and returns a long. The
				// value is held in __rm and returned from inside the try, and the finally still
				// runs afterwards.
				var __rm = JNIEnv.CallLongMethod  (Handle, id_getStorage_Lcom_ibm_eo_model_StorageType_, __args);
				return __rm;
			} finally {
				// Deleting the local reference frees its slot in the JNI local reference table. It
				// runs even when the Java call throws, so repeated calls do not pile up
				// references.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_hasClientStateChanged;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='hasClientStateChanged' and count(parameter)=0]"
		[Register ("hasClientStateChanged", "()Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean HasClientStateChanged ()
		{
			if (id_hasClientStateChanged == IntPtr.Zero)
				id_hasClientStateChanged = JNIEnv.GetMethodID (class_ref, "hasClientStateChanged", "()Ljava/lang/Boolean;");
			try {
				// Returns a wrapped java.lang.Boolean object rather than a C# bool, so callers
				// read the value through the wrapper. A Java Boolean can be null, which a C# bool
				// cannot represent.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_hasClientStateChanged), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_httpHeaders;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='httpHeaders' and count(parameter)=0]"
		[Register ("httpHeaders", "()Ljava/util/HashMap;", "")]
		public unsafe global::System.Collections.Generic.IDictionary<string, string> HttpHeaders ()
		{
			// The signature names java.util.HashMap specifically as the return class, and the
			// lookup must use it exactly.
			if (id_httpHeaders == IntPtr.Zero)
				id_httpHeaders = JNIEnv.GetMethodID (class_ref, "httpHeaders", "()Ljava/util/HashMap;");
			try {
				// FromJniHandle wraps the returned Java map as an IDictionary<string, string>, and
				// TransferLocalRef gives the wrapper ownership of the local reference.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_httpHeaders), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_name;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='name' and count(parameter)=0]"
		[Register ("name", "()Ljava/lang/String;", "")]
		public unsafe string Name ()
		{
			// Bound as a plain method rather than a property, following the Java method name().
			if (id_name == IntPtr.Zero)
				id_name = JNIEnv.GetMethodID (class_ref, "name", "()Ljava/lang/String;");
			try {
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_name), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_onDestroyEO;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='onDestroyEO' and count(parameter)=0]"
		[Register ("onDestroyEO", "()Z", "")]
		public unsafe bool OnDestroyEO ()
		{
			// This and the other On*EO methods each forward one lifecycle call to the Java method
			// of the same name and return its boolean result. Each has its own cached ID.
			if (id_onDestroyEO == IntPtr.Zero)
				id_onDestroyEO = JNIEnv.GetMethodID (class_ref, "onDestroyEO", "()Z");
			try {
				// CallBooleanMethod yields the Java boolean directly, so there is no reference to
				// release.
				return JNIEnv.CallBooleanMethod  (Handle, id_onDestroyEO);
			} finally {
			}
		}

		static IntPtr id_onLowMemoryEO;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='onLowMemoryEO' and count(parameter)=0]"
		[Register ("onLowMemoryEO", "()Z", "")]
		public unsafe bool OnLowMemoryEO ()
		{
			if (id_onLowMemoryEO == IntPtr.Zero)
				id_onLowMemoryEO = JNIEnv.GetMethodID (class_ref, "onLowMemoryEO", "()Z");
			try {
				return JNIEnv.CallBooleanMethod  (Handle, id_onLowMemoryEO);
			} finally {
			}
		}

		static IntPtr id_onPauseEO;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='onPauseEO' and count(parameter)=0]"
		[Register ("onPauseEO", "()Z", "")]
		public unsafe bool OnPauseEO ()
		{
			if (id_onPauseEO == IntPtr.Zero)
				id_onPauseEO = JNIEnv.GetMethodID (class_ref, "onPauseEO", "()Z");
			try {
				return JNIEnv.CallBooleanMethod  (Handle, id_onPauseEO);
			} finally {
			}
		}

		static IntPtr id_onResumeEO;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='onResumeEO' and count(parameter)=0]"
		[Register ("onResumeEO", "()Z", "")]
		public unsafe bool OnResumeEO ()
		{
			if (id_onResumeEO == IntPtr.Zero)
				id_onResumeEO = JNIEnv.GetMethodID (class_ref, "onResumeEO", "()Z");
			try {
				return JNIEnv.CallBooleanMethod  (Handle, id_onResumeEO);
			} finally {
			}
		}

		static IntPtr id_onTerminateEO;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='onTerminateEO' and count(parameter)=0]"
		[Register ("onTerminateEO", "()Z", "")]
		public unsafe bool OnTerminateEO ()
		{
			if (id_onTerminateEO == IntPtr.Zero)
				id_onTerminateEO = JNIEnv.GetMethodID (class_ref, "onTerminateEO", "()Z");
			try {
				return JNIEnv.CallBooleanMethod  (Handle, id_onTerminateEO);
			} finally {
			}
		}

		static IntPtr id_setDeviceId_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/package[@name='com.ibm.eo.service']/class[@name='EnvironmentalDataService']/method[@name='setDeviceId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setDeviceId", "(Ljava/lang/String;)V", "")]
		public unsafe void SetDeviceId (string p0)
		{
			if (id_setDeviceId_Ljava_lang_String_ == IntPtr.Zero)
				id_setDeviceId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDeviceId", "(Ljava/lang/String;)V");
			// NewString copies p0 into a new Java string and returns a local reference to it. It
			// is created before the try so that the finally can release it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				// The string reference is the single argument, matching the signature
				// "(Ljava/lang/String;)V".
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod  (Handle, id_setDeviceId_Ljava_lang_String_, __args);
			} finally {
				// Releases the local reference to the Java string even if setDeviceId throws, so
				// the reference table does not grow with each call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
