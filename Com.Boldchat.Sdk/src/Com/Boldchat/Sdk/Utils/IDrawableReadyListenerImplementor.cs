/*
 * Turns Java listener callbacks into .NET events: the constructor creates the Java peer, and each
 * callback passes the stored sender and a new event-args object to the matching handler field. It
 * does nothing when that field is null.
 */
using Android.Runtime;
using Com.Boldchat.Sdk.Utils;
using System;

namespace Com.Boldchat.Sdk.Utils
{
    [global::Android.Runtime.Register("mono/com/boldchat/sdk/utils/DrawableReadyListenerImplementor")]
    internal sealed class IDrawableReadyListenerImplementor : global::Java.Lang.Object, IDrawableReadyListener
    {
        object sender;

        public IDrawableReadyListenerImplementor(object sender) :
            base(
                global::Android.Runtime.JNIEnv.StartCreateInstance("mono/com/boldchat/sdk/utils/DrawableReadyListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance(((global::Java.Lang.Object)this).Handle, "()V");
            this.sender = sender;
        }

        public EventHandler<DrawableLoadFailedEventArgs> OnDrawableLoadFailedHandler;
        public void OnDrawableLoadFailed(string p0)
        {
            // Copying the field to a local first means a handler cleared by another thread after
            // the check is still called, rather than dereferencing null.
            EventHandler<DrawableLoadFailedEventArgs> handler = this.OnDrawableLoadFailedHandler;
            if (handler != null)
                handler(this.sender, new DrawableLoadFailedEventArgs(p0));
        }

        public EventHandler<DrawableReadyEventArgs> OnDrawableReadyHandler;
        public void OnDrawableReady(string p0, global::Android.Graphics.Drawables.Drawable? p1)
        {
            EventHandler<DrawableReadyEventArgs> handler = this.OnDrawableReadyHandler;
            if (handler != null)
                handler(this.sender, new DrawableReadyEventArgs(p0, p1));
        }

        /// <summary>
        /// True only when both handler fields are null, meaning no subscriber is left on this
        /// listener.
        /// </summary>
        internal static bool __IsEmpty(IDrawableReadyListenerImplementor value)
        {
            return value.OnDrawableLoadFailedHandler == null && value.OnDrawableReadyHandler == null;
        }
    }
}
