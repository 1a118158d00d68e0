/*
 * Binds the Java class com.selligent.sdk.SMEventUserLogin, an SMEvent, so managed code can create
 * it and call its equals, hashCode, readExternal and writeExternal. Three constructors build the
 * Java object through JNI. For this exact type they use the Java class's own constructor; for a
 * managed subclass they let the runtime build that subclass's Java peer. Each overridable method
 * has two halves: the public override calls into Java, and a static n_ callback, reached through
 * the handler named in its Register attribute, lets Java call back into a managed override.
 * Constructor IDs, method IDs and handler delegates are cached in static fields after first use.
 */
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk
{
    [Register("com/selligent/sdk/SMEventUserLogin", DoNotGenerateAcw = true)]
    public class SMEventUserLogin : SMEvent
    {
        /// <summary>
        /// Class handle cached by class_ref. The id_ fields hold JNI constructor and method IDs and
        /// the cb_ fields hold callback delegates; each is zero or null until it is first needed.
        /// </summary>
        internal static IntPtr java_class_handle;
        static IntPtr id_ctor;
        static IntPtr id_ctor_email_data_callback;
        static IntPtr id_ctor_data_callback;
        static Delegate cb_equals;
        static IntPtr id_equals;
        static Delegate cb_hashCode;
        static IntPtr id_hashCode;
        static Delegate cb_readExternal;
        static IntPtr id_readExternal;
        static Delegate cb_writeExternal;
        static IntPtr id_writeExternal;

        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("com/selligent/sdk/SMEventUserLogin", ref java_class_handle); }
        }

        /// <summary>
        /// The methods below compare GetType() with ThresholdType to tell this exact class apart
        /// from a managed subclass.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(SMEventUserLogin); }
        }

        /// <summary>
        /// Wraps an existing Java object instead of creating a new one.
        /// </summary>
        protected SMEventUserLogin(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public SMEventUserLogin() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already attached, so no second one is
            // created.
            if (Handle != IntPtr.Zero)
                return;

            // A managed subclass needs its own generated Java peer class, so the instance is
            // created from the runtime type and the signature rather than from class_ref.
            if (GetType() != typeof(SMEventUserLogin))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V"), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "()V");
                return;
            }

            // For this exact type the constructor ID is looked up once and reused. Allocation and
            // the constructor call are split so that SetHandle links this wrapper to the new Java
            // object before its constructor runs.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
        }

        [Register(".ctor", "(Ljava/lang/String;Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V", "")]
        public SMEventUserLogin(string email, Java.Util.Hashtable data, ISMCallback callback) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // This signature must match the Java constructor exactly; it is used both for the ID
            // lookup and for building a subclass's peer.
            const string signature = "(Ljava/lang/String;Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V";
            // email is converted into a Java string local reference; data and callback already
            // wrap Java objects and are passed by their handles.
            IntPtr nativeEmail = JNIEnv.NewString(email);
            try
            {
                // Argument order must follow the signature: String, Hashtable, then SMCallback.
                JValue[] args = new JValue[3];
                args[0] = new JValue(nativeEmail);
                args[1] = new JValue(data);
                args[2] = new JValue(callback);

                if (GetType() != typeof(SMEventUserLogin))
                {
                    SetHandle(JNIEnv.StartCreateInstance(GetType(), signature, args), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, signature, args);
                    return;
                }

                if (id_ctor_email_data_callback == IntPtr.Zero)
                    id_ctor_email_data_callback = JNIEnv.GetMethodID(class_ref, "<init>", signature);
                SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_email_data_callback, args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_email_data_callback, args);
            }
            finally
            {
                // Runs on every path, including the early return for a subclass and any exception,
                // so the string's local reference is always released.
                JNIEnv.DeleteLocalRef(nativeEmail);
            }
        }

        [Register(".ctor", "(Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V", "")]
        public SMEventUserLogin(Java.Util.Hashtable data, ISMCallback callback) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // Takes the same two routes as the three-argument constructor but without an email. No
            // local reference is created here, so no finally block is needed.
            const string signature = "(Ljava/util/Hashtable;Lcom/selligent/sdk/SMCallback;)V";
            JValue[] args = new JValue[2];
            args[0] = new JValue(data);
            args[1] = new JValue(callback);

            if (GetType() != typeof(SMEventUserLogin))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), signature, args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, signature, args);
                return;
            }

            if (id_ctor_data_callback == IntPtr.Zero)
                id_ctor_data_callback = JNIEnv.GetMethodID(class_ref, "<init>", signature);
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_data_callback, args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_data_callback, args);
        }

        /// <summary>
        /// Creates the JNI-callable delegate on the first request and keeps it in a static field,
        /// which keeps it reachable while Java may call it.
        /// </summary>
        static Delegate GetEquals_Ljava_lang_Object_Handler()
        {
            if (cb_equals == null)
                cb_equals = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, bool>(n_Equals_Ljava_lang_Object_));
            return cb_equals;
        }

        /// <summary>
        /// Called from Java when equals is invoked on the Java peer of a managed subclass. It uses
        /// DoNotTransfer because both references belong to the JNI caller, then dispatches to the
        /// managed Equals so that a subclass override takes effect.
        /// </summary>
        static bool n_Equals_Ljava_lang_Object_(IntPtr jnienv, IntPtr native__this, IntPtr native_o)
        {
            SMEventUserLogin self = Java.Lang.Object.GetObject<SMEventUserLogin>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Java.Lang.Object other = Java.Lang.Object.GetObject<Java.Lang.Object>(native_o, JniHandleOwnership.DoNotTransfer);
            return self.Equals(other);
        }

        [Register("equals", "(Ljava/lang/Object;)Z", "GetEquals_Ljava_lang_Object_Handler")]
        public override bool Equals(Java.Lang.Object o)
        {
            if (id_equals == IntPtr.Zero)
                id_equals = JNIEnv.GetMethodID(class_ref, "equals", "(Ljava/lang/Object;)Z");

            JValue[] args = new JValue[1];
            args[0] = new JValue(o);
            // For this exact type a normal virtual Java call is made. For a subclass the bound
            // class's own equals is called nonvirtually, because a virtual call would reach the
            // subclass peer, come back through n_Equals to the managed override, and recurse when
            // that override calls base.Equals.
            if (GetType() == ThresholdType)
                return JNIEnv.CallBooleanMethod(Handle, id_equals, args);
            // Here the method ID is looked up on ThresholdClass on each call rather than taken
            // from id_equals.
            return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "equals", "(Ljava/lang/Object;)Z"), args);
        }

        static Delegate GetGetHashCodeHandler()
        {
            if (cb_hashCode == null)
                cb_hashCode = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int>(n_GetHashCode));
            return cb_hashCode;
        }

        /// <summary>
        /// Java's hashCode on a subclass peer lands here and returns the managed GetHashCode
        /// result.
        /// </summary>
        static int n_GetHashCode(IntPtr jnienv, IntPtr native__this)
        {
            SMEventUserLogin self = Java.Lang.Object.GetObject<SMEventUserLogin>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return self.GetHashCode();
        }

        [Register("hashCode", "()I", "GetGetHashCodeHandler")]
        public override int GetHashCode()
        {
            if (id_hashCode == IntPtr.Zero)
                id_hashCode = JNIEnv.GetMethodID(class_ref, "hashCode", "()I");

            // Uses the same exact-type test as Equals: a virtual call for this class, and a
            // nonvirtual call to the bound class for a subclass, so base.GetHashCode does not loop
            // back.
            if (GetType() == ThresholdType)
                return JNIEnv.CallIntMethod(Handle, id_hashCode);
            return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "hashCode", "()I"));
        }

        static Delegate GetReadExternal_Ljava_io_ObjectInput_Handler()
        {
            if (cb_readExternal == null)
                cb_readExternal = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_ReadExternal_Ljava_io_ObjectInput_));
            return cb_readExternal;
        }

        /// <summary>
        /// Entry point for Java's readExternal on a subclass peer. The stream handle is wrapped
        /// without taking ownership and handed to the managed override.
        /// </summary>
        static void n_ReadExternal_Ljava_io_ObjectInput_(IntPtr jnienv, IntPtr native__this, IntPtr native_serializedObject)
        {
            SMEventUserLogin self = Java.Lang.Object.GetObject<SMEventUserLogin>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Java.IO.IObjectInput input = Java.Lang.Object.GetObject<Java.IO.IObjectInput>(native_serializedObject, JniHandleOwnership.DoNotTransfer);
            self.ReadExternal(input);
        }

        [Register("readExternal", "(Ljava/io/ObjectInput;)V", "GetReadExternal_Ljava_io_ObjectInput_Handler")]
        public override void ReadExternal(Java.IO.IObjectInput serializedObject)
        {
            if (id_readExternal == IntPtr.Zero)
                id_readExternal = JNIEnv.GetMethodID(class_ref, "readExternal", "(Ljava/io/ObjectInput;)V");

            JValue[] args = new JValue[1];
            args[0] = new JValue(serializedObject);
            // Same dispatch rule as Equals, so a subclass override can call base.ReadExternal
            // without recursing.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_readExternal, args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "readExternal", "(Ljava/io/ObjectInput;)V"), args);
        }

        static Delegate GetWriteExternal_Ljava_io_ObjectOutput_Handler()
        {
            if (cb_writeExternal == null)
                cb_writeExternal = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_WriteExternal_Ljava_io_ObjectOutput_));
            return cb_writeExternal;
        }

        /// <summary>
        /// Java's writeExternal on a subclass peer arrives here and calls the managed WriteExternal
        /// with the wrapped output stream.
        /// </summary>
        static void n_WriteExternal_Ljava_io_ObjectOutput_(IntPtr jnienv, IntPtr native__this, IntPtr native_serializedObject)
        {
            SMEventUserLogin self = Java.Lang.Object.GetObject<SMEventUserLogin>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Java.IO.IObjectOutput output = Java.Lang.Object.GetObject<Java.IO.IObjectOutput>(native_serializedObject, JniHandleOwnership.DoNotTransfer);
            self.WriteExternal(output);
        }

        [Register("writeExternal", "(Ljava/io/ObjectOutput;)V", "GetWriteExternal_Ljava_io_ObjectOutput_Handler")]
        public override void WriteExternal(Java.IO.IObjectOutput serializedObject)
        {
            if (id_writeExternal == IntPtr.Zero)
                id_writeExternal = JNIEnv.GetMethodID(class_ref, "writeExternal", "(Ljava/io/ObjectOutput;)V");

            JValue[] args = new JValue[1];
            args[0] = new JValue(serializedObject);
            // A virtual call for this exact type; otherwise the bound class's writeExternal is
            // called nonvirtually, so base.WriteExternal in an override reaches the Java
            // implementation.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_writeExternal, args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "writeExternal", "(Ljava/io/ObjectOutput;)V"), args);
        }
    }
}
