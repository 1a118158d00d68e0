/*
 * Lets managed code call the abstract methods of a Java websocket Draft object through JNI, for
 * Java instances that have no more specific managed wrapper. Each override puts its arguments into
 * a stack-allocated JNI argument array, passing a zero handle for null references. It then makes a
 * virtual call to the Java method by name and signature through the shared `_members` table and
 * wraps the returned reference as a managed object, list or nothing. The constructor only adopts
 * an existing Java handle and never creates a Java object. The methods share no state besides
 * `_members`, and none of them depends on another having been called first.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Org.Java_websocket.Framing;
using Org.Java_websocket.Handshake;

namespace Org.Java_websocket.Drafts {
    [global::Android.Runtime.RegisterAttribute ("org/java_websocket/drafts/Draft", DoNotGenerateAcw=true)]
    internal class DraftInvoker : global::Org.Java_websocket.Drafts.Draft {
        /// <summary>
        /// Keyed by the Java class name and shared by every instance; the method IDs it looks up
        /// from each `__id` string are cached here, so later calls skip the lookup.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/drafts/Draft", typeof (DraftInvoker));

        /// <summary>
        /// `transfer` tells the base class whether to take over, copy or leave the incoming
        /// reference, so the caller decides who releases it.
        /// </summary>
        public DraftInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
        {
        }

        /// <summary>
        /// The base class and the JNI call helpers read this table to find the Java class and its
        /// method IDs.
        /// </summary>
        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Reports `DraftInvoker` as the peer type, so the base class treats this instance as the
        /// plain wrapper of the Java class and not as a managed subclass.
        /// </summary>
        protected override Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        [Register ("acceptHandshakeAsClient", "(Lorg/java_websocket/handshake/ClientHandshake;Lorg/java_websocket/handshake/ServerHandshake;)Lorg/java_websocket/drafts/Draft$HandshakeState;", "GetAcceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_Handler")]
        public override unsafe Draft.HandshakeState AcceptHandshakeAsClient (IClientHandshake p0, IServerHandshake p1)
        {
            // The text before the first dot is the Java method name and the rest is its JNI
            // signature. It has to match the Java method exactly, or the lookup fails at run time.
            const string __id = "acceptHandshakeAsClient.(Lorg/java_websocket/handshake/ClientHandshake;Lorg/java_websocket/handshake/ServerHandshake;)Lorg/java_websocket/drafts/Draft$HandshakeState;";
            try {
                var __p0 = stackalloc JniArgumentValue [2];
                // A non-null argument must be a `Java.Lang.Object`, or this cast throws
                // `InvalidCastException`. A null argument becomes `IntPtr.Zero`, which Java
                // receives as null.
                __p0 [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                __p0 [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((Java.Lang.Object) p1).Handle);
                // An abstract invocation always dispatches virtually, so the implementation in the
                // Java object's concrete subclass runs.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __p0);
                // `TransferLocalRef` makes the wrapper take over the returned local reference and
                // release it, so none is left open. A null Java result gives null here.
                return global::Java.Lang.Object.GetObject<Draft.HandshakeState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        [Register ("acceptHandshakeAsServer", "(Lorg/java_websocket/handshake/ClientHandshake;)Lorg/java_websocket/drafts/Draft$HandshakeState;", "GetAcceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_Handler")]
        public override unsafe Draft.HandshakeState AcceptHandshakeAsServer (IClientHandshake p0)
        {
            const string __id = "acceptHandshakeAsServer.(Lorg/java_websocket/handshake/ClientHandshake;)Lorg/java_websocket/drafts/Draft$HandshakeState;";
            try {
                var __p0 = stackalloc JniArgumentValue [1];
                // Same null-to-zero mapping and cast rule as in `AcceptHandshakeAsClient`.
                __p0 [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __p0);
                return global::Java.Lang.Object.GetObject<Draft.HandshakeState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        [Register ("copyInstance", "()Lorg/java_websocket/drafts/Draft;", "GetCopyInstanceHandler")]
        public override unsafe Draft CopyInstance ()
        {
            const string __id = "copyInstance.()Lorg/java_websocket/drafts/Draft;";
            try {
                // A method with no parameters passes a null argument pointer instead of an empty
                // array.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<Draft> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        [Register ("createBinaryFrame", "(Lorg/java_websocket/framing/Framedata;)Ljava/nio/ByteBuffer;", "GetCreateBinaryFrame_Lorg_java_websocket_framing_Framedata_Handler")]
        public override unsafe Java.Nio.ByteBuffer CreateBinaryFrame (IFramedata p0)
        {
            const string __id = "createBinaryFrame.(Lorg/java_websocket/framing/Framedata;)Ljava/nio/ByteBuffer;";
            try {
                var __p0 = stackalloc JniArgumentValue [1];
                // The frame object is passed only by handle, so the Java side sees the same
                // object.
                __p0 [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __p0);
                // The returned `java.nio.ByteBuffer` is wrapped without copying its bytes into a
                // managed array.
                return global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        [Register ("createFrames", "(Ljava/nio/ByteBuffer;Z)Ljava/util/List;", "GetCreateFrames_Ljava_nio_ByteBuffer_ZHandler")]
        public override unsafe IList<IFramedata> CreateFrames (Java.Nio.ByteBuffer p0, bool p1)
        {
            const string __id = "createFrames.(Ljava/nio/ByteBuffer;Z)Ljava/util/List;";
            try {
                var __p0 = stackalloc JniArgumentValue [2];
                __p0 [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // A `bool` goes straight into the argument slot as a JNI boolean; it needs no
                // handle or cleanup.
                __p0 [1] = new JniArgumentValue (p1);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __p0);
                // The returned `java.util.List` is wrapped as an `IList<IFramedata>` that owns the
                // local reference.
                return Android.Runtime.JavaList<IFramedata>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        [Register ("createFrames", "(Ljava/lang/String;Z)Ljava/util/List;", "GetCreateFrames_Ljava_lang_String_ZHandler")]
        public override unsafe IList<IFramedata> CreateFrames (string p0, bool p1)
        {
            const string __id = "createFrames.(Ljava/lang/String;Z)Ljava/util/List;";
            // The managed string is copied into a new Java string local reference before the
            // `try`, so the `finally` below can always release it.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                var __p0 = stackalloc JniArgumentValue [2];
                __p0 [0] = new JniArgumentValue (native_p0);
                __p0 [1] = new JniArgumentValue (p1);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __p0);
                return Android.Runtime.JavaList<IFramedata>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Frees the Java string on both success and exception. Without this, each call
                // would keep a local reference, and JNI allows only a limited number of them per
                // native frame.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        [Register ("getCloseHandshakeType", "()Lorg/java_websocket/drafts/Draft$CloseHandshakeType;", "GetGetCloseHandshakeTypeHandler")]
        public override unsafe Draft.CloseHandshakeType GetCloseHandshakeType ()
        {
            const string __id = "getCloseHandshakeType.()Lorg/java_websocket/drafts/Draft$CloseHandshakeType;";
            try {
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                // The Java enum constant comes back as a wrapped object, not as a managed enum
                // value.
                return global::Java.Lang.Object.GetObject<Draft.CloseHandshakeType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        [Register ("postProcessHandshakeRequestAsClient", "(Lorg/java_websocket/handshake/ClientHandshakeBuilder;)Lorg/java_websocket/handshake/ClientHandshakeBuilder;", "GetPostProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_Handler")]
        public override unsafe IClientHandshakeBuilder PostProcessHandshakeRequestAsClient (IClientHandshakeBuilder p0)
        {
            const string __id = "postProcessHandshakeRequestAsClient.(Lorg/java_websocket/handshake/ClientHandshakeBuilder;)Lorg/java_websocket/handshake/ClientHandshakeBuilder;";
            try {
                var __p0 = stackalloc JniArgumentValue [1];
                // The builder goes to Java by handle, and the builder Java returns is wrapped
                // separately below.
                __p0 [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __p0);
                return global::Java.Lang.Object.GetObject<IClientHandshakeBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        [Register ("postProcessHandshakeResponseAsServer", "(Lorg/java_websocket/handshake/ClientHandshake;Lorg/java_websocket/handshake/ServerHandshakeBuilder;)Lorg/java_websocket/handshake/HandshakeBuilder;", "GetPostProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_Handler")]
        public override unsafe IHandshakeBuilder PostProcessHandshakeResponseAsServer (IClientHandshake p0, IServerHandshakeBuilder p1)
        {
            const string __id = "postProcessHandshakeResponseAsServer.(Lorg/java_websocket/handshake/ClientHandshake;Lorg/java_websocket/handshake/ServerHandshakeBuilder;)Lorg/java_websocket/handshake/HandshakeBuilder;";
            try {
                var __p0 = stackalloc JniArgumentValue [2];
                __p0 [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                // A null `p1` is passed to Java as null, the same as `p0`.
                __p0 [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((Java.Lang.Object) p1).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __p0);
                // Wrapped as the general `IHandshakeBuilder` interface, whatever concrete builder
                // the Java method returns.
                return global::Java.Lang.Object.GetObject<IHandshakeBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        [Register ("reset", "()V", "GetResetHandler")]
        public override unsafe void Reset ()
        {
            const string __id = "reset.()V";
            try {
                // A void call has no result to wrap, so no reference needs releasing.
                _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
            } finally {
            }
        }

        [Register ("translateFrame", "(Ljava/nio/ByteBuffer;)Ljava/util/List;", "GetTranslateFrame_Ljava_nio_ByteBuffer_Handler")]
        public override unsafe IList<IFramedata> TranslateFrame (Java.Nio.ByteBuffer p0)
        {
            const string __id = "translateFrame.(Ljava/nio/ByteBuffer;)Ljava/util/List;";
            try {
                var __p0 = stackalloc JniArgumentValue [1];
                // The buffer is handed over by handle, so any position or limit changes the Java
                // method makes show through the same managed `ByteBuffer`.
                __p0 [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __p0);
                // Frames parsed on the Java side come back as a wrapped `java.util.List`, like the
                // result of `CreateFrames`.
                return Android.Runtime.JavaList<IFramedata>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
    }
}
