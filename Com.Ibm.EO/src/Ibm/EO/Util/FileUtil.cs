/*
 * Binds the Java class com/ibm/eo/util/FileUtil, whose only public member here is the static
 * Instance property. The class is sealed and its constructor is internal, so C# code obtains a
 * FileUtil only through Instance, which calls the Java getInstance() and wraps the object it
 * returns.
 */
using System;
using Android.Runtime;


namespace Com.Ibm.EO.Util {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='FileUtil']"
	[global::Android.Runtime.Register ("com/ibm/eo/util/FileUtil", DoNotGenerateAcw=true)]
	public sealed class FileUtil : global::Java.Lang.Object {
		static IntPtr id_getInstance;
		static IntPtr id_deleteFile_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_getObject_Ljava_io_File_;
		static IntPtr id_getObjects_Ljava_lang_String_;
		static IntPtr id_saveObject_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_String_;
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ibm/eo/util/FileUtil", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FileUtil); }
		}

		/// <summary>
		/// Wraps an existing Java handle and never creates a Java object. Being internal, it cannot
		/// be called from outside this assembly.
		/// </summary>
		internal FileUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.util']/class[@name='FileUtil']/method[@name='getInstance' and count(parameter)=0]"
		[Register ("getInstance", "()Lcom/ibm/eo/util/FileUtil;", "GetGetInstanceHandler")]
		public static unsafe global::Com.Ibm.EO.Util.FileUtil Instance {
			// Static lookup: the ID comes from GetStaticMethodID and is cached after the first
			// read, and the call targets class_ref, not an instance. A null Java result gives
			// null.
			get {
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/ibm/eo/util/FileUtil;");
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.Util.FileUtil> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
