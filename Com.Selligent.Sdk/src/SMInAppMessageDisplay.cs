/*
 * Wraps a Java SMInAppMessageDisplay implementation so that managed code can call its
 * onBeforeDisplay hook, which takes an in-app message and returns a boolean. It also routes Java
 * calls of that hook to managed implementations. In both directions the boolean comes back
 * unchanged: CallBooleanMethod returns the Java result, and the native handler returns the managed
 * result to Java. The concrete Java class is held as a global reference from construction until
 * Dispose, and method IDs are looked up against it.
 */
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
  // Metadata.xml XPath interface reference: path="/api/package[@name='com.selligent.sdk']/interface[@name='SMInAppMessageDisplay']"
  [global::Android.Runtime.Register ("com/selligent/sdk/SMInAppMessageDisplay", DoNotGenerateAcw=true)]
  internal class ISMInAppMessageDisplayInvoker : global::Java.Lang.Object, global::Com.Selligent.Sdk.ISMInAppMessageDisplay {



    static IntPtr java_class_ref = JNIEnv.FindClass ("com/selligent/sdk/SMInAppMessageDisplay");

    IntPtr class_ref;

    protected override IntPtr ThresholdClass {
      get { return class_ref; }
    }

    protected override global::System.Type ThresholdType {
      get { return typeof (ISMInAppMessageDisplayInvoker); }
    }

    public static new global::Com.Selligent.Sdk.ISMInAppMessageDisplay GetObject (IntPtr handle, JniHandleOwnership transfer)
    {
      return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMInAppMessageDisplay> (handle, transfer);
    }

    /// <summary>
    /// Rejects handles whose Java object is not an SMInAppMessageDisplay, throwing an
    /// InvalidCastException that names the real class.
    /// </summary>
    static IntPtr Validate (IntPtr handle)
    {
      if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
        throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
              JNIEnv.GetClassNameFromInstance (handle), "com.selligent.sdk.SMInAppMessageDisplay"));
      return handle;
    }

    protected override void Dispose (bool disposing)
    {
      // The global class reference is released before base disposal and then zeroed, so a second
      // Dispose skips the delete.
      if (class_ref != IntPtr.Zero)
        JNIEnv.DeleteGlobalRef (class_ref);
      class_ref = IntPtr.Zero;
      base.Dispose (disposing);
    }

    public ISMInAppMessageDisplayInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
    {
      IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
      class_ref = JNIEnv.NewGlobalRef (local_ref);
      JNIEnv.DeleteLocalRef (local_ref);
    }

    static Delegate cb_onBeforeDisplay_Lcom_selligent_sdk_SMInAppMessage_;
#pragma warning disable 0169
    static Delegate GetOnBeforeDisplay_Lcom_selligent_sdk_SMInAppMessage_Handler ()
    {
      if (cb_onBeforeDisplay_Lcom_selligent_sdk_SMInAppMessage_ == null)
        cb_onBeforeDisplay_Lcom_selligent_sdk_SMInAppMessage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnBeforeDisplay_Lcom_selligent_sdk_SMInAppMessage_);
      return cb_onBeforeDisplay_Lcom_selligent_sdk_SMInAppMessage_;
    }

    static bool n_OnBeforeDisplay_Lcom_selligent_sdk_SMInAppMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_message)
    {
      global::Com.Selligent.Sdk.ISMInAppMessageDisplay __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMInAppMessageDisplay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      // The message peer is resolved without taking ownership of the Java reference.
      global::Com.Selligent.Sdk.SMInAppMessage message = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMInAppMessage> (native_message, JniHandleOwnership.DoNotTransfer);
      bool __ret = __this.OnBeforeDisplay (message);
      return __ret;
    }
#pragma warning restore 0169

    IntPtr id_onBeforeDisplay_Lcom_selligent_sdk_SMInAppMessage_;
    public unsafe bool OnBeforeDisplay (global::Com.Selligent.Sdk.SMInAppMessage message)
    {
      // The trailing "Z" in the signature marks the boolean return type.
      if (id_onBeforeDisplay_Lcom_selligent_sdk_SMInAppMessage_ == IntPtr.Zero)
        id_onBeforeDisplay_Lcom_selligent_sdk_SMInAppMessage_ = JNIEnv.GetMethodID (class_ref, "onBeforeDisplay", "(Lcom/selligent/sdk/SMInAppMessage;)Z");
      JValue* __args = stackalloc JValue [1];
      // The message is passed as its existing Java object, so no local reference is created here
      // and none needs deleting.
      __args [0] = new JValue (message);
      bool __ret = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_onBeforeDisplay_Lcom_selligent_sdk_SMInAppMessage_, __args);
      return __ret;
    }

  }
}
