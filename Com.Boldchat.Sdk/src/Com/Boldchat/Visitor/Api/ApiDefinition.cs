/*
 * Exposes Java classes of a chat visitor API to .NET on Android through JNI. FormFieldOption and
 * FormFieldType are managed peers. Each of their properties and static methods forwards to the
 * Java member by name and JNI signature through one static JniPeerMembers table per class,
 * converting strings, objects and arrays across the boundary. Each of the two listener interfaces
 * has an invoker that lets managed code call a Java listener object. The active-assist listener
 * also has an implementor: a Java-visible object that turns Java callbacks into C# events carrying
 * the event-argument classes below. Calls from Java into managed overrides enter through static n_
 * methods, whose delegates are created once and cached in static fields.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Com.Boldchat.Visitor.Api.Json;
using Java.Interop;
using Java.Lang;
using Boolean = System.Boolean;

namespace Com.Boldchat.Visitor.Api {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldOption']"
    [global::Android.Runtime.Register ("com/boldchat/visitor/api/FormFieldOption", DoNotGenerateAcw=true)]
    public partial class FormFieldOption : global::Java.Lang.Object {
        /// <summary>
        /// Binds this managed type to its Java class by JNI name. Every constructor, method and
        /// field lookup in the class goes through this shared table, which resolves the IDs and
        /// caches them.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/FormFieldOption", typeof (FormFieldOption));

        /// <summary>
        /// Raw JNI class handle, borrowed from the peer table, so callers must not delete it.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returning the shared table makes the base-class JNI helpers resolve members against this
        /// Java class rather than java.lang.Object.
        /// </summary>
        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// With ThresholdType below, marks this Java class as the boundary the runtime uses when
        /// deciding how calls from a managed subclass are dispatched.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldOption']/constructor[@name='FormFieldOption' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.json.JSONObject']]"
        [Register (".ctor", "(Lcom/boldchat/visitor/api/json/JSONObject;)V", "")]
        protected unsafe FormFieldOption (JSONObject p0)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already attached to this peer, so no second
            // Java object is created.
            if (Handle != IntPtr.Zero)
                return;


            // One JNI argument slot on the stack; a null JSONObject is passed to Java as a null
            // reference.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            // Passing GetType() rather than the declared type lets a managed subclass create an
            // instance of its own Java counterpart class instead of this base class.
            var __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("(Lcom/boldchat/visitor/api/json/JSONObject;)V", GetType (), __args);
            // Attaching the handle before FinishCreateInstance links the Java object to this peer
            // before its constructor is invoked. TransferLocalRef lets the peer take over the
            // local reference and release it.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);

            JniPeerMembers.InstanceMethods.FinishCreateInstance ("(Lcom/boldchat/visitor/api/json/JSONObject;)V", this, __args);
        }

        /// <summary>
        /// Cached delegate for the Java-to-managed getAvailableLabel entry point; null until first
        /// requested.
        /// </summary>
        static Delegate? cb_getAvailableLabel;
        /// <summary>
        /// Named in the Register attribute on AvailableLabel, so the runtime asks for it when a
        /// managed subclass overrides the property. The null check makes it build the wrapper
        /// delegate only once.
        /// </summary>
        static Delegate GetGetAvailableLabelHandler ()
        {
            if (cb_getAvailableLabel == null)
                cb_getAvailableLabel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAvailableLabel);
            return cb_getAvailableLabel;
        }

        /// <summary>
        /// Runs when Java calls getAvailableLabel on an object backed by a managed subclass. It
        /// looks up the managed peer without taking ownership of the JNI reference, reads the
        /// possibly overridden property, and returns a new Java string; a null label becomes a null
        /// reference.
        /// </summary>
        static IntPtr n_GetAvailableLabel (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.FormFieldOption> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString (__this.AvailableLabel);
        }

        /// <summary>
        /// The Java call is virtual, so an override in a Java subclass is honoured. The returned
        /// local reference is converted to a managed string and released, and a null Java string
        /// yields null.
        /// </summary>
        public virtual unsafe string AvailableLabel {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldOption']/method[@name='getAvailableLabel' and count(parameter)=0]"
            [Register ("getAvailableLabel", "()Ljava/lang/String;", "GetGetAvailableLabelHandler")]
            get {
                // The key joins the Java method name to its JNI signature; the peer table resolves
                // the method ID on first use and reuses it afterwards.
                const string __id = "getAvailableLabel.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Delegate cache for isAvailable, filled on first request.
        /// </summary>
        static Delegate? cb_isAvailable;
        static Delegate GetIsAvailableHandler ()
        {
            if (cb_isAvailable == null)
                cb_isAvailable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAvailable);
            return cb_isAvailable;
        }

        /// <summary>
        /// Returns the managed value as a plain JNI boolean, so no reference has to be created for
        /// Java.
        /// </summary>
        static bool n_IsAvailable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.FormFieldOption> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsAvailable;
        }

        /// <summary>
        /// The Java boolean comes back directly as a bool, so unlike the string getters no
        /// reference is converted or released.
        /// </summary>
        public virtual unsafe bool IsAvailable {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldOption']/method[@name='isAvailable' and count(parameter)=0]"
            [Register ("isAvailable", "()Z", "GetIsAvailableHandler")]
            get {
                const string __id = "isAvailable.()Z";
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                return __rm;
            }
        }

        /// <summary>
        /// Delegate cache for isDefaultValue, filled on first request.
        /// </summary>
        static Delegate? cb_isDefaultValue;
        static Delegate GetIsDefaultValueHandler ()
        {
            if (cb_isDefaultValue == null)
                cb_isDefaultValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDefaultValue);
            return cb_isDefaultValue;
        }

        /// <summary>
        /// Bridges a Java call of isDefaultValue to the managed property, which a subclass may
        /// override.
        /// </summary>
        static bool n_IsDefaultValue (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.FormFieldOption> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsDefaultValue;
        }

        /// <summary>
        /// Virtual Java call, so a Java subclass override decides the result.
        /// </summary>
        public virtual unsafe bool IsDefaultValue {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldOption']/method[@name='isDefaultValue' and count(parameter)=0]"
            [Register ("isDefaultValue", "()Z", "GetIsDefaultValueHandler")]
            get {
                const string __id = "isDefaultValue.()Z";
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                return __rm;
            }
        }

        /// <summary>
        /// Delegate cache for getName, filled on first request.
        /// </summary>
        static Delegate? cb_getName;
        static Delegate GetGetNameHandler ()
        {
            if (cb_getName == null)
                cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
            return cb_getName;
        }

        /// <summary>
        /// Bridges a Java call of getName to the managed property and hands Java a fresh string
        /// reference.
        /// </summary>
        static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.FormFieldOption> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString (__this.Name);
        }

        /// <summary>
        /// Same conversion as AvailableLabel: a null Java string becomes null, and the local
        /// reference is released after copying.
        /// </summary>
        public virtual unsafe string Name {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldOption']/method[@name='getName' and count(parameter)=0]"
            [Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
            get {
                const string __id = "getName.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Delegate cache for getValue, filled on first request.
        /// </summary>
        static Delegate? cb_getValue;
        static Delegate GetGetValueHandler ()
        {
            if (cb_getValue == null)
                cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetValue);
            return cb_getValue;
        }

        /// <summary>
        /// Bridges a Java call of getValue to the managed property and hands Java a fresh string
        /// reference.
        /// </summary>
        static IntPtr n_GetValue (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.FormFieldOption> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString (__this.Value);
        }

        /// <summary>
        /// Reads the Java value string; the local reference is released once the managed copy
        /// exists.
        /// </summary>
        public virtual unsafe string Value {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldOption']/method[@name='getValue' and count(parameter)=0]"
            [Register ("getValue", "()Ljava/lang/String;", "GetGetValueHandler")]
            get {
                const string __id = "getValue.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
    
    // Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldType']"
    [global::Android.Runtime.Register ("com/boldchat/visitor/api/FormFieldType", DoNotGenerateAcw=true)]
    public sealed partial class FormFieldType : global::Java.Lang.Enum {

        // Metadata.xml XPath field reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldType']/field[@name='Email']"
        [Register ("Email")]
        public static global::Com.Boldchat.Visitor.Api.FormFieldType Email {
            // Each access reads the Java static field again and wraps the returned reference. This
            // class keeps no managed copy of the constant.
            get {
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.FormFieldType> (_members.StaticFields.GetObjectValue ("Email.Lcom/boldchat/visitor/api/FormFieldType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldType']/field[@name='Phone']"
        [Register ("Phone")]
        public static global::Com.Boldchat.Visitor.Api.FormFieldType Phone {
            // Same lookup as Email, reading the Phone constant.
            get {
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.FormFieldType> (_members.StaticFields.GetObjectValue ("Phone.Lcom/boldchat/visitor/api/FormFieldType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldType']/field[@name='Radio']"
        [Register ("Radio")]
        public static global::Com.Boldchat.Visitor.Api.FormFieldType Radio {
            // Reads the Radio constant from the Java enum class.
            get {
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.FormFieldType> (_members.StaticFields.GetObjectValue ("Radio.Lcom/boldchat/visitor/api/FormFieldType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldType']/field[@name='Rating']"
        [Register ("Rating")]
        public static global::Com.Boldchat.Visitor.Api.FormFieldType Rating {
            // Reads the Rating constant from the Java enum class.
            get {
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.FormFieldType> (_members.StaticFields.GetObjectValue ("Rating.Lcom/boldchat/visitor/api/FormFieldType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldType']/field[@name='Select']"
        [Register ("Select")]
        public static global::Com.Boldchat.Visitor.Api.FormFieldType Select {
            // Reads the Select constant from the Java enum class.
            get {
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.FormFieldType> (_members.StaticFields.GetObjectValue ("Select.Lcom/boldchat/visitor/api/FormFieldType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
        
        // Metadata.xml XPath field reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldType']/field[@name='Text']"
        [Register ("Text")]
        public static global::Com.Boldchat.Visitor.Api.FormFieldType Text {
            // Reads the Text constant from the Java enum class.
            get {
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.FormFieldType> (_members.StaticFields.GetObjectValue ("Text.Lcom/boldchat/visitor/api/FormFieldType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Declared after the constant properties but ready before any of them runs, because static
        /// field initialisers run before the first static field access.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/FormFieldType", typeof (FormFieldType));

        /// <summary>
        /// Raw class handle, borrowed from the peer table.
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

        /// <summary>
        /// The managed type paired with the Java enum class in the peer table.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }
        
        // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldType']/method[@name='getFormFieldType' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getFormFieldType", "(Ljava/lang/String;)Lcom/boldchat/visitor/api/FormFieldType;", "")]
        public static unsafe global::Com.Boldchat.Visitor.Api.FormFieldType GetFormFieldType (string p0)
        {
            // Copies the managed string into a new Java local reference; the finally block
            // releases it whether or not the call throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                // Static Java call; TransferLocalRef releases the returned local reference after
                // wrapping, and a null Java result gives null.
                var __rm = _members.StaticMethods.InvokeObjectMethod ("getFormFieldType.(Ljava/lang/String;)Lcom/boldchat/visitor/api/FormFieldType;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.FormFieldType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("valueOf", "(Ljava/lang/String;)Lcom/boldchat/visitor/api/FormFieldType;", "")]
        public static unsafe global::Com.Boldchat.Visitor.Api.FormFieldType ValueOf (string p0)
        {
            // Java's Enum.valueOf matches the exact constant name and throws
            // IllegalArgumentException for an unknown name; the exception reaches managed code as
            // a Java exception.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                // Same argument handling as GetFormFieldType: one slot holding the temporary Java
                // string.
                var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/boldchat/visitor/api/FormFieldType;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.FormFieldType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormFieldType']/method[@name='values' and count(parameter)=0]"
        [Register ("values", "()[Lcom/boldchat/visitor/api/FormFieldType;", "")]
        public static unsafe global::Com.Boldchat.Visitor.Api.FormFieldType[] Values ()
        {
            // Java's values() returns a fresh array on each call.
            const string __id = "values.()[Lcom/boldchat/visitor/api/FormFieldType;";
            
            try {
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
                // GetArray copies the elements into a new managed FormFieldType array and releases
                // the Java array's local reference.
                return (FormFieldType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Boldchat.Visitor.Api.FormFieldType));
            } finally {
            }
        }
        
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistListener']"
    [global::Android.Runtime.Register ("com/boldchat/visitor/api/ActiveAssistListener", DoNotGenerateAcw=true)]
    internal partial class IActiveAssistListenerInvoker : global::Java.Lang.Object, IActiveAssistListener {

        /// <summary>
        /// Peer table for the Java listener interface; java_class_ref below reads the interface
        /// handle from it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/ActiveAssistListener", typeof (IActiveAssistListenerInvoker));

        /// <summary>
        /// Interface class handle that Validate uses to check that an object implements the
        /// listener.
        /// </summary>
        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Returns this invoker's own class handle rather than the interface handle.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// JNI global reference owned by this invoker; the method IDs below are looked up against
        /// it, and Dispose deletes it.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Returns the managed peer for the handle, wrapped as the listener interface. The transfer
        /// argument decides whether the caller's reference is handed over.
        /// </summary>
        public static IActiveAssistListener GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IActiveAssistListener> (handle, transfer);
        }

        /// <summary>
        /// Returns the handle unchanged when the Java object is an instance of the listener
        /// interface. Otherwise it throws InvalidCastException naming the object's actual Java
        /// class.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.ActiveAssistListener"));
            return handle;
        }

        /// <summary>
        /// Deletes the class reference and zeroes it, so a second Dispose does not delete the same
        /// global reference twice. The base Dispose then releases the object handle.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// Delegate cache for onActiveAssistUpdated, filled on first request.
        /// </summary>
        static Delegate? cb_onActiveAssistUpdated_Lcom_boldchat_visitor_api_ActiveAssistSession_;
        static Delegate GetOnActiveAssistUpdated_Lcom_boldchat_visitor_api_ActiveAssistSession_Handler ()
        {
            if (cb_onActiveAssistUpdated_Lcom_boldchat_visitor_api_ActiveAssistSession_ == null)
                cb_onActiveAssistUpdated_Lcom_boldchat_visitor_api_ActiveAssistSession_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnActiveAssistUpdated_Lcom_boldchat_visitor_api_ActiveAssistSession_);
            return cb_onActiveAssistUpdated_Lcom_boldchat_visitor_api_ActiveAssistSession_;
        }

        /// <summary>
        /// Runs when Java calls onActiveAssistUpdated on a managed implementation. The listener and
        /// the session are looked up with DoNotTransfer because JNI still owns the callback's local
        /// references.
        /// </summary>
        static void n_OnActiveAssistUpdated_Lcom_boldchat_visitor_api_ActiveAssistSession_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IActiveAssistListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.ActiveAssistSession> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.OnActiveAssistUpdated (p0);
        }

        /// <summary>
        /// Method ID cached per invoker; zero means it has not been looked up yet.
        /// </summary>
        IntPtr id_onActiveAssistUpdated_Lcom_boldchat_visitor_api_ActiveAssistSession_;
        
        // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistListener']/method[@name='onActiveAssistUpdated' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.ActiveAssistSession']]"
        public unsafe void OnActiveAssistUpdated (global::Com.Boldchat.Visitor.Api.ActiveAssistSession p0)
        {
            // The lookup uses this invoker's class reference, so the ID is resolved against the
            // wrapped object's class.
            if (id_onActiveAssistUpdated_Lcom_boldchat_visitor_api_ActiveAssistSession_ == IntPtr.Zero)
                id_onActiveAssistUpdated_Lcom_boldchat_visitor_api_ActiveAssistSession_ = JNIEnv.GetMethodID (class_ref, "onActiveAssistUpdated", "(Lcom/boldchat/visitor/api/ActiveAssistSession;)V");
            JValue* __args = stackalloc JValue [1];
            // A null session is sent to Java as a null reference.
            __args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            // Virtual JNI call on the wrapped object, so its own Java implementation runs.
            JNIEnv.CallVoidMethod (Handle, id_onActiveAssistUpdated_Lcom_boldchat_visitor_api_ActiveAssistSession_, __args);
        }

        /// <summary>
        /// Delegate cache for onBeginActiveAssist, filled on first request.
        /// </summary>
        static Delegate? cb_onBeginActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_;
        static Delegate GetOnBeginActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_Handler ()
        {
            if (cb_onBeginActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_ == null)
                cb_onBeginActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnBeginActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_);
            return cb_onBeginActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_;
        }

        /// <summary>
        /// Java-to-managed entry for onBeginActiveAssist; like the update callback, it takes no
        /// ownership of the references.
        /// </summary>
        static void n_OnBeginActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IActiveAssistListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.ActiveAssistSession> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.OnBeginActiveAssist (p0);
        }

        /// <summary>
        /// Method ID for onBeginActiveAssist, looked up lazily on first call.
        /// </summary>
        IntPtr id_onBeginActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_;

        // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ActiveAssistListener']/method[@name='onBeginActiveAssist' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.ActiveAssistSession']]"
        public unsafe void OnBeginActiveAssist (global::Com.Boldchat.Visitor.Api.ActiveAssistSession p0)
        {
            if (id_onBeginActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_ == IntPtr.Zero)
                id_onBeginActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_ = JNIEnv.GetMethodID (class_ref, "onBeginActiveAssist", "(Lcom/boldchat/visitor/api/ActiveAssistSession;)V");
            JValue* __args = stackalloc JValue [1];
            // A null session is passed as a null Java reference.
            __args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            JNIEnv.CallVoidMethod (Handle, id_onBeginActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_, __args);
        }
    }

    /// <summary>
    /// Java-visible listener whose two callbacks raise C# event handlers. The mono/ class name
    /// registers a Java counterpart class that forwards to this object.
    /// </summary>
    [global::Android.Runtime.Register ("mono/com/boldchat/visitor/api/ActiveAssistListenerImplementor")]
    internal sealed class IActiveAssistListenerImplementor : global::Java.Lang.Object, IActiveAssistListener {

        /// <summary>
        /// Object passed as the sender to every handler; set once in the constructor.
        /// </summary>
        private object sender;

        /// <summary>
        /// Creates the Java object through its no-argument constructor. The base peer takes the
        /// local reference from StartCreateInstance, and then FinishCreateInstance invokes the
        /// constructor.
        /// </summary>
        public IActiveAssistListenerImplementor (object sender) : base (
            global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/boldchat/visitor/api/ActiveAssistListenerImplementor", "()V"),
            JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
            this.sender = sender;
        }

        /// <summary>
        /// Multicast handler field; when it is null, the callback is ignored.
        /// </summary>
        public EventHandler<ActiveAssistUpdatedEventArgs>? OnActiveAssistUpdatedHandler;
        public void OnActiveAssistUpdated (global::Com.Boldchat.Visitor.Api.ActiveAssistSession p0)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot cause a NullReferenceException.
            var __h = OnActiveAssistUpdatedHandler;
            if (__h != null)
                __h (sender, new ActiveAssistUpdatedEventArgs (p0));
        }

        /// <summary>
        /// Handler raised for onBeginActiveAssist; when it is null, the callback does nothing.
        /// </summary>
        public EventHandler<BeginActiveAssistEventArgs>? OnBeginActiveAssistHandler;
        public void OnBeginActiveAssist (global::Com.Boldchat.Visitor.Api.ActiveAssistSession p0)
        {
            // Each callback builds a new BeginActiveAssistEventArgs around the session it received
            // from Java.
            var __h = OnBeginActiveAssistHandler;
            if (__h != null)
                __h (sender, new BeginActiveAssistEventArgs (p0));
        }

        /// <summary>
        /// True only when both handler fields are null, that is, when nothing is subscribed to
        /// either callback.
        /// </summary>
        internal static bool __IsEmpty (IActiveAssistListenerImplementor value)
        {
            return value.OnActiveAssistUpdatedHandler == null && value.OnBeginActiveAssistHandler == null;
        }
    }
    
    /// <summary>
    /// Carries the session passed to onActiveAssistUpdated, stored as given, which may be null.
    /// </summary>
    public class ActiveAssistUpdatedEventArgs : global::System.EventArgs
    {
        public ActiveAssistUpdatedEventArgs (global::Com.Boldchat.Visitor.Api.ActiveAssistSession p0)
        {
            this.p0 = p0;
        }

        global::Com.Boldchat.Visitor.Api.ActiveAssistSession p0;
        public global::Com.Boldchat.Visitor.Api.ActiveAssistSession P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Carries the session passed to onBeginActiveAssist, stored as given.
    /// </summary>
    public class BeginActiveAssistEventArgs : global::System.EventArgs
    {
        public BeginActiveAssistEventArgs (global::Com.Boldchat.Visitor.Api.ActiveAssistSession p0)
        {
            this.p0 = p0;
        }

        global::Com.Boldchat.Visitor.Api.ActiveAssistSession p0;
        public global::Com.Boldchat.Visitor.Api.ActiveAssistSession P0 {
            get { return p0; }
        }
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ChatAvailabilityListener']"
    [global::Android.Runtime.Register ("com/boldchat/visitor/api/ChatAvailabilityListener", DoNotGenerateAcw=true)]
    internal partial class IChatAvailabilityListenerInvoker : global::Java.Lang.Object, IChatAvailabilityListener {

        /// <summary>
        /// Peer table for the Java availability listener interface.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/ChatAvailabilityListener", typeof (IChatAvailabilityListenerInvoker));

        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        IntPtr class_ref;

        public static IChatAvailabilityListener GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IChatAvailabilityListener> (handle, transfer);
        }

        /// <summary>
        /// Returns the handle unchanged if the object implements the availability listener;
        /// otherwise it throws InvalidCastException with the object's Java class name.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.ChatAvailabilityListener"));
            return handle;
        }

        /// <summary>
        /// Same single-release rule as the active-assist invoker: the class reference is deleted
        /// once, and then the field is zeroed.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// Delegate cache for onChatAvailabilityFailed, filled on first request.
        /// </summary>
        static Delegate? cb_onChatAvailabilityFailed_ILjava_lang_String_;
        static Delegate GetOnChatAvailabilityFailed_ILjava_lang_String_Handler ()
        {
            if (cb_onChatAvailabilityFailed_ILjava_lang_String_ == null)
                cb_onChatAvailabilityFailed_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnChatAvailabilityFailed_ILjava_lang_String_);
            return cb_onChatAvailabilityFailed_ILjava_lang_String_;
        }

        /// <summary>
        /// The int arrives as a plain value. The string is copied with DoNotTransfer because JNI
        /// frees its reference when the callback returns.
        /// </summary>
        static void n_OnChatAvailabilityFailed_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatAvailabilityListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OnChatAvailabilityFailed (p0, p1);
        }

        /// <summary>
        /// Method ID for onChatAvailabilityFailed, looked up lazily against the invoker's class
        /// reference.
        /// </summary>
        IntPtr id_onChatAvailabilityFailed_ILjava_lang_String_;
        
        // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ChatAvailabilityListener']/method[@name='onChatAvailabilityFailed' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
        public unsafe void OnChatAvailabilityFailed (int p0, string p1)
        {
            if (id_onChatAvailabilityFailed_ILjava_lang_String_ == IntPtr.Zero)
                id_onChatAvailabilityFailed_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onChatAvailabilityFailed", "(ILjava/lang/String;)V");
            // Java copy of the message; it is released in the finally block even if the Java call
            // throws.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            JValue* __args = stackalloc JValue [2];
            // The int fits directly in a JValue, so it needs no reference handling.
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            try {
                JNIEnv.CallVoidMethod (Handle, id_onChatAvailabilityFailed_ILjava_lang_String_, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        /// <summary>
        /// Delegate cache for onChatAvailable, filled on first request.
        /// </summary>
        static Delegate? cb_onChatAvailable;
        static Delegate GetOnChatAvailableHandler ()
        {
            if (cb_onChatAvailable == null)
                cb_onChatAvailable = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnChatAvailable);
            return cb_onChatAvailable;
        }

        /// <summary>
        /// Parameterless callback from Java; only the listener peer has to be looked up.
        /// </summary>
        static void n_OnChatAvailable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatAvailabilityListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnChatAvailable ();
        }

        IntPtr id_onChatAvailable;

        // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ChatAvailabilityListener']/method[@name='onChatAvailable' and count(parameter)=0]"
        public void OnChatAvailable ()
        {
            if (id_onChatAvailable == IntPtr.Zero)
                id_onChatAvailable = JNIEnv.GetMethodID (class_ref, "onChatAvailable", "()V");
            // No arguments, so no JValue array is allocated.
            JNIEnv.CallVoidMethod (Handle, id_onChatAvailable);
        }

        static Delegate? cb_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_;
        static Delegate GetOnChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_Handler ()
        {
            if (cb_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_ == null)
                cb_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_);
            return cb_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_;
        }

        /// <summary>
        /// Wraps the reason reference without taking ownership before calling the managed listener.
        /// </summary>
        static void n_OnChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatAvailabilityListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.UnavailableReason> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.OnChatUnavailable (p0);
        }

        IntPtr id_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_;

        // Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='ChatAvailabilityListener']/method[@name='onChatUnavailable' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.UnavailableReason']]"
        public unsafe void OnChatUnavailable (global::Com.Boldchat.Visitor.Api.UnavailableReason p0)
        {
            // Lazy method-ID lookup; the same ID is reused for later calls on this invoker.
            if (id_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_ == IntPtr.Zero)
                id_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_ = JNIEnv.GetMethodID (class_ref, "onChatUnavailable", "(Lcom/boldchat/visitor/api/UnavailableReason;)V");
            JValue* __args = stackalloc JValue [1];
            // A null reason is passed to Java as a null reference.
            __args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            JNIEnv.CallVoidMethod (Handle, id_onChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_, __args);
        }
    }

    /// <summary>
    /// Carries the int code and message string from onChatAvailabilityFailed, as received.
    /// </summary>
    public class ChatAvailabilityFailedEventArgs : global::System.EventArgs
    {
        public ChatAvailabilityFailedEventArgs (int p0, string p1)
        {
            this.p0 = p0;
            this.p1 = p1;
        }

        int p0;
        public int P0 {
            get { return p0; }
        }

        string p1;
        public string P1 {
            get { return p1; }
        }
    }

    /// <summary>
    /// Each constructor fills only its own fields, and the properties tied to the other
    /// constructors stay null. Read the properties that match the constructor used.
    /// </summary>
    public class ChatUnavailableEventArgs : global::System.EventArgs
    {

        /// <summary>
        /// Sets only P0; StartP0, StartP1, UnavailableP0, CreateP0 and P1 through P3 stay null.
        /// </summary>
        public ChatUnavailableEventArgs (global::Com.Boldchat.Visitor.Api.UnavailableReason p0)
        {
            this.p0 = p0;
        }

        global::Com.Boldchat.Visitor.Api.UnavailableReason p0;
        public global::Com.Boldchat.Visitor.Api.UnavailableReason P0 {
            get { return p0; }
        }

        /// <summary>
        /// Sets only StartP0 and StartP1.
        /// </summary>
        public ChatUnavailableEventArgs (global::Com.Boldchat.Visitor.Api.UnavailableReason startP0, global::Com.Boldchat.Visitor.Api.UnavailableForm startP1)
        {
            this.startP0 = startP0;
            this.startP1 = startP1;
        }

        global::Com.Boldchat.Visitor.Api.UnavailableReason startP0;
        public global::Com.Boldchat.Visitor.Api.UnavailableReason StartP0 {
            get { return startP0; }
        }

        global::Com.Boldchat.Visitor.Api.UnavailableForm startP1;
        public global::Com.Boldchat.Visitor.Api.UnavailableForm StartP1 {
            get { return startP1; }
        }

        /// <summary>
        /// Sets only UnavailableP0.
        /// </summary>
        public ChatUnavailableEventArgs (global::Com.Boldchat.Visitor.Api.UnavailableForm unavailableP0)
        {
            this.unavailableP0 = unavailableP0;
        }

        global::Com.Boldchat.Visitor.Api.UnavailableForm unavailableP0;
        public global::Com.Boldchat.Visitor.Api.UnavailableForm UnavailableP0 {
            get { return unavailableP0; }
        }

        /// <summary>
        /// Sets CreateP0 and P1 through P3; p3 may be null, and the dictionary is stored as given,
        /// not copied.
        /// </summary>
        public ChatUnavailableEventArgs (global::Com.Boldchat.Visitor.Api.Chat createP0, global::Com.Boldchat.Visitor.Api.UnavailableReason p1, global::Com.Boldchat.Visitor.Api.UnavailableForm p2, global::System.Collections.Generic.IDictionary<string, string>? p3)
        {
            this.createP0 = createP0;
            this.p1 = p1;
            this.p2 = p2;
            this.p3 = p3;
        }

        global::Com.Boldchat.Visitor.Api.Chat createP0;
        public global::Com.Boldchat.Visitor.Api.Chat CreateP0 {
            get { return createP0; }
        }

        global::Com.Boldchat.Visitor.Api.UnavailableReason p1;
        public global::Com.Boldchat.Visitor.Api.UnavailableReason P1 {
            get { return p1; }
        }

        global::Com.Boldchat.Visitor.Api.UnavailableForm p2;
        public global::Com.Boldchat.Visitor.Api.UnavailableForm P2 {
            get { return p2; }
        }

        /// <summary>
        /// Optional string map; null when none was supplied.
        /// </summary>
        global::System.Collections.Generic.IDictionary<string, string>? p3;
        public global::System.Collections.Generic.IDictionary<string, string>? P3 {
            get { return p3; }
        }
    }
}
