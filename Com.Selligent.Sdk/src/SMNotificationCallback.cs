/*
 * Gives managed code access to Java objects implementing SMNotificationCallback, whose
 * onButtonClick reports a button press as an ID string, an action code and a value string. It also
 * routes Java-side invocations to managed implementations. Outbound calls create two Java strings,
 * pack them with the int into a JValue array in signature order, call onButtonClick and delete
 * both strings. Inbound calls convert the two Java strings to managed strings and pass the action
 * code through untouched. Method IDs are resolved lazily against a global reference to the
 * concrete class, held from construction to Dispose.
 */
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
  // Metadata.xml XPath interface reference: path="/api/package[@name='com.selligent.sdk']/interface[@name='SMNotificationCallback']"
  [global::Android.Runtime.Register ("com/selligent/sdk/SMNotificationCallback", DoNotGenerateAcw=true)]
  internal class ISMNotificationCallbackInvoker : global::Java.Lang.Object, global::Com.Selligent.Sdk.ISMNotificationCallback {



    static IntPtr java_class_ref = JNIEnv.FindClass ("com/selligent/sdk/SMNotificationCallback");

    IntPtr class_ref;

    protected override IntPtr ThresholdClass {
      get { return class_ref; }
    }

    protected override global::System.Type ThresholdType {
      get { return typeof (ISMNotificationCallbackInvoker); }
    }

    public static new global::Com.Selligent.Sdk.ISMNotificationCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
    {
      return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMNotificationCallback> (handle, transfer);
    }

    /// <summary>
    /// The type check runs before the base constructor sees the handle.
    /// </summary>
    static IntPtr Validate (IntPtr handle)
    {
      if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
        throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
              JNIEnv.GetClassNameFromInstance (handle), "com.selligent.sdk.SMNotificationCallback"));
      return handle;
    }

    protected override void Dispose (bool disposing)
    {
      if (class_ref != IntPtr.Zero)
        JNIEnv.DeleteGlobalRef (class_ref);
      class_ref = IntPtr.Zero;
      base.Dispose (disposing);
    }

    public ISMNotificationCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
    {
      // The local class reference is promoted to a global one and the local is freed, since the
      // class is needed across calls.
      IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
      class_ref = JNIEnv.NewGlobalRef (local_ref);
      JNIEnv.DeleteLocalRef (local_ref);
    }

    static Delegate cb_onButtonClick_Ljava_lang_String_ILjava_lang_String_;
#pragma warning disable 0169
    static Delegate GetOnButtonClick_Ljava_lang_String_ILjava_lang_String_Handler ()
    {
      if (cb_onButtonClick_Ljava_lang_String_ILjava_lang_String_ == null)
        cb_onButtonClick_Ljava_lang_String_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnButtonClick_Ljava_lang_String_ILjava_lang_String_);
      return cb_onButtonClick_Ljava_lang_String_ILjava_lang_String_;
    }

    static void n_OnButtonClick_Ljava_lang_String_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_buttonId, int buttonAction, IntPtr native_buttonValue)
    {
      global::Com.Selligent.Sdk.ISMNotificationCallback __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMNotificationCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      // Both strings are read without taking over the caller's references.
      string buttonId = JNIEnv.GetString (native_buttonId, JniHandleOwnership.DoNotTransfer);
      string buttonValue = JNIEnv.GetString (native_buttonValue, JniHandleOwnership.DoNotTransfer);
      __this.OnButtonClick (buttonId, buttonAction, buttonValue);
    }
#pragma warning restore 0169

    IntPtr id_onButtonClick_Ljava_lang_String_ILjava_lang_String_;
    public unsafe void OnButtonClick (string buttonId, int buttonAction, string buttonValue)
    {
      if (id_onButtonClick_Ljava_lang_String_ILjava_lang_String_ == IntPtr.Zero)
        id_onButtonClick_Ljava_lang_String_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onButtonClick", "(Ljava/lang/String;ILjava/lang/String;)V");
      IntPtr native_buttonId = JNIEnv.NewString (buttonId);
      IntPtr native_buttonValue = JNIEnv.NewString (buttonValue);
      // Slot order must follow "(Ljava/lang/String;ILjava/lang/String;)V", namely ID, action, then
      // value; swapping slots would hand values to the wrong Java parameters.
      JValue* __args = stackalloc JValue [3];
      __args [0] = new JValue (native_buttonId);
      __args [1] = new JValue (buttonAction);
      __args [2] = new JValue (native_buttonValue);
      JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onButtonClick_Ljava_lang_String_ILjava_lang_String_, __args);
      // Both string references created for this call are released after it returns.
      JNIEnv.DeleteLocalRef (native_buttonId);
      JNIEnv.DeleteLocalRef (native_buttonValue);
    }

  }
}
