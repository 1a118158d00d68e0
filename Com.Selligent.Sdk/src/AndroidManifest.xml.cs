/*
 * Mirrors the library's Java build-configuration class for managed callers. Build type, package
 * name and version name are baked in as C# constants, while DEBUG is read from the Java class at
 * run time through JNI. The Java class reference and the DEBUG field ID are each looked up once
 * and then cached in static fields. The public constructor either keeps a handle that is already
 * bound or allocates a Java object, and it picks the constructor by runtime type so that managed
 * subclasses get their own Java peer.
 */
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk
{

	// Metadata.xml XPath class reference: path="/manifest"
	[global::Android.Runtime.Register ("com/selligent/sdk/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {


		// Metadata.xml XPath field reference: path="/manifest/field[@name='BUILD_TYPE']"
		[global::Android.Runtime.RegisterAttribute ("BUILD_TYPE")]
		public const string BuildType = (string) @"release";

		/// <summary>
		/// Stays zero until Debug is first read; after that the same field ID is reused on every
		/// read.
		/// </summary>
		static IntPtr id_DEBUG;

		// Metadata.xml XPath field reference: path="/manifest/field[@name='DEBUG']"
		[global::Android.Runtime.RegisterAttribute ("DEBUG")]
		public static bool Debug {
			get {
				if (id_DEBUG == IntPtr.Zero)
					id_DEBUG = JNIEnv.GetStaticFieldID (class_ref, "DEBUG", "Z");
				// "Z" is the JNI type signature for boolean.
				return JNIEnv.GetStaticBooleanField (class_ref, id_DEBUG);
			}
		}

		// Metadata.xml XPath field reference: path="/manifest/field[@name='LIBRARY_PACKAGE_NAME']"
		[global::Android.Runtime.RegisterAttribute ("LIBRARY_PACKAGE_NAME")]
		public const string LibraryPackageName = (string) @"com.selligent.sdk";

		// Metadata.xml XPath field reference: path="/manifest/field[@name='VERSION_NAME']"
		[global::Android.Runtime.RegisterAttribute ("VERSION_NAME")]
		public const string VersionName = (string) @"3.6.0";

		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// The ref argument lets FindClass store the resolved class in java_class_handle on
				// first use and return that stored handle afterwards.
				return JNIEnv.FindClass ("com/selligent/sdk/BuildConfig", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BuildConfig); }
		}

		static IntPtr id_ctor;

		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/manifest/constructor[@name='BuildConfig' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a subclass, the cached BuildConfig constructor ID would build the wrong Java
				// class, so the instance is created from the runtime type's own "()V" constructor
				// instead.
				if (GetType () != typeof (BuildConfig)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef makes this wrapper take ownership of the new local reference.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}
	}
}
