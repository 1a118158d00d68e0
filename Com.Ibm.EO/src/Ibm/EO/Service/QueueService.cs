/*
 * Exposes the Java class com/ibm/eo/service/QueueService to C# through JNI. Each constructor,
 * property and method looks up its Java method ID by name and JNI signature on first use, stores
 * it in a static field, and then calls that Java method on the wrapped object's Handle. The JNI
 * result is then turned back into a C# value. All of these calls share the class handle kept in
 * java_class_handle, which class_ref fills the first time it is read. The class keeps no instance
 * fields of its own, so session, queue and enabled state live on the Java side, and each read
 * crosses JNI again and may return a different value from the last one. LogLevel is the one member
 * called on the Java class itself rather than on an instance.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Com.Ibm.EO.Service {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']"
	[global::Android.Runtime.Register ("com/ibm/eo/service/QueueService", DoNotGenerateAcw=true)]
	public partial class QueueService : global::Java.Lang.Object, global::Com.Ibm.EO.IEOLifecycleObject, global::Com.Ibm.EO.IEOLifecycleObjectName {
		/// <summary>
		/// Every method ID starts as IntPtr.Zero, and zero serves as the "not looked up yet"
		/// marker. Once a member's first call stores a real ID here, later calls skip the lookup.
		/// </summary>
		static IntPtr id_ctor;
		static IntPtr id_getBufferPercent;
		static IntPtr id_getCacheLevel;
		static IntPtr id_getCachedFileMaxBytesSize;
		static IntPtr id_getCurrentSessionId;
		static IntPtr id_setCurrentSessionId_Ljava_lang_String_;
		static IntPtr id_getHasToPersistLocalCache;
		static IntPtr id_isEnabled;
		static IntPtr id_getLogLevel;
		static IntPtr id_getManualPostEnabled;
		static IntPtr id_getMemoryFiles;
		static IntPtr id_getPostMessageMaxBytesSize;
		static IntPtr id_getPostMessageTimeIntervals;
		static IntPtr id_getTLFCacheFileMaxBytesSize;
		static IntPtr id_addToMemoryFiles_Lcom_ibm_eo_model_TLFCacheFile_;
		static IntPtr id_closePostTask;
		static IntPtr id_disable;
		static IntPtr id_enable;
		static IntPtr id_flushQueues;
		static IntPtr id_hasBeenPostedInBackground;
		static IntPtr id_httpHeaders;
		static IntPtr id_messageFormats;
		static IntPtr id_name;
		static IntPtr id_onDestroyEO;
		static IntPtr id_onLowMemoryEO;
		static IntPtr id_onPauseEO;
		static IntPtr id_onResumeEO;
		static IntPtr id_onTerminateEO;
		static IntPtr id_postMessage_Lcom_ibm_eo_EOLifecycleObject_Lcom_ibm_eo_model_EOMessage_Ljava_lang_String_;
		static IntPtr id_saveToCache_Ljava_lang_Boolean_;
		static IntPtr id_setCurrentLogLevel_Ljava_lang_Boolean_Ljava_lang_Boolean_Ljava_lang_Boolean_;
		static IntPtr id_sizeOfObject_Ljava_lang_Object_;
		static IntPtr id_startSession;
		static IntPtr id_timestampFromSession;
		/// <summary>
		/// class_ref passes this field by ref to JNIEnv.FindClass. The search by class name
		/// therefore runs only while the field is still zero, and later reads reuse the stored
		/// class reference.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ibm/eo/service/QueueService", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the Java class and managed type of this binding, so the Java.Lang.Object base
		/// can compare them with the object's actual runtime type when it decides how to reach Java
		/// members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (QueueService); }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating a new one. transfer tells
		/// the wrapper whether it takes over the reference passed in, as it must for a local
		/// reference returned by a JNI call.
		/// </summary>
		protected QueueService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe QueueService () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object already exists and this managed peer is being
			// attached to it. Continuing would create a second Java instance for the same peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object must be created from that subclass's own
				// Java type, so creation goes through GetType() with the "()V" signature. The base
				// class's cached constructor ID is not used on this path.
				if (GetType () != typeof (QueueService)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// Only an object whose type is exactly QueueService reaches this point. The
				// no-argument <init> ID is resolved once and reused by every later construction.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// StartCreateInstance allocates the Java object and SetHandle takes ownership of
				// its local reference. FinishCreateInstance then runs the Java constructor on that
				// object. Handle must be set before the constructor runs, so these calls have to
				// stay in this order.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='getBufferPercent' and count(parameter)=0]"
		[Register ("getBufferPercent", "()I", "GetGetBufferPercentHandler")]
		public unsafe int BufferPercent {
			get {
				// The signature "()I" means no arguments and a Java int result, which
				// CallIntMethod returns as a 32-bit C# int with no further conversion.
				if (id_getBufferPercent == IntPtr.Zero)
					id_getBufferPercent = JNIEnv.GetMethodID (class_ref, "getBufferPercent", "()I");
				try {
					int __ret = JNIEnv.CallIntMethod (Handle, id_getBufferPercent);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='getCacheLevel' and count(parameter)=0]"
		[Register ("getCacheLevel", "()I", "GetGetCacheLevelHandler")]
		public unsafe int CacheLevel {
			get {
				if (id_getCacheLevel == IntPtr.Zero)
					id_getCacheLevel = JNIEnv.GetMethodID (class_ref, "getCacheLevel", "()I");
				try {
					int __ret = JNIEnv.CallIntMethod (Handle, id_getCacheLevel);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='getCachedFileMaxBytesSize' and count(parameter)=0]"
		[Register ("getCachedFileMaxBytesSize", "()J", "GetGetCachedFileMaxBytesSizeHandler")]
		public unsafe long CachedFileMaxBytesSize {
			// "()J" denotes a Java long, read with CallLongMethod into a 64-bit C# long. A size
			// such as 5,000,000,000 bytes, larger than an int can hold, therefore comes back
			// intact.
			get {
				if (id_getCachedFileMaxBytesSize == IntPtr.Zero)
					id_getCachedFileMaxBytesSize = JNIEnv.GetMethodID (class_ref, "getCachedFileMaxBytesSize", "()J");
				try {
					long __ret = JNIEnv.CallLongMethod (Handle, id_getCachedFileMaxBytesSize);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='getCurrentSessionId' and count(parameter)=0]"
		[Register ("getCurrentSessionId", "()Ljava/lang/String;", "GetGetCurrentSessionIdHandler")]
		public unsafe string CurrentSessionId {
			// CallObjectMethod returns a local reference to a Java string. GetString copies it
			// into a C# string and, because of TransferLocalRef, releases that reference
			// afterwards. A null Java string becomes null.
			get {
				if (id_getCurrentSessionId == IntPtr.Zero)
					id_getCurrentSessionId = JNIEnv.GetMethodID (class_ref, "getCurrentSessionId", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCurrentSessionId), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='getHasToPersistLocalCache' and count(parameter)=0]"
		[Register ("getHasToPersistLocalCache", "()Ljava/lang/Boolean;", "GetGetHasToPersistLocalCacheHandler")]
		public unsafe Java.Lang.Boolean HasToPersistLocalCache {
			// The Java method returns a boxed java.lang.Boolean, not a primitive. The result is
			// therefore a Java.Lang.Boolean wrapper that is null when Java returns null, and
			// callers must check for null before using its value.
			get {
				if (id_getHasToPersistLocalCache == IntPtr.Zero)
					id_getHasToPersistLocalCache = JNIEnv.GetMethodID (class_ref, "getHasToPersistLocalCache", "()Ljava/lang/Boolean;");
				try {
					return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_getHasToPersistLocalCache), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='isEnabled' and count(parameter)=0]"
		[Register ("isEnabled", "()Z", "GetIsEnabledHandler")]
		public unsafe bool IsEnabled {
			// "()Z" is a primitive Java boolean, so this property is always true or false. The
			// Java.Lang.Boolean results of ManualPostEnabled or StartSession, by contrast, can be
			// null.
			get {
				if (id_isEnabled == IntPtr.Zero)
					id_isEnabled = JNIEnv.GetMethodID (class_ref, "isEnabled", "()Z");
				try {
					bool __ret = JNIEnv.CallBooleanMethod (Handle, id_isEnabled);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='getLogLevel' and count(parameter)=0]"
		[Register ("getLogLevel", "()I", "GetGetLogLevelHandler")]
		public static unsafe int LogLevel {
			// Static: the ID comes from GetStaticMethodID and the call targets class_ref instead
			// of Handle, so it needs no QueueService instance. A static Java method cannot be
			// resolved through GetMethodID.
			get {
				if (id_getLogLevel == IntPtr.Zero)
					id_getLogLevel = JNIEnv.GetStaticMethodID (class_ref, "getLogLevel", "()I");
				try {
					int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_getLogLevel);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='getManualPostEnabled' and count(parameter)=0]"
		[Register ("getManualPostEnabled", "()Ljava/lang/Boolean;", "GetGetManualPostEnabledHandler")]
		public unsafe Java.Lang.Boolean ManualPostEnabled {
			get {
				if (id_getManualPostEnabled == IntPtr.Zero)
					id_getManualPostEnabled = JNIEnv.GetMethodID (class_ref, "getManualPostEnabled", "()Ljava/lang/Boolean;");
				try {
					return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_getManualPostEnabled), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='getMemoryFiles' and count(parameter)=0]"
		[Register ("getMemoryFiles", "()Ljava/util/List;", "GetGetMemoryFilesHandler")]
		public unsafe global::System.Collections.Generic.IList<global::Com.Ibm.EO.Model.TLFCacheFile> MemoryFiles {
			// JavaList wraps the returned java.util.List rather than copying it. Operations on the
			// IList go through JNI to that Java list, and each element is turned into a
			// TLFCacheFile wrapper as it is read. A null Java list gives null.
			get {
				if (id_getMemoryFiles == IntPtr.Zero)
					id_getMemoryFiles = JNIEnv.GetMethodID (class_ref, "getMemoryFiles", "()Ljava/util/List;");
				try {
					return global::Android.Runtime.JavaList<global::Com.Ibm.EO.Model.TLFCacheFile>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getMemoryFiles), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='getPostMessageMaxBytesSize' and count(parameter)=0]"
		[Register ("getPostMessageMaxBytesSize", "()J", "GetGetPostMessageMaxBytesSizeHandler")]
		public unsafe long PostMessageMaxBytesSize {
			get {
				if (id_getPostMessageMaxBytesSize == IntPtr.Zero)
					id_getPostMessageMaxBytesSize = JNIEnv.GetMethodID (class_ref, "getPostMessageMaxBytesSize", "()J");
				try {
					long __ret = JNIEnv.CallLongMethod (Handle, id_getPostMessageMaxBytesSize);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='getPostMessageTimeIntervals' and count(parameter)=0]"
		[Register ("getPostMessageTimeIntervals", "()J", "GetGetPostMessageTimeIntervalsHandler")]
		public unsafe long PostMessageTimeIntervals {
			get {
				// Returned exactly as the Java long arrives. This wrapper applies no scaling or
				// unit conversion.
				if (id_getPostMessageTimeIntervals == IntPtr.Zero)
					id_getPostMessageTimeIntervals = JNIEnv.GetMethodID (class_ref, "getPostMessageTimeIntervals", "()J");
				try {
					long __ret = JNIEnv.CallLongMethod (Handle, id_getPostMessageTimeIntervals);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='getTLFCacheFileMaxBytesSize' and count(parameter)=0]"
		[Register ("getTLFCacheFileMaxBytesSize", "()J", "GetGetTLFCacheFileMaxBytesSizeHandler")]
		public unsafe long TLFCacheFileMaxBytesSize {
			get {
				if (id_getTLFCacheFileMaxBytesSize == IntPtr.Zero)
					id_getTLFCacheFileMaxBytesSize = JNIEnv.GetMethodID (class_ref, "getTLFCacheFileMaxBytesSize", "()J");
				try {
					long __ret = JNIEnv.CallLongMethod (Handle, id_getTLFCacheFileMaxBytesSize);
					return __ret;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='closePostTask' and count(parameter)=0]"
		[Register ("closePostTask", "()Ljava/lang/Boolean;", "")]
		public unsafe Java.Lang.Boolean ClosePostTask ()
		{
			// If the Java method throws, the JNIEnv call raises the exception in C# and no value
			// is returned. Otherwise the boxed Boolean result may be null, as with the other
			// Java.Lang.Boolean results.
			if (id_closePostTask == IntPtr.Zero)
				id_closePostTask = JNIEnv.GetMethodID (class_ref, "closePostTask", "()Ljava/lang/Boolean;");
			try {
				return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_closePostTask), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='disable' and count(parameter)=0]"
		[Register ("disable", "()Z", "")]
		public unsafe bool Disable ()
		{
			// Returns the primitive result of the Java disable() call directly. The wrapper does
			// not check IsEnabled first and keeps no copy of the enabled state.
			if (id_disable == IntPtr.Zero)
				id_disable = JNIEnv.GetMethodID (class_ref, "disable", "()Z");
			try {
				return JNIEnv.CallBooleanMethod (Handle, id_disable);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='enable' and count(parameter)=0]"
		[Register ("enable", "()Z", "")]
		public unsafe bool Enable ()
		{
			// Same shape as Disable: one call to the Java enable() method, whose boolean is passed
			// straight back.
			if (id_enable == IntPtr.Zero)
				id_enable = JNIEnv.GetMethodID (class_ref, "enable", "()Z");
			try {
				return JNIEnv.CallBooleanMethod (Handle, id_enable);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='flushQueues' and count(parameter)=0]"
		[Register ("flushQueues", "()Ljava/lang/Boolean;", "")]
		public unsafe Java.Lang.Boolean FlushQueues ()
		{
			// The Java method runs on the calling thread and this call blocks until it returns.
			// The boxed Boolean it gives back may be null.
			if (id_flushQueues == IntPtr.Zero)
				id_flushQueues = JNIEnv.GetMethodID (class_ref, "flushQueues", "()Ljava/lang/Boolean;");
			try {
				return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_flushQueues), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='hasBeenPostedInBackground' and count(parameter)=0]"
		[Register ("hasBeenPostedInBackground", "()Ljava/lang/Boolean;", "")]
		public unsafe Java.Lang.Boolean HasBeenPostedInBackground ()
		{
			if (id_hasBeenPostedInBackground == IntPtr.Zero)
				id_hasBeenPostedInBackground = JNIEnv.GetMethodID (class_ref, "hasBeenPostedInBackground", "()Ljava/lang/Boolean;");
			try {
				return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_hasBeenPostedInBackground), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='httpHeaders' and count(parameter)=0]"
		[Register ("httpHeaders", "()Ljava/util/HashMap;", "")]
		public unsafe global::System.Collections.Generic.IDictionary<string, string> HttpHeaders ()
		{
			// The declared Java return type is java.util.HashMap. JavaDictionary<string, string>
			// wraps that map, so keys and values are turned from Java strings into C# strings as
			// they are accessed.
			if (id_httpHeaders == IntPtr.Zero)
				id_httpHeaders = JNIEnv.GetMethodID (class_ref, "httpHeaders", "()Ljava/util/HashMap;");
			try {
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_httpHeaders), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='messageFormats' and count(parameter)=0]"
		[Register ("messageFormats", "()Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::Com.Ibm.EO.Model.TLFCacheFile> MessageFormats ()
		{
			// The returned java.util.List is wrapped the same way as in MemoryFiles, with its
			// elements exposed as TLFCacheFile.
			if (id_messageFormats == IntPtr.Zero)
				id_messageFormats = JNIEnv.GetMethodID (class_ref, "messageFormats", "()Ljava/util/List;");
			try {
				return global::Android.Runtime.JavaList<global::Com.Ibm.EO.Model.TLFCacheFile>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_messageFormats), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='name' and count(parameter)=0]"
		[Register ("name", "()Ljava/lang/String;", "")]
		public unsafe string Name ()
		{
			// Uses the same string conversion as CurrentSessionId: the local reference is released
			// after copying, and a null result becomes null.
			if (id_name == IntPtr.Zero)
				id_name = JNIEnv.GetMethodID (class_ref, "name", "()Ljava/lang/String;");
			try {
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_name), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='onDestroyEO' and count(parameter)=0]"
		[Register ("onDestroyEO", "()Z", "")]
		public unsafe bool OnDestroyEO ()
		{
			// Each of the On...EO methods makes one call to the Java method of the same name and
			// returns its primitive boolean. The wrapper imposes no order among them and keeps no
			// record of which have already run.
			if (id_onDestroyEO == IntPtr.Zero)
				id_onDestroyEO = JNIEnv.GetMethodID (class_ref, "onDestroyEO", "()Z");
			try {
				return JNIEnv.CallBooleanMethod (Handle, id_onDestroyEO);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='onLowMemoryEO' and count(parameter)=0]"
		[Register ("onLowMemoryEO", "()Z", "")]
		public unsafe bool OnLowMemoryEO ()
		{
			if (id_onLowMemoryEO == IntPtr.Zero)
				id_onLowMemoryEO = JNIEnv.GetMethodID (class_ref, "onLowMemoryEO", "()Z");
			try {
				return JNIEnv.CallBooleanMethod (Handle, id_onLowMemoryEO);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='onPauseEO' and count(parameter)=0]"
		[Register ("onPauseEO", "()Z", "")]
		public unsafe bool OnPauseEO ()
		{
			if (id_onPauseEO == IntPtr.Zero)
				id_onPauseEO = JNIEnv.GetMethodID (class_ref, "onPauseEO", "()Z");
			try {
				return JNIEnv.CallBooleanMethod (Handle, id_onPauseEO);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='onResumeEO' and count(parameter)=0]"
		[Register ("onResumeEO", "()Z", "")]
		public unsafe bool OnResumeEO ()
		{
			if (id_onResumeEO == IntPtr.Zero)
				id_onResumeEO = JNIEnv.GetMethodID (class_ref, "onResumeEO", "()Z");
			try {
				return JNIEnv.CallBooleanMethod (Handle, id_onResumeEO);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='onTerminateEO' and count(parameter)=0]"
		[Register ("onTerminateEO", "()Z", "")]
		public unsafe bool OnTerminateEO ()
		{
			if (id_onTerminateEO == IntPtr.Zero)
				id_onTerminateEO = JNIEnv.GetMethodID (class_ref, "onTerminateEO", "()Z");
			try {
				return JNIEnv.CallBooleanMethod (Handle, id_onTerminateEO);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='startSession' and count(parameter)=0]"
		[Register ("startSession", "()Ljava/lang/Boolean;", "")]
		public unsafe Java.Lang.Boolean StartSession ()
		{
			// Returns a boxed Boolean, so the result can be null as well as true or false.
			if (id_startSession == IntPtr.Zero)
				id_startSession = JNIEnv.GetMethodID (class_ref, "startSession", "()Ljava/lang/Boolean;");
			try {
				return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_startSession), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ibm.eo.service']/class[@name='QueueService']/method[@name='timestampFromSession' and count(parameter)=0]"
		[Register ("timestampFromSession", "()J", "")]
		public unsafe long TimestampFromSession ()
		{
			// A Java long is passed back unchanged as a C# long.
			if (id_timestampFromSession == IntPtr.Zero)
				id_timestampFromSession = JNIEnv.GetMethodID (class_ref, "timestampFromSession", "()J");
			try {
				return JNIEnv.CallLongMethod (Handle, id_timestampFromSession);
			} finally {
			}
		}

	}
}
