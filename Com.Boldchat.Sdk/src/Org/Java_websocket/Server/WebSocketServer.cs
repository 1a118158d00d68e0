/*
 * Exposes the Java class org/java_websocket/server/WebSocketServer to managed code as an abstract
 * peer type, and each instance holds a handle to one Java object. Calls from C# go out through the
 * shared _members table, which finds Java members by their "name.signature" strings. Calls from
 * Java come back in through static n_ methods. Their delegates are created lazily by the
 * Get...Handler methods named in each Register attribute. Subclasses must supply the abstract
 * OnOpen, OnClose, OnError and string OnMessage, and Java reaches them through those handlers,
 * while the nested WebSocketWorker and IWebSocketServerFactoryInvoker apply the same pattern to an
 * inner Java thread class and to Java objects implementing the factory interface.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Org.Java_websocket.Server
{
	/// <summary>
	/// <see cref="WebSocketServer"/> is an abstract class. It's up to a subclass to add functionality/purpose to the
	/// server.
	/// </summary>
	[Register ("org/java_websocket/server/WebSocketServer", DoNotGenerateAcw=true)]
	public abstract class WebSocketServer : WebSocketAdapter, global::Java.Lang.IRunnable
    {
        /// <summary>
        /// Managed implementations are reached from Java through the n_ methods hosted on
        /// IWebSocketServerFactoryInvoker, and a Java object handed to managed code as this
        /// interface is wrapped in that invoker, named by the third Register argument. WrapChannel
        /// is the only member declared here; the two CreateWebSocket overloads come from
        /// IWebSocketFactory.
        /// </summary>
        [Register ("org/java_websocket/server/WebSocketServer$WebSocketServerFactory", "", "Org.Java_websocket.Server.WebSocketServer/IWebSocketServerFactoryInvoker")]
        public interface IWebSocketServerFactory : IWebSocketFactory
        {
            /// <summary>
            /// The connector names a handler on the invoker type in the Com.Boldchat.Sdk assembly. Renaming
            /// that type, that handler or that assembly breaks managed implementations of this
            /// interface.
            /// </summary>
            [Register ("wrapChannel", "(Ljava/nio/channels/SocketChannel;Ljava/nio/channels/SelectionKey;)Ljava/nio/channels/ByteChannel;", "GetWrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_Handler:Org.Java_websocket.Server.WebSocketServer/IWebSocketServerFactoryInvoker, Com.Boldchat.Sdk")]
            global::Java.Nio.Channels.IByteChannel WrapChannel(global::Java.Nio.Channels.SocketChannel p0, global::Java.Nio.Channels.SelectionKey p1);
        }

        /// <summary>
        /// Peer for a Java inner class that extends java.lang.Thread. DoNotGenerateAcw means no
        /// Java wrapper class is produced for this type itself; a managed subclass gets its own
        /// wrapper, and that wrapper is what lets Java reach an override of Put.
        /// </summary>
        [Register ("org/java_websocket/server/WebSocketServer$WebSocketWorker", DoNotGenerateAcw=true)]
        public class WebSocketWorker : Java.Lang.Thread
        {
            /// <summary>
            /// Java inner-class constructors take the enclosing instance as a hidden first
            /// parameter, which is why the JNI signature has one argument even though the Java
            /// source would show none. __self must be the outer server. Null is sent to the Java
            /// constructor as a null reference.
            /// </summary>
            [Register (".ctor", "(Lorg/java_websocket/server/WebSocketServer;)V", "")]
            public unsafe WebSocketWorker(WebSocketServer __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Built at runtime, not from a constant. For a plain WebSocketWorker,
                // GetType().DeclaringType is WebSocketServer, whose registered JNI name
                // org/java_websocket/server/WebSocketServer gives
                // "(Lorg/java_websocket/server/WebSocketServer;)V".
                string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V";
                // A non-zero Handle means a Java object already exists, as when Java created the
                // object and the runtime is now building its managed peer. Returning here keeps a
                // second Java instance from being created for the same peer.
                if (Handle != IntPtr.Zero)
                    return;
                try {
                    // The argument array lives on the stack, so it only needs to last through the
                    // two create calls below; nothing in it needs releasing afterwards.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (__self == null ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
                    // StartCreateInstance allocates a Java object of the class matching the
                    // runtime type of this, so a managed subclass gets its own wrapper class
                    // rather than the base class, and returns a local reference.
                    var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                    // TransferLocalRef makes the peer take over the local reference from
                    // StartCreateInstance, so this constructor does not leak it or delete it
                    // itself.
                    SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                    // Runs the Java constructor on the object just allocated, with the same
                    // signature and arguments used to allocate it.
                    _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
                } finally {
                }
            }

            /// <summary>
            /// Passes a WebSocketImpl to the Java worker. It is virtual and carries a connector, so
            /// when Java calls put on a managed subclass, the call reaches that subclass's override
            /// through n_Put.
            /// </summary>
            [Register ("put", "(Lorg/java_websocket/WebSocketImpl;)V", "GetPut_Lorg_java_websocket_WebSocketImpl_Handler")]
            public virtual unsafe void Put (WebSocketImpl p0)
            {
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // Null becomes a JNI null reference; any non-null WebSocketImpl is passed by
                    // its existing Java handle, and this method neither creates nor deletes a
                    // reference for it.
                    __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                    // When this is a managed subclass, InvokeVirtualVoidMethod calls this class's
                    // Java method non-virtually, so base.Put from an override reaches the Java
                    // body instead of looping back into the override.
                    _members.InstanceMethods.InvokeVirtualVoidMethod ("put.(Lorg/java_websocket/WebSocketImpl;)V", this, __args);
                } finally {
                }
            }

            /// <summary>
            /// Holds the delegate for Java's put callback; it stays null until GetPut_..._Handler
            /// first runs and is then reused for every later registration.
            /// </summary>
            static Delegate cb_put_Lorg_java_websocket_WebSocketImpl_;

            /// <summary>
            /// Named by the Register connector on Put; the runtime calls it while binding native
            /// methods for a managed subclass. JNINativeWrapper.CreateDelegate wraps n_Put in the
            /// runtime's exception handling before handing it to JNI.
            /// </summary>
            static Delegate GetPut_Lorg_java_websocket_WebSocketImpl_Handler ()
            {
                // The null check creates the delegate only on first use; later calls return the
                // cached instance.
                if (cb_put_Lorg_java_websocket_WebSocketImpl_ == null)
                    cb_put_Lorg_java_websocket_WebSocketImpl_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Put_Lorg_java_websocket_WebSocketImpl_);
                return cb_put_Lorg_java_websocket_WebSocketImpl_;
            }

            /// <summary>
            /// Entry point for Java calls to put on an overriding subclass. The first two pointers
            /// are the JNI environment and the Java this; the third is the argument, matching the
            /// delegate type cast in the handler above.
            /// </summary>
            static void n_Put_Lorg_java_websocket_WebSocketImpl_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                // DoNotTransfer because the reference belongs to the Java caller's frame; the peer
                // only borrows it, and the runtime returns the existing managed peer for that Java
                // object.
                global::Org.Java_websocket.Server.WebSocketServer.WebSocketWorker __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer.WebSocketWorker> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
                // Same borrowing rule for the argument. The final call is virtual, so it lands in
                // the subclass override.
                global::Org.Java_websocket.WebSocketImpl p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketImpl> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
                __this.Put (p0);
            }

            /// <summary>
            /// Member table for the Java inner class, keyed by its JNI name with the $ separator.
            /// Every Java call in WebSocketWorker goes through it, and a mistyped "name.signature"
            /// string fails only when that call runs.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/server/WebSocketServer$WebSocketWorker", typeof (WebSocketWorker));
            /// <summary>
            /// Exposes the Java class handle held by _members as a raw IntPtr for code that needs
            /// the class rather than an instance.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Tells the runtime which member table belongs to this type, so calls made through
            /// base members of Java.Lang.Thread resolve against the right Java class.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get {
                    return _members;
                }
            }

            /// <summary>
            /// ThresholdClass and ThresholdType mark where this binding sits in the hierarchy, so a
            /// subclass's base calls target this Java class and this managed type.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns typeof(WebSocketWorker) as registered in _members, not the runtime type of a
            /// subclass.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Activation constructor. It wraps an existing Java object instead of creating one,
            /// and transfer says whether the new peer takes over that reference, for example
            /// TransferLocalRef for a handle just returned from a JNI call.
            /// </summary>
            protected WebSocketWorker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <summary>
        /// Wraps a Java object that implements WebSocketServerFactory so managed code can call it
        /// through the interface. Each call is made with raw JNIEnv functions against the wrapped
        /// object's own class, and the same type also hosts the n_ handlers Java uses when the
        /// implementation is a managed type.
        /// </summary>
        [Register ("org/java_websocket/server/WebSocketServer$WebSocketServerFactory", DoNotGenerateAcw=true)]
        internal class IWebSocketServerFactoryInvoker : global::Java.Lang.Object, global::Org.Java_websocket.Server.WebSocketServer.IWebSocketServerFactory
        {
            /// <summary>
            /// Handle of the interface's Java class, used only by Validate. The instance field
            /// class_ref is different: it holds the concrete class of the wrapped object.
            /// </summary>
            static IntPtr java_class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Gives the runtime the interface's member table for this invoker type.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get {
                    return _members;
                }
            }

            /// <summary>
            /// Unlike the other peer types in this file, the threshold here is the wrapped object's
            /// concrete class. It reads zero once Dispose has run.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get {
                    return class_ref;
                }
            }

            /// <summary>
            /// Reports IWebSocketServerFactoryInvoker as the managed threshold type.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Global reference to the wrapped object's class, created in the constructor and
            /// released in Dispose. WrapChannel and both CreateWebSocket methods look up their
            /// method IDs on it.
            /// </summary>
            IntPtr class_ref;

            /// <summary>
            /// Returns the peer registered for handle if there is one, otherwise creates a wrapper;
            /// transfer decides whether the returned object takes over the incoming reference.
            /// </summary>
            public static WebSocketServer.IWebSocketServerFactory GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<Org.Java_websocket.Server.WebSocketServer.IWebSocketServerFactory> (handle, transfer);
            }

            /// <summary>
            /// Runs as the base-constructor argument, so a handle whose Java class does not
            /// implement the interface throws before any invoker state is set up.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                // The message names the handle's actual Java class and the expected interface, for
                // example when a plain java.lang.Object handle is passed in.
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "org.java_websocket.server.WebSocketServer.WebSocketServerFactory"));
                return handle;
            }

            /// <summary>
            /// Releases the class global reference before the base disposal, which handles the
            /// object's own reference.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                // The zero check and the reset below mean a second Dispose skips the delete
                // instead of releasing the same global reference twice.
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Validate runs first through the base-constructor argument, so by the time this body
            /// runs the handle is known to implement the interface.
            /// </summary>
            public IWebSocketServerFactoryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                // GetObjectClass returns a local reference that is valid only in the current JNI
                // frame, so it cannot be kept in a field as it is.
                IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
                // Promoting it to a global reference lets the handle outlive this frame and be
                // used from other threads; the local one is dropped right after, so only the
                // global reference remains.
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Caches the delegate for Java's wrapChannel callback into a managed implementation;
            /// it is filled on first use by the handler named in the interface's Register
            /// attribute.
            /// </summary>
            static Delegate cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_;

            /// <summary>
            /// The connector on IWebSocketServerFactory.WrapChannel names this method together with
            /// the invoker type and assembly, which is how the runtime finds it.
            /// </summary>
            static Delegate GetWrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_Handler ()
            {
                if (cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_ == null)
                    cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_WrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_);
                return cb_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_;
            }

            /// <summary>
            /// Java-to-managed path for wrapChannel. It finds the managed implementation behind
            /// native__this, wraps the channel and the key without taking them over, and returns
            /// the result as a new local reference owned by the Java caller.
            /// </summary>
            static IntPtr n_WrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                global::Org.Java_websocket.Server.WebSocketServer.IWebSocketServerFactory __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer.IWebSocketServerFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Java.Nio.Channels.SocketChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.SocketChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Java.Nio.Channels.SelectionKey p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.SelectionKey> (native_p1, JniHandleOwnership.DoNotTransfer);
                // A null return from WrapChannel becomes a JNI null; otherwise ToLocalJniHandle
                // hands Java a fresh local reference to the returned channel.
                IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WrapChannel (p0, p1));
                return __ret;
            }

            /// <summary>
            /// Per-instance cache for the method ID, zero until the first call. It is looked up on
            /// class_ref, so it belongs to the wrapped object's concrete class.
            /// </summary>
            IntPtr id_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_;
            /// <summary>
            /// Calls the Java implementation directly with CallObjectMethod. Both arguments are
            /// borrowed handles and are not released here; null arguments become JNI nulls.
            /// </summary>
            public unsafe global::Java.Nio.Channels.IByteChannel WrapChannel (global::Java.Nio.Channels.SocketChannel p0, global::Java.Nio.Channels.SelectionKey p1)
            {
                // Looked up only once per invoker; later calls reuse the cached ID.
                if (id_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_ == IntPtr.Zero)
                    id_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_ = JNIEnv.GetMethodID (class_ref, "wrapChannel", "(Ljava/nio/channels/SocketChannel;Ljava/nio/channels/SelectionKey;)Ljava/nio/channels/ByteChannel;");
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                // The call returns a local reference, and GetObject with TransferLocalRef makes
                // the returned wrapper take it over.
                global::Java.Nio.Channels.IByteChannel __ret = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IByteChannel> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_wrapChannel_Ljava_nio_channels_SocketChannel_Ljava_nio_channels_SelectionKey_, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            }

            /// <summary>
            /// Delegate cache for the list overload of createWebSocket. It is separate from the
            /// single-Draft overload's cache because the two have different Java signatures.
            /// </summary>
            static Delegate cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;

            static Delegate GetCreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_Handler ()
            {
                if (cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ == null)
                    cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_CreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_);
                return cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;
            }

            /// <summary>
            /// Java-to-managed path for the list overload. The two overloads share the Java name
            /// createWebSocket and are told apart only by the signatures in their GetMethodID
            /// strings and delegate names.
            /// </summary>
            static IntPtr n_CreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
            {
                global::Org.Java_websocket.Server.WebSocketServer.IWebSocketServerFactory __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer.IWebSocketServerFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Org.Java_websocket.WebSocketAdapter p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketAdapter> (native_p0, JniHandleOwnership.DoNotTransfer);
                // JavaList.FromJniHandle with DoNotTransfer gives the managed implementation an
                // IList over the caller's Java list without releasing the caller's reference.
                global::System.Collections.Generic.IList<global::Org.Java_websocket.Drafts.Draft> p1 = global::Android.Runtime.JavaList<global::Org.Java_websocket.Drafts.Draft>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
                global::Java.Net.Socket p2 = global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (native_p2, JniHandleOwnership.DoNotTransfer);
                // The IWebSocket returned by the implementation goes back to Java as a new local
                // reference, or as null if the implementation returned null.
                IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateWebSocket (p0, p1, p2));
                return __ret;
            }

            /// <summary>
            /// Method-ID cache for the list overload, separate from the Draft overload's cache
            /// below.
            /// </summary>
            IntPtr id_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;
            /// <summary>
            /// Sends the drafts to Java as a java.util.List, then wraps the returned WebSocket and
            /// takes over its reference.
            /// </summary>
            public unsafe global::Org.Java_websocket.IWebSocket CreateWebSocket (global::Org.Java_websocket.WebSocketAdapter p0, global::System.Collections.Generic.IList<global::Org.Java_websocket.Drafts.Draft> p1, global::Java.Net.Socket p2)
            {
                if (id_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ == IntPtr.Zero)
                    id_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ = JNIEnv.GetMethodID (class_ref, "createWebSocket", "(Lorg/java_websocket/WebSocketAdapter;Ljava/util/List;Ljava/net/Socket;)Lorg/java_websocket/WebSocket;");
                // JavaList.ToLocalJniHandle produces a local reference owned by this method; it
                // must stay alive until the Java call returns.
                IntPtr native_p1 = global::Android.Runtime.JavaList<global::Org.Java_websocket.Drafts.Draft>.ToLocalJniHandle (p1);
                JValue* __args = stackalloc JValue [3];
                __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JValue (native_p1);
                __args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
                // The returned local reference is taken over by the wrapper through
                // TransferLocalRef.
                global::Org.Java_websocket.IWebSocket __ret = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_, __args), JniHandleOwnership.TransferLocalRef);
                // Deleted only after the call has returned, since the Java side reads the list
                // through this reference during the call.
                JNIEnv.DeleteLocalRef (native_p1);
                return __ret;
            }

            /// <summary>
            /// Delegate cache for the single-Draft overload of createWebSocket.
            /// </summary>
            static Delegate cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_;

            static Delegate GetCreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_Handler ()
            {
                if (cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_ == null)
                    cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_CreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_);
                return cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_;
            }

            /// <summary>
            /// Same path as the list handler, but the Draft arrives as one object reference and is
            /// wrapped with GetObject instead of JavaList.
            /// </summary>
            static IntPtr n_CreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
            {
                global::Org.Java_websocket.Server.WebSocketServer.IWebSocketServerFactory __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer.IWebSocketServerFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Org.Java_websocket.WebSocketAdapter p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketAdapter> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Org.Java_websocket.Drafts.Draft p1 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (native_p1, JniHandleOwnership.DoNotTransfer);
                global::Java.Net.Socket p2 = global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (native_p2, JniHandleOwnership.DoNotTransfer);
                IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateWebSocket (p0, p1, p2));
                return __ret;
            }

            /// <summary>
            /// Method-ID cache for the single-Draft overload.
            /// </summary>
            IntPtr id_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_;
            /// <summary>
            /// Same path as the list overload, but it passes one Draft handle directly, so there is
            /// no temporary reference to release afterwards.
            /// </summary>
            public unsafe global::Org.Java_websocket.IWebSocket CreateWebSocket (global::Org.Java_websocket.WebSocketAdapter p0, global::Org.Java_websocket.Drafts.Draft p1, global::Java.Net.Socket p2)
            {
                if (id_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_ == IntPtr.Zero)
                    id_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_ = JNIEnv.GetMethodID (class_ref, "createWebSocket", "(Lorg/java_websocket/WebSocketAdapter;Lorg/java_websocket/drafts/Draft;Ljava/net/Socket;)Lorg/java_websocket/WebSocket;");
                JValue* __args = stackalloc JValue [3];
                __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                __args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
                global::Org.Java_websocket.IWebSocket __ret = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            }

            /// <summary>
            /// Keyed by the interface's JNI name. In this invoker it supplies only java_class_ref,
            /// JniPeerMembers and ThresholdType; the method calls above use JNIEnv with IDs the
            /// invoker caches itself.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/server/WebSocketServer$WebSocketServerFactory", typeof (IWebSocketServerFactoryInvoker));
        }

        /// <summary>
        /// Activation constructor for the outer peer; it wraps an existing Java server object, and
        /// transfer decides who releases the reference.
        /// </summary>
        protected WebSocketServer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Each public constructor follows the same sequence: return if a Java object already
        /// exists, marshal the arguments, allocate the Java instance for the runtime type, take
        /// over its reference, then run the Java constructor whose signature is in __id.
        /// </summary>
        [Register (".ctor", "(Ljava/net/InetSocketAddress;Ljava/util/List;)V", "")]
        public unsafe WebSocketServer (global::Java.Net.InetSocketAddress p0, global::System.Collections.Generic.IList<global::Org.Java_websocket.Drafts.Draft> p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Ljava/net/InetSocketAddress;Ljava/util/List;)V";
            // A non-zero Handle here means the Java side already created this server and the
            // runtime is building the managed peer for it.
            if (Handle != IntPtr.Zero)
                return;
            // The draft list is converted before the try, so the finally below always has a
            // reference to release once construction has started.
            IntPtr native_p1 = global::Android.Runtime.JavaList<global::Org.Java_websocket.Drafts.Draft>.ToLocalJniHandle (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (native_p1);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                // From here the peer owns the new Java object's reference; the list reference is
                // still owned by this constructor.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                // Deleted only after FinishCreateInstance returns, because the Java constructor
                // reads the list through this reference until then. The finally also releases it
                // when construction throws.
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        /// <summary>
        /// Takes an address and an int. The int goes by value, so no temporary reference is created
        /// and the finally has nothing to release.
        /// </summary>
        [Register (".ctor", "(Ljava/net/InetSocketAddress;I)V", "")]
        public unsafe WebSocketServer (global::Java.Net.InetSocketAddress p0, int p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Ljava/net/InetSocketAddress;I)V";
            if (Handle != IntPtr.Zero)
                return;
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // p1 is passed unchanged as a Java int; this binding gives it no range check.
                __args [1] = new JniArgumentValue (p1);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Address-only constructor. A null p0 reaches the Java constructor as a null reference.
        /// </summary>
        [Register (".ctor", "(Ljava/net/InetSocketAddress;)V", "")]
        public unsafe WebSocketServer (global::Java.Net.InetSocketAddress p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Ljava/net/InetSocketAddress;)V";
            if (Handle != IntPtr.Zero)
                return;
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Parameterless constructor matching the Java ()V signature.
        /// </summary>
        [Register (".ctor", "()V", "")]
        public unsafe WebSocketServer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "()V";
            if (Handle != IntPtr.Zero)
                return;
            try {
                // With no arguments, null is passed as the argument array to both create calls.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Combines an address, an int and a draft list. Only the list needs a temporary reference,
        /// which is released in finally.
        /// </summary>
        [Register (".ctor", "(Ljava/net/InetSocketAddress;ILjava/util/List;)V", "")]
        public unsafe WebSocketServer (global::Java.Net.InetSocketAddress p0, int p1, global::System.Collections.Generic.IList<global::Org.Java_websocket.Drafts.Draft> p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Ljava/net/InetSocketAddress;ILjava/util/List;)V";
            if (Handle != IntPtr.Zero)
                return;
            // Converted before the try, as in the two-argument list constructor, and deleted after
            // the Java constructor has run.
            IntPtr native_p2 = global::Android.Runtime.JavaList<global::Org.Java_websocket.Drafts.Draft>.ToLocalJniHandle (p2);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (native_p2);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                // Released whether FinishCreateInstance returns or throws.
                JNIEnv.DeleteLocalRef (native_p2);
            }
        }

        /// <summary>
        /// Widest constructor. The draft list and the IWebSocket collection each become a local
        /// reference, and both are deleted in finally after the Java constructor has read them.
        /// </summary>
        [Register (".ctor", "(Ljava/net/InetSocketAddress;ILjava/util/List;Ljava/util/Collection;)V", "")]
        public unsafe WebSocketServer (global::Java.Net.InetSocketAddress p0, int p1, global::System.Collections.Generic.IList<global::Org.Java_websocket.Drafts.Draft> p2, global::System.Collections.Generic.ICollection<global::Org.Java_websocket.IWebSocket> p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Ljava/net/InetSocketAddress;ILjava/util/List;Ljava/util/Collection;)V";
            if (Handle != IntPtr.Zero)
                return;
            IntPtr native_p2 = global::Android.Runtime.JavaList<global::Org.Java_websocket.Drafts.Draft>.ToLocalJniHandle (p2);
            // JavaCollection is used instead of JavaList because this Java parameter is declared
            // as java.util.Collection rather than List.
            IntPtr native_p3 = global::Android.Runtime.JavaCollection<global::Org.Java_websocket.IWebSocket>.ToLocalJniHandle (p3);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (native_p2);
                __args [3] = new JniArgumentValue (native_p3);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p2);
                JNIEnv.DeleteLocalRef (native_p3);
            }
        }

        /// <summary>
        /// Delegate cache for onClose. It is needed by every concrete subclass, since OnClose is
        /// abstract and must be overridden.
        /// </summary>
        static Delegate cb_OnClose_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z;

        /// <summary>
        /// Named by the connector on OnClose; the runtime calls it when binding a subclass's
        /// natives.
        /// </summary>
        static Delegate GetOnClose_Lorg_java_websocket_WebSocket_ILjava_lang_String_ZHandler ()
        {
            if (cb_OnClose_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z == null)
                cb_OnClose_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILZ_V) n_OnClose_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z);
            return cb_OnClose_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z;
        }

        /// <summary>
        /// Java-to-managed path for onClose. The int and bool arrive as plain values, and only the
        /// WebSocket and the String need converting.
        /// </summary>
        static void n_OnClose_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2, bool p3)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            // GetString copies the jstring into a managed string; DoNotTransfer leaves the
            // caller's reference in place. A null jstring gives a null string.
            string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.OnClose (p0, p1, p2, p3);
        }

        /// <summary>
        /// Abstract, so every concrete subclass supplies it and there is no base call to make.
        /// Java's onClose reaches the override through the handler above.
        /// </summary>
        [Register ("onClose", "(Lorg/java_websocket/WebSocket;ILjava/lang/String;Z)V", "GetOnClose_Lorg_java_websocket_WebSocket_ILjava_lang_String_ZHandler")]
        public abstract void OnClose (global::Org.Java_websocket.IWebSocket p0, global::System.Int32 p1, string p2, bool p3);

        /// <summary>
        /// Delegate cache for onCloseInitiated, used only when a subclass overrides
        /// OnCloseInitiated.
        /// </summary>
        static Delegate cb_OnCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_;

        static Delegate GetOnCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_Handler ()
        {
            if (cb_OnCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_ == null)
                cb_OnCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_);
            return cb_OnCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for onCloseInitiated; it converts the WebSocket and reason string
        /// the same way as the onClose handler, without the bool.
        /// </summary>
        static void n_OnCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.OnCloseInitiated (p0, p1, p2);
        }

        /// <summary>
        /// Virtual with a Java body. A subclass can override it, and base.OnCloseInitiated from the
        /// override runs the Java body.
        /// </summary>
        [Register ("onCloseInitiated", "(Lorg/java_websocket/WebSocket;ILjava/lang/String;)V", "GetOnCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_Handler")]
        public virtual unsafe void OnCloseInitiated (global::Org.Java_websocket.IWebSocket p0, int p1, string p2)
        {
            // NewString creates a Java string as a local reference that this method owns for the
            // duration of the call.
            IntPtr native_p2 = Android.Runtime.JNIEnv.NewString (p2);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (native_p2);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onCloseInitiated.(Lorg/java_websocket/WebSocket;ILjava/lang/String;)V", this, __args);
            } finally {
                // Deleted in finally so repeated calls do not fill the JNI local reference table,
                // even when the Java call throws.
                Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
            }
        }

        /// <summary>
        /// Delegate cache for onClosing, used when a subclass overrides OnClosing.
        /// </summary>
        static Delegate cb_OnClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z;

        static Delegate GetOnClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_ZHandler ()
        {
            if (cb_OnClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z == null)
                cb_OnClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILZ_V) n_OnClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z);
            return cb_OnClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z;
        }

        /// <summary>
        /// Java-to-managed path for onClosing; same conversions as the onClose handler, including
        /// the trailing bool.
        /// </summary>
        static void n_OnClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2, bool p3)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.OnClosing (p0, p1, p2, p3);
        }

        /// <summary>
        /// Virtual counterpart to the abstract OnClose with the same parameter shape; the string is
        /// marshalled and released exactly as in OnCloseInitiated.
        /// </summary>
        [Register ("onClosing", "(Lorg/java_websocket/WebSocket;ILjava/lang/String;Z)V", "GetOnClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_ZHandler")]
        public virtual unsafe void OnClosing (global::Org.Java_websocket.IWebSocket p0, global::System.Int32 p1, string p2, bool p3)
        {
            IntPtr native_p2 = Android.Runtime.JNIEnv.NewString (p2);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (native_p2);
                // The bool goes by value as a Java boolean, after the string slot, in the same
                // order as the Java signature.
                __args [3] = new JniArgumentValue (p3);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onClosing.(Lorg/java_websocket/WebSocket;ILjava/lang/String;Z)V", this, __args);
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
            }
        }

        /// <summary>
        /// Delegate cache for onConnect. The lower-case field name does not affect lookup; only the
        /// handler name in the Register attribute matters.
        /// </summary>
        static Delegate cb_onConnect_Ljava_nio_channels_SelectionKey_;

        static Delegate GetOnConnect_Ljava_nio_channels_SelectionKey_Handler ()
        {
            if (cb_onConnect_Ljava_nio_channels_SelectionKey_ == null)
                cb_onConnect_Ljava_nio_channels_SelectionKey_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnConnect_Ljava_nio_channels_SelectionKey_);
            return cb_onConnect_Ljava_nio_channels_SelectionKey_;
        }

        /// <summary>
        /// Returns the override's bool straight back to Java as the result of onConnect.
        /// </summary>
        static bool n_OnConnect_Ljava_nio_channels_SelectionKey_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Java.Nio.Channels.SelectionKey p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.SelectionKey> (native_p0, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.OnConnect (p0);
            return __ret;
        }

        /// <summary>
        /// Protected in C#, yet still reachable from Java through the handler, because Java calls
        /// onConnect on the instance itself. The result comes from InvokeVirtualBooleanMethod, so
        /// an override that calls base gets the Java body's answer.
        /// </summary>
        [Register ("onConnect", "(Ljava/nio/channels/SelectionKey;)Z", "GetOnConnect_Ljava_nio_channels_SelectionKey_Handler")]
        protected virtual unsafe bool OnConnect (global::Java.Nio.Channels.SelectionKey p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                bool __ret = _members.InstanceMethods.InvokeVirtualBooleanMethod ("onConnect.(Ljava/nio/channels/SelectionKey;)Z", this, __args);
                return __ret;
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for onError, needed by every concrete subclass since OnError is abstract.
        /// </summary>
        static Delegate cb_OnError_Lorg_java_websocket_WebSocket_Ljava_lang_Exception_;

        static Delegate GetOnError_Lorg_java_websocket_WebSocket_Ljava_lang_Exception_Handler ()
        {
            if (cb_OnError_Lorg_java_websocket_WebSocket_Ljava_lang_Exception_ == null)
                cb_OnError_Lorg_java_websocket_WebSocket_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnError_Lorg_java_websocket_WebSocket_Ljava_lang_Exception_);
            return cb_OnError_Lorg_java_websocket_WebSocket_Ljava_lang_Exception_;
        }

        /// <summary>
        /// Java-to-managed path for onError; the exception arrives as a Java object and is wrapped
        /// as Java.Lang.Exception without taking over its reference.
        /// </summary>
        static void n_OnError_Lorg_java_websocket_WebSocket_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            // GetObject returns the existing managed peer when this Java exception already has
            // one.
            global::Java.Lang.Exception p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OnError (p0, p1);
        }

        /// <summary>
        /// Abstract; subclasses receive the WebSocket and the Java exception. Java's onError
        /// reaches the override through the handler above.
        /// </summary>
        [Register ("onError", "(Lorg/java_websocket/WebSocket;Ljava/lang/Exception;)V", "GetOnError_Lorg_java_websocket_WebSocket_Ljava_lang_Exception_Handler")]
        public abstract void OnError (global::Org.Java_websocket.IWebSocket p0, global::Java.Lang.Exception p1);

        /// <summary>
        /// Delegate cache for onFragment, used when a subclass overrides OnFragment.
        /// </summary>
        static Delegate cb_OnFragment_Lorg_java_websocket_WebSocket_Lorg_java_websocket_framing_Framedata_;

        static Delegate GetOnFragment_Lorg_java_websocket_WebSocket_Lorg_java_websocket_framing_Framedata_Handler ()
        {
            if (cb_OnFragment_Lorg_java_websocket_WebSocket_Lorg_java_websocket_framing_Framedata_ == null)
                cb_OnFragment_Lorg_java_websocket_WebSocket_Lorg_java_websocket_framing_Framedata_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnFragment_Lorg_java_websocket_WebSocket_Lorg_java_websocket_framing_Framedata_);
            return cb_OnFragment_Lorg_java_websocket_WebSocket_Lorg_java_websocket_framing_Framedata_;
        }

        /// <summary>
        /// Java-to-managed path for onFragment. It converts the WebSocket and the frame, then calls
        /// the virtual OnFragment.
        /// </summary>
        static void n_OnFragment_Lorg_java_websocket_WebSocket_Lorg_java_websocket_framing_Framedata_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            // The frame is wrapped through the IFramedata interface, so GetObject returns an
            // existing peer or an interface wrapper over the Java object.
            global::Org.Java_websocket.Framing.IFramedata p1 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.IFramedata> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OnFragment (p0, p1);
        }

        /// <summary>
        /// Virtual with a Java body. Both arguments are passed as existing handles, and null
        /// becomes a JNI null.
        /// </summary>
        [Register ("onFragment", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/framing/Framedata;)V", "GetOnFragment_Lorg_java_websocket_WebSocket_Lorg_java_websocket_framing_Framedata_Handler")]
        public virtual unsafe void OnFragment (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Framing.IFramedata p1)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onFragment.(Lorg/java_websocket/WebSocket;Lorg/java_websocket/framing/Framedata;)V", this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for the String overload of onMessage. Its name carries the signature so
        /// it stays apart from the ByteBuffer overload's cache.
        /// </summary>
        static Delegate cb_OnMessage_Lorg_java_websocket_WebSocket_Ljava_lang_String_;

        static Delegate GetOnMessage_Lorg_java_websocket_WebSocket_Ljava_lang_String_Handler ()
        {
            if (cb_OnMessage_Lorg_java_websocket_WebSocket_Ljava_lang_String_ == null)
                cb_OnMessage_Lorg_java_websocket_WebSocket_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnMessage_Lorg_java_websocket_WebSocket_Ljava_lang_String_);
            return cb_OnMessage_Lorg_java_websocket_WebSocket_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for text messages. It differs from the ByteBuffer handler only in
        /// converting the second argument with GetString.
        /// </summary>
        static void n_OnMessage_Lorg_java_websocket_WebSocket_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            // The message text is copied into a managed string, and the caller's jstring is left
            // for Java to release.
            string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OnMessage (p0, p1);
        }

        /// <summary>
        /// The two Java onMessage overloads map to two C# overloads: this abstract string form,
        /// which every subclass must implement, and the virtual ByteBuffer form below.
        /// </summary>
        [Register ("onMessage", "(Lorg/java_websocket/WebSocket;Ljava/lang/String;)V", "GetOnMessage_Lorg_java_websocket_WebSocket_Ljava_lang_String_Handler")]
        public abstract void OnMessage (global::Org.Java_websocket.IWebSocket p0, string p1);

        /// <summary>
        /// Delegate cache for the ByteBuffer overload of onMessage.
        /// </summary>
        static Delegate cb_OnMessage_Lorg_java_websocket_WebSocket_Ljava_nio_ByteBuffer_;

        static Delegate GetOnMessage_Lorg_java_websocket_WebSocket_Ljava_nio_ByteBuffer_Handler ()
        {
            if (cb_OnMessage_Lorg_java_websocket_WebSocket_Ljava_nio_ByteBuffer_ == null)
                cb_OnMessage_Lorg_java_websocket_WebSocket_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnMessage_Lorg_java_websocket_WebSocket_Ljava_nio_ByteBuffer_);
            return cb_OnMessage_Lorg_java_websocket_WebSocket_Ljava_nio_ByteBuffer_;
        }

        /// <summary>
        /// Java-to-managed path for binary messages. The buffer is wrapped as Java.Nio.ByteBuffer
        /// without taking over the caller's reference.
        /// </summary>
        static void n_OnMessage_Lorg_java_websocket_WebSocket_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Java.Nio.ByteBuffer p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OnMessage (p0, p1);
        }

        /// <summary>
        /// Virtual with a Java body, so subclasses may leave binary messages to it. The buffer
        /// handle is passed as is.
        /// </summary>
        [Register ("onMessage", "(Lorg/java_websocket/WebSocket;Ljava/nio/ByteBuffer;)V", "GetOnMessage_Lorg_java_websocket_WebSocket_Ljava_nio_ByteBuffer_Handler")]
        public virtual unsafe void OnMessage (global::Org.Java_websocket.IWebSocket p0, global::Java.Nio.ByteBuffer p1)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onMessage.(Lorg/java_websocket/WebSocket;Ljava/nio/ByteBuffer;)V", this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for onOpen, needed by every concrete subclass since OnOpen is abstract.
        /// </summary>
        static Delegate cb_onOpen_Lorg_java_websocket_WebSocket_Lorg_java_websocket_handshake_ClientHandshake_;

        static Delegate GetOnOpen_Lorg_java_websocket_WebSocket_Lorg_java_websocket_handshake_ClientHandshake_Handler ()
        {
            if (cb_onOpen_Lorg_java_websocket_WebSocket_Lorg_java_websocket_handshake_ClientHandshake_ == null)
                cb_onOpen_Lorg_java_websocket_WebSocket_Lorg_java_websocket_handshake_ClientHandshake_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnOpen_Lorg_java_websocket_WebSocket_Lorg_java_websocket_handshake_ClientHandshake_);
            return cb_onOpen_Lorg_java_websocket_WebSocket_Lorg_java_websocket_handshake_ClientHandshake_;
        }

        /// <summary>
        /// Java-to-managed path for onOpen; it wraps the WebSocket and the client handshake before
        /// calling the abstract method.
        /// </summary>
        static void n_OnOpen_Lorg_java_websocket_WebSocket_Lorg_java_websocket_handshake_ClientHandshake_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            // The handshake is wrapped through the IClientHandshake interface.
            global::Org.Java_websocket.Handshake.IClientHandshake p1 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IClientHandshake> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OnOpen (p0, p1);
        }

        /// <summary>
        /// Abstract. Subclasses receive the connection and its client handshake when Java calls
        /// onOpen.
        /// </summary>
        [Register ("onOpen", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/handshake/ClientHandshake;)V", "GetOnOpen_Lorg_java_websocket_WebSocket_Lorg_java_websocket_handshake_ClientHandshake_Handler")]
        public abstract void OnOpen (global::Org.Java_websocket.IWebSocket p0, global::Org.Java_websocket.Handshake.IClientHandshake p1);

        /// <summary>
        /// Sealed, with an empty connector, so no managed subclass can replace it and Java never
        /// calls back into C# for it. InvokeNonvirtualVoidMethod always runs this class's Java
        /// body, even on a subclass instance.
        /// </summary>
        [Register ("onWebsocketClose", "(Lorg/java_websocket/WebSocket;ILjava/lang/String;Z)V", "")]
        public sealed override unsafe void OnWebsocketClose (IWebSocket p0, int p1, string p2, bool p3)
        {
            IntPtr native_p2 = Android.Runtime.JNIEnv.NewString (p2);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (native_p2);
                __args [3] = new JniArgumentValue (p3);
                // The reason string is released in finally after the non-virtual call, as in the
                // other string-taking methods.
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("onWebsocketClose.(Lorg/java_websocket/WebSocket;ILjava/lang/String;Z)V", this, __args);
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
            }
        }

        /// <summary>
        /// Delegate cache for onWebsocketCloseInitiated. Unlike onWebsocketClose, this method keeps
        /// a connector, so subclass overrides are reachable from Java.
        /// </summary>
        static Delegate cb_OnWebsocketCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_;

        static Delegate GetOnWebsocketCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_Handler ()
        {
            if (cb_OnWebsocketCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_ == null)
                cb_OnWebsocketCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnWebsocketCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_);
            return cb_OnWebsocketCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for onWebsocketCloseInitiated; same conversions as the
        /// onCloseInitiated handler.
        /// </summary>
        static void n_OnWebsocketCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.OnWebsocketCloseInitiated (p0, p1, p2);
        }

        /// <summary>
        /// Overrides the WebSocketAdapter member but stays overridable. The virtual Java call lets
        /// base calls from a subclass reach the Java body.
        /// </summary>
        [Register ("onWebsocketCloseInitiated", "(Lorg/java_websocket/WebSocket;ILjava/lang/String;)V", "GetOnWebsocketCloseInitiated_Lorg_java_websocket_WebSocket_ILjava_lang_String_Handler")]
        public override unsafe void OnWebsocketCloseInitiated (IWebSocket p0, int p1, string p2)
        {
            IntPtr native_p2 = Android.Runtime.JNIEnv.NewString (p2);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (native_p2);
                // Releases the Java copy of the reason string made before the try.
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onWebsocketCloseInitiated.(Lorg/java_websocket/WebSocket;ILjava/lang/String;)V", this, __args);
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
            }
        }

        /// <summary>
        /// Delegate cache for onWebsocketClosing, the overridable counterpart of the sealed
        /// OnWebsocketClose.
        /// </summary>
        static Delegate cb_OnWebsocketClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z;

        static Delegate GetOnWebsocketClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_ZHandler ()
        {
            if (cb_OnWebsocketClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z == null)
                cb_OnWebsocketClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILZ_V) n_OnWebsocketClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z);
            return cb_OnWebsocketClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z;
        }

        static void n_OnWebsocketClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2, bool p3)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.OnWebsocketClosing (p0, p1, p2, p3);
        }

        /// <summary>
        /// Overridable like OnWebsocketCloseInitiated, with the extra bool passed after the string.
        /// </summary>
        [Register ("onWebsocketClosing", "(Lorg/java_websocket/WebSocket;ILjava/lang/String;Z)V", "GetOnWebsocketClosing_Lorg_java_websocket_WebSocket_ILjava_lang_String_ZHandler")]
        public override unsafe void OnWebsocketClosing (IWebSocket p0, int p1, string p2, bool p3)
        {
            IntPtr native_p2 = Android.Runtime.JNIEnv.NewString (p2);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (native_p2);
                __args [3] = new JniArgumentValue (p3);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onWebsocketClosing.(Lorg/java_websocket/WebSocket;ILjava/lang/String;Z)V", this, __args);
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
            }
        }

        /// <summary>
        /// Sealed and non-virtual, with no connector: Java errors always go through this class's
        /// Java body, and subclasses cannot intercept them here.
        /// </summary>
        [Register ("onWebsocketError", "(Lorg/java_websocket/WebSocket;Ljava/lang/Exception;)V", "")]
        public sealed override unsafe void OnWebsocketError (IWebSocket p0, global::Java.Lang.Exception p1)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // The handle is read through a Throwable cast. Java.Lang.Exception derives from
                // Throwable, so the cast holds for any non-null p1.
                __args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p1).Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("onWebsocketError.(Lorg/java_websocket/WebSocket;Ljava/lang/Exception;)V", this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Sealed and non-virtual for text messages; a subclass cannot replace this path from C#.
        /// </summary>
        [Register ("onWebsocketMessage", "(Lorg/java_websocket/WebSocket;Ljava/lang/String;)V", "")]
        public sealed override unsafe void OnWebsocketMessage (IWebSocket p0, string p1)
        {
            // A Java copy of the text is created here and deleted in finally after the call.
            IntPtr native_p1 = Android.Runtime.JNIEnv.NewString (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (native_p1);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("onWebsocketMessage.(Lorg/java_websocket/WebSocket;Ljava/lang/String;)V", this, __args);
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        /// <summary>
        /// The C# name differs from the Java name onWebsocketMessage. The Register signature with
        /// ByteBuffer picks the Java overload, and the call is non-virtual like the string form.
        /// </summary>
        [Register ("onWebsocketMessage", "(Lorg/java_websocket/WebSocket;Ljava/nio/ByteBuffer;)V", "")]
        public sealed override unsafe void OnWebsocketMessageByteBuffer (IWebSocket p0, global::Java.Nio.ByteBuffer p1)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("onWebsocketMessage.(Lorg/java_websocket/WebSocket;Ljava/nio/ByteBuffer;)V", this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Sealed and non-virtual. It takes the general IHandshakedata, whereas the overridable
        /// OnOpen receives an IClientHandshake.
        /// </summary>
        [Register ("onWebsocketOpen", "(Lorg/java_websocket/WebSocket;Lorg/java_websocket/handshake/Handshakedata;)V", "")]
        public sealed override unsafe void OnWebsocketOpen (IWebSocket p0, global::Org.Java_websocket.Handshake.IHandshakedata p1)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("onWebsocketOpen.(Lorg/java_websocket/WebSocket;Lorg/java_websocket/handshake/Handshakedata;)V", this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Sealed and non-virtual. It passes only the connection handle to the Java body of
        /// onWriteDemand.
        /// </summary>
        [Register ("onWriteDemand", "(Lorg/java_websocket/WebSocket;)V", "")]
        public sealed override unsafe void OnWriteDemand (IWebSocket p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("onWriteDemand.(Lorg/java_websocket/WebSocket;)V", this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for addConnection, used when a subclass overrides AddConnection.
        /// </summary>
        static Delegate cb_AddConnection_Lorg_java_websocket_WebSocket_;

        static Delegate GetAddConnection_Lorg_java_websocket_WebSocket_Handler ()
        {
            if (cb_AddConnection_Lorg_java_websocket_WebSocket_ == null)
                cb_AddConnection_Lorg_java_websocket_WebSocket_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_AddConnection_Lorg_java_websocket_WebSocket_);
            return cb_AddConnection_Lorg_java_websocket_WebSocket_;
        }

        /// <summary>
        /// Returns the override's bool to Java as the result of addConnection.
        /// </summary>
        static bool n_AddConnection_Lorg_java_websocket_WebSocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.AddConnection (p0);
            return __ret;
        }

        /// <summary>
        /// Protected and virtual; the bool result comes from the Java body unless a subclass
        /// overrides it. Null p0 is passed as a JNI null.
        /// </summary>
        [Register ("addConnection", "(Lorg/java_websocket/WebSocket;)Z", "GetAddConnection_Lorg_java_websocket_WebSocket_Handler")]
        protected virtual unsafe bool AddConnection (global::Org.Java_websocket.IWebSocket p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                bool __ret = _members.InstanceMethods.InvokeVirtualBooleanMethod ("addConnection.(Lorg/java_websocket/WebSocket;)Z", this, __args);
                return __ret;
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for allocateBuffers, used when a subclass overrides AllocateBuffers.
        /// </summary>
        static Delegate cb_AllocateBuffers_Lorg_java_websocket_WebSocket_;

        static Delegate GetAllocateBuffers_Lorg_java_websocket_WebSocket_Handler ()
        {
            if (cb_AllocateBuffers_Lorg_java_websocket_WebSocket_ == null)
                cb_AllocateBuffers_Lorg_java_websocket_WebSocket_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AllocateBuffers_Lorg_java_websocket_WebSocket_);
            return cb_AllocateBuffers_Lorg_java_websocket_WebSocket_;
        }

        /// <summary>
        /// Java-to-managed path for allocateBuffers; it wraps the connection and calls the virtual
        /// method.
        /// </summary>
        static void n_AllocateBuffers_Lorg_java_websocket_WebSocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AllocateBuffers (p0);
        }

        /// <summary>
        /// Protected and virtual with a Java body. It returns nothing, so any effect happens on the
        /// Java side.
        /// </summary>
        [Register ("allocateBuffers", "(Lorg/java_websocket/WebSocket;)V", "GetAllocateBuffers_Lorg_java_websocket_WebSocket_Handler")]
        protected virtual unsafe void AllocateBuffers (global::Org.Java_websocket.IWebSocket p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("allocateBuffers.(Lorg/java_websocket/WebSocket;)V", this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for connections, used when a subclass overrides Connections.
        /// </summary>
        static Delegate cb_Connections;

        static Delegate GetConnectionsHandler ()
        {
            if (cb_Connections == null)
                cb_Connections = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Connections);
            return cb_Connections;
        }

        /// <summary>
        /// Java-to-managed path for connections. Whatever ICollection the override returns is
        /// turned into a Java collection reference for the caller.
        /// </summary>
        static IntPtr n_Connections (IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JavaCollection.ToLocalJniHandle produces a local reference that becomes the Java
            // method's return value; a null collection becomes a JNI null.
            IntPtr __ret = global::Android.Runtime.JavaCollection<global::Org.Java_websocket.IWebSocket>.ToLocalJniHandle (__this.Connections ());
            return __ret;
        }

        /// <summary>
        /// A method rather than a property, matching Java's connections(). The returned Java
        /// collection is wrapped as an ICollection of IWebSocket.
        /// </summary>
        [Register ("connections", "()Ljava/util/Collection;", "GetConnectionsHandler")]
        public virtual unsafe global::System.Collections.Generic.ICollection<global::Org.Java_websocket.IWebSocket> Connections ()
        {
            try {
                // TransferLocalRef lets the wrapper take over the reference returned by the Java
                // call, so it is not released here.
                global::System.Collections.Generic.ICollection<global::Org.Java_websocket.IWebSocket> __ret = global::Android.Runtime.JavaCollection<global::Org.Java_websocket.IWebSocket>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod ("connections.()Ljava/util/Collection;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for createBuffer, used when a subclass overrides CreateBuffer.
        /// </summary>
        static Delegate cb_CreateBuffer;

        static Delegate GetCreateBufferHandler ()
        {
            if (cb_CreateBuffer == null)
                cb_CreateBuffer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_CreateBuffer);
            return cb_CreateBuffer;
        }

        /// <summary>
        /// Java-to-managed path for createBuffer; the buffer the override returns goes back to Java
        /// as a new local reference.
        /// </summary>
        static IntPtr n_CreateBuffer (IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateBuffer ());
            return __ret;
        }

        /// <summary>
        /// Public and virtual; it returns the Java body's ByteBuffer, and the wrapper takes over
        /// the returned reference.
        /// </summary>
        [Register ("createBuffer", "()Ljava/nio/ByteBuffer;", "GetCreateBufferHandler")]
        public virtual unsafe global::Java.Nio.ByteBuffer CreateBuffer ()
        {
            try {
                global::Java.Nio.ByteBuffer __ret = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (_members.InstanceMethods.InvokeVirtualObjectMethod ("createBuffer.()Ljava/nio/ByteBuffer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for getLocalSocketAddress, used when a subclass overrides
        /// GetLocalSocketAddress.
        /// </summary>
        static Delegate cb_GetLocalSocketAddress_Lorg_java_websocket_WebSocket_;

        static Delegate GetGetLocalSocketAddress_Lorg_java_websocket_WebSocket_Handler ()
        {
            if (cb_GetLocalSocketAddress_Lorg_java_websocket_WebSocket_ == null)
                cb_GetLocalSocketAddress_Lorg_java_websocket_WebSocket_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetLocalSocketAddress_Lorg_java_websocket_WebSocket_);
            return cb_GetLocalSocketAddress_Lorg_java_websocket_WebSocket_;
        }

        /// <summary>
        /// Java-to-managed path for getLocalSocketAddress; the InetSocketAddress the override
        /// returns goes back to Java as a local reference.
        /// </summary>
        static IntPtr n_GetLocalSocketAddress_Lorg_java_websocket_WebSocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetLocalSocketAddress (p0));
            return __ret;
        }

        /// <summary>
        /// Overrides the WebSocketAdapter member and keeps a connector, so a managed subclass can
        /// supply the address Java asks for, and base calls still reach the Java body.
        /// </summary>
        [Register ("getLocalSocketAddress", "(Lorg/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;", "GetGetLocalSocketAddress_Lorg_java_websocket_WebSocket_Handler")]
        public override unsafe global::Java.Net.InetSocketAddress GetLocalSocketAddress (IWebSocket p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                global::Java.Net.InetSocketAddress __ret = global::Java.Lang.Object.GetObject<global::Java.Net.InetSocketAddress> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getLocalSocketAddress.(Lorg/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for getRemoteSocketAddress.
        /// </summary>
        static Delegate cb_GetRemoteSocketAddress_Lorg_java_websocket_WebSocket_;

        static Delegate GetGetRemoteSocketAddress_Lorg_java_websocket_WebSocket_Handler ()
        {
            if (cb_GetRemoteSocketAddress_Lorg_java_websocket_WebSocket_ == null)
                cb_GetRemoteSocketAddress_Lorg_java_websocket_WebSocket_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetRemoteSocketAddress_Lorg_java_websocket_WebSocket_);
            return cb_GetRemoteSocketAddress_Lorg_java_websocket_WebSocket_;
        }

        static IntPtr n_GetRemoteSocketAddress_Lorg_java_websocket_WebSocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetRemoteSocketAddress (p0));
            return __ret;
        }

        /// <summary>
        /// Same path as GetLocalSocketAddress, but calls the Java getRemoteSocketAddress.
        /// </summary>
        [Register ("getRemoteSocketAddress", "(Lorg/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;", "GetGetRemoteSocketAddress_Lorg_java_websocket_WebSocket_Handler")]
        public override unsafe global::Java.Net.InetSocketAddress GetRemoteSocketAddress (IWebSocket p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                global::Java.Net.InetSocketAddress __ret = global::Java.Lang.Object.GetObject<global::Java.Net.InetSocketAddress> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getRemoteSocketAddress.(Lorg/java_websocket/WebSocket;)Ljava/net/InetSocketAddress;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for releaseBuffers, used when a subclass overrides ReleaseBuffers.
        /// </summary>
        static Delegate cb_ReleaseBuffers_Lorg_java_websocket_WebSocket_;

        static Delegate GetReleaseBuffers_Lorg_java_websocket_WebSocket_Handler ()
        {
            if (cb_ReleaseBuffers_Lorg_java_websocket_WebSocket_ == null)
                cb_ReleaseBuffers_Lorg_java_websocket_WebSocket_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ReleaseBuffers_Lorg_java_websocket_WebSocket_);
            return cb_ReleaseBuffers_Lorg_java_websocket_WebSocket_;
        }

        /// <summary>
        /// Java-to-managed path for releaseBuffers; it wraps the connection and calls the virtual
        /// method.
        /// </summary>
        static void n_ReleaseBuffers_Lorg_java_websocket_WebSocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.ReleaseBuffers (p0);
        }

        /// <summary>
        /// Protected and virtual with a Java body, shaped like AllocateBuffers: one connection
        /// argument and no result.
        /// </summary>
        [Register ("releaseBuffers", "(Lorg/java_websocket/WebSocket;)V", "GetReleaseBuffers_Lorg_java_websocket_WebSocket_Handler")]
        protected virtual unsafe void ReleaseBuffers (global::Org.Java_websocket.IWebSocket p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("releaseBuffers.(Lorg/java_websocket/WebSocket;)V", this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for removeConnection.
        /// </summary>
        static Delegate cb_RemoveConnection_Lorg_java_websocket_WebSocket_;

        static Delegate GetRemoveConnection_Lorg_java_websocket_WebSocket_Handler ()
        {
            if (cb_RemoveConnection_Lorg_java_websocket_WebSocket_ == null)
                cb_RemoveConnection_Lorg_java_websocket_WebSocket_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_RemoveConnection_Lorg_java_websocket_WebSocket_);
            return cb_RemoveConnection_Lorg_java_websocket_WebSocket_;
        }

        /// <summary>
        /// Returns the override's bool to Java as the result of removeConnection.
        /// </summary>
        static bool n_RemoveConnection_Lorg_java_websocket_WebSocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Java_websocket.IWebSocket p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.RemoveConnection (p0);
            return __ret;
        }

        /// <summary>
        /// Protected and virtual; its bool result comes from the Java body unless overridden.
        /// </summary>
        [Register ("removeConnection", "(Lorg/java_websocket/WebSocket;)Z", "GetRemoveConnection_Lorg_java_websocket_WebSocket_Handler")]
        protected virtual unsafe bool RemoveConnection (global::Org.Java_websocket.IWebSocket p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                bool __ret = _members.InstanceMethods.InvokeVirtualBooleanMethod ("removeConnection.(Lorg/java_websocket/WebSocket;)Z", this, __args);
                return __ret;
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for run, used when a subclass overrides Run.
        /// </summary>
        static Delegate cb_Run;

        static Delegate GetRunHandler ()
        {
            if (cb_Run == null)
                cb_Run = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Run);
            return cb_Run;
        }

        /// <summary>
        /// Entry point when Java code runs this server as a java.lang.Runnable. It forwards to the
        /// virtual Run, so an override receives the call.
        /// </summary>
        static void n_Run (IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Run ();
        }

        /// <summary>
        /// Implements IRunnable. Calling it from C# runs the Java run body on the caller's thread,
        /// or the override when called on a subclass through the handler.
        /// </summary>
        [Register ("run", "()V", "GetRunHandler")]
        public virtual unsafe void Run ()
        {
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod ("run.()V", this, null);
            } finally {
            }
        }

        /// <summary>
        /// Non-virtual with no connector, so subclasses cannot intercept it. A managed factory must
        /// derive from Java.Lang.Object, or the cast below throws InvalidCastException before any
        /// JNI call.
        /// </summary>
        [Register ("setWebSocketFactory", "(Lorg/java_websocket/server/WebSocketServer$WebSocketServerFactory;)V", "")]
        public unsafe void SetWebSocketFactory (Org.Java_websocket.Server.WebSocketServer.IWebSocketServerFactory p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null factory is sent to Java as a null reference.
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setWebSocketFactory.(Lorg/java_websocket/server/WebSocketServer$WebSocketServerFactory;)V", this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for start.
        /// </summary>
        static Delegate cb_Start;

        static Delegate GetStartHandler ()
        {
            if (cb_Start == null)
                cb_Start = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Start);
            return cb_Start;
        }

        /// <summary>
        /// Java-to-managed path for start; it forwards to the virtual Start.
        /// </summary>
        static void n_Start (IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Start ();
        }

        /// <summary>
        /// Virtual call to Java's start; a subclass override is reached from Java through
        /// GetStartHandler.
        /// </summary>
        [Register ("start", "()V", "GetStartHandler")]
        public virtual unsafe void Start ()
        {
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod ("start.()V", this, null);
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for the parameterless stop overload.
        /// </summary>
        static Delegate cb_Stop;

        static Delegate GetStopHandler ()
        {
            if (cb_Stop == null)
                cb_Stop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Stop);
            return cb_Stop;
        }

        static void n_Stop (IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Stop ();
        }

        /// <summary>
        /// Parameterless stop. It is distinct from Stop(int), and each overload has its own
        /// delegate field and handler.
        /// </summary>
        [Register ("stop", "()V", "GetStopHandler")]
        public virtual unsafe void Stop ()
        {
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod ("stop.()V", this, null);
            } finally {
            }
        }

        /// <summary>
        /// Delegate cache for stop(int), kept apart from the parameterless overload by the _I
        /// suffix matching its signature.
        /// </summary>
        static Delegate cb_Stop_I;

        static Delegate GetStop_IHandler ()
        {
            if (cb_Stop_I == null)
                cb_Stop_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_Stop_I);
            return cb_Stop_I;
        }

        static void n_Stop_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Stop (p0);
        }

        /// <summary>
        /// p0 is passed unchanged as a Java int under the (I)V signature; this binding gives it no
        /// range check.
        /// </summary>
        [Register ("stop", "(I)V", "GetStop_IHandler")]
        public virtual unsafe void Stop (int p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("stop.(I)V", this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Delegate caches for the getters of Address, Draft, FlashSecurityPolicy and Port, each
        /// filled by its own Get...Handler on first use.
        /// </summary>
        static Delegate cb_getAddress;
        static Delegate cb_getDraft;
        static Delegate cb_getFlashSecurityPolicy;
        static Delegate cb_getPort;

        /// <summary>
        /// Read-only property over Java getAddress. The Register attribute sits on the getter,
        /// which ties the accessor itself to the Java method.
        /// </summary>
        public virtual unsafe global::Java.Net.InetSocketAddress Address {
            [Register ("getAddress", "()Ljava/net/InetSocketAddress;", "GetGetAddressHandler")]
            get {
                try {
                    global::Java.Net.InetSocketAddress __ret = global::Java.Lang.Object.GetObject<global::Java.Net.InetSocketAddress> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getAddress.()Ljava/net/InetSocketAddress;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                }
            }
        }

        static Delegate GetGetAddressHandler ()
        {
            if (cb_getAddress == null)
                cb_getAddress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAddress);
            return cb_getAddress;
        }

        /// <summary>
        /// Java-to-managed path for getAddress when a subclass overrides Address.
        /// </summary>
        static IntPtr n_GetAddress (IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The address the override returns goes back as a new local reference, or as a JNI
            // null.
            return JNIEnv.ToLocalJniHandle (__this.Address);
        }

        /// <summary>
        /// Backed by getDraft, which returns a java.util.List of Draft; the Java list is wrapped as
        /// an IList.
        /// </summary>
        public virtual unsafe global::System.Collections.Generic.IList<global::Org.Java_websocket.Drafts.Draft> Draft {
            [Register ("getDraft", "()Ljava/util/List;", "GetGetDraftHandler")]
            get {
                try {
                    // The wrapper takes over the local reference returned by getDraft.
                    global::System.Collections.Generic.IList<global::Org.Java_websocket.Drafts.Draft> __ret = global::Android.Runtime.JavaList<global::Org.Java_websocket.Drafts.Draft>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod ("getDraft.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                }
            }
        }

        static Delegate GetGetDraftHandler ()
        {
            if (cb_getDraft == null)
                cb_getDraft = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDraft);
            return cb_getDraft;
        }

        /// <summary>
        /// Java-to-managed path for getDraft when a subclass overrides Draft.
        /// </summary>
        static IntPtr n_GetDraft (IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The override's list is converted back to a Java List local reference for the caller.
            return global::Android.Runtime.JavaList<global::Org.Java_websocket.Drafts.Draft>.ToLocalJniHandle (__this.Draft);
        }

        /// <summary>
        /// Protected, read-only string property over getFlashSecurityPolicy; subclasses can
        /// override it and Java reaches the override through its handler.
        /// </summary>
        protected virtual unsafe string FlashSecurityPolicy {
            [Register ("getFlashSecurityPolicy", "()Ljava/lang/String;", "GetGetFlashSecurityPolicyHandler")]
            get {
                try {
                    // GetString copies the returned Java string into a managed string, and
                    // TransferLocalRef releases the returned local reference afterwards.
                    string __ret = JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getFlashSecurityPolicy.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                }
            }
        }

        static Delegate GetGetFlashSecurityPolicyHandler ()
        {
            if (cb_getFlashSecurityPolicy == null)
                cb_getFlashSecurityPolicy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFlashSecurityPolicy);
            return cb_getFlashSecurityPolicy;
        }

        /// <summary>
        /// Java-to-managed path for getFlashSecurityPolicy.
        /// </summary>
        static IntPtr n_GetFlashSecurityPolicy (IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString creates a fresh Java string as a local reference that becomes the Java
            // call's return value; a null policy yields a JNI null.
            return JNIEnv.NewString (__this.FlashSecurityPolicy);
        }

        /// <summary>
        /// Read-only int over getPort. It returns the value as given by the Java body or an
        /// override.
        /// </summary>
        public virtual unsafe int Port {
            [Register ("getPort", "()I", "GetGetPortHandler")]
            get {
                try {
                    int __ret = _members.InstanceMethods.InvokeVirtualInt32Method ("getPort.()I", this, null);
                    return __ret;
                } finally {
                }
            }
        }

        static Delegate GetGetPortHandler ()
        {
            if (cb_getPort == null)
                cb_getPort = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPort);
            return cb_getPort;
        }

        /// <summary>
        /// Returns the overridden Port to Java as a plain int, with no reference to manage.
        /// </summary>
        static int n_GetPort (IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Java_websocket.Server.WebSocketServer __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Server.WebSocketServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Port;
        }

        /// <summary>
        /// Read through a non-virtual call without a connector, so it cannot be overridden. Its
        /// declared type is IWebSocketFactory rather than IWebSocketServerFactory, so reaching
        /// WrapChannel on the result needs a cast.
        /// </summary>
        public unsafe global::Org.Java_websocket.IWebSocketFactory WebSocketFactory {
            [Register ("getWebSocketFactory", "()Lorg/java_websocket/WebSocketFactory;", "")]
            get {
                try {
                    global::Org.Java_websocket.IWebSocketFactory __ret = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocketFactory> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getWebSocketFactory.()Lorg/java_websocket/WebSocketFactory;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                }
            }
        }

        /// <summary>
        /// Member table for the outer Java class. The outer type's instance methods, static field
        /// and threshold properties resolve through it by their "name.signature" strings.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/server/WebSocketServer", typeof (WebSocketServer));
        /// <summary>
        /// Maps the Java static int field DECODERS. Being static, it belongs to the Java class
        /// rather than to any one server, so a write is seen by every instance.
        /// </summary>
        [Register ("DECODERS")]
        public static int Decoders {
            get {
                int __ret = _members.StaticFields.GetInt32Value ("DECODERS.I");
                return __ret;
            }
            // Writes the Java static field directly; the setter adds no check on the value.
            set {
                try {
                    _members.StaticFields.SetValue ("DECODERS.I", value);
                } finally {
                }
            }
        }

        /// <summary>
        /// Gives the runtime the outer class's member table for calls made through base members of
        /// WebSocketAdapter.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// Threshold class for the outer type, so base calls from a managed subclass resolve
        /// against this Java class.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Threshold type is WebSocketServer as registered in _members, not the runtime subclass.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Exposes the outer Java class handle held by _members as a raw IntPtr for code that needs
        /// the class rather than an instance.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
    }
}
