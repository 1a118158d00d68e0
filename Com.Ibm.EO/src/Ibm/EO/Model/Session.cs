/*
 * Wraps the Java class com.ibm.eo.model.Session, a subclass of EOMessage, so C# code can create a
 * session and read its ID, start time, count, client environment, message list, version, UIC flag
 * and JSON form. Construction either keeps a Java object that is already attached or creates one,
 * using the managed subclass's type where there is one. Each getter resolves its Java method ID
 * once into a static field and then calls the method on Handle. Nothing but those IDs is cached,
 * so each property read makes a fresh call into Java.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;

namespace Com.Ibm.EO.Model
{
	[Register("com/ibm/eo/model/Session", DoNotGenerateAcw = true)]
	public class Session : EOMessage, Java.IO.ISerializable, IJavaObject, IDisposable
	{
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Method IDs, one per bound Java method; IntPtr.Zero marks an ID not looked up yet.
		/// </summary>
		static IntPtr id_ctor;
		static IntPtr id_getClientEnvironment;
		static IntPtr id_getCount;
		static IntPtr id_getHasUICData;
		static IntPtr id_getJSON;
		static IntPtr id_getMessageVersion;
		static IntPtr id_getMessages;
		static IntPtr id_getSessionID;
		static IntPtr id_getSessionStartTime;
		static IntPtr id_updateByOneGetCount;

		protected Session(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register(".ctor", "()V", "")]
		public Session() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java object already attached to this wrapper is kept rather than replaced.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass is created from its own type, so its Java counterpart is
			// instantiated instead of a plain Session.
			if (GetType() != typeof(Session)) {
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
			// The handle is set on this wrapper between allocation and the Java constructor call,
			// which the split into start and finish makes possible.
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass("com/ibm/eo/model/Session", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override Type ThresholdType {
			get {
				return typeof(Session);
			}
		}

		public ClientEnvironment ClientEnvironment {
			[Register("getClientEnvironment", "()Lcom/ibm/eo/model/ClientEnvironment;", "GetGetClientEnvironmentHandler")]
			get {
				if (id_getClientEnvironment == IntPtr.Zero)
					id_getClientEnvironment = JNIEnv.GetMethodID(class_ref, "getClientEnvironment", "()Lcom/ibm/eo/model/ClientEnvironment;");
				IntPtr environment = JNIEnv.CallObjectMethod(Handle, id_getClientEnvironment);
				// The wrapper takes over the local reference; a null Java result yields null.
				return Java.Lang.Object.GetObject<ClientEnvironment>(environment, JniHandleOwnership.TransferLocalRef);
			}
		}

		public int Count {
			[Register("getCount", "()I", "GetGetCountHandler")]
			get {
				if (id_getCount == IntPtr.Zero)
					id_getCount = JNIEnv.GetMethodID(class_ref, "getCount", "()I");
				// Read from Java each time, so the value reflects any change made by
				// UpdateByOneGetCount or on the Java side.
				return JNIEnv.CallIntMethod(Handle, id_getCount);
			}
		}

		public Java.Lang.Boolean HasUICData {
			[Register("getHasUICData", "()Ljava/lang/Boolean;", "GetGetHasUICDataHandler")]
			get {
				if (id_getHasUICData == IntPtr.Zero)
					id_getHasUICData = JNIEnv.GetMethodID(class_ref, "getHasUICData", "()Ljava/lang/Boolean;");
				// A boxed Java Boolean rather than bool, so a null Java reference gives null here
				// and callers must check it before using it as a flag.
				IntPtr hasData = JNIEnv.CallObjectMethod(Handle, id_getHasUICData);
				return Java.Lang.Object.GetObject<Java.Lang.Boolean>(hasData, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Overrides the EOMessage JSON property; CallObjectMethod dispatches virtually, so the
		/// Java object's own getJSON runs.
		/// </summary>
		public override Org.Json.JSONObject JSON {
			[Register("getJSON", "()Lorg/json/JSONObject;", "GetGetJSONHandler")]
			get {
				if (id_getJSON == IntPtr.Zero)
					id_getJSON = JNIEnv.GetMethodID(class_ref, "getJSON", "()Lorg/json/JSONObject;");
				IntPtr json = JNIEnv.CallObjectMethod(Handle, id_getJSON);
				return Java.Lang.Object.GetObject<Org.Json.JSONObject>(json, JniHandleOwnership.TransferLocalRef);
			}
		}

		public Java.Lang.Integer MessageVersion {
			[Register("getMessageVersion", "()Ljava/lang/Integer;", "GetGetMessageVersionHandler")]
			get {
				if (id_getMessageVersion == IntPtr.Zero)
					id_getMessageVersion = JNIEnv.GetMethodID(class_ref, "getMessageVersion", "()Ljava/lang/Integer;");
				// A boxed Java Integer, so a missing version arrives as null rather than as a
				// number.
				IntPtr version = JNIEnv.CallObjectMethod(Handle, id_getMessageVersion);
				return Java.Lang.Object.GetObject<Java.Lang.Integer>(version, JniHandleOwnership.TransferLocalRef);
			}
		}

		public IList<JSONMessage> Messages {
			[Register("getMessages", "()Ljava/util/List;", "GetGetMessagesHandler")]
			get {
				if (id_getMessages == IntPtr.Zero)
					id_getMessages = JNIEnv.GetMethodID(class_ref, "getMessages", "()Ljava/util/List;");
				IntPtr messages = JNIEnv.CallObjectMethod(Handle, id_getMessages);
				// FromJniHandle wraps the returned Java list and takes over its local reference,
				// presenting its elements as JSONMessage.
				return JavaList<JSONMessage>.FromJniHandle(messages, JniHandleOwnership.TransferLocalRef);
			}
		}

		public string SessionID {
			[Register("getSessionID", "()Ljava/lang/String;", "GetGetSessionIDHandler")]
			get {
				if (id_getSessionID == IntPtr.Zero)
					id_getSessionID = JNIEnv.GetMethodID(class_ref, "getSessionID", "()Ljava/lang/String;");
				IntPtr sessionId = JNIEnv.CallObjectMethod(Handle, id_getSessionID);
				// GetString turns the Java string into a managed string, and TransferLocalRef has
				// it release the local reference.
				return JNIEnv.GetString(sessionId, JniHandleOwnership.TransferLocalRef);
			}
		}

		public long SessionStartTime {
			[Register("getSessionStartTime", "()J", "GetGetSessionStartTimeHandler")]
			get {
				if (id_getSessionStartTime == IntPtr.Zero)
					id_getSessionStartTime = JNIEnv.GetMethodID(class_ref, "getSessionStartTime", "()J");
				return JNIEnv.CallLongMethod(Handle, id_getSessionStartTime);
			}
		}

		[Register("updateByOneGetCount", "()I", "")]
		public int UpdateByOneGetCount()
		{
			if (id_updateByOneGetCount == IntPtr.Zero)
				id_updateByOneGetCount = JNIEnv.GetMethodID(class_ref, "updateByOneGetCount", "()I");
			// Returns the int produced by the Java updateByOneGetCount call; any change to the
			// count is made on the Java side.
			return JNIEnv.CallIntMethod(Handle, id_updateByOneGetCount);
		}
	}
}
