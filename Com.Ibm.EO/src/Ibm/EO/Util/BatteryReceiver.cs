/*
 * Gives C# access to the Java BroadcastReceiver com/ibm/eo/util/BatteryReceiver. Each property
 * looks up its Java getter by name and JNI signature on first use, caches that ID in a static
 * field, and calls the getter on the wrapped object's Handle. OnReceive passes its Context and
 * Intent on to the Java onReceive, so any handling of a broadcast happens on the Java side. No
 * battery reading is stored in C#: every property read asks the Java object again. All members
 * share the class reference kept in java_class_handle.
 */
using System;
using Android.Runtime;


namespace Com.Ibm.EO.Util {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='BatteryReceiver']"
	[global::Android.Runtime.Register ("com/ibm/eo/util/BatteryReceiver", DoNotGenerateAcw=true)]
	public partial class BatteryReceiver : global::Android.Content.BroadcastReceiver {
		/// <summary>
		/// Each ID stays IntPtr.Zero until its member is first used, and zero marks an ID that has
		/// not been looked up yet.
		/// </summary>
		static IntPtr id_ctor;
		static IntPtr id_getHealth;
		static IntPtr id_isPresent;
		static IntPtr id_getPlugged;
		static IntPtr id_getScale;
		static IntPtr id_getStatus;
		static IntPtr id_getTechnology;
		static IntPtr id_getTemperature;
		static IntPtr id_getValue;
		static IntPtr id_getVoltage;
		static IntPtr id_onReceive_Landroid_content_Context_Landroid_content_Intent_;
		/// <summary>
		/// Filled by JNIEnv.FindClass through class_ref on first access and reused after that, so
		/// the class is searched by name only once.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ibm/eo/util/BatteryReceiver", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base this binding's Java class and managed type, so it can
		/// compare them with the object's actual type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BatteryReceiver); }
		}

		/// <summary>
		/// Attaches a managed wrapper to a Java BatteryReceiver that already exists. transfer
		/// decides whether the wrapper owns the reference passed in.
		/// </summary>
		protected BatteryReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe BatteryReceiver () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object already exists, so no second instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own Java type, so it is created
				// through GetType() and "()V" rather than through the base constructor ID.
				if (GetType () != typeof (BatteryReceiver)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Allocation comes first and SetHandle takes ownership of the local reference
				// before FinishCreateInstance runs the Java constructor. This order puts Handle in
				// place before any constructor code executes.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='BatteryReceiver']/method[@name='getHealth' and count(parameter)=0]"
		[Register ("getHealth", "()I", "GetGetHealthHandler")]
		public unsafe int Health {
			// The Java int is returned unchanged. This wrapper maps it to no constants and checks
			// no range.
			get {
				if (id_getHealth == IntPtr.Zero)
					id_getHealth = JNIEnv.GetMethodID (class_ref, "getHealth", "()I");
				try {
					int __ret = JNIEnv.CallIntMethod (Handle, id_getHealth);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='BatteryReceiver']/method[@name='isPresent' and count(parameter)=0]"
		[Register ("isPresent", "()Z", "GetIsPresentHandler")]
		public unsafe bool IsPresent {
			// Primitive "()Z" result, so the value is always true or false, never null.
			get {
				if (id_isPresent == IntPtr.Zero)
					id_isPresent = JNIEnv.GetMethodID (class_ref, "isPresent", "()Z");
				try {
					bool __ret = JNIEnv.CallBooleanMethod (Handle, id_isPresent);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='BatteryReceiver']/method[@name='getPlugged' and count(parameter)=0]"
		[Register ("getPlugged", "()I", "GetGetPluggedHandler")]
		public unsafe int Plugged {
			get {
				if (id_getPlugged == IntPtr.Zero)
					id_getPlugged = JNIEnv.GetMethodID (class_ref, "getPlugged", "()I");
				try {
					int __ret = JNIEnv.CallIntMethod (Handle, id_getPlugged);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='BatteryReceiver']/method[@name='getScale' and count(parameter)=0]"
		[Register ("getScale", "()I", "GetGetScaleHandler")]
		public unsafe int Scale {
			get {
				if (id_getScale == IntPtr.Zero)
					id_getScale = JNIEnv.GetMethodID (class_ref, "getScale", "()I");
				try {
					int __ret = JNIEnv.CallIntMethod (Handle, id_getScale);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='BatteryReceiver']/method[@name='getStatus' and count(parameter)=0]"
		[Register ("getStatus", "()I", "GetGetStatusHandler")]
		public unsafe int Status {
			get {
				if (id_getStatus == IntPtr.Zero)
					id_getStatus = JNIEnv.GetMethodID (class_ref, "getStatus", "()I");
				try {
					int __ret = JNIEnv.CallIntMethod (Handle, id_getStatus);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='BatteryReceiver']/method[@name='getTechnology' and count(parameter)=0]"
		[Register ("getTechnology", "()Ljava/lang/String;", "GetGetTechnologyHandler")]
		public unsafe string Technology {
			// GetString copies the Java string into C# and releases the local reference. A null
			// Java string becomes null.
			get {
				if (id_getTechnology == IntPtr.Zero)
					id_getTechnology = JNIEnv.GetMethodID (class_ref, "getTechnology", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTechnology), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='BatteryReceiver']/method[@name='getTemperature' and count(parameter)=0]"
		[Register ("getTemperature", "()I", "GetGetTemperatureHandler")]
		public unsafe int Temperature {
			// The raw Java int is returned with no conversion or scaling.
			get {
				if (id_getTemperature == IntPtr.Zero)
					id_getTemperature = JNIEnv.GetMethodID (class_ref, "getTemperature", "()I");
				try {
					int __ret = JNIEnv.CallIntMethod (Handle, id_getTemperature);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='BatteryReceiver']/method[@name='getValue' and count(parameter)=0]"
		[Register ("getValue", "()I", "GetGetValueHandler")]
		public unsafe int Value {
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
				try {
					int __ret = JNIEnv.CallIntMethod (Handle, id_getValue);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='BatteryReceiver']/method[@name='getVoltage' and count(parameter)=0]"
		[Register ("getVoltage", "()I", "GetGetVoltageHandler")]
		public unsafe int Voltage {
			get {
				if (id_getVoltage == IntPtr.Zero)
					id_getVoltage = JNIEnv.GetMethodID (class_ref, "getVoltage", "()I");
				try {
					int __ret = JNIEnv.CallIntMethod (Handle, id_getVoltage);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='BatteryReceiver']/method[@name='onReceive' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.Intent']]"
		[Register ("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler")]
		public override unsafe void OnReceive (global::Android.Content.Context p0, global::Android.Content.Intent p1)
		{
			// The two-element argument array is stack-allocated and so lives only for this call.
			// Its order must match the signature, Context first and then Intent, because JNI reads
			// the arguments by position.
			if (id_onReceive_Landroid_content_Context_Landroid_content_Intent_ == IntPtr.Zero)
				id_onReceive_Landroid_content_Context_Landroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V");
			JValue* __args = stackalloc JValue [2];
			// A JValue built from a Java object holds that object's handle. A null Context or
			// Intent therefore reaches Java as a null reference, and handling it is left to the
			// Java method.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// CallVoidMethod dispatches virtually on the Java object, so the onReceive that runs
			// is the one belonging to the object's actual Java class.
			JNIEnv.CallVoidMethod (Handle, id_onReceive_Landroid_content_Context_Landroid_content_Intent_, __args);
		}
	}
}
