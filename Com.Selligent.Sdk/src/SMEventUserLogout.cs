/*
 * Wraps a Java event class for user logout so managed code can build it and call its equals,
 * hashCode, readExternal and writeExternal through JNI. Each constructor and method looks up its
 * Java method ID on first use and keeps it in a static field, and class_ref resolves and caches
 * the Java class those IDs belong to. Instance methods make a virtual call when the object is
 * exactly this type, and a nonvirtual call on ThresholdClass when it is a managed subclass. The
 * static n_ methods carry calls the other way: Java invokes them through delegates built by the
 * Get...Handler methods, and they forward into the managed overrides.
 */
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMEventUserLogout']"
	[global::Android.Runtime.Register ("com/selligent/sdk/SMEventUserLogout", DoNotGenerateAcw=true)]
	public class SMEventUserLogout : global::Com.Selligent.Sdk.SMEvent {

		/// <summary>
		/// Cache slot for the Java class reference. FindClass fills it the first time class_ref is
		/// read and reuses it afterwards. The new modifier hides the base type's field, so this
		/// class keeps its own reference apart from SMEvent's.
		/// </summary>
		internal new static nint java_class_handle;
		internal static nint class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/selligent/sdk/SMEventUserLogout", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// Together with ThresholdType, this tells the base type and the dispatch checks below
		/// which Java class and managed type this wrapper binds to.
		/// </summary>
		protected override nint ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMEventUserLogout); }
		}
		
		/// <summary>
		/// Wraps a Java object that already exists. The transfer argument says whether this wrapper
		/// takes over the reference passed in.
		/// </summary>
		protected SMEventUserLogout (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) 
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID of the no-argument Java constructor. Zero means it has not been looked up yet.
		/// </summary>
		static nint id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMEventUserLogout']/constructor[@name='SMEventUserLogout' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public SMEventUserLogout ()
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)  {
			// The base constructor was given a zero handle, so it created nothing. If a handle is
			// attached by now, the Java object already exists, and returning here avoids making a
			// second one.
			if (Handle != global::System.IntPtr.Zero)
				return;
			try {
				// A managed subclass has its own Java type, so the instance is created from
				// GetType() and the signature string rather than from this class's cached
				// constructor ID.
				if (GetType () != typeof (SMEventUserLogout)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V", new global::Android.Runtime.JValue[0]),
							JniHandleOwnership.TransferLocalRef);
					// SetHandle runs before FinishCreateInstance, so this managed object is
					// already bound to its handle while the Java constructor runs.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V", new global::Android.Runtime.JValue[0]);
					return;
				}

				// Fetched on the first plain construction and reused for every later one.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}
		/// <summary>
		/// Method ID of the (String, Hashtable, SMCallback) constructor, fetched on first use.
		/// </summary>
		static nint id_ctor_Ljava_lang_String_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMEventUserLogout']/constructor[@name='SMEventUserLogout' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Hashtable'] and parameter[3][@type='com.selligent.sdk.SMCallback']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V", "")]
		public unsafe SMEventUserLogout (string? email, global::Java.Util.Hashtable? data, global::Com.Selligent.Sdk.ISMCallback? callback)
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)  {
			if (Handle != global::System.IntPtr.Zero)
				return;

			// NewString creates a JNI local reference to a new Java string holding email. The
			// finally block deletes it whether construction succeeds or throws.
			global::System.IntPtr native_email = global::Android.Runtime.JNIEnv.NewString (email);

			try {
				// Three JNI argument slots on the stack, filled in the same order as the
				// constructor signature. Reordering them would hand Java arguments of the wrong
				// types.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [3];
				__args [0] = new JValue (native_email);
				__args [1] = new JValue (data);
				__args [2] = new JValue (callback);
				// Same subclass branch as the no-argument constructor, this time passing the
				// argument block along.
				if (GetType () != typeof (SMEventUserLogout)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_, __args);
			} finally {
				// The local string reference is only needed for the constructor call. Deleting it
				// here keeps local references from piling up in the current JNI frame.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_email);
			}
		}
		/// <summary>
		/// Method ID of the (Hashtable, SMCallback) constructor. This form creates no local
		/// reference of its own, so its finally block is empty.
		/// </summary>
		static nint id_ctor_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMEventUserLogout']/constructor[@name='SMEventUserLogout' and count(parameter)=2 and parameter[1][@type='java.util.Hashtable'] and parameter[2][@type='com.selligent.sdk.SMCallback']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V", "")]
		public unsafe SMEventUserLogout (global::Java.Util.Hashtable? data, global::Com.Selligent.Sdk.ISMCallback? callback)
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)  {
			if (Handle != global::System.IntPtr.Zero)
				return;
			try {
				// Two slots, data first and callback second, matching the signature.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
				__args [0] = new JValue (data);
				__args [1] = new JValue (callback);
				if (GetType () != typeof (SMEventUserLogout)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V", __args);
					return;
				}

				if (id_ctor_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_ == IntPtr.Zero)
					id_ctor_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_util_Hashtable_Lcom_selligent_sdk_SMCallback_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Holds the delegate Java uses to reach n_Equals_Ljava_lang_Object_. The handler getter
		/// named in the Register attribute on Equals creates it once.
		/// </summary>
		static Delegate? cb_equals_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetEquals_Ljava_lang_Object_Handler ()
		{
			if (cb_equals_Ljava_lang_Object_ == null)
				cb_equals_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Equals_Ljava_lang_Object_);
			return cb_equals_Ljava_lang_Object_;
		}

		/// <summary>
		/// Entry point from Java when equals is called on a Java object backed by a managed
		/// subclass. Both handles are wrapped with DoNotTransfer because JNI owns these references.
		/// o carries no null-forgiving operator, so a Java null arrives as a null argument.
		/// </summary>
		static bool n_Equals_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_o)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMEventUserLogout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var o = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_o, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Equals (o);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for equals, resolved against class_ref and used only on the virtual-call path.
		/// </summary>
		static nint id_equals_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMEventUserLogout']/method[@name='equals' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("equals", "(Ljava/lang/Object;)Z", "GetEquals_Ljava_lang_Object_Handler")]
		public override unsafe bool Equals (global::Java.Lang.Object? o)
		{
			if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
				id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
			try {
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new JValue (o);

				bool __rm;
				// When the object is exactly this type, a virtual call is made. For a managed
				// subclass, the call is nonvirtual on ThresholdClass, so Java runs this class's
				// equals instead of dispatching back to the subclass override, which would lead
				// into this method again. That nonvirtual method ID is looked up on every such
				// call and is not cached.
				if (GetType () == ThresholdType)
					__rm = JNIEnv.CallBooleanMethod  (Handle, id_equals_Ljava_lang_Object_, __args);
				else
					__rm = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "equals", "(Ljava/lang/Object;)Z"), __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate behind the Java hashCode callback, created on first request.
		/// </summary>
		static Delegate? cb_hashCode;
#pragma warning disable 0169
		static Delegate GetGetHashCodeHandler ()
		{
			if (cb_hashCode == null)
				cb_hashCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHashCode);
			return cb_hashCode;
		}

		/// <summary>
		/// Called from Java for hashCode on a managed subclass. It forwards to the managed override
		/// and returns its value unchanged.
		/// </summary>
		static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMEventUserLogout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.GetHashCode ();
			return __ret;
		}
