/*
 * Exposes the Java enum com.selligent.sdk.SMEventActionEnum to managed code. Each static property
 * reads one Java enum constant through JNI and wraps it in a managed SMEventActionEnum. Class,
 * field and method identifiers are looked up the first time they are needed and kept in static
 * fields, so later calls skip the lookup. ValueOf and Values forward to the Java enum's own static
 * methods and convert their results back into managed wrappers. Every path starts from class_ref,
 * which resolves and caches the Java class handle.
 */
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk
{
    [Register("com/selligent/sdk/SMEventActionEnum", DoNotGenerateAcw = true)]
    public sealed class SMEventActionEnum : Java.Lang.Enum
    {
        /// <summary>
        /// Cached JNI field IDs, one per Java enum constant; each starts as IntPtr.Zero and is
        /// filled by GetConstant on the first read of its property.
        /// </summary>
        static IntPtr ChangeLocation_jfieldId;
        static IntPtr ClickButton_jfieldId;
        static IntPtr ClickButtonCancel_jfieldId;
        static IntPtr InAppOptOut_jfieldId;
        static IntPtr MediaEvent_jfieldId;
        static IntPtr PushOpened_jfieldId;
        static IntPtr PushReceived_jfieldId;
        static IntPtr RegionIntersectionEnter_jfieldId;
        static IntPtr RegionIntersectionExit_jfieldId;
        static IntPtr RegionOnEnter_jfieldId;
        static IntPtr RegionOnLeave_jfieldId;
        static IntPtr SetInfo_jfieldId;
        static IntPtr TriggerExecutionRequest_jfieldId;
        static IntPtr UserCustomEvent_jfieldId;
        static IntPtr UserLogin_jfieldId;
        static IntPtr UserLogout_jfieldId;
        static IntPtr UserRegistration_jfieldId;
        static IntPtr UserUnregistration_jfieldId;
        /// <summary>
        /// Class handle filled by JNIEnv.FindClass through class_ref; it stays zero until the first
        /// access.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Cached static method IDs for valueOf and values, each set on the first call of its
        /// method.
        /// </summary>
        static IntPtr id_valueOf;
        static IntPtr id_values;

        /// <summary>
        /// Shared getter behind every constant property. It takes the field ID by ref, so the ID it
        /// looks up is written back into the caller's own static cache field; then it reads the
        /// static field and wraps the returned local reference.
        /// </summary>
        static SMEventActionEnum GetConstant(ref IntPtr fieldId, string name)
        {
            // Zero marks a constant that has never been read; the descriptor requires the Java
            // field to be typed as this enum.
            if (fieldId == IntPtr.Zero)
                fieldId = JNIEnv.GetStaticFieldID(class_ref, name, "Lcom/selligent/sdk/SMEventActionEnum;");
            // The field value is fetched on every access; only its ID is cached.
            IntPtr value = JNIEnv.GetStaticObjectField(class_ref, fieldId);
            // TransferLocalRef hands the local reference to the wrapper, so no separate
            // DeleteLocalRef is needed here.
            return Java.Lang.Object.GetObject<SMEventActionEnum>(value, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Each property below follows this pattern, passing its own cache field and the exact Java
        /// constant name; a name that differs from the Java field would make the ID lookup find no
        /// field.
        /// </summary>
        [Register("ChangeLocation")]
        public static SMEventActionEnum ChangeLocation
        {
            get { return GetConstant(ref ChangeLocation_jfieldId, "ChangeLocation"); }
        }

        [Register("ClickButton")]
        public static SMEventActionEnum ClickButton
        {
            get { return GetConstant(ref ClickButton_jfieldId, "ClickButton"); }
        }

        [Register("ClickButtonCancel")]
        public static SMEventActionEnum ClickButtonCancel
        {
            get { return GetConstant(ref ClickButtonCancel_jfieldId, "ClickButtonCancel"); }
        }

        [Register("InAppOptOut")]
        public static SMEventActionEnum InAppOptOut
        {
            get { return GetConstant(ref InAppOptOut_jfieldId, "InAppOptOut"); }
        }

        [Register("MediaEvent")]
        public static SMEventActionEnum MediaEvent
        {
            get { return GetConstant(ref MediaEvent_jfieldId, "MediaEvent"); }
        }

        [Register("PushOpened")]
        public static SMEventActionEnum PushOpened
        {
            get { return GetConstant(ref PushOpened_jfieldId, "PushOpened"); }
        }

        [Register("PushReceived")]
        public static SMEventActionEnum PushReceived
        {
            get { return GetConstant(ref PushReceived_jfieldId, "PushReceived"); }
        }

        [Register("RegionIntersectionEnter")]
        public static SMEventActionEnum RegionIntersectionEnter
        {
            get { return GetConstant(ref RegionIntersectionEnter_jfieldId, "RegionIntersectionEnter"); }
        }

        [Register("RegionIntersectionExit")]
        public static SMEventActionEnum RegionIntersectionExit
        {
            get { return GetConstant(ref RegionIntersectionExit_jfieldId, "RegionIntersectionExit"); }
        }

        [Register("RegionOnEnter")]
        public static SMEventActionEnum RegionOnEnter
        {
            get { return GetConstant(ref RegionOnEnter_jfieldId, "RegionOnEnter"); }
        }

        [Register("RegionOnLeave")]
        public static SMEventActionEnum RegionOnLeave
        {
            get { return GetConstant(ref RegionOnLeave_jfieldId, "RegionOnLeave"); }
        }

        [Register("SetInfo")]
        public static SMEventActionEnum SetInfo
        {
            get { return GetConstant(ref SetInfo_jfieldId, "SetInfo"); }
        }

        [Register("TriggerExecutionRequest")]
        public static SMEventActionEnum TriggerExecutionRequest
        {
            get { return GetConstant(ref TriggerExecutionRequest_jfieldId, "TriggerExecutionRequest"); }
        }

        [Register("UserCustomEvent")]
        public static SMEventActionEnum UserCustomEvent
        {
            get { return GetConstant(ref UserCustomEvent_jfieldId, "UserCustomEvent"); }
        }

        [Register("UserLogin")]
        public static SMEventActionEnum UserLogin
        {
            get { return GetConstant(ref UserLogin_jfieldId, "UserLogin"); }
        }

        [Register("UserLogout")]
        public static SMEventActionEnum UserLogout
        {
            get { return GetConstant(ref UserLogout_jfieldId, "UserLogout"); }
        }

        [Register("UserRegistration")]
        public static SMEventActionEnum UserRegistration
        {
            get { return GetConstant(ref UserRegistration_jfieldId, "UserRegistration"); }
        }

        [Register("UserUnregistration")]
        public static SMEventActionEnum UserUnregistration
        {
            get { return GetConstant(ref UserUnregistration_jfieldId, "UserUnregistration"); }
        }

        internal static IntPtr class_ref
        {
            // Passing java_class_handle by ref lets FindClass store the resolved class, so only
            // the first access searches for it.
            get { return JNIEnv.FindClass("com/selligent/sdk/SMEventActionEnum", ref java_class_handle); }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the binding runtime which Java class and which
        /// managed type this wrapper is bound to.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(SMEventActionEnum); }
        }

        /// <summary>
        /// Wraps an existing Java enum instance; transfer states who owns the incoming handle.
        /// </summary>
        internal SMEventActionEnum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("valueOf", "(Ljava/lang/String;)Lcom/selligent/sdk/SMEventActionEnum;", "")]
        public static Java.Lang.Enum ValueOf(string name)
        {
            if (id_valueOf == IntPtr.Zero)
                id_valueOf = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(Ljava/lang/String;)Lcom/selligent/sdk/SMEventActionEnum;");

            // The managed name becomes a new Java string local reference, which is released in
            // finally whether or not the call throws.
            IntPtr nativeName = JNIEnv.NewString(name);
            try
            {
                JValue[] args = new JValue[1];
                args[0] = new JValue(nativeName);
                // Java's Enum.valueOf throws when no constant has this name, so an unknown name
                // surfaces as an exception rather than a null result.
                IntPtr result = JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf, args);
                // The result is typed as Java.Lang.Enum, so callers that need an SMEventActionEnum
                // must cast it.
                return Java.Lang.Object.GetObject<Java.Lang.Enum>(result, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeName);
            }
        }

        [Register("values", "()[Lcom/selligent/sdk/SMEventActionEnum;", "")]
        public static SMEventActionEnum[] Values()
        {
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/selligent/sdk/SMEventActionEnum;");

            // The returned Java array is converted into a managed array of wrappers, and GetArray
            // takes over its local reference.
            IntPtr result = JNIEnv.CallStaticObjectMethod(class_ref, id_values);
            return (SMEventActionEnum[])JNIEnv.GetArray(result, JniHandleOwnership.TransferLocalRef, typeof(SMEventActionEnum));
        }
    }
}
