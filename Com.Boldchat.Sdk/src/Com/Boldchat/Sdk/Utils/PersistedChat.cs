/*
 * Wraps a Java object that holds an account, a chat and a status string, so .NET code can read and
 * set them and .NET subclasses can override them. Each property works in two directions. The
 * managed getter or setter calls the Java method by name and signature. When Java calls that
 * method on a managed subclass, a static n_ callback finds the managed instance and runs the
 * property. The Register attributes name handler methods that build those callback delegates on
 * first use and cache them in static fields.
 */
using System;
using Android.Runtime;
using Com.Boldchat.Sdk.Utils;
using Java.Interop;
using Com.Boldchat.Visitor.Api;

namespace Com.Boldchat.Sdk.Utils
{
    [Register("com/boldchat/sdk/utils/PersistedChat", DoNotGenerateAcw = true)]
    public class PersistedChat : global::Java.Lang.Object
    {
#pragma warning disable 0169
        public virtual unsafe global::Com.Boldchat.Visitor.Api.Account? Account
        {
            [Register("getAccount", "()Lcom/boldchat/visitor/api/Account;", "GetGetAccountHandler")]
            get
            {
                const string __id = "getAccount.()Lcom/boldchat/visitor/api/Account;";
                try
                {
                    // Java returns a local reference that GetObject takes over; a null reference
                    // gives a null Account.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
            [Register("setAccount", "(Lcom/boldchat/visitor/api/Account;)V", "GetSetAccount_Lcom_boldchat_visitor_api_Account_Handler")]
            set
            {
                const string __id = "setAccount.(Lcom/boldchat/visitor/api/Account;)V";
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // A null Account reaches Java as a null reference (IntPtr.Zero).
                    __args[0] = new JniArgumentValue((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object)value).Handle);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                }
            }
        }
#pragma warning restore 0169

#pragma warning disable 0169
        /// <summary>
        /// Stays null until GetGetAccountHandler first runs, then holds the delegate reused for
        /// every later registration.
        /// </summary>
        static Delegate? cb_getAccount;

        /// <summary>
        /// Named in the getter's Register attribute. It creates the delegate only while the cache
        /// field is null and returns the cached one afterwards.
        /// </summary>
        static Delegate GetGetAccountHandler()
        {
            if (cb_getAccount == null)
                cb_getAccount = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetAccount);
            return cb_getAccount;
        }

        static IntPtr n_GetAccount(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer leaves the incoming this reference owned by the JNI caller; the
            // trailing ! assumes a managed peer exists for it.
            var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Sdk.Utils.PersistedChat>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The Account is turned into a new local reference for Java to receive; a null Account
            // becomes a null reference.
            return JNIEnv.ToLocalJniHandle(__this.Account);
        }
#pragma warning restore 0169