#pragma warning restore 0169

		static nint id_hashCode;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMEventUserLogout']/method[@name='hashCode' and count(parameter)=0]"
		[global::Android.Runtime.Register ("hashCode", "()I", "GetGetHashCodeHandler")]
		public override int GetHashCode ()
		{
			// Same choice between a virtual and a nonvirtual call as in Equals, here with no
			// arguments.
			if (id_hashCode == IntPtr.Zero)
				id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
			try {

				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_hashCode);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hashCode", "()I"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the readExternal callback from Java, built lazily.
		/// </summary>
		static Delegate? cb_readExternal_Ljava_io_ObjectInput_;
#pragma warning disable 0169
		static Delegate GetReadExternal_Ljava_io_ObjectInput_Handler ()
		{
			if (cb_readExternal_Ljava_io_ObjectInput_ == null)
				cb_readExternal_Ljava_io_ObjectInput_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ReadExternal_Ljava_io_ObjectInput_);
			return cb_readExternal_Ljava_io_ObjectInput_;
		}

		/// <summary>
		/// Forwards a Java readExternal call to the managed override. The input stream is wrapped
		/// without taking ownership of its reference.
		/// </summary>
		static void n_ReadExternal_Ljava_io_ObjectInput_ (IntPtr jnienv, IntPtr native__this, IntPtr native_serializedObject)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMEventUserLogout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var serializedObject = global::Java.Lang.Object.GetObject<global::Java.IO.IObjectInput> (native_serializedObject, JniHandleOwnership.DoNotTransfer)!;
			__this.ReadExternal (serializedObject);
		}
