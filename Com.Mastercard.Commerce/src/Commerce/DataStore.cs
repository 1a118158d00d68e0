/*
 * Wraps a Java object with two file methods, one that returns a string for a File and one that
 * takes a File and a string, calling them through JNI. Managed calls marshal File and string
 * arguments into JNI values and invoke the Java method by its name-and-signature key. Java calls
 * into managed overrides arrive through the cached handler delegates and n_ methods, which convert
 * handles back to File and string. An object can come from the static Instance property, from the
 * public constructor, which creates a new Java instance, or from the runtime wrapping an existing
 * reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mastercard.Commerce {
	[Register ("com/mastercard/commerce/DataStore", DoNotGenerateAcw = true)]
	public class DataStore : Java.Lang.Object
	{
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/commerce/DataStore", typeof (DataStore));

		static Delegate cb_readFromFileInputStream_Ljava_io_File_;
		static Delegate cb_writeDataToFile_Ljava_io_File_Ljava_lang_String_;

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected DataStore (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe DataStore () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java peer may already be attached when the runtime builds this object for a
			// Java-created instance; then no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() lets a managed subclass get its own Java class; the handle is set
			// from the new local reference before FinishCreateInstance runs the Java constructor.
			JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		public static unsafe DataStore Instance {
			[Register ("getInstance", "()Lcom/mastercard/commerce/DataStore;", "GetGetInstanceHandler")]
			get {
				JniObjectReference result = _members.StaticMethods.InvokeObjectMethod ("getInstance.()Lcom/mastercard/commerce/DataStore;", null);
				return GetObject<DataStore> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetReadFromFileInputStream_Ljava_io_File_Handler ()
		{
			if (cb_readFromFileInputStream_Ljava_io_File_ == null)
				cb_readFromFileInputStream_Ljava_io_File_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_ReadFromFileInputStream_Ljava_io_File_));
			return cb_readFromFileInputStream_Ljava_io_File_;
		}

		static IntPtr n_ReadFromFileInputStream_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cacheFileDir)
		{
			DataStore store = GetObject<DataStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.IO.File cacheFileDir = GetObject<Java.IO.File> (native_cacheFileDir, JniHandleOwnership.DoNotTransfer);
			// NewString gives Java a new local reference to the managed result; a null string
			// becomes a Java null.
			return JNIEnv.NewString (store.ReadFromFileInputStream (cacheFileDir));
		}

		[Register ("readFromFileInputStream", "(Ljava/io/File;)Ljava/lang/String;", "GetReadFromFileInputStream_Ljava_io_File_Handler")]
		public virtual unsafe string ReadFromFileInputStream (Java.IO.File cacheFileDir)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue [1];
			args [0] = new JniArgumentValue (cacheFileDir == null ? IntPtr.Zero : cacheFileDir.Handle);
			JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("readFromFileInputStream.(Ljava/io/File;)Ljava/lang/String;", this, args);
			// GetString converts the Java string and releases its local reference; a Java null
			// gives a null string.
			return JNIEnv.GetString (result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetWriteDataToFile_Ljava_io_File_Ljava_lang_String_Handler ()
		{
			if (cb_writeDataToFile_Ljava_io_File_Ljava_lang_String_ == null)
				cb_writeDataToFile_Ljava_io_File_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, IntPtr> (n_WriteDataToFile_Ljava_io_File_Ljava_lang_String_));
			return cb_writeDataToFile_Ljava_io_File_Ljava_lang_String_;
		}

		static void n_WriteDataToFile_Ljava_io_File_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_file, IntPtr native_data)
		{
			DataStore store = GetObject<DataStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.IO.File file = GetObject<Java.IO.File> (native_file, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the caller's string reference alive.
			string data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer);
			store.WriteDataToFile (file, data);
		}

		[Register ("writeDataToFile", "(Ljava/io/File;Ljava/lang/String;)V", "GetWriteDataToFile_Ljava_io_File_Ljava_lang_String_Handler")]
		public virtual unsafe void WriteDataToFile (Java.IO.File file, string data)
		{
			// The Java string is a local reference owned here, so the finally block deletes it
			// even when the Java call throws, keeping repeated calls from piling up local
			// references.
			IntPtr nativeData = JNIEnv.NewString (data);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [2];
				args [0] = new JniArgumentValue (file == null ? IntPtr.Zero : file.Handle);
				args [1] = new JniArgumentValue (nativeData);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("writeDataToFile.(Ljava/io/File;Ljava/lang/String;)V", this, args);
			} finally {
				JNIEnv.DeleteLocalRef (nativeData);
			}
		}
	}
}
