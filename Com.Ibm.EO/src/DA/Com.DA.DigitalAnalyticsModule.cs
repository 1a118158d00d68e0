/*
 * Gives .NET code access to the Java singleton com/da/DigitalAnalyticsModule. Instance fetches the
 * shared object through a static Java call, and the instance members forward enable, disable,
 * lifecycle, identity and header queries to it over JNI. Every member follows one pattern: on
 * first use it resolves a JNI method ID against the lazily found class reference and stores it in
 * a static field, and later calls reuse that ID. Instance members run against Handle, so they need
 * an object obtained from Instance, while Instance and Shutdown are static and need only the
 * class. Java results are turned into bool, string, dictionary or wrapper values before they are
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Android.Views;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Java.Interop;
using Java.Lang;
using Java.IO;
using Java.Util;
using Org.Json;
using Com.Ibm.EO.Model;
using Java.Net;
using System.Collections;
using Java.Text;
using Java.Security;
using Android.Webkit;
using Android.Telephony;
using Com.Ibm.EO;

namespace Com.DA {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']"
	[global::Android.Runtime.Register ("com/da/DigitalAnalyticsModule", DoNotGenerateAcw=true)]
	public sealed class DigitalAnalyticsModule : global::Java.Lang.Object, global::Com.Ibm.EO.IEOLifecycleObject, global::Com.Ibm.EO.IEOLifecycleObjectName {
		/// <summary>
		/// Shared by all members through class_ref. It starts as zero and is set by the first
		/// FindClass call, and later calls reuse the stored reference instead of searching again.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Each member resolves its method IDs against this class reference.
				return JNIEnv.FindClass ("com/da/DigitalAnalyticsModule", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DigitalAnalyticsModule); }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java object; transfer says whether this
		/// wrapper takes over the given reference.
		/// </summary>
		internal DigitalAnalyticsModule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Zero until Instance is first read; after that it holds the static getInstance method ID
		/// for every later read.
		/// </summary>
		static IntPtr id_getInstance;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='getInstance' and count(parameter)=0]"
		[Register ("getInstance", "()Lcom/da/DigitalAnalyticsModule;", "GetGetInstanceHandler")]
		public static unsafe global::Com.DA.DigitalAnalyticsModule Instance {
			get {
				// GetStaticMethodID is needed because getInstance is static on the Java class, and
				// the signature string must match the Java declaration exactly or the lookup
				// fails.
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/da/DigitalAnalyticsModule;");
				try {

					// The returned local reference is passed to GetObject with TransferLocalRef,
					// so the wrapper takes ownership of it and the caller does not release it.
					return global::Java.Lang.Object.GetObject<global::Com.DA.DigitalAnalyticsModule> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static IntPtr id_isEnabled;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='isEnabled' and count(parameter)=0]"
		[Register ("isEnabled", "()Z", "GetIsEnabledHandler")]
		public unsafe bool IsEnabled {
			get {
				if (id_isEnabled == IntPtr.Zero)
					id_isEnabled = JNIEnv.GetMethodID (class_ref, "isEnabled", "()Z");
				try {
					// The result reflects the Java object behind Handle at the moment of the call,
					// not a cached managed value.
					return JNIEnv.CallBooleanMethod (Handle, id_isEnabled);
				} finally {
				}
			}
		}

		static IntPtr id_disable;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='disable' and count(parameter)=0]"
		[Register ("disable", "()Z", "")]
		public unsafe bool Disable ()
		{
			if (id_disable == IntPtr.Zero)
				id_disable = JNIEnv.GetMethodID (class_ref, "disable", "()Z");
			try {
				// The boolean from the Java disable method is returned unchanged; what true or
				// false signals is decided on the Java side.
				return JNIEnv.CallBooleanMethod (Handle, id_disable);
			} finally {
			}
		}

		static IntPtr id_enable;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='enable' and count(parameter)=0]"
		[Register ("enable", "()Z", "")]
		public unsafe bool Enable ()
		{
			if (id_enable == IntPtr.Zero)
				id_enable = JNIEnv.GetMethodID (class_ref, "enable", "()Z");
			try {
				// Mirrors Disable with the Java enable method. The two keep no managed state, so
				// the current setting can only be read back through IsEnabled.
				return JNIEnv.CallBooleanMethod (Handle, id_enable);
			} finally {
			}
		}

		static IntPtr id_fireConversionEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_;

		static IntPtr id_fireElement_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_;

		static IntPtr id_fireImpression_Ljava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_;

		static IntPtr id_fireLinkClick_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;

		static IntPtr id_fireOrder_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_;

		static IntPtr id_firePageview_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_;

		static IntPtr id_fireProductview_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_;

		static IntPtr id_fireRegistration_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_;

		static IntPtr id_fireShopAction5_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_;

		static IntPtr id_fireShopAction9_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_;
		static IntPtr id_httpHeaders;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='httpHeaders' and count(parameter)=0]"
		[Register ("httpHeaders", "()Ljava/util/HashMap;", "")]
		public unsafe global::System.Collections.Generic.IDictionary<string, string> HttpHeaders ()
		{
			// The descriptor declares a java.util.HashMap return type, which must match the Java
			// method for the lookup to succeed.
			if (id_httpHeaders == IntPtr.Zero)
				id_httpHeaders = JNIEnv.GetMethodID (class_ref, "httpHeaders", "()Ljava/util/HashMap;");
			try {
				// FromJniHandle turns the Java HashMap into an IDictionary of strings, and
				// TransferLocalRef hands it the local reference.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_httpHeaders), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}


		static IntPtr id_libraryVersion;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='libraryVersion' and count(parameter)=0]"
		[Register ("libraryVersion", "()Ljava/lang/String;", "")]
		public unsafe string LibraryVersion ()
		{
			if (id_libraryVersion == IntPtr.Zero)
				id_libraryVersion = JNIEnv.GetMethodID (class_ref, "libraryVersion", "()Ljava/lang/String;");
			try {
				// GetString converts the Java string into a .NET string and, because of
				// TransferLocalRef, releases the local reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_libraryVersion), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}


		static IntPtr id_name;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='name' and count(parameter)=0]"
		[Register ("name", "()Ljava/lang/String;", "")]
		public unsafe string Name ()
		{
			if (id_name == IntPtr.Zero)
				id_name = JNIEnv.GetMethodID (class_ref, "name", "()Ljava/lang/String;");
			try {
				// Uses the same conversion as LibraryVersion but calls the Java name method.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_name), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}


		static IntPtr id_onDestroyEO;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='onDestroyEO' and count(parameter)=0]"
		[Register ("onDestroyEO", "()Z", "")]
		public unsafe bool OnDestroyEO ()
		{
			if (id_onDestroyEO == IntPtr.Zero)
				id_onDestroyEO = JNIEnv.GetMethodID (class_ref, "onDestroyEO", "()Z");
			try {
				// Each lifecycle method from here through OnTerminateEO forwards to the Java
				// method of the same name on this object and returns that method's boolean as is.
				return JNIEnv.CallBooleanMethod (Handle, id_onDestroyEO);
			} finally {
			}
		}


		static IntPtr id_onLowMemoryEO;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='onLowMemoryEO' and count(parameter)=0]"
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


		static IntPtr id_onPauseEO;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='onPauseEO' and count(parameter)=0]"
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


		static IntPtr id_onResumeEO;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='onResumeEO' and count(parameter)=0]"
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


		static IntPtr id_onTerminateEO;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='onTerminateEO' and count(parameter)=0]"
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


		static IntPtr id_sessionId;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='sessionId' and count(parameter)=0]"
		[Register ("sessionId", "()Ljava/lang/String;", "")]
		public unsafe string SessionId ()
		{
			if (id_sessionId == IntPtr.Zero)
				id_sessionId = JNIEnv.GetMethodID (class_ref, "sessionId", "()Ljava/lang/String;");
			try {
				// The value is read from Java on every call. The managed side keeps no copy, so
				// repeated calls can differ if the Java object changes it.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_sessionId), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}


		static IntPtr id_shutdown;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='shutdown' and count(parameter)=0]"
		[Register ("shutdown", "()V", "")]
		public static unsafe void Shutdown ()
		{
			// Looked up with GetStaticMethodID and called on class_ref, so Shutdown works without
			// first obtaining Instance.
			if (id_shutdown == IntPtr.Zero)
				id_shutdown = JNIEnv.GetStaticMethodID (class_ref, "shutdown", "()V");
			try {
				// No Java object is returned, so there is no local reference to release
				// afterwards.
				JNIEnv.CallStaticVoidMethod  (class_ref, id_shutdown);
			} finally {
			}
		}

		static IntPtr id_startNewSession_Landroid_content_Context_;

		static IntPtr id_startup_Landroid_app_Application_;
		static IntPtr id_visitorId;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da']/class[@name='DigitalAnalyticsModule']/method[@name='visitorId' and count(parameter)=0]"
		[Register ("visitorId", "()Ljava/lang/String;", "")]
		public unsafe string VisitorId ()
		{
			if (id_visitorId == IntPtr.Zero)
				id_visitorId = JNIEnv.GetMethodID (class_ref, "visitorId", "()Ljava/lang/String;");
			try {
				// Like SessionId, the visitor ID string is fetched from Java on every call and
				// converted with GetString.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_visitorId), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
