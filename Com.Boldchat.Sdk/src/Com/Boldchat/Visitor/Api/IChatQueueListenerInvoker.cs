/*
 * Wraps a Java object implementing the chat queue listener interface so managed code can call its
 * single onUpdateQueue method, and provides the static native callback through which Java reaches
 * a managed implementation. Construction validates the handle and keeps a global reference to its
 * runtime class for method lookups until Dispose. ChatQueueEventArgs holds the same int and bool
 * pair that the callback takes.
 */
using System;
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/ChatQueueListener", DoNotGenerateAcw=true)]
	internal class IChatQueueListenerInvoker : global::Java.Lang.Object, IChatQueueListener {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/boldchat/visitor/api/ChatQueueListener", typeof (IChatQueueListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		IntPtr class_ref;

		public static new IChatQueueListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Boldchat.Visitor.Api.IChatQueueListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Fails fast with InvalidCastException when the object is not an instance of the Java
			// interface.
			if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.visitor.api.ChatQueueListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs before the base stores the handle; the class reference is then taken as
		/// local, kept as global and the local copy freed.
		/// </summary>
		public IChatQueueListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onUpdateQueue_IZ;
#pragma warning disable 0169
		/// <summary>
		/// Creates the marshalling delegate on first use and reuses the static instance afterwards.
		/// </summary>
		static Delegate GetOnUpdateQueue_IZHandler ()
		{
			if (cb_onUpdateQueue_IZ == null)
				cb_onUpdateQueue_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_OnUpdateQueue_IZ);
			return cb_onUpdateQueue_IZ;
		}

		/// <summary>
		/// Both arguments are primitives, so they arrive by value and need no conversion or
		/// reference handling before forwarding.
		/// </summary>
		static void n_OnUpdateQueue_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Boldchat.Visitor.Api.IChatQueueListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatQueueListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnUpdateQueue (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onUpdateQueue_IZ;
		/// <summary>
		/// For example, OnUpdateQueue(3, true) looks up onUpdateQueue with signature (IZ)V, meaning
		/// an int and a boolean returning void. It then sends JValue(3) and JValue(true) in that
		/// order, which must match the signature.
		/// </summary>
		public unsafe void OnUpdateQueue (int p0, bool p1)
		{
			if (id_onUpdateQueue_IZ == IntPtr.Zero)
				id_onUpdateQueue_IZ = JNIEnv.GetMethodID (class_ref, "onUpdateQueue", "(IZ)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onUpdateQueue_IZ, __args);
		}
	}

	/// <summary>
	/// Read-only pair matching OnUpdateQueue's int and bool parameters.
	/// </summary>
	public class ChatQueueEventArgs : global::System.EventArgs {

		public ChatQueueEventArgs (int p0, bool p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		int p0;
		public int P0 {
			get { return p0; }
		}

		bool p1;
		public bool P1 {
			get { return p1; }
		}
	}
}
