/*
 * Wraps any Java object implementing the CloseFrame interface so managed code can use it as an
 * ICloseFrame. Construction first checks the handle's Java type, then keeps a global reference to
 * the object's own runtime class. Each property and Append resolve their Java method ID against
 * that class on first use, cache it in an instance field, and call through JNIEnv. The static n_
 * methods and their lazily built delegates carry calls the other way, letting Java call a managed
 * ICloseFrame. Dispose releases the class reference before base disposal.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Java_websocket.Framing {

	/// <summary>
	/// <para>interface for close frames </para>
	/// </summary>
	/// <java-name>org/java_websocket/framing/CloseFrame</java-name>
	[global::Android.Runtime.Register ("org/java_websocket/framing/CloseFrame", DoNotGenerateAcw=true)]
	internal class ICloseFrameInvoker : global::Java.Lang.Object, global::Org.Java_websocket.Framing.ICloseFrame {
		/// <summary>
		/// Global reference to the wrapped object's actual Java class, created in the constructor
		/// and released in Dispose; all lazily resolved method IDs belong to this class.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The CloseFrame interface class itself, used only by Validate for the instance-of check.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Exposes the interface-keyed peer members to the Java.Lang.Object base.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the runtime class of the wrapped object, not the interface class from _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Hides the base GetObject so callers get an ICloseFrame; transfer decides who owns
		/// handle, and the ! asserts a non-null result.
		/// </summary>
		public new static global::Org.Java_websocket.Framing.ICloseFrame GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.ICloseFrame> (handle, transfer)!;
		}

		/// <summary>
		/// Called inside the base-constructor argument list, so a handle whose object does not
		/// implement CloseFrame throws before the base wraps it; the message names the object's
		/// real Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				             global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "org.java_websocket.framing.CloseFrame"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference once and zeroes it, so a repeated Dispose does
			// not delete it again.
			if (class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ICloseFrameInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference valid only for the current JNI frame, so it
			// is promoted to a global one and the local is deleted right away.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Lazily built JNI callback for getCloseCode, used when Java calls into a managed
		/// ICloseFrame implementation.
		/// </summary>
		static Delegate? cb_getCloseCode;
#pragma warning disable 0169
		static Delegate GetGetCloseCodeHandler ()
		{
			if (cb_getCloseCode == null)
				cb_getCloseCode = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, Int32>) n_GetCloseCode);
			return cb_getCloseCode;
		}

		/// <summary>
		/// Finds the managed ICloseFrame behind the borrowed Java this handle and returns its
		/// CloseCode as a JNI int.
		/// </summary>
		static Int32 n_GetCloseCode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.ICloseFrame> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.CloseCode;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the getCloseCode method ID; zero means not yet looked up.
		/// </summary>
		IntPtr id_getCloseCode;
		/// <summary>
		/// <para>Returns the CloseFrame code associated with this CloseFrame</para>
		/// </summary>
		/// <returns>
		/// <para>the connection close code</para>
		/// </returns>
		/// <java-name>
		/// getCloseCode
		/// </java-name>
		public int CloseCode {
			get {
				if (id_getCloseCode == IntPtr.Zero)
					id_getCloseCode = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getCloseCode", "()I");
				return global::Android.Runtime.JNIEnv.CallIntMethod (Handle, id_getCloseCode);
			}
		}

		static Delegate? cb_getMessage;
#pragma warning disable 0169
		static Delegate GetGetMessageHandler ()
		{
			if (cb_getMessage == null)
				cb_getMessage = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetMessage);
			return cb_getMessage;
		}

		static IntPtr n_GetMessage (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.ICloseFrame> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed string to a new Java string local reference for the Java
			// caller.
			return global::Android.Runtime.JNIEnv.NewString (__this.Message);
		}
#pragma warning restore 0169

		IntPtr id_getMessage;
		/// <summary>
		/// <para>Returns a Message given by the remote host why the CloseFrame was send.</para>
		/// </summary>
		/// <returns>
		/// <para>return the close frame Message. Null if there is none.</para>
		/// </returns>
		/// <java-name>
		/// getMessage
		/// </java-name>
		public string? Message {
			get {
				if (id_getMessage == IntPtr.Zero)
					id_getMessage = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getMessage", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString release the returned Java string after
				// converting it; a null Java result becomes null, as the doc comment allows.
				return global::Android.Runtime.JNIEnv.GetString (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_getMessage), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_isFin;
#pragma warning disable 0169
		static Delegate GetIsFinHandler ()
		{
			if (cb_isFin == null)
				cb_isFin = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, bool>) n_IsFin);
			return cb_isFin;
		}

		/// <summary>
		/// Forwards isFin from Java to the managed implementation's IsFin.
		/// </summary>
		static bool n_IsFin (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.ICloseFrame> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.IsFin;
		}
#pragma warning restore 0169

		IntPtr id_isFin;
		/// <summary>
		/// <para>Indicates whether this is the final frame</para>
		/// </summary>
		/// <returns>
		/// <para>True if it is , false otherwise</para>
		/// </returns>
		/// <java-name>
		/// isFin
		/// </java-name>
		public bool IsFin {
			get {
				if (id_isFin == IntPtr.Zero)
					id_isFin = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "isFin", "()Z");
				// Same lazy-ID pattern as CloseCode, with ()Z marking a boolean return.
				return global::Android.Runtime.JNIEnv.CallBooleanMethod (Handle, id_isFin);
			}
		}

		static Delegate? cb_getOpcode;
#pragma warning disable 0169
		static Delegate GetGetOpcodeHandler ()
		{
			if (cb_getOpcode == null)
				cb_getOpcode = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetOpcode);
			return cb_getOpcode;
		}

		static IntPtr n_GetOpcode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.ICloseFrame> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Reads Opcode through the IFramedata view of the object before converting it to a
			// local reference for Java.
			var __ret = ((global::Org.Java_websocket.Framing.IFramedata) __this).Opcode;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_getOpcode;
		/// <summary>
		/// <para>Enum which specifies the data contained in the payloaddata</para>
		/// </summary>
		/// <returns>
		/// <para>Opcode</para>
		/// </returns>
		/// <java-name>
		/// getOpcode
		/// </java-name>
		public global::Org.Java_websocket.Framing.FramedataOpcode? Opcode {
			get {
				if (id_getOpcode == IntPtr.Zero)
					id_getOpcode = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getOpcode", "()Lorg/java_websocket/framing/Framedata$Opcode;");
				// The returned local reference is owned and released by the wrapper; a null opcode
				// stays null.
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataOpcode> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_getOpcode), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getPayloadData;
#pragma warning disable 0169
		static Delegate GetGetPayloadDataHandler ()
		{
			if (cb_getPayloadData == null)
				cb_getPayloadData = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetPayloadData);
			return cb_getPayloadData;
		}

		static IntPtr n_GetPayloadData (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.ICloseFrame> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Payload is read through IFramedata, as in n_GetOpcode, and returned as a local
			// reference.
			var __ret = ((global::Org.Java_websocket.Framing.IFramedata) __this).PayloadData;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_getPayloadData;
		/// <summary>
		/// <para>the actual payload</para>
		/// </summary>
		/// <returns>
		/// <para>payload</para>
		/// </returns>
		/// <java-name>
		/// getPayloadData
		/// </java-name>
		public global::Java.Nio.ByteBuffer? PayloadData {
			get {
				if (id_getPayloadData == IntPtr.Zero)
					id_getPayloadData = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getPayloadData", "()Ljava/nio/ByteBuffer;");
				// Wraps the Java ByteBuffer returned by getPayloadData, taking over its local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_getPayloadData), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getTransfereMasked;
#pragma warning disable 0169
		static Delegate GetGetTransfereMaskedHandler ()
		{
			if (cb_getTransfereMasked == null)
				cb_getTransfereMasked = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, bool>) n_GetTransfereMasked);
			return cb_getTransfereMasked;
		}

		/// <summary>
		/// Forwards getTransfereMasked from Java to the managed implementation.
		/// </summary>
		static bool n_GetTransfereMasked (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.ICloseFrame> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.TransfereMasked;
		}
#pragma warning restore 0169

		IntPtr id_getTransfereMasked;
		/// <summary>
		/// <para>Whether the frame is masked when transferred to the remote endpoint.</para>
		/// </summary>
		/// <returns>
		/// <para>True if its maske to be transfered</para>
		/// </returns>
		/// <java-name>
		/// getTransfereMasked
		/// </java-name>
		public bool TransfereMasked {
			get {
				if (id_getTransfereMasked == IntPtr.Zero)
					id_getTransfereMasked = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getTransfereMasked", "()Z");
				// Calls getTransfereMasked through the cached ID; the method must exist on the
				// wrapped object's class with signature ()Z.
				return global::Android.Runtime.JNIEnv.CallBooleanMethod (Handle, id_getTransfereMasked);
			}
		}

		static Delegate? cb_append_Lorg_java_websocket_framing_Framedata_;
#pragma warning disable 0169
		static Delegate GetAppend_Lorg_java_websocket_framing_Framedata_Handler ()
		{
			if (cb_append_Lorg_java_websocket_framing_Framedata_ == null)
				cb_append_Lorg_java_websocket_framing_Framedata_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_Append_Lorg_java_websocket_framing_Framedata_);
			return cb_append_Lorg_java_websocket_framing_Framedata_;
		}

		static void n_Append_Lorg_java_websocket_framing_Framedata_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.ICloseFrame> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The argument frame is looked up as IFramedata without taking ownership of its
			// borrowed handle.
			var p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.IFramedata> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.Append (p0);
		}
#pragma warning restore 0169

		IntPtr id_append_Lorg_java_websocket_framing_Framedata_;
		/// <summary>
		/// <para>Appends additional data to this frame instance.</para>
		/// </summary>
		/// <java-name>
		/// append
		/// </java-name>
		public unsafe void Append (global::Org.Java_websocket.Framing.IFramedata? p0)
		{
			// The method ID is resolved once per instance against the wrapped object's class.
			if (id_append_Lorg_java_websocket_framing_Framedata_ == IntPtr.Zero)
				id_append_Lorg_java_websocket_framing_Framedata_ = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "append", "(Lorg/java_websocket/framing/Framedata;)V");
			// Unlike the properties, this call passes its argument through a stack-allocated
			// JValue buffer given to CallVoidMethod.
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			// Null becomes a null Java reference; a non-null frame must be a Java.Lang.Object for
			// the cast to work.
			__args [0] = new global::Android.Runtime.JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_append_Lorg_java_websocket_framing_Framedata_, __args);
		}

		/// <summary>
		/// Peer members keyed by the CloseFrame interface name; they supply java_class_ref and
		/// ThresholdType, while the calls themselves use the per-instance IDs above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/framing/CloseFrame", typeof (ICloseFrameInvoker));
	}
}
