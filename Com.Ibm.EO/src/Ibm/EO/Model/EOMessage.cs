// Binding type for the SDK's com.ibm.eo.model.EOMessage, written from its callers (the wrappers and the app name it; no file held it).
using System;

using Android.Runtime;

namespace Com.Ibm.EO.Model
{
	/// <summary>
	/// Binds the Java EOMessage, the base of the messages that EO queues and sends.
	/// </summary>
	[Register("com/ibm/eo/model/EOMessage", DoNotGenerateAcw = true)]
	public class EOMessage : Java.Lang.Object, Java.IO.ISerializable
	{
		internal static IntPtr java_class_handle;
		static IntPtr id_getJSON;

		protected EOMessage(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass("com/ibm/eo/model/EOMessage", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override Type ThresholdType {
			get {
				return typeof(EOMessage);
			}
		}

		/// <summary>
		/// The message as JSON; Session and DAModel override it to bind getJSON on their own
		/// classes.
		/// </summary>
		public virtual Org.Json.JSONObject JSON {
			[Register("getJSON", "()Lorg/json/JSONObject;", "GetGetJSONHandler")]
			get {
				if (id_getJSON == IntPtr.Zero)
					id_getJSON = JNIEnv.GetMethodID(class_ref, "getJSON", "()Lorg/json/JSONObject;");
				IntPtr json = JNIEnv.CallObjectMethod(Handle, id_getJSON);
				return Java.Lang.Object.GetObject<Org.Json.JSONObject>(json, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
