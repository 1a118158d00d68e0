/*
 * Bridges the Java DrawableReadyListener interface and managed code in both directions.
 * IDrawableReadyListenerInvoker wraps a Java object that implements the interface, so managed
 * callers can invoke its two methods through JNI. Its static n_ methods do the reverse: they take
 * calls arriving from Java and forward them to a managed implementation. The invoker keeps a
 * global reference to the wrapped object's class from construction until Dispose, and looks up
 * each method ID against that class on first use. The two EventArgs classes carry the callback
 * arguments as read-only values.
 */
using Android.Runtime;
using Com.Boldchat.Sdk.Utils;
using Java.Interop;
using System;
using System.Text;

namespace Com.Boldchat.Sdk.Utils
{
    /// <summary>
    /// DoNotGenerateAcw maps this type to the existing Java interface name without a Java wrapper
    /// class, so instances only wrap Java objects that already exist.
    /// </summary>
    [Register("com/boldchat/sdk/utils/DrawableReadyListener", DoNotGenerateAcw = true)]
    internal class IDrawableReadyListenerInvoker : global::Java.Lang.Object, IDrawableReadyListener
    {
        /// <summary>
        /// Global reference to the wrapped object's runtime class; method IDs are resolved against
        /// it, and this instance owns it until Dispose deletes it.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// The interface's own class reference, used only by Validate for the instance-of check.
        /// </summary>
        static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// Reports the concrete runtime class of the wrapped object rather than the interface
        /// class.
        /// </summary>
        protected override IntPtr ThresholdClass => class_ref;

        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Returns the existing managed peer for the handle or creates one; transfer decides
        /// whether the caller's JNI reference is taken over.
        /// </summary>
        public static IDrawableReadyListener GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IDrawableReadyListener>(handle, transfer)!;
        }

        /// <summary>
        /// Runs inside the base-constructor argument, so a handle whose object doesn't implement
        /// the interface throws InvalidCastException, naming its real class, before any wrapper
        /// exists.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance(handle), "com.boldchat.sdk.utils.DrawableReadyListener"));
            return handle;
        }

        protected override void Dispose(bool disposing)
        {
            // Zeroing after deletion means a second Dispose won't delete the same global ref
            // twice.
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        public IDrawableReadyListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            // GetObjectClass returns a local ref that is valid only in the current JNI frame, so
            // it is promoted to a global ref and the local one freed at once.
            IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(local_ref);
            JNIEnv.DeleteLocalRef(local_ref);
        }

        /// <summary>
        /// Created once on first request and reused for every later registration of the native
        /// method.
        /// </summary>
        static Delegate? cb_onDrawableLoadFailed_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetOnDrawableLoadFailed_Ljava_lang_String_Handler()
        {
            if (cb_onDrawableLoadFailed_Ljava_lang_String_ == null)
                cb_onDrawableLoadFailed_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_OnDrawableLoadFailed_Ljava_lang_String_);
            return cb_onDrawableLoadFailed_Ljava_lang_String_;
        }

        /// <summary>
        /// Entry point for Java calls on a managed implementation: finds the managed object for
        /// native__this and converts the string, both with DoNotTransfer so the caller's local refs
        /// stay untouched.
        /// </summary>
        static void n_OnDrawableLoadFailed_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Sdk.Utils.IDrawableReadyListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnDrawableLoadFailed(p0!);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached per instance; zero means not looked up yet.
        /// </summary>
        IntPtr id_onDrawableLoadFailed_Ljava_lang_String_;
        public unsafe void OnDrawableLoadFailed(string p0)
        {
            if (id_onDrawableLoadFailed_Ljava_lang_String_ == IntPtr.Zero)
                id_onDrawableLoadFailed_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "onDrawableLoadFailed", "(Ljava/lang/String;)V");
            // NewString makes a Java string local ref that is deleted after the call returns.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            // One JValue per Java parameter, in declared order.
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(native_p0);
            JNIEnv.CallVoidMethod(Handle, id_onDrawableLoadFailed_Ljava_lang_String_, __args);
            JNIEnv.DeleteLocalRef(native_p0);
        }

        static Delegate? cb_onDrawableReady_Ljava_lang_String_Landroid_graphics_drawable_Drawable_;
