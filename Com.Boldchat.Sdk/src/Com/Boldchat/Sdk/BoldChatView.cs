/*
 * Wraps a Java chat view built on LinearLayout, so managed code can create it and supply its
 * parts. Each of the three constructors builds the Java object through the constructor whose
 * signature it names, unless a handle already exists. Four protected virtual getters (ApiKey,
 * BusyView, FormView and MainChatView) read through to Java. Java reads them back through static
 * n_ callbacks, whose delegates are built once per getter. A managed subclass can therefore
 * override any getter to hand Java its own key or view.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Java.Interop;

#nullable enable

namespace Com.Boldchat.Sdk
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatView']"
    [global::Android.Runtime.RegisterAttribute("com/boldchat/sdk/BoldChatView", DoNotGenerateAcw=true)]
    public unsafe partial class BoldChatView : global::Android.Widget.LinearLayout
    {
        /// <summary>
        /// Shared lookup for the Java class. The constructor signatures and getter ids below are
        /// resolved through it by exact string.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/sdk/BoldChatView", typeof (BoldChatView));

        /// <summary>
        /// Callback delegates. Each stays null until its Get...Handler first runs, and is reused
        /// from then on.
        /// </summary>
        static Delegate? cb_getApiKey;
        static Delegate? cb_getBusyView;
        static Delegate? cb_getFormView;
        static Delegate? cb_getMainChatView;

        /// <summary>
        /// JNI class reference from the shared lookup, not stored per instance.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java view, such as one Java hands back. transfer sets who owns the
        /// reference.
        /// </summary>
        protected BoldChatView (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatView']/constructor[@name='BoldChatView' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
        [global::Android.Runtime.RegisterAttribute(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
        public unsafe BoldChatView(global::Android.Content.Context p0, global::Android.Util.IAttributeSet? p1, int p2)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when the Java view already exists and this managed peer is being
            // attached to it.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // Three arguments in signature order. p1 may be null and is then passed as a null
                // reference, and p2 goes by value as a Java int.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                __args [2] = new JniArgumentValue(p2);
                // GetType() lets a managed subclass be created as its own Java class. The handle
                // is set before FinishCreateInstance runs the Java constructor with the same
                // arguments.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this, __args);
            } finally {
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatView']/constructor[@name='BoldChatView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
        [global::Android.Runtime.RegisterAttribute(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
        public unsafe BoldChatView(global::Android.Content.Context p0, global::Android.Util.IAttributeSet? p1)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same guard as the three-argument constructor.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // Two arguments for the (Context, AttributeSet) constructor; a null attribute set
                // becomes a null reference.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
            } finally {
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatView']/constructor[@name='BoldChatView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
        [global::Android.Runtime.RegisterAttribute(".ctor", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
        public unsafe BoldChatView(global::Android.Content.Context p0, string? p1)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // The string becomes a Java local reference before the try, so the finally frees it
            // whether creation succeeds or throws.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue(native_p1);
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Ljava/lang/String;)V", GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Ljava/lang/String;)V", this, __args);
            } finally {
                // Only the string is freed here; the context's reference belongs to its own
                // wrapper.
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        static Delegate GetGetApiKeyHandler ()
        {
            // Built once, then returned on every later request, for Java to bind getApiKey to
            // n_GetApiKey.
            if (cb_getApiKey == null)
                cb_getApiKey = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetApiKey));
            return cb_getApiKey;
        }

        static IntPtr n_GetApiKey (IntPtr jnienv, IntPtr native__this)
        {
            // The null-forgiving ! asserts that the wrapper exists. DoNotTransfer leaves the
            // caller's reference alone.
            var __this = global::Java.Lang.Object.GetObject<BoldChatView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // NewString makes a new Java string from the virtual ApiKey, so a subclass override
            // decides which key Java receives.
            return JNIEnv.NewString (__this.ApiKey);
        }

        /// <summary>
        /// Without an override, reading this calls Java's getApiKey. With one, Java's calls land in
        /// the override through n_GetApiKey.
        /// </summary>
        protected virtual string? ApiKey {
            [Register ("getApiKey", "()Ljava/lang/String;", "GetGetApiKeyHandler")]
            get {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getApiKey.()Ljava/lang/String;", this, null);
                // Converts the returned Java string to a managed one and takes over releasing its
                // local reference.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetBusyViewHandler ()
        {
            // Same once-only delegate caching, here for getBusyView.
            if (cb_getBusyView == null)
                cb_getBusyView = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetBusyView));
            return cb_getBusyView;
        }

        static IntPtr n_GetBusyView (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<BoldChatView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Returns a new local reference to the view from the virtual BusyView, so the view an
            // override returns is what Java gets.
            return JNIEnv.ToLocalJniHandle (__this.BusyView);
        }

        protected virtual global::Android.Views.ViewGroup? BusyView {
            [Register ("getBusyView", "()Landroid/view/ViewGroup;", "GetGetBusyViewHandler")]
            get {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getBusyView.()Landroid/view/ViewGroup;", this, null);
                // Wraps the returned ViewGroup and takes over its local reference; a null from
                // Java gives null.
                return global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetFormViewHandler ()
        {
            if (cb_getFormView == null)
                cb_getFormView = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetFormView));
            return cb_getFormView;
        }

        static IntPtr n_GetFormView (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<BoldChatView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The form view Java asks for comes from the virtual FormView, so an override can
            // substitute its own layout.
            return JNIEnv.ToLocalJniHandle (__this.FormView);
        }

        /// <summary>
        /// Reading the base getter fetches Java's own form view through getFormView.
        /// </summary>
        protected virtual global::Android.Views.ViewGroup? FormView {
            [Register ("getFormView", "()Landroid/view/ViewGroup;", "GetGetFormViewHandler")]
            get {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getFormView.()Landroid/view/ViewGroup;", this, null);
                return global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetMainChatViewHandler ()
        {
            // Same once-only delegate caching, here for getMainChatView.
            if (cb_getMainChatView == null)
                cb_getMainChatView = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetMainChatView));
            return cb_getMainChatView;
        }

        static IntPtr n_GetMainChatView (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<BoldChatView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The main chat view Java asks for comes from the virtual MainChatView, converted to a
            // new local reference.
            return JNIEnv.ToLocalJniHandle (__this.MainChatView);
        }

        protected virtual global::Android.Views.ViewGroup? MainChatView {
            [Register ("getMainChatView", "()Landroid/view/ViewGroup;", "GetGetMainChatViewHandler")]
            get {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getMainChatView.()Landroid/view/ViewGroup;", this, null);
                // As with the other view getters, the wrapper owns the returned local reference,
                // and a null result stays null.
                return global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
