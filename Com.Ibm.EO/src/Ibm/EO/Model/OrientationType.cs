/*
 * Exposes the Java enum com.ibm.eo.model.OrientationType to C# as a wrapper class whose four
 * static properties read the Java enum constants over JNI. Each property and method looks up its
 * JNI field or method ID on first use, stores it in a static field, and reuses it on later calls.
 * All lookups resolve against the class handle that class_ref supplies. Value and Values() forward
 * to the Java getValue and values methods.
 */
using System;

using Android.Runtime;

namespace Com.Ibm.EO.Model
{
	[Register("com/ibm/eo/model/OrientationType", DoNotGenerateAcw = true)]
	public sealed class OrientationType : Java.Lang.Enum, Java.IO.ISerializable, IJavaObject, IDisposable
	{
		/// <summary>
		/// Static field IDs of the four enum constants; IntPtr.Zero means the ID has not been
		/// looked up yet.
		/// </summary>
		static IntPtr LANDSCAPE_jfieldId;
		static IntPtr PORTRAIT_jfieldId;
		static IntPtr SQUARE_jfieldId;
		static IntPtr UNDEFINED_jfieldId;
		/// <summary>
		/// Class reference that JNIEnv.FindClass fills in through class_ref and that every lookup
		/// below reuses.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_getValue;
		static IntPtr id_values;

		/// <summary>
		/// Used when wrapping an existing Java reference; transfer says whether this wrapper takes
		/// over that reference.
		/// </summary>
		internal OrientationType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register("LANDSCAPE")]
		public static OrientationType Landscape {
			get {
				if (LANDSCAPE_jfieldId == IntPtr.Zero)
					LANDSCAPE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "LANDSCAPE", "Lcom/ibm/eo/model/OrientationType;");
				// The static field is read again on every call and only its ID is cached;
				// TransferLocalRef hands the returned local reference to the wrapper so it is
				// released there.
				IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, LANDSCAPE_jfieldId);
				return Java.Lang.Object.GetObject<OrientationType>(handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("PORTRAIT")]
		public static OrientationType Portrait {
			get {
				if (PORTRAIT_jfieldId == IntPtr.Zero)
					PORTRAIT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PORTRAIT", "Lcom/ibm/eo/model/OrientationType;");
				IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, PORTRAIT_jfieldId);
				return Java.Lang.Object.GetObject<OrientationType>(handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("SQUARE")]
		public static OrientationType Square {
			get {
				if (SQUARE_jfieldId == IntPtr.Zero)
					SQUARE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "SQUARE", "Lcom/ibm/eo/model/OrientationType;");
				IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, SQUARE_jfieldId);
				return Java.Lang.Object.GetObject<OrientationType>(handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("UNDEFINED")]
		public static OrientationType Undefined {
			get {
				if (UNDEFINED_jfieldId == IntPtr.Zero)
					UNDEFINED_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "UNDEFINED", "Lcom/ibm/eo/model/OrientationType;");
				IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, UNDEFINED_jfieldId);
				return Java.Lang.Object.GetObject<OrientationType>(handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass("com/ibm/eo/model/OrientationType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override Type ThresholdType {
			get {
				return typeof(OrientationType);
			}
		}

		public int Value {
			[Register("getValue", "()I", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID(class_ref, "getValue", "()I");
				// Returns whatever int the Java getValue method reports for this constant; no
				// mapping is done on this side.
				return JNIEnv.CallIntMethod(Handle, id_getValue);
			}
		}

		[Register("values", "()[Lcom/ibm/eo/model/OrientationType;", "")]
		public static OrientationType[] Values()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/ibm/eo/model/OrientationType;");
			// The Java array is converted into a new managed array, and TransferLocalRef lets that
			// conversion release the array's local reference.
			IntPtr array = JNIEnv.CallStaticObjectMethod(class_ref, id_values);
			return (OrientationType[])JNIEnv.GetArray(array, JniHandleOwnership.TransferLocalRef, typeof(OrientationType));
		}
	}
}