#pragma warning disable 0169
        static Delegate GetOnDrawableReady_Ljava_lang_String_Landroid_graphics_drawable_Drawable_Handler()
        {
            if (cb_onDrawableReady_Ljava_lang_String_Landroid_graphics_drawable_Drawable_ == null)
                cb_onDrawableReady_Ljava_lang_String_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLL_V)n_OnDrawableReady_Ljava_lang_String_Landroid_graphics_drawable_Drawable_);
            return cb_onDrawableReady_Ljava_lang_String_Landroid_graphics_drawable_Drawable_;
        }

        static void n_OnDrawableReady_Ljava_lang_String_Landroid_graphics_drawable_Drawable_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Sdk.Utils.IDrawableReadyListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            // A null Drawable handle yields a null managed Drawable.
            global::Android.Graphics.Drawables.Drawable? p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OnDrawableReady(p0!, p1);
        }
#pragma warning restore 0169

        IntPtr id_onDrawableReady_Ljava_lang_String_Landroid_graphics_drawable_Drawable_;
        public unsafe void OnDrawableReady(string p0, global::Android.Graphics.Drawables.Drawable? p1)
        {
            if (id_onDrawableReady_Ljava_lang_String_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
                id_onDrawableReady_Ljava_lang_String_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID(class_ref, "onDrawableReady", "(Ljava/lang/String;Landroid/graphics/drawable/Drawable;)V");
            IntPtr native_p0 = JNIEnv.NewString(p0);
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(native_p0);
            // A null Drawable is passed as a null Java reference; otherwise the existing peer
            // handle goes in and is not freed here, since this method didn't create it.
            __args[1] = new JValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
            JNIEnv.CallVoidMethod(Handle, id_onDrawableReady_Ljava_lang_String_Landroid_graphics_drawable_Drawable_, __args);
            JNIEnv.DeleteLocalRef(native_p0);
        }

        /// <summary>
        /// Links the Java interface name to this type; JniPeerMembers, ThresholdType and
        /// java_class_ref all read from it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/boldchat/sdk/utils/DrawableReadyListener", typeof(IDrawableReadyListenerInvoker));
    }

    /// <summary>
    /// Holds the string given to OnDrawableLoadFailed, set in the constructor and exposed read-only
    /// as P0.
    /// </summary>
    public class DrawableLoadFailedEventArgs : EventArgs
    {

        public DrawableLoadFailedEventArgs(string p0)
        {
            this.p0 = p0;
        }

        public string P0
        {
            get { return p0; }
        }
        private string p0;
    }

    /// <summary>
    /// Holds both OnDrawableReady arguments, the string as P0 and the Drawable as P1, fixed after
    /// construction.
    /// </summary>
    public class DrawableReadyEventArgs : EventArgs
    {
        public DrawableReadyEventArgs(string p0, global::Android.Graphics.Drawables.Drawable p1)
        {
            this.p0 = p0;
            this.p1 = p1;
        }

        public string P0
        {
            get { return p0; }
        }
        private string p0;

        public global::Android.Graphics.Drawables.Drawable P1
        {
            get { return p1; }
        }
        private global::Android.Graphics.Drawables.Drawable p1;
    }

    [global::Android.Runtime.Register("com/boldchat/sdk/utils/DrawableReadyListener", DoNotGenerateAcw = true)]
    public partial interface IDrawableReadyListener : IJavaObject
    {

        void OnDrawableLoadFailed(string p0);


        void OnDrawableReady(string p0, global::Android.Graphics.Drawables.Drawable? p1);

    }
}
