/*
 * Wraps a Java form object received from the service and exposes its field list and a lookup of a
 * single field by name. Calls from .NET go through _members to the Java methods getFormFields and
 * getFormField, and the results come back as managed FormField objects or a list of them. The n_
 * methods carry calls the other way: when Java calls these methods on a managed subclass, they
 * find the managed instance and call its overridable member. The Get...Handler methods named in
 * the Register attributes supply those callbacks to the runtime.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Boldchat.Visitor.Api.Json;
using Java.Interop;
using Java.Lang;

namespace Com.Boldchat.Visitor.Api {
    /// <summary>
    /// A representation of form received from the service.
    /// </summary>
    [global::Android.Runtime.Register ("com/boldchat/visitor/api/Form", DoNotGenerateAcw=true)]
    public class Form : global::Java.Lang.Object {

        static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/Form", typeof (Form));

        internal new static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        protected Form (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// The constructor is protected, so only subclasses can build a form from a JSONObject, and
        /// a null argument reaches Java as a null reference.
        /// </summary>
        [Register (".ctor", "(Lcom/boldchat/visitor/api/json/JSONObject;)V", "")]
        protected unsafe Form (global::Com.Boldchat.Visitor.Api.Json.JSONObject? p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);

                SetHandle (
                    _members.InstanceMethods.StartCreateInstance ("(Lcom/boldchat/visitor/api/json/JSONObject;)V", ((object) this).GetType (), __args).Handle,
                    JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Lcom/boldchat/visitor/api/json/JSONObject;)V", this, __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Form']/method[@name='getFormFields' and count(parameter)=0]"
        public virtual unsafe global::System.Collections.Generic.IList<global::Com.Boldchat.Visitor.Api.FormField>? FormFields {
            [Register ("getFormFields", "()Ljava/util/List;", "GetGetFormFieldsHandler")]
            get {
                try {
                    // The call is dispatched virtually on the Java side, so a Java subclass's
                    // override of getFormFields is the one that runs.
                    var __ret = _members.InstanceMethods.InvokeVirtualObjectMethod ("getFormFields.()Ljava/util/List;", this, null);
                    // FromJniHandle wraps the returned java.util.List as an IList of FormField and
                    // takes over its local reference.
                    return global::Android.Runtime.JavaList<global::Com.Boldchat.Visitor.Api.FormField>.FromJniHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='Form']/method[@name='getFormField' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getFormField", "(Ljava/lang/String;)Lcom/boldchat/visitor/api/FormField;", "GetGetFormField_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Boldchat.Visitor.Api.FormField? GetFormField (string? p0)
        {
            // The Java copy of the name is deleted in the finally block even if the lookup throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((IntPtr) native_p0);
                var __ret = _members.InstanceMethods.InvokeVirtualObjectMethod ("getFormField.(Ljava/lang/String;)Lcom/boldchat/visitor/api/FormField;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.FormField> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// The delegate is created on the first request and reused for every later one.
        /// </summary>
        static Delegate? cb_getFormFields;
        static Delegate GetGetFormFieldsHandler ()
        {
            if (cb_getFormFields == null)
                cb_getFormFields = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFormFields);
            return cb_getFormFields;
        }

        static IntPtr n_GetFormFields (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because the reference to this belongs to the Java caller and
            // must not be released here.
            Com.Boldchat.Visitor.Api.Form __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.Form> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calls the managed property, so an override in a .NET subclass answers the Java call,
            // and the list goes back to Java as a new local reference.
            return global::Android.Runtime.JavaList<global::Com.Boldchat.Visitor.Api.FormField>.ToLocalJniHandle (__this.FormFields);
        }
#pragma warning restore 169

#pragma warning disable 169
        static Delegate? cb_getFormField_Ljava_lang_String_;
        static Delegate GetGetFormField_Ljava_lang_String_Handler ()
        {
            if (cb_getFormField_Ljava_lang_String_ == null)
                cb_getFormField_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetFormField_Ljava_lang_String_);
            return cb_getFormField_Ljava_lang_String_;
        }

        static IntPtr n_GetFormField_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Com.Boldchat.Visitor.Api.Form __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.Form> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The name is copied into a managed string without taking its reference, which stays
            // owned by the Java caller.
            string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            // The FormField wrapper's reference is returned as a new local reference, which the
            // Java caller then owns.
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetFormField (p0));
            return __ret;
        }
#pragma warning restore 169

    }
}
