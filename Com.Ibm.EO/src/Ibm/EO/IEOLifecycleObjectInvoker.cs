/*
 * Wraps a Java object that implements the lifecycle interface, so managed code can call it as
 * IEOLifecycleObject and IEOLifecycleObjectName. It also provides the static callbacks that let
 * Java reach managed implementations. The constructor checks the handle's type and keeps a global
 * reference to the object's concrete class. Each instance method uses that class to look up and
 * cache its method ID before calling through Handle, and Dispose releases the reference. Each n_
 * callback finds the managed object behind a Java this pointer and forwards to the matching
 * interface member; each Get…Handler method creates and caches the delegate that wraps that
 * callback.
 */
using Android.Content;

using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Ibm.EO
{
	/// <summary>
	/// Module lifecycle
	/// </summary>
	[global::Android.Runtime.Register ("com/ibm/eo/EOLifecycleObject", DoNotGenerateAcw=true)]
	internal class IEOLifecycleObjectInvoker : global::Java.Lang.Object, global::Com.Ibm.EO.IEOLifecycleObject, global::Com.Ibm.EO.IEOLifecycleObjectName {
		/// <summary>
		/// This is a global class reference to the interface, resolved when the type is first used.
		/// Only Validate uses it, for instance checks.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/ibm/eo/EOLifecycleObject");

		/// <summary>
		/// This is the concrete class of the wrapped object, not the interface. Because it can
		/// differ from one instance to the next, the method ID fields below are per instance rather
		/// than static.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Validate runs before the base constructor. A handle of the wrong type therefore throws
		/// before the wrapper takes ownership of it.
		/// </summary>
		public IEOLifecycleObjectInvoker(IntPtr handle, JniHandleOwnership transfer)
			: base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is promoted to a global one so it
			// outlives the current JNI frame. The local copy is then deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		public static global::Com.Ibm.EO.IEOLifecycleObject GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// This returns the existing managed peer for the handle, or a new wrapper, and passes
			// the caller's ownership choice through unchanged.
			return global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.IEOLifecycleObject> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle whose object is not an instance of the interface throws
			// InvalidCastException. The message names the object's actual Java class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ibm.eo.EOLifecycleObject"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global class reference is deleted at most once. Setting it to zero afterwards
			// makes a repeated Dispose skip the delete. The base class then releases Handle.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		protected override IntPtr ThresholdClass {
			// This reports the object's concrete class rather than the interface class.
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IEOLifecycleObjectInvoker); }
		}

		/// <summary>
		/// This caches the delegate built on the first GetIsEnabledHandler call. Each cb_ field
		/// below does the same for its own callback.
		/// </summary>
		static Delegate cb_isEnabled;
#pragma warning disable 0169
		static Delegate GetIsEnabledHandler ()
		{
			if (cb_isEnabled == null)
				cb_isEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnabled);
			return cb_isEnabled;
		}

		static bool n_IsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the Java caller owns native__this. Looking up the
			// managed object must not delete that reference.
			global::Com.Ibm.EO.IEOLifecycleObject __this = global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.IEOLifecycleObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEnabled;
		}
#pragma warning restore 0169

		IntPtr id_isEnabled;
		public bool IsEnabled {
			get {
				if (id_isEnabled == IntPtr.Zero)
					id_isEnabled = JNIEnv.GetMethodID (class_ref, "isEnabled", "()Z");

				// This is a virtual call on the wrapped object, so the override in its concrete
				// Java class runs.
				return JNIEnv.CallBooleanMethod (Handle, id_isEnabled);
			}
		}

		static Delegate cb_disable;
#pragma warning disable 0169
		static Delegate GetDisableHandler ()
		{
			if (cb_disable == null)
				cb_disable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Disable);
			return cb_disable;
		}

		static bool n_Disable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ibm.EO.IEOLifecycleObject __this = global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.IEOLifecycleObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This forwards a Java disable call to the managed implementation's Disable.
			return __this.Disable ();
		}
#pragma warning restore 0169

		IntPtr id_disable;
		public bool Disable ()
		{
			if (id_disable == IntPtr.Zero)
				id_disable = JNIEnv.GetMethodID (class_ref, "disable", "()Z");

			// This returns the Java object's boolean result from disable.
			return JNIEnv.CallBooleanMethod (Handle, id_disable);
		}

		static Delegate cb_enable;
#pragma warning disable 0169
		static Delegate GetEnableHandler ()
		{
			if (cb_enable == null)
				cb_enable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Enable);
			return cb_enable;
		}

		static bool n_Enable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ibm.EO.IEOLifecycleObject __this = global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.IEOLifecycleObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Enable ();
		}
#pragma warning restore 0169

		IntPtr id_enable;
		public bool Enable ()
		{
			if (id_enable == IntPtr.Zero)
				id_enable = JNIEnv.GetMethodID (class_ref, "enable", "()Z");

			// This returns the Java object's boolean result from enable.
			return JNIEnv.CallBooleanMethod (Handle, id_enable);
		}

		static Delegate cb_httpHeaders;
#pragma warning disable 0169
		static Delegate GetHttpHeadersHandler ()
		{
			if (cb_httpHeaders == null)
				cb_httpHeaders = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_HttpHeaders);
			return cb_httpHeaders;
		}

		static IntPtr n_HttpHeaders (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ibm.EO.IEOLifecycleObject __this = global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.IEOLifecycleObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed dictionary is converted into a Java map local reference, which is
			// returned to the Java caller as the method's result.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.HttpHeaders ());
		}
