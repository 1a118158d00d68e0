/*
 * Wraps the Java class com/da/model/DAModel, a subclass of EOMessage. With it, .NET code can
 * create a model, check whether its data constraints passed, read it as JSON, and render it as a
 * string or tag URL. All members call into Java through method IDs that are cached in static
 * fields after the first lookup against the lazily found class reference. Unlike the sealed
 * wrappers in the other files, DAModel can be subclassed in .NET, which is why the constructor and
 * the JSON getter choose between type-based and nonvirtual Java calls.
 */
using System;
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
using Java.Text;
using Java.Security;
using Android.Webkit;
using Android.Telephony;
using Com.Ibm.EO;

namespace Com.DA.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.da.model']/class[@name='DAModel']"
	[global::Android.Runtime.Register ("com/da/model/DAModel", DoNotGenerateAcw=true)]
	public class DAModel : global::Com.Ibm.EO.Model.EOMessage {
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/da/model/DAModel", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DAModel); }
		}

		/// <summary>
		/// Protected so that subclasses can wrap an existing Java object; transfer decides whether
		/// the wrapper owns that reference.
		/// </summary>
		protected DAModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public DAModel ()
			:
				base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle here means a Java object already backs this wrapper, so creation
			// is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// For a .NET subclass, the Java object is created from the subclass's own
				// registered type so that the Java side sees that type. Only an exact DAModel uses
				// the cached DAModel constructor.
				if (GetType () != typeof (DAModel)) {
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

		static IntPtr id_ctor_Ljava_lang_String_;
		static IntPtr id_isDataConstraintSuccess;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da.model']/class[@name='DAModel']/method[@name='isDataConstraintSuccess' and count(parameter)=0]"
		[Register ("isDataConstraintSuccess", "()Z", "GetIsDataConstraintSuccessHandler")]
		public unsafe bool DataConstraintSuccess {
			// Reads isDataConstraintSuccess from the Java object on every access and keeps no
			// managed copy.
			get {
				if (id_isDataConstraintSuccess == IntPtr.Zero)
					id_isDataConstraintSuccess = JNIEnv.GetMethodID (class_ref, "isDataConstraintSuccess", "()Z");
				try {
					return JNIEnv.CallBooleanMethod (Handle, id_isDataConstraintSuccess);
				} finally {
				}
			}
		}

		static IntPtr id_setDataConstraintSuccess_Z;
		static IntPtr id_getJSON;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da.model']/class[@name='DAModel']/method[@name='getJSON' and count(parameter)=0]"
		[Register ("getJSON", "()Lorg/json/JSONObject;", "GetGetJSONHandler")]
		public override unsafe global::Org.Json.JSONObject JSON {
			get {
				if (id_getJSON == IntPtr.Zero)
					id_getJSON = JNIEnv.GetMethodID (class_ref, "getJSON", "()Lorg/json/JSONObject;");
				try {

					// When this object is exactly a DAModel, a normal virtual call is made. For a
					// .NET subclass, the nonvirtual call runs DAModel's Java getJSON directly, so
					// a subclass override that calls base.JSON does not loop back into itself
					// through Java.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getJSON), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getJSON), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_putData_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_toString;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da.model']/class[@name='DAModel']/method[@name='toString' and count(parameter)=0]"
		[Register ("toString", "()Ljava/lang/String;", "")]
		public sealed override unsafe string ToString ()
		{
			if (id_toString == IntPtr.Zero)
				id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
			try {
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_toString), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_toTagUrl;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.da.model']/class[@name='DAModel']/method[@name='toTagUrl' and count(parameter)=0]"
		[Register ("toTagUrl", "()Ljava/lang/String;", "")]
		public unsafe string ToTagUrl ()
		{
			if (id_toTagUrl == IntPtr.Zero)
				id_toTagUrl = JNIEnv.GetMethodID (class_ref, "toTagUrl", "()Ljava/lang/String;");
			try {
				// Returns the Java toTagUrl string converted with GetString; the URL is built
				// entirely on the Java side.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_toTagUrl), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
