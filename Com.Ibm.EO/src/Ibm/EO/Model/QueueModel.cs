/*
 * Wraps the Java class com.ibm.eo.model.QueueModel so C# code can create one, read its buffer
 * size, message count and sessions map, or clear it. The constructor either keeps a Java object
 * that is already attached or creates a new one. Every other member calls a Java method through a
 * JNI method ID that is cached in a static field on first use.
 */
using System;

using Android.Runtime;

namespace Com.Ibm.EO.Model
{
	[Register("com/ibm/eo/model/QueueModel", DoNotGenerateAcw = true)]
	public class QueueModel : Java.Lang.Object
	{
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		static IntPtr id_getCurrentBufferSize;
		static IntPtr id_getMessageCount;
		static IntPtr id_getSessions;
		static IntPtr id_clear;

		protected QueueModel(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register(".ctor", "()V", "")]
		public QueueModel() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already attached to this wrapper, so no new
			// one is created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass the instance is created from the subclass's own type, so its
			// Java counterpart is built instead of a plain QueueModel.
			if (GetType() != typeof(QueueModel)) {
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
			// Creation is split into start and finish so the handle is set on this wrapper before
			// the Java constructor runs.
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass("com/ibm/eo/model/QueueModel", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override Type ThresholdType {
			get {
				return typeof(QueueModel);
			}
		}

		public long CurrentBufferSize {
			[Register("getCurrentBufferSize", "()J", "GetGetCurrentBufferSizeHandler")]
			get {
				if (id_getCurrentBufferSize == IntPtr.Zero)
					id_getCurrentBufferSize = JNIEnv.GetMethodID(class_ref, "getCurrentBufferSize", "()J");
				return JNIEnv.CallLongMethod(Handle, id_getCurrentBufferSize);
			}
		}

		public long MessageCount {
			[Register("getMessageCount", "()J", "GetGetMessageCountHandler")]
			get {
				if (id_getMessageCount == IntPtr.Zero)
					id_getMessageCount = JNIEnv.GetMethodID(class_ref, "getMessageCount", "()J");
				return JNIEnv.CallLongMethod(Handle, id_getMessageCount);
			}
		}

		public Java.Util.LinkedHashMap Sessions {
			[Register("getSessions", "()Ljava/util/LinkedHashMap;", "GetGetSessionsHandler")]
			get {
				if (id_getSessions == IntPtr.Zero)
					id_getSessions = JNIEnv.GetMethodID(class_ref, "getSessions", "()Ljava/util/LinkedHashMap;");
				// TransferLocalRef passes the local reference to the LinkedHashMap wrapper; a null
				// Java result comes back as null.
				IntPtr sessions = JNIEnv.CallObjectMethod(Handle, id_getSessions);
				return Java.Lang.Object.GetObject<Java.Util.LinkedHashMap>(sessions, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("clear", "()V", "")]
		public void Clear()
		{
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID(class_ref, "clear", "()V");
			// Calls Java clear on this instance; what it resets is decided by the Java class.
			JNIEnv.CallVoidMethod(Handle, id_clear);
		}
	}
}
