/*
 * Exposes a Java image cache to .NET through JNI. Each static call finds its Java method in the
 * shared _members table by a name-and-signature string and wraps the returned reference as a
 * managed object. Cache returns the Java LruCache. GetImage sends a string, an optional listener
 * and an optional context, and returns a Drawable. Construction uses a two-step start/finish JNI
 * call.
 */
using Android.Runtime;
using Com.Boldchat.Sdk.Utils;
using Java.Interop;
using System;

namespace Com.Boldchat.Sdk.Utils
{
    [Register("com/boldchat/sdk/utils/ImageCache", DoNotGenerateAcw = true)]
    public class ImageCache : global::Java.Lang.Object
    {
        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Wraps a Java reference that already exists; transfer decides whether this wrapper takes
        /// ownership of it.
        /// </summary>
        protected ImageCache(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe ImageCache() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a Java handle is already attached, no second Java object is created.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                global::Java.Interop.JniObjectReference o;
                o = _members.InstanceMethods.StartCreateInstance("()V", this.GetType(), null);
                // The new local reference is handed to the wrapper, which takes ownership of it.
                // FinishCreateInstance then runs the Java constructor on that object.
                SetHandle(o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            finally
            {
            }
        }

        public unsafe static global::Android.Util.LruCache? Cache
        {
            [global::Android.Runtime.Register("getCache", "()Landroid/util/LruCache;", "")]
            get
            {
                const string __id = "getCache.()Landroid/util/LruCache;";
                try
                {
                    var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
                    // A null reference from Java yields a null LruCache, which is why the property
                    // is nullable.
                    return global::Java.Lang.Object.GetObject<global::Android.Util.LruCache>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        [global::Android.Runtime.Register("getImage", "(Ljava/lang/String;Lcom/boldchat/sdk/utils/DrawableReadyListener;Landroid/content/Context;)Landroid/graphics/drawable/Drawable;", "")]
        public unsafe static global::Android.Graphics.Drawables.Drawable GetImage(string p0, global::Com.Boldchat.Sdk.Utils.IDrawableReadyListener? p1, global::Android.Content.Context? p2)
        {
            // The managed string is copied into a new Java string local reference, and the finally
            // block deletes it whether or not the call throws.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                const string __id = "getImage.(Ljava/lang/String;Lcom/boldchat/sdk/utils/DrawableReadyListener;Landroid/content/Context;)Landroid/graphics/drawable/Drawable;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(native_p0);
                // A null listener or context reaches Java as a null reference (IntPtr.Zero).
                __args[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                __args[2] = new JniArgumentValue((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p2).Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                // The wrapper takes ownership of the returned local reference, so it is released
                // with the managed object.
                return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Pairs the JNI class name with the managed type; every lookup and constructor call above
        /// goes through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/boldchat/sdk/utils/ImageCache", typeof(ImageCache));
    }
}
