/*
 * Wraps a Java object that implements the websocket factory interface, so managed code can call
 * its two createWebSocket overloads and Java can call back into managed implementations through
 * the static n_ methods. The constructor first checks the handle's Java class, then keeps a global
 * reference to the object's runtime class. That reference is used to look up method IDs on first
 * call and is released in Dispose. Outgoing calls pack their arguments into a stack array of
 * JValue, call through JNI and wrap the returned local reference as an IWebSocket.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Org.Java_websocket
{
	[global::Android.Runtime.Register ("org/java_websocket/WebSocketFactory", DoNotGenerateAcw=true)]
	internal class IWebSocketFactoryInvoker : global::Java.Lang.Object, global::Org.Java_websocket.IWebSocketFactory {

		/// <summary>
		/// Peer metadata for the interface type, shared by all instances; java_class_ref reads the
		/// interface's class handle from it for the type check in Validate.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/java_websocket/WebSocketFactory", typeof (IWebSocketFactoryInvoker));

		/// <summary>
		/// Global reference to this object's concrete Java class. A local reference would stop
		/// being valid once the constructor returns, so a global one is kept for method lookups and
		/// for ThresholdClass.
		/// </summary>
		IntPtr class_ref;

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the object's runtime class rather than the interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new global::Org.Java_websocket.IWebSocketFactory GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocketFactory> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, before any peer is set up, so a handle whose
		/// object does not implement the interface fails with InvalidCastException instead of
		/// producing an unusable wrapper.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "org.java_websocket.WebSocketFactory"));
			return handle;
		}

		/// <summary>
		/// Class_ref is set to zero after it is deleted, so a second Dispose skips the delete
		/// instead of releasing the same global reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IWebSocketFactoryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class is fetched as a local reference, promoted to a global one and the local
			// one dropped at once, so the JNI local reference table does not grow.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;
		/// <summary>
		/// The marshaling delegate is built once and cached in the static field. The PPLLL_L shape
		/// is JNI env, this, three object handles, and an object handle return.
		/// </summary>
		static Delegate GetCreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_Handler ()
		{
			if (cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ == null)
				cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLL_L) n_CreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_);
			return cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;
		}

		/// <summary>
		/// Entered from Java when a managed implementation is called. Every handle is wrapped with
		/// DoNotTransfer because the references belong to the Java caller; the List handle is
		/// viewed through JavaList rather than copied element by element.
		/// </summary>
		static IntPtr n_CreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Org.Java_websocket.IWebSocketFactory __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocketFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.WebSocketAdapter p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketAdapter> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Org.Java_websocket.Drafts.Draft> p1 = global::Android.Runtime.JavaList<global::Org.Java_websocket.Drafts.Draft>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.Socket p2 = global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (native_p2, JniHandleOwnership.DoNotTransfer);
			// The managed result goes back as a local reference, which is what a JNI native method
			// returns to its caller.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateWebSocket (p0, p1, p2));
			return __ret;
		}

		IntPtr id_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_;
		public unsafe global::Org.Java_websocket.IWebSocket CreateWebSocket (global::Org.Java_websocket.WebSocketAdapter p0, global::System.Collections.Generic.IList<global::Org.Java_websocket.Drafts.Draft> p1, global::Java.Net.Socket p2)
		{
			// The method ID is looked up once per instance against the concrete class and reused
			// on later calls.
			if (id_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ == IntPtr.Zero)
				id_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_ = JNIEnv.GetMethodID (class_ref, "createWebSocket", "(Lorg/java_websocket/WebSocketAdapter;Ljava/util/List;Ljava/net/Socket;)Lorg/java_websocket/WebSocket;");
			// The managed list is turned into a Java list local reference. Null arguments
			// elsewhere become IntPtr.Zero, which Java sees as null.
			IntPtr native_p1 = global::Android.Runtime.JavaList<global::Org.Java_websocket.Drafts.Draft>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			// TransferLocalRef hands the returned local reference to the new wrapper, so it is not
			// deleted here.
			global::Org.Java_websocket.IWebSocket __ret = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocket> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_, __args), JniHandleOwnership.TransferLocalRef);
			// The temporary list reference is only needed for the call, so it is released
			// afterwards to avoid leaking local references.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static Delegate cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_;
		static Delegate GetCreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_Handler ()
		{
			if (cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_ == null)
				cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLL_L) n_CreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_);
			return cb_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_;
		}

		/// <summary>
		/// Same flow as the list callback, except the second argument is a single Draft peer, not a
		/// list.
		/// </summary>
		static IntPtr n_CreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Org.Java_websocket.IWebSocketFactory __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.IWebSocketFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.WebSocketAdapter p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketAdapter> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.Drafts.Draft p1 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.Socket p2 = global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (native_p2, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateWebSocket (p0, p1, p2));
			return __ret;
		}

		IntPtr id_createWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_;
		/// <summary>
		/// All three arguments are existing peers whose handles are passed directly, so unlike the
		/// list overload no temporary reference needs releasing.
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

	}
}
