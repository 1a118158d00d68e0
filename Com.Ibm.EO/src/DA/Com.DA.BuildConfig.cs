/*
 * Wraps the Java class com/da/BuildConfig for .NET and carries its DEBUG flag as a managed
 * constant. The Java class reference is looked up lazily through class_ref and is shared by the
 * threshold overrides and the constructor. The constructor either keeps an existing handle or
 * creates a new Java object.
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
	// Metadata.xml XPath class reference: path="/api/package[@name='com.da']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("com/da/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		/// <summary>
		/// Because this is a const, false is built into callers at compile time and needs no JNI
		/// call.
		/// </summary>
		[Register ("DEBUG")]
		public const bool Debug = false;

		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/da/BuildConfig", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BuildConfig); }
		}

		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public BuildConfig ()
			:
				base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {

				// A managed subclass needs its own Java peer, so it is created by runtime type
				// instead of through the cached BuildConfig constructor ID.
				if (GetType () != typeof (BuildConfig)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_ctor;
	}
}
