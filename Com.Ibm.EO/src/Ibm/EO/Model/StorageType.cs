/*
 * Exposes the Java enum com.ibm.eo.model.StorageType to C# as a wrapper class. Its six static
 * properties name phone and SD card storage measures: free, total and used for each. Each property
 * reads the matching Java constant over JNI, resolving the field ID on first use and caching it in
 * a static field. class_ref supplies the shared class handle for those lookups. Value returns the
 * Java getValue result for a constant, and Values() returns every constant as a managed array.
 */
using System;

using Android.Runtime;

namespace Com.Ibm.EO.Model
{
	[Register("com/ibm/eo/model/StorageType", DoNotGenerateAcw = true)]
	public sealed class StorageType : Java.Lang.Enum
	{
		/// <summary>
		/// Static field IDs for the six constants, each filled in on first access; IntPtr.Zero
		/// means not yet resolved.
		/// </summary>
		static IntPtr PHONE_FREE_jfieldId;
		static IntPtr PHONE_TOTAL_jfieldId;
		static IntPtr PHONE_USED_jfieldId;
		static IntPtr SD_CARD_FREE_jfieldId;
		static IntPtr SD_CARD_TOTAL_jfieldId;
		static IntPtr SD_CARD_USED_jfieldId;
		/// <summary>
		/// Class handle cached by class_ref; every field and method lookup below resolves against
		/// it.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_getValue;
		static IntPtr id_values;

		/// <summary>
		/// Internal so that instances come only from Java references, through the static properties
		/// or Values().
		/// </summary>
		internal StorageType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register("PHONE_FREE")]
		public static StorageType PhoneFree {
			get {
				if (PHONE_FREE_jfieldId == IntPtr.Zero)
					PHONE_FREE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PHONE_FREE", "Lcom/ibm/eo/model/StorageType;");
				// Only the field ID is cached; the constant itself is fetched on every access and
				// its local reference passes to the wrapper.
				IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, PHONE_FREE_jfieldId);
				return Java.Lang.Object.GetObject<StorageType>(handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("PHONE_TOTAL")]
		public static StorageType PhoneTotal {
			get {
				if (PHONE_TOTAL_jfieldId == IntPtr.Zero)
					PHONE_TOTAL_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PHONE_TOTAL", "Lcom/ibm/eo/model/StorageType;");
				IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, PHONE_TOTAL_jfieldId);
				return Java.Lang.Object.GetObject<StorageType>(handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("PHONE_USED")]
		public static StorageType PhoneUsed {
			get {
				if (PHONE_USED_jfieldId == IntPtr.Zero)
					PHONE_USED_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PHONE_USED", "Lcom/ibm/eo/model/StorageType;");
				IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, PHONE_USED_jfieldId);
				return Java.Lang.Object.GetObject<StorageType>(handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("SD_CARD_FREE")]
		public static StorageType SdCardFree {
			get {
				if (SD_CARD_FREE_jfieldId == IntPtr.Zero)
					SD_CARD_FREE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "SD_CARD_FREE", "Lcom/ibm/eo/model/StorageType;");
				IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, SD_CARD_FREE_jfieldId);
				return Java.Lang.Object.GetObject<StorageType>(handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("SD_CARD_TOTAL")]
		public static StorageType SdCardTotal {
			get {
				if (SD_CARD_TOTAL_jfieldId == IntPtr.Zero)
					SD_CARD_TOTAL_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "SD_CARD_TOTAL", "Lcom/ibm/eo/model/StorageType;");
				IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, SD_CARD_TOTAL_jfieldId);
				return Java.Lang.Object.GetObject<StorageType>(handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("SD_CARD_USED")]
		public static StorageType SdCardUsed {
			get {
				if (SD_CARD_USED_jfieldId == IntPtr.Zero)
					SD_CARD_USED_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "SD_CARD_USED", "Lcom/ibm/eo/model/StorageType;");
				IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, SD_CARD_USED_jfieldId);
				return Java.Lang.Object.GetObject<StorageType>(handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				// The first call finds the Java class and stores it in java_class_handle; later
				// calls return the stored handle.
				return JNIEnv.FindClass("com/ibm/eo/model/StorageType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			// Tells the Java.Lang.Object base which Java class this wrapper binds.
			get {
				return class_ref;
			}
		}

		protected override Type ThresholdType {
			// The managed type paired with ThresholdClass.
			get {
				return typeof(StorageType);
			}
		}

		public int Value {
			[Register("getValue", "()I", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID(class_ref, "getValue", "()I");
				// The int comes directly from Java getValue; no translation is applied here.
				return JNIEnv.CallIntMethod(Handle, id_getValue);
			}
		}

		[Register("values", "()[Lcom/ibm/eo/model/StorageType;", "")]
		public static StorageType[] Values()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/ibm/eo/model/StorageType;");
			// Values() builds a fresh managed array from the Java values() result on each call,
			// and TransferLocalRef releases the array's local reference.
			IntPtr array = JNIEnv.CallStaticObjectMethod(class_ref, id_values);
			return (StorageType[])JNIEnv.GetArray(array, JniHandleOwnership.TransferLocalRef, typeof(StorageType));
		}
	}
}
