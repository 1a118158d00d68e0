/*
 * Wraps the Java `SMEvent` class so managed code can create events, read and write its `Data` and
 * `Callback` fields, and call its status, action and `Externalizable` methods through JNI. Every
 * accessor looks up its JNI class, field or method ID on first use and keeps it in a static. Calls
 * from Java come in through the static `n_` handlers, which find the managed wrapper and call the
 * matching virtual member. That member then calls the Java implementation, virtually for an exact
 * `SMEvent` and non-virtually for a managed subclass. The nested `Status` class wraps
 * `SMEvent$Status` in the same way.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Selligent.Sdk {

	[Register ("com/selligent/sdk/SMEvent", DoNotGenerateAcw = true)]
	public class SMEvent : Java.Lang.Object, Java.IO.IExternalizable {

		/// <summary>
		/// Each ID stays `IntPtr.Zero` until its first lookup and is reused for the rest of the
		/// process.
		/// </summary>
		static IntPtr Callback_jfieldId;
		static IntPtr Data_jfieldId;
		/// <summary>
		/// `FindClass` fills this on the first read of `class_ref`, so later reads skip the class
		/// lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		static IntPtr id_ctor_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_;
		/// <summary>
		/// Each delegate is created once by its `Get...Handler` method and then returned again on
		/// every call.
		/// </summary>
		static Delegate cb_getAction;
		static IntPtr id_getAction;
		static Delegate cb_getStatus;
		static IntPtr id_getStatus;
		static Delegate cb_readExternal_Ljava_io_ObjectInput_;
		static IntPtr id_readExternal_Ljava_io_ObjectInput_;
		static Delegate cb_writeExternal_Ljava_io_ObjectOutput_;
		static IntPtr id_writeExternal_Ljava_io_ObjectOutput_;

		/// <summary>
		/// Reads and writes the Java `Callback` field directly, with no Java getter or setter
		/// involved.
		/// </summary>
		[Register ("Callback")]
		public ISMCallback Callback {
			get {
				if (Callback_jfieldId == IntPtr.Zero)
					Callback_jfieldId = JNIEnv.GetFieldID (class_ref, "Callback", "Lcom/selligent/sdk/SMCallback;");
				IntPtr intPtr = JNIEnv.GetObjectField (Handle, Callback_jfieldId);
				// `TransferLocalRef` hands the local reference from `GetObjectField` to the
				// returned wrapper, so it is not deleted here.
				return Java.Lang.Object.GetObject<ISMCallback> (intPtr, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (Callback_jfieldId == IntPtr.Zero)
					Callback_jfieldId = JNIEnv.GetFieldID (class_ref, "Callback", "Lcom/selligent/sdk/SMCallback;");
				// The local reference is only needed while `SetField` runs. The Java field then
				// holds its own reference, so the `finally` deletes the local one even if
				// `SetField` throws.
				IntPtr intPtr = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, Callback_jfieldId, intPtr);
				} finally {
					JNIEnv.DeleteLocalRef (intPtr);
				}
			}
		}

		/// <summary>
		/// Works like `Callback`, but on the Java `Hashtable` field `Data`.
		/// </summary>
		[Register ("Data")]
		public Java.Util.Hashtable Data {
			get {
				if (Data_jfieldId == IntPtr.Zero)
					Data_jfieldId = JNIEnv.GetFieldID (class_ref, "Data", "Ljava/util/Hashtable;");
				IntPtr intPtr = JNIEnv.GetObjectField (Handle, Data_jfieldId);
				return Java.Lang.Object.GetObject<Java.Util.Hashtable> (intPtr, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (Data_jfieldId == IntPtr.Zero)
					Data_jfieldId = JNIEnv.GetFieldID (class_ref, "Data", "Ljava/util/Hashtable;");
				IntPtr intPtr = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, Data_jfieldId, intPtr);
				} finally {
					JNIEnv.DeleteLocalRef (intPtr);
				}
			}
		}

		/// <summary>
		/// Every field, method and constructor lookup in this class resolves against this class
		/// reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/selligent/sdk/SMEvent", ref java_class_handle);
			}
		}

		/// <summary>
		/// `ThresholdClass` and `ThresholdType` decide in each method whether the call is
		/// dispatched virtually or goes straight to the Java `SMEvent` implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (SMEvent); }
		}

		/// <summary>
		/// Wraps an existing Java object, and `transfer` states who owns `javaReference`.
		/// </summary>
		protected SMEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public SMEvent () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, construction stops here, so no second Java
			// object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own matching Java type, so the
				// instance is created from `GetType()` rather than from `SMEvent`'s class.
				if (GetType () != typeof (SMEvent)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", Array.Empty<JValue> ()), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V", Array.Empty<JValue> ());
					return;
				}

				// An exact `SMEvent` uses the cached `<init>()V` constructor ID.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, Array.Empty<JValue> ()), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, Array.Empty<JValue> ());
			} finally {
			}
		}

		[Register (".ctor", "(Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V", "")]
		public unsafe SMEvent (Java.Util.Hashtable data, ISMCallback callback) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The argument order must match the signature: `Hashtable` first, then
				// `SMCallback`. Either argument may be null, and it is passed to Java as null.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (data);
				__args [1] = new JValue (callback);
				if (GetType () != typeof (SMEvent)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V", __args);
					return;
				}

				if (id_ctor_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_ == IntPtr.Zero)
					id_ctor_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Supplies the delegate that Java's `getAction` is bound to, creating it on the first
		/// request.
		/// </summary>
		static Delegate GetGetActionHandler ()
		{
			if (cb_getAction == null)
				cb_getAction = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAction));
			return cb_getAction;
		}

		/// <summary>
		/// Entry point from Java. `DoNotTransfer` is used because `native__this` belongs to the
		/// caller. The result goes back as a new local reference.
		/// </summary>
		static IntPtr n_GetAction (IntPtr jnienv, IntPtr native__this)
		{
			SMEvent __this = Java.Lang.Object.GetObject<SMEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Action);
		}

		protected virtual SMEventActionEnum Action {
			[Register ("getAction", "()Lcom/selligent/sdk/SMEventActionEnum;", "GetGetActionHandler")]
			get {
				if (id_getAction == IntPtr.Zero)
					id_getAction = JNIEnv.GetMethodID (class_ref, "getAction", "()Lcom/selligent/sdk/SMEventActionEnum;");
				try {
					// For an exact `SMEvent` the call is virtual. For a subclass, a non-virtual
					// call runs Java's own `getAction`, so an override that calls the base member
					// does not come back through `n_GetAction` in a loop.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<SMEventActionEnum> (JNIEnv.CallObjectMethod (Handle, id_getAction), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<SMEventActionEnum> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAction", "()Lcom/selligent/sdk/SMEventActionEnum;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same pattern as `GetGetActionHandler`, for `getStatus`.
		/// </summary>
		static Delegate GetGetStatusHandler ()
		{
			if (cb_getStatus == null)
				cb_getStatus = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetStatus));
			return cb_getStatus;
		}

		/// <summary>
		/// Same pattern as `n_GetAction`: it calls the managed `GetStatus` virtually and returns a
		/// local reference to the result.
		/// </summary>
		static IntPtr n_GetStatus (IntPtr jnienv, IntPtr native__this)
		{
			SMEvent __this = Java.Lang.Object.GetObject<SMEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetStatus ());
		}

		[Register ("getStatus", "()Lcom/selligent/sdk/SMEvent$Status;", "GetGetStatusHandler")]
		protected virtual SMEvent.Status GetStatus ()
		{
			// The method ID is cached on first use. In the subclass branch it is looked up again
			// on every call.
			if (id_getStatus == IntPtr.Zero)
				id_getStatus = JNIEnv.GetMethodID (class_ref, "getStatus", "()Lcom/selligent/sdk/SMEvent$Status;");
			try {
				// Uses the same dispatch rule as `Action`, so a subclass's base call reaches
				// Java's `getStatus`.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<SMEvent.Status> (JNIEnv.CallObjectMethod (Handle, id_getStatus), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<SMEvent.Status> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStatus", "()Lcom/selligent/sdk/SMEvent$Status;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Supplies the delegate that Java's `readExternal` is bound to when deserialization
		/// reaches this object.
		/// </summary>
		static Delegate GetReadExternal_Ljava_io_ObjectInput_Handler ()
		{
			if (cb_readExternal_Ljava_io_ObjectInput_ == null)
				cb_readExternal_Ljava_io_ObjectInput_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_ReadExternal_Ljava_io_ObjectInput_));
			return cb_readExternal_Ljava_io_ObjectInput_;
		}

		/// <summary>
		/// Both references belong to the Java caller, hence `DoNotTransfer`. Any managed override
		/// of `ReadExternal` runs from here.
		/// </summary>
		static void n_ReadExternal_Ljava_io_ObjectInput_ (IntPtr jnienv, IntPtr native__this, IntPtr native_serializedObject)
		{
			SMEvent __this = Java.Lang.Object.GetObject<SMEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.IO.IObjectInput serializedObject = Java.Lang.Object.GetObject<Java.IO.IObjectInput> (native_serializedObject, JniHandleOwnership.DoNotTransfer);
			__this.ReadExternal (serializedObject);
		}

		/// <summary>
		/// Fills this object's Java state from `serializedObject` by calling Java's `readExternal`.
		/// </summary>
		[Register ("readExternal", "(Ljava/io/ObjectInput;)V", "GetReadExternal_Ljava_io_ObjectInput_Handler")]
		public virtual unsafe void ReadExternal (Java.IO.IObjectInput serializedObject)
		{
			if (id_readExternal_Ljava_io_ObjectInput_ == IntPtr.Zero)
				id_readExternal_Ljava_io_ObjectInput_ = JNIEnv.GetMethodID (class_ref, "readExternal", "(Ljava/io/ObjectInput;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (serializedObject);

				// For a subclass this non-virtual call reaches Java's `readExternal` itself, not a
				// managed override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_readExternal_Ljava_io_ObjectInput_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readExternal", "(Ljava/io/ObjectInput;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Supplies the delegate that Java's `writeExternal` is bound to when this object is
		/// serialized.
		/// </summary>
		static Delegate GetWriteExternal_Ljava_io_ObjectOutput_Handler ()
		{
			if (cb_writeExternal_Ljava_io_ObjectOutput_ == null)
				cb_writeExternal_Ljava_io_ObjectOutput_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_WriteExternal_Ljava_io_ObjectOutput_));
			return cb_writeExternal_Ljava_io_ObjectOutput_;
		}

		/// <summary>
		/// Works like the read handler, but hands the stream to `WriteExternal`.
		/// </summary>
		static void n_WriteExternal_Ljava_io_ObjectOutput_ (IntPtr jnienv, IntPtr native__this, IntPtr native_serializedObject)
		{
			SMEvent __this = Java.Lang.Object.GetObject<SMEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.IO.IObjectOutput serializedObject = Java.Lang.Object.GetObject<Java.IO.IObjectOutput> (native_serializedObject, JniHandleOwnership.DoNotTransfer);
			__this.WriteExternal (serializedObject);
		}

		/// <summary>
		/// Writes this object's state to `serializedObject` by calling Java's `writeExternal`.
		/// </summary>
		[Register ("writeExternal", "(Ljava/io/ObjectOutput;)V", "GetWriteExternal_Ljava_io_ObjectOutput_Handler")]
		public virtual unsafe void WriteExternal (Java.IO.IObjectOutput serializedObject)
		{
			if (id_writeExternal_Ljava_io_ObjectOutput_ == IntPtr.Zero)
				id_writeExternal_Ljava_io_ObjectOutput_ = JNIEnv.GetMethodID (class_ref, "writeExternal", "(Ljava/io/ObjectOutput;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (serializedObject);

				// Uses the same dispatch rule as `ReadExternal`.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_writeExternal_Ljava_io_ObjectOutput_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeExternal", "(Ljava/io/ObjectOutput;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Wraps the Java class `SMEvent$Status` that `GetStatus` returns, using its own class
		/// reference and cached IDs.
		/// </summary>
		[Register ("com/selligent/sdk/SMEvent$Status", DoNotGenerateAcw = true)]
		public class Status : Java.Lang.Object {

			static IntPtr p0_jfieldId;
			internal static IntPtr java_class_handle;
			static IntPtr id_ctor;

			/// <summary>
			/// Private accessor for the Java field `p0`, which has the same type as `Status`
			/// itself. It uses the same caching and local-reference handling as `SMEvent.Callback`.
			/// </summary>
			[Register ("p0")]
			[System.ObsoleteAttribute ("")]
			SMEvent.Status P0 {
				get {
					if (p0_jfieldId == IntPtr.Zero)
						p0_jfieldId = JNIEnv.GetFieldID (class_ref, "p0", "Lcom/selligent/sdk/SMEvent$Status;");
					IntPtr intPtr = JNIEnv.GetObjectField (Handle, p0_jfieldId);
					return Java.Lang.Object.GetObject<SMEvent.Status> (intPtr, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (p0_jfieldId == IntPtr.Zero)
						p0_jfieldId = JNIEnv.GetFieldID (class_ref, "p0", "Lcom/selligent/sdk/SMEvent$Status;");
					IntPtr intPtr = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, p0_jfieldId, intPtr);
					} finally {
						JNIEnv.DeleteLocalRef (intPtr);
					}
				}
			}

			/// <summary>
			/// Looked up separately from `SMEvent.class_ref`, because the nested Java class has its
			/// own name.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/selligent/sdk/SMEvent$Status", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (SMEvent.Status); }
			}

			/// <summary>
			/// Wraps an existing Java `Status`, and `transfer` states who owns `javaReference`.
			/// </summary>
			protected Status (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Follows the same steps as the no-argument `SMEvent` constructor: return if already
			/// attached, create from `GetType()` for subclasses, otherwise use the cached
			/// constructor ID.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public Status () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (SMEvent.Status)) {
						SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", Array.Empty<JValue> ()), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V", Array.Empty<JValue> ());
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, Array.Empty<JValue> ()), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, Array.Empty<JValue> ());
				} finally {
				}
			}
		}
	}
}
