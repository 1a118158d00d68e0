/*
 * Connects managed code to Java SMInAppMessageReturn implementations, whose onRetrieve delivers a
 * list of in-app messages. A call from managed code converts the IList into a Java list local
 * reference, invokes onRetrieve through a lazily cached method ID, and deletes the reference. A
 * call from Java lands in the static handler, which wraps the Java list as an IList and hands it
 * to the managed implementation. A global reference to the concrete Java class, taken in the
 * constructor and dropped in Dispose, backs the method lookups.
 */
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk {
  // Metadata.xml XPath interface reference: path="/api/package[@name='com.selligent.sdk']/interface[@name='SMInAppMessageReturn']"
  [global::Android.Runtime.Register ("com/selligent/sdk/SMInAppMessageReturn", DoNotGenerateAcw=true)]
  internal class ISMInAppMessageReturnInvoker : global::Java.Lang.Object, global::Com.Selligent.Sdk.ISMInAppMessageReturn {



    static IntPtr java_class_ref = JNIEnv.FindClass ("com/selligent/sdk/SMInAppMessageReturn");

    IntPtr class_ref;

    protected override IntPtr ThresholdClass {
      get { return class_ref; }
    }

    protected override global::System.Type ThresholdType {
      get { return typeof (ISMInAppMessageReturnInvoker); }
    }

    public static new global::Com.Selligent.Sdk.ISMInAppMessageReturn GetObject (IntPtr handle, JniHandleOwnership transfer)
    {
      return global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMInAppMessageReturn> (handle, transfer);
    }

    static IntPtr Validate (IntPtr handle)
    {
      // The thrown error names both the actual Java class and the expected interface.
      if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
        throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
              JNIEnv.GetClassNameFromInstance (handle), "com.selligent.sdk.SMInAppMessageReturn"));
      return handle;
    }

    protected override void Dispose (bool disposing)
    {
      if (class_ref != IntPtr.Zero)
        JNIEnv.DeleteGlobalRef (class_ref);
      class_ref = IntPtr.Zero;
      base.Dispose (disposing);
    }

    public ISMInAppMessageReturnInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
    {
      // The concrete class, not the interface, is kept, because the method IDs below are resolved
      // on it.
      IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
      class_ref = JNIEnv.NewGlobalRef (local_ref);
      JNIEnv.DeleteLocalRef (local_ref);
    }

    static Delegate cb_onRetrieve_Ljava_util_ArrayList_;
#pragma warning disable 0169
    static Delegate GetOnRetrieve_Ljava_util_ArrayList_Handler ()
    {
      // Built on first request; later calls return the cached delegate.
      if (cb_onRetrieve_Ljava_util_ArrayList_ == null)
        cb_onRetrieve_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnRetrieve_Ljava_util_ArrayList_);
      return cb_onRetrieve_Ljava_util_ArrayList_;
    }

    static void n_OnRetrieve_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messages)
    {
      global::Com.Selligent.Sdk.ISMInAppMessageReturn __this = global::Java.Lang.Object.GetObject<global::Com.Selligent.Sdk.ISMInAppMessageReturn> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      // DoNotTransfer: the Java list stays owned by the caller.
      global::System.Collections.Generic.IList<global::Com.Selligent.Sdk.SMInAppMessage> messages = global::Android.Runtime.JavaList<global::Com.Selligent.Sdk.SMInAppMessage>.FromJniHandle (native_messages, JniHandleOwnership.DoNotTransfer);
      __this.OnRetrieve (messages);
    }
#pragma warning restore 0169

    IntPtr id_onRetrieve_Ljava_util_ArrayList_;
    public unsafe void OnRetrieve (global::System.Collections.Generic.IList<global::Com.Selligent.Sdk.SMInAppMessage> messages)
    {
      // The signature declares an ArrayList parameter and a void return, so the managed list is
      // sent as a Java list.
      if (id_onRetrieve_Ljava_util_ArrayList_ == IntPtr.Zero)
        id_onRetrieve_Ljava_util_ArrayList_ = JNIEnv.GetMethodID (class_ref, "onRetrieve", "(Ljava/util/ArrayList;)V");
      IntPtr native_messages = global::Android.Runtime.JavaList<global::Com.Selligent.Sdk.SMInAppMessage>.ToLocalJniHandle (messages);
      JValue* __args = stackalloc JValue [1];
      __args [0] = new JValue (native_messages);
      JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onRetrieve_Ljava_util_ArrayList_, __args);
      // Deleted after the call so that list references created per call do not accumulate.
      JNIEnv.DeleteLocalRef (native_messages);
    }

  }
}
