/*
 * Constructor for the ChatAvailabilityListener wrapper. It checks the handle, then stores a global
 * reference to the object's class in class_ref and frees the local one.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Boldchat.Visitor.Api {
    internal partial class IChatAvailabilityListenerInvoker {
        public IChatAvailabilityListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer) {
            IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(local_ref);
            JNIEnv.DeleteLocalRef(local_ref);
        }
    }
}
