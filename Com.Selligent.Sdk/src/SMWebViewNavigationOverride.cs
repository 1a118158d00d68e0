/*
 * Wraps Java implementations of SMWebViewNavigationOverride, whose shouldHandleURL receives a
 * Context and a URL and returns an SMWebViewNavigationOption object, and routes Java calls of it
 * to managed implementations. Outbound, the URL becomes a Java string, the call goes through
 * CallObjectMethod, and the returned local reference is wrapped as a managed option object.
 * Inbound, the context and URL are converted, the managed method runs, and its result goes back to
 * Java as a new local reference. A global reference to the concrete class, created in the
 * constructor and freed in Dispose, is the base for method ID lookups.
 */
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
  // Metadata.xml XPath interface reference: path="/api/package[@name='com.selligent.sdk']/interface[@name='SMWebViewNavigationOverride']"
  [global::Android.Runtime.Register ("com/selligent/sdk/SMWebViewNavigationOverride", DoNotGenerateAcw=true)]
  internal class ISMWebViewNavigationOverrideInvoker : global::Java.Lang.Object, global::Com.Selligent.Sdk.ISMWebViewNavigationOverride {



    static IntPtr java_class_ref = JNIEnv.FindClass ("com/selligent/sdk/SMWebViewNavigationOverride");

    IntPtr class_ref;

    protected override IntPtr ThresholdClass {
      get { return class_ref; }
    }

    protected override global::System.Type ThresholdType {
      get { return typeof (ISMWebViewNavigationOverrideInvoker); }
    }

    public static new global::Com.Selligent.Sdk.ISMWebViewNavigationOverride GetObject (IntPtr handle, JniHandleOwnership transfer)
    {
      return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMWebViewNavigationOverride> (handle, transfer);
    }

    /// <summary>
    /// Throws InvalidCastException naming the actual class when the handle does not implement the
    /// interface.
    /// </summary>
    static IntPtr Validate (IntPtr handle)
    {
      if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
        throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
              JNIEnv.GetClassNameFromInstance (handle), "com.selligent.sdk.SMWebViewNavigationOverride"));
      return handle;
    }

    protected override void Dispose (bool disposing)
    {
      if (class_ref != IntPtr.Zero)
        JNIEnv.DeleteGlobalRef (class_ref);
      class_ref = IntPtr.Zero;
      base.Dispose (disposing);
    }

    public ISMWebViewNavigationOverrideInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
    {
      // The class reference is kept as a global one so it outlives the constructor's JNI frame.
      IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
      class_ref = JNIEnv.NewGlobalRef (local_ref);
      JNIEnv.DeleteLocalRef (local_ref);
    }

    static Delegate cb_shouldHandleURL_Landroid_content_Context_Ljava_lang_String_;
#pragma warning disable 0169
    static Delegate GetShouldHandleURL_Landroid_content_Context_Ljava_lang_String_Handler ()
    {
      if (cb_shouldHandleURL_Landroid_content_Context_Ljava_lang_String_ == null)
        cb_shouldHandleURL_Landroid_content_Context_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_ShouldHandleURL_Landroid_content_Context_Ljava_lang_String_);
      return cb_shouldHandleURL_Landroid_content_Context_Ljava_lang_String_;
    }

    static IntPtr n_ShouldHandleURL_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_url)
    {
      global::Com.Selligent.Sdk.ISMWebViewNavigationOverride __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMWebViewNavigationOverride> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      // The context and URL are converted without taking ownership of the Java references.
      global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
      string url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
      // The managed result becomes a local reference, which Java receives as the return value.
      IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ShouldHandleURL (context, url));
      return __ret;
    }
#pragma warning restore 0169

    IntPtr id_shouldHandleURL_Landroid_content_Context_Ljava_lang_String_;
    public unsafe global::Com.Selligent.Sdk.SMWebViewNavigationOption ShouldHandleURL (global::Android.Content.Context context, string url)
    {
      // The signature ends with the option class, which marks the object return type.
      if (id_shouldHandleURL_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
        id_shouldHandleURL_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "shouldHandleURL", "(Landroid/content/Context;Ljava/lang/String;)Lcom/selligent/sdk/SMWebViewNavigationOption;");
      IntPtr native_url = JNIEnv.NewString (url);
      JValue* __args = stackalloc JValue [2];
      // The context is passed as its existing Java object; only the URL needs a new string
      // reference.
      __args [0] = new JValue (context);
      __args [1] = new JValue (native_url);
      // TransferLocalRef lets the returned wrapper own the local reference produced by
      // CallObjectMethod.
      global::Com.Selligent.Sdk.SMWebViewNavigationOption __ret = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.SMWebViewNavigationOption> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_shouldHandleURL_Landroid_content_Context_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
      // The URL string is deleted only after the call, since Java reads it during the call.
      JNIEnv.DeleteLocalRef (native_url);
      return __ret;
    }

  }
}