        static Delegate? cb_setAccount_Lcom_boldchat_visitor_api_Account_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the setter's Register attribute and cached the same way as the getter's
        /// delegate.
        /// </summary>
        static Delegate GetSetAccount_Lcom_boldchat_visitor_api_Account_Handler()
        {
            if (cb_setAccount_Lcom_boldchat_visitor_api_Account_ == null)
                cb_setAccount_Lcom_boldchat_visitor_api_Account_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetAccount_Lcom_boldchat_visitor_api_Account_);
            return cb_setAccount_Lcom_boldchat_visitor_api_Account_;
        }

        static void n_SetAccount_Lcom_boldchat_visitor_api_Account_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Sdk.Utils.PersistedChat>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The argument is wrapped without taking ownership, because the caller still holds
            // that reference.
            global::Com.Boldchat.Visitor.Api.Account? p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Account>(native_p0, JniHandleOwnership.DoNotTransfer);
            // Assigning through the property runs any managed override of the setter.
            __this.Account = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Follows the same two-way pattern as Account, for the Chat object.
        /// </summary>
        public virtual unsafe global::Com.Boldchat.Visitor.Api.Chat? Chat
        {
            [global::Android.Runtime.Register("getChat", "()Lcom/boldchat/visitor/api/Chat;", "GetGetChatHandler")]
            get
            {
                const string __id = "getChat.()Lcom/boldchat/visitor/api/Chat;";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    // Ownership of the returned local reference moves to the wrapper; null from
                    // Java gives a null Chat.
                    return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Chat>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
            [Register("setChat", "(Lcom/boldchat/visitor/api/Chat;)V", "GetSetChat_Lcom_boldchat_visitor_api_Chat_Handler")]
            set
            {
                const string __id = "setChat.(Lcom/boldchat/visitor/api/Chat;)V";
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // A null Chat is sent as IntPtr.Zero.
                    __args[0] = new JniArgumentValue((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object)value).Handle);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                }
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Lazily filled by GetGetChatHandler and reused after that.
        /// </summary>
        static Delegate? cb_getChat;

        static Delegate GetGetChatHandler()
        {
            if (cb_getChat == null)
                cb_getChat = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetChat);
            return cb_getChat;
        }

        static IntPtr n_GetChat(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Sdk.Utils.PersistedChat>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // A new local reference is handed back to Java; a null Chat becomes a null reference.
            return JNIEnv.ToLocalJniHandle(__this.Chat);
        }

        static Delegate? cb_setChat_Lcom_boldchat_visitor_api_Chat_;

        static Delegate GetSetChat_Lcom_boldchat_visitor_api_Chat_Handler()
        {
            if (cb_setChat_Lcom_boldchat_visitor_api_Chat_ == null)
                cb_setChat_Lcom_boldchat_visitor_api_Chat_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetChat_Lcom_boldchat_visitor_api_Chat_);
            return cb_setChat_Lcom_boldchat_visitor_api_Chat_;
        }

        static void n_SetChat_Lcom_boldchat_visitor_api_Chat_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Sdk.Utils.PersistedChat>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // DoNotTransfer, because the Java argument stays owned by its caller.
            global::Com.Boldchat.Visitor.Api.Chat? p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Chat>(native_p0, JniHandleOwnership.DoNotTransfer);
            // Routing through the property lets a managed override of the Chat setter take effect.
            __this.Chat = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Unlike Account and Chat, the value crosses as a string copy instead of a wrapped Java
        /// object.
        /// </summary>
        public virtual unsafe string? Status
        {
            [global::Android.Runtime.Register("getStatus", "()Ljava/lang/String;", "GetGetStatusHandler")]
            get
            {
                const string __id = "getStatus.()Ljava/lang/String;";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    // GetString copies the Java string into a managed one and releases the local
                    // reference it takes over; null gives null.
                    return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
            [global::Android.Runtime.Register("setStatus", "(Ljava/lang/String;)V", "GetSetStatus_Ljava_lang_String_Handler")]
            set
            {
                const string __id = "setStatus.(Ljava/lang/String;)V";
                // The managed value becomes a new Java string local reference. The finally block
                // deletes it after the call, even when the call throws.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Caches the delegate for Java calls to getStatus on a managed subclass.
        /// </summary>
        static Delegate? cb_getStatus;

        static Delegate GetGetStatusHandler()
        {
            if (cb_getStatus == null)
                cb_getStatus = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetStatus);
            return cb_getStatus;
        }

        static IntPtr n_GetStatus(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Sdk.Utils.PersistedChat>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The managed Status is copied into a new Java string reference, which becomes the
            // value returned to Java.
            return JNIEnv.NewString(__this.Status);
        }

        /// <summary>
        /// Stays null until the setter's handler method first builds the delegate.
        /// </summary>
        static Delegate? cb_setStatus_Ljava_lang_String_;

        static Delegate GetSetStatus_Ljava_lang_String_Handler()
        {
            if (cb_setStatus_Ljava_lang_String_ == null)
                cb_setStatus_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetStatus_Ljava_lang_String_);
            return cb_setStatus_Ljava_lang_String_;
        }

        static void n_SetStatus_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Boldchat.Sdk.Utils.PersistedChat>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The Java string is copied to managed memory without releasing the caller's
            // reference.
            string? p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            // Goes through the property, so a managed override of the Status setter runs.
            __this.Status = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Pairs the JNI class name with this managed type; every property, callback and
        /// constructor above looks up its methods here.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/boldchat/sdk/utils/PersistedChat", typeof(PersistedChat));

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Wraps an existing Java reference. transfer decides whether this wrapper takes ownership.
        /// </summary>
        protected PersistedChat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe PersistedChat() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a Java handle is already attached, no second Java object is created.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                global::Java.Interop.JniObjectReference o;
                // GetType() is passed so that a managed subclass is created as its own Java peer
                // type, not the base class.
                o = _members.InstanceMethods.StartCreateInstance("()V", this.GetType(), null);
                // The wrapper takes ownership of the new local reference before
                // FinishCreateInstance runs the Java constructor.
                SetHandle(o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            finally
            {
            }
        }
    }
}
