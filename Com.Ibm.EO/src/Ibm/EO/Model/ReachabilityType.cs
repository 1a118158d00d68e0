/*
 * Exposes the Java enum com.ibm.eo.model.ReachabilityType to C# as a wrapper class with four
 * static properties, NotReachable, ReachableViaWIFI, ReachableViaWWAN and Unknown, each reading
 * the matching Java constant over JNI. Field and method IDs are looked up lazily: on first use
 * each one is stored in its static field and reused afterwards. class_ref resolves the Java class
 * once and caches it in java_class_handle for every lookup. Value and Values() forward to the Java
 * getValue and values methods.
 */
using System;

using Android.Runtime;

namespace Com.Ibm.EO.Model
{
	[Register("com/ibm/eo/model/ReachabilityType", DoNotGenerateAcw = true)]
	public sealed class ReachabilityType : Java.Lang.Enum, Java.IO.ISerializable, IJavaObject, IDisposable
	{
		/// <summary>
		/// One static field ID per constant; IntPtr.Zero marks an ID that is not resolved yet.
		/// </summary>
		static IntPtr NotReachable_jfieldId;
		static IntPtr ReachableViaWIFI_jfieldId;
		static IntPtr ReachableViaWWAN_jfieldId;
		static IntPtr Unknown_jfieldId;
		/// <summary>
		/// Cached class reference; it stays zero until class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_getValue;
		static IntPtr id_values;

		/// <summary>
		/// Internal because instances are only obtained from existing Java references through the
		/// static properties or Values().
		/// </summary>
		internal ReachabilityType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register("NotReachable")]
		public static ReachabilityType NotReachable {
			get {
				if (NotReachable_jfieldId == IntPtr.Zero)
					NotReachable_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "NotReachable", "Lcom/ibm/eo/model/ReachabilityType;");
				// Only the field ID is cached, so the constant is fetched again on each access;
				// the wrapper takes over the local reference.
				IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, NotReachable_jfieldId);
				return Java.Lang.Object.GetObject<ReachabilityType>(handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("ReachableViaWIFI")]
		public static ReachabilityType ReachableViaWIFI {
			get {
				if (ReachableViaWIFI_jfieldId == IntPtr.Zero)
					ReachableViaWIFI_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "ReachableViaWIFI", "Lcom/ibm/eo/model/ReachabilityType;");
				IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, ReachableViaWIFI_jfieldId);
				return Java.Lang.Object.GetObject<ReachabilityType>(handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("ReachableViaWWAN")]
		public static ReachabilityType ReachableViaWWAN {
			get {
				if (ReachableViaWWAN_jfieldId == IntPtr.Zero)
					ReachableViaWWAN_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "ReachableViaWWAN", "Lcom/ibm/eo/model/ReachabilityType;");
				IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, ReachableViaWWAN_jfieldId);
				return Java.Lang.Object.GetObject<ReachabilityType>(handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("Unknown")]
		public static ReachabilityType Unknown {
			get {
				if (Unknown_jfieldId == IntPtr.Zero)
					Unknown_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "Unknown", "Lcom/ibm/eo/model/ReachabilityType;");
				IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, Unknown_jfieldId);
				return Java.Lang.Object.GetObject<ReachabilityType>(handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				// FindClass stores the class it finds in java_class_handle on the first call and
				// returns that stored handle afterwards.
				return JNIEnv.FindClass("com/ibm/eo/model/ReachabilityType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override Type ThresholdType {
			get {
				return typeof(ReachabilityType);
			}
		}

		public int Value {
			[Register("getValue", "()I", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID(class_ref, "getValue", "()I");
				// The number comes straight from Java getValue on this constant.
				return JNIEnv.CallIntMethod(Handle, id_getValue);
			}
		}

		[Register("values", "()[Lcom/ibm/eo/model/ReachabilityType;", "")]
		public static ReachabilityType[] Values()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/ibm/eo/model/ReachabilityType;");
			// Builds a new managed array from the Java array returned by values, with
			// TransferLocalRef releasing the array reference.
			IntPtr array = JNIEnv.CallStaticObjectMethod(class_ref, id_values);
			return (ReachabilityType[])JNIEnv.GetArray(array, JniHandleOwnership.TransferLocalRef, typeof(ReachabilityType));
		}
	}
}