#pragma warning restore 0169

		static nint id_readExternal_Ljava_io_ObjectInput_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMEventUserLogout']/method[@name='readExternal' and count(parameter)=1 and parameter[1][@type='java.io.ObjectInput']]"
		[global::Android.Runtime.Register ("readExternal", "(Ljava/io/ObjectInput;)V", "GetReadExternal_Ljava_io_ObjectInput_Handler")]
		public override unsafe void ReadExternal (global::Java.IO.IObjectInput serializedObject)
		{
			// Passes the stream to the Java readExternal. The dispatch mirrors Equals but returns
			// nothing.
			if (id_readExternal_Ljava_io_ObjectInput_ == IntPtr.Zero)
				id_readExternal_Ljava_io_ObjectInput_ = JNIEnv.GetMethodID (class_ref, "readExternal", "(Ljava/io/ObjectInput;)V");
			try {
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new JValue (serializedObject);


				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_readExternal_Ljava_io_ObjectInput_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readExternal", "(Ljava/io/ObjectInput;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the writeExternal callback, cached after it is first created.
		/// </summary>
		static Delegate? cb_writeExternal_Ljava_io_ObjectOutput_;
#pragma warning disable 0169
		static Delegate GetWriteExternal_Ljava_io_ObjectOutput_Handler ()
		{
			if (cb_writeExternal_Ljava_io_ObjectOutput_ == null)
				cb_writeExternal_Ljava_io_ObjectOutput_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_WriteExternal_Ljava_io_ObjectOutput_);
			return cb_writeExternal_Ljava_io_ObjectOutput_;
		}

		/// <summary>
		/// Forwards a Java writeExternal call to the managed override. As in the readExternal entry
		/// point, no reference changes owner.
		/// </summary>
		static void n_WriteExternal_Ljava_io_ObjectOutput_ (IntPtr jnienv, IntPtr native__this, IntPtr native_serializedObject)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMEventUserLogout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var serializedObject = global::Java.Lang.Object.GetObject<global::Java.IO.IObjectOutput> (native_serializedObject, JniHandleOwnership.DoNotTransfer)!;
			__this.WriteExternal (serializedObject);
		}
#pragma warning restore 0169

		static nint id_writeExternal_Ljava_io_ObjectOutput_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMEventUserLogout']/method[@name='writeExternal' and count(parameter)=1 and parameter[1][@type='java.io.ObjectOutput']]"
		[global::Android.Runtime.Register ("writeExternal", "(Ljava/io/ObjectOutput;)V", "GetWriteExternal_Ljava_io_ObjectOutput_Handler")]
		public override unsafe void WriteExternal (global::Java.IO.IObjectOutput serializedObject)
		{
			// Same dispatch as ReadExternal, sending the output stream to the Java writeExternal.
			if (id_writeExternal_Ljava_io_ObjectOutput_ == IntPtr.Zero)
				id_writeExternal_Ljava_io_ObjectOutput_ = JNIEnv.GetMethodID (class_ref, "writeExternal", "(Ljava/io/ObjectOutput;)V");
			try {
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new JValue (serializedObject);


				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_writeExternal_Ljava_io_ObjectOutput_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeExternal", "(Ljava/io/ObjectOutput;)V"), __args);
			} finally {
			}
		}

	}
}
