/*
 * Lets managed code call a Java object that implements SMCallback, and lets Java call managed
 * implementations of it. Outgoing calls go from OnSuccess or OnError through a cached method ID to
 * CallVoidMethod on the wrapped handle. Incoming calls arrive at the static n_ methods, which look
 * up the managed peer and forward the arguments. The constructor first checks the handle against
 * the interface class, then keeps a global reference to the object's concrete class, which every
 * method ID lookup uses and Dispose releases.
 */
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
  // Metadata.xml XPath interface reference: path="/api/package[@name='com.selligent.sdk']/interface[@name='SMCallback']"
  [global::Android.Runtime.Register ("com/selligent/sdk/SMCallback", DoNotGenerateAcw=true)]
  internal class ISMCallbackInvoker : global::Java.Lang.Object, global::Com.Selligent.Sdk.ISMCallback {



    /// <summary>
    /// Interface class, resolved once and used only by Validate for the instance check.
    /// </summary>
    static IntPtr java_class_ref = JNIEnv.FindClass ("com/selligent/sdk/SMCallback");

    IntPtr class_ref;

    protected override IntPtr ThresholdClass {
      get { return class_ref; }
    }

    protected override global::System.Type ThresholdType {
      get { return typeof (ISMCallbackInvoker); }
    }

    public static new global::Com.Selligent.Sdk.ISMCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
    {
      return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMCallback> (handle, transfer);
    }

    /// <summary>
    /// Runs before the base constructor, so a handle of the wrong Java type is rejected, with its
    /// actual class name in the message, before any wrapper state exists.
    /// </summary>
    static IntPtr Validate (IntPtr handle)
    {
      if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
        throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
              JNIEnv.GetClassNameFromInstance (handle), "com.selligent.sdk.SMCallback"));
      return handle;
    }

    protected override void Dispose (bool disposing)
    {
      // Zeroing after the delete means a second Dispose skips deleting the same global reference
      // again.
      if (class_ref != IntPtr.Zero)
        JNIEnv.DeleteGlobalRef (class_ref);
      class_ref = IntPtr.Zero;
      base.Dispose (disposing);
    }

    public ISMCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
    {
      // GetObjectClass yields a local reference that would not outlive the current JNI frame, so
      // it is promoted to a global one and the local is freed at once.
      IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
      class_ref = JNIEnv.NewGlobalRef (local_ref);
      JNIEnv.DeleteLocalRef (local_ref);
    }

    static Delegate cb_onError_ILjava_lang_Exception_;
#pragma warning disable 0169
    static Delegate GetOnError_ILjava_lang_Exception_Handler ()
    {
      // The delegate is created on first request and cached in the static field, so later requests
      // return the same instance.
      if (cb_onError_ILjava_lang_Exception_ == null)
        cb_onError_ILjava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_OnError_ILjava_lang_Exception_);
      return cb_onError_ILjava_lang_Exception_;
    }

    /// <summary>
    /// Neither the Java this nor the exception reference is taken over (DoNotTransfer); the HTTP
    /// response code is forwarded unchanged.
    /// </summary>
    static void n_OnError_ILjava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, int httpResponseCode, IntPtr native_exception)
    {
      global::Com.Selligent.Sdk.ISMCallback __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      global::Java.Lang.Exception exception = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_exception, JniHandleOwnership.DoNotTransfer);
      __this.OnError (httpResponseCode, exception);
    }
#pragma warning restore 0169

    IntPtr id_onError_ILjava_lang_Exception_;
    public unsafe void OnError (int httpResponseCode, global::Java.Lang.Exception exception)
    {
      if (id_onError_ILjava_lang_Exception_ == IntPtr.Zero)
        id_onError_ILjava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "onError", "(ILjava/lang/Exception;)V");
      // One JValue per Java parameter, in signature order: the int code first, then the exception.
      JValue* __args = stackalloc JValue [2];
      __args [0] = new JValue (httpResponseCode);
      __args [1] = new JValue (exception);
      JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onError_ILjava_lang_Exception_, __args);
    }

    static Delegate cb_onSuccess_Ljava_lang_String_;
#pragma warning disable 0169
    static Delegate GetOnSuccess_Ljava_lang_String_Handler ()
    {
      if (cb_onSuccess_Ljava_lang_String_ == null)
        cb_onSuccess_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnSuccess_Ljava_lang_String_);
      return cb_onSuccess_Ljava_lang_String_;
    }

    static void n_OnSuccess_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
    {
      global::Com.Selligent.Sdk.ISMCallback __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      // DoNotTransfer leaves the caller's string reference alone; only a managed string is
      // produced.
      string result = JNIEnv.GetString (native_result, JniHandleOwnership.DoNotTransfer);
      __this.OnSuccess (result);
    }
#pragma warning restore 0169

    IntPtr id_onSuccess_Ljava_lang_String_;
    public unsafe void OnSuccess (string result)
    {
      if (id_onSuccess_Ljava_lang_String_ == IntPtr.Zero)
        id_onSuccess_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onSuccess", "(Ljava/lang/String;)V");
      // The Java string is a local reference created for each call, so it is deleted afterwards to
      // keep repeated calls from piling up local references.
      IntPtr native_result = JNIEnv.NewString (result);
      JValue* __args = stackalloc JValue [1];
      __args [0] = new JValue (native_result);
      JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onSuccess_Ljava_lang_String_, __args);
      JNIEnv.DeleteLocalRef (native_result);
    }

  }
}
