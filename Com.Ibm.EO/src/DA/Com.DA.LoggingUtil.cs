/*
 * Wraps the Java class com/da/LoggingUtil for .NET and exposes its logging level constants as
 * managed constants, along with the lazily resolved class reference that the threshold overrides
 * use. Instances can only be wrapped from existing Java objects through the handle constructor.
 */
using System;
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
using Java.Text;
using Java.Security;
using Android.Webkit;
using Android.Telephony;
using Com.Ibm.EO;

namespace Com.DA {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.da']/class[@name='LoggingUtil']"
	[global::Android.Runtime.Register ("com/da/LoggingUtil", DoNotGenerateAcw=true)]
	public sealed class LoggingUtil : global::Java.Lang.Object {
		/// <summary>
		/// These values copy the Java constants: ERROR 1, DEBUG 2, INFO 3, WARNING 4 and VERBOSE 5.
		/// As a result, DEBUG sits numerically below INFO and WARNING.
		/// </summary>
		[Register ("DEBUG")]
		public const int Debug = 2;
		[Register ("ERROR")]
		public const int Error = 1;
		[Register ("INFO")]
		public const int Info = 3;
		[Register ("VERBOSE")]
		public const int Verbose = 5;
		[Register ("WARNING")]
		public const int Warning = 4;

		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/da/LoggingUtil", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (LoggingUtil); }
		}

		internal LoggingUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_forceLog_Ljava_lang_String_Ljava_lang_Throwable_I;

		static IntPtr id_log_Ljava_lang_String_I;
		static IntPtr id_setDebugMode_Z;
	}
}