#pragma warning restore 0169

		IntPtr id_httpHeaders;
		public IDictionary<string, string> HttpHeaders ()
		{
			if (id_httpHeaders == IntPtr.Zero)
				id_httpHeaders = JNIEnv.GetMethodID (class_ref, "httpHeaders", "()Ljava/util/HashMap;");
			// The signature returns a java.util.HashMap. The wrapper takes ownership of the
			// returned local reference through TransferLocalRef.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_httpHeaders), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_onDestroyEO;
#pragma warning disable 0169
		static Delegate GetOnDestroyEOHandler ()
		{
			if (cb_onDestroyEO == null)
				cb_onDestroyEO = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_OnDestroyEO);
			return cb_onDestroyEO;
		}

		static bool n_OnDestroyEO (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ibm.EO.IEOLifecycleObject __this = global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.IEOLifecycleObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OnDestroyEO ();
		}
#pragma warning restore 0169

		IntPtr id_onDestroyEO;
		public bool OnDestroyEO ()
		{
			if (id_onDestroyEO == IntPtr.Zero)
				id_onDestroyEO = JNIEnv.GetMethodID (class_ref, "onDestroyEO", "()Z");

			// Like the other lifecycle calls below, this looks up the method once per instance and
			// returns Java's boolean.
			return JNIEnv.CallBooleanMethod (Handle, id_onDestroyEO);
		}

		static Delegate cb_onLowMemoryEO;
#pragma warning disable 0169
		static Delegate GetOnLowMemoryEOHandler ()
		{
			if (cb_onLowMemoryEO == null)
				cb_onLowMemoryEO = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_OnLowMemoryEO);
			return cb_onLowMemoryEO;
		}

		static bool n_OnLowMemoryEO (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ibm.EO.IEOLifecycleObject __this = global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.IEOLifecycleObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OnLowMemoryEO ();
		}
#pragma warning restore 0169

		IntPtr id_onLowMemoryEO;
		public bool OnLowMemoryEO ()
		{
			if (id_onLowMemoryEO == IntPtr.Zero)
				id_onLowMemoryEO = JNIEnv.GetMethodID (class_ref, "onLowMemoryEO", "()Z");

			// This forwards to the Java object's low-memory handler.
			return JNIEnv.CallBooleanMethod (Handle, id_onLowMemoryEO);
		}

		static Delegate cb_onPauseEO;
#pragma warning disable 0169
		static Delegate GetOnPauseEOHandler ()
		{
			if (cb_onPauseEO == null)
				cb_onPauseEO = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_OnPauseEO);
			return cb_onPauseEO;
		}

		static bool n_OnPauseEO (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ibm.EO.IEOLifecycleObject __this = global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.IEOLifecycleObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OnPauseEO ();
		}
#pragma warning restore 0169

		IntPtr id_onPauseEO;
		public bool OnPauseEO ()
		{
			if (id_onPauseEO == IntPtr.Zero)
				id_onPauseEO = JNIEnv.GetMethodID (class_ref, "onPauseEO", "()Z");

			// This forwards to the Java object's pause handler.
			return JNIEnv.CallBooleanMethod (Handle, id_onPauseEO);
		}

		static Delegate cb_onResumeEO;
#pragma warning disable 0169
		static Delegate GetOnResumeEOHandler ()
		{
			if (cb_onResumeEO == null)
				cb_onResumeEO = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_OnResumeEO);
			return cb_onResumeEO;
		}

		static bool n_OnResumeEO (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ibm.EO.IEOLifecycleObject __this = global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.IEOLifecycleObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OnResumeEO ();
		}
#pragma warning restore 0169

		IntPtr id_onResumeEO;
		public bool OnResumeEO ()
		{
			if (id_onResumeEO == IntPtr.Zero)
				id_onResumeEO = JNIEnv.GetMethodID (class_ref, "onResumeEO", "()Z");

			// This forwards to the Java object's resume handler.
			return JNIEnv.CallBooleanMethod (Handle, id_onResumeEO);
		}

		static Delegate cb_onTerminateEO;
#pragma warning disable 0169
		static Delegate GetOnTerminateEOHandler ()
		{
			if (cb_onTerminateEO == null)
				cb_onTerminateEO = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_OnTerminateEO);
			return cb_onTerminateEO;
		}

		static bool n_OnTerminateEO (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ibm.EO.IEOLifecycleObject __this = global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.IEOLifecycleObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OnTerminateEO ();
		}
#pragma warning restore 0169

		IntPtr id_onTerminateEO;
		public bool OnTerminateEO ()
		{
			if (id_onTerminateEO == IntPtr.Zero)
				id_onTerminateEO = JNIEnv.GetMethodID (class_ref, "onTerminateEO", "()Z");

			// This forwards to the Java object's terminate handler.
			return JNIEnv.CallBooleanMethod (Handle, id_onTerminateEO);
		}

		static Delegate cb_name;
#pragma warning disable 0169
		static Delegate GetNameHandler ()
		{
			if (cb_name == null)
				cb_name = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Name);
			return cb_name;
		}

		static IntPtr n_Name (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ibm.EO.IEOLifecycleObject __this = global::Java.Lang.Object.GetObject<global::Com.Ibm.EO.IEOLifecycleObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The cast is needed because Name belongs to IEOLifecycleObjectName. NewString makes
			// the local reference that Java receives as the return value.
			return JNIEnv.NewString (((global::Com.Ibm.EO.IEOLifecycleObjectName)__this).Name ());
		}
#pragma warning restore 0169

		IntPtr id_name;
		public string Name ()
		{
			if (id_name == IntPtr.Zero)
				id_name = JNIEnv.GetMethodID (class_ref, "name", "()Ljava/lang/String;");

			// GetString copies the Java string and releases the returned local reference.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_name), JniHandleOwnership.TransferLocalRef);
		}

	}
}
