/*
 * Binds the Java FramedataImpl1 class to managed code, letting .NET code construct frames and read
 * or set their fin flag, opcode, payload buffer and masking flag. Managed calls go through the
 * shared _members table, which finds each Java member by a name-plus-signature key and invokes it
 * virtually on the Java peer. Calls from Java into a managed subclass's overrides arrive through
 * the static n_ methods. The Get...Handler methods named in the Register attributes create their
 * delegates lazily. The protected properties skip the Java getters and setters and read or write
 * the Java fields directly.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Org.Java_websocket.Framing {

	/// <summary>
	/// <para>Implementation for fram data</para>
	/// </summary>
	/// <java-name>org/java_websocket/framing/FramedataImpl1</java-name>
	[global::Android.Runtime.Register ("org/java_websocket/framing/FramedataImpl1", DoNotGenerateAcw=true)]
	public class FramedataImpl1 : global::Java.Lang.Object, global::Org.Java_websocket.Framing.IFrameBuilder, global::Org.Java_websocket.Framing.IFramedata {
		/// <summary>
		/// Cached JNI callback for isFin; null until GetIsFinHandler first runs, then reused for
		/// every later registration.
		/// </summary>
		static Delegate? cb_isFin;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on IsFin, so the runtime calls it when a managed
		/// subclass overrides IsFin and Java needs a native entry point; the delegate is built once
		/// and kept in cb_isFin.
		/// </summary>
		static Delegate GetIsFinHandler ()
		{
			if (cb_isFin == null)
				cb_isFin = global::Android.Runtime.JNINativeWrapper.CreateDelegate((global::System.Func<global::System.IntPtr, global::System.IntPtr, bool>) n_IsFin);
			return cb_isFin;
		}

		/// <summary>
		/// Java-to-managed entry for isFin: finds the managed peer for the Java this pointer
		/// without taking ownership of the borrowed JNI handle, then reads the virtual IsFin so a
		/// subclass override answers.
		/// </summary>
		static bool n_IsFin (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataImpl1>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.IsFin;
		}

		static Delegate? cb_getOpcode;
		static Delegate GetGetOpcodeHandler ()
		{
			if (cb_getOpcode == null)
				cb_getOpcode = global::Android.Runtime.JNINativeWrapper.CreateDelegate((global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_GetOpcode);
			return cb_getOpcode;
		}

		/// <summary>
		/// Returns the opcode as a new local JNI reference, which the Java caller receives;
		/// DoNotTransfer on lookup leaves the incoming handle owned by JNI.
		/// </summary>
		static global::System.IntPtr n_GetOpcode (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataImpl1>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Opcode);
		}

		static Delegate? cb_getPayloadData;
		static Delegate GetGetPayloadDataHandler ()
		{
			if (cb_getPayloadData == null)
				cb_getPayloadData = global::Android.Runtime.JNINativeWrapper.CreateDelegate((global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_GetPayloadData);
			return cb_getPayloadData;
		}

		/// <summary>
		/// Same pattern as n_GetOpcode, handing the payload ByteBuffer back to Java as a local
		/// reference.
		/// </summary>
		static global::System.IntPtr n_GetPayloadData (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataImpl1>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.PayloadData);
		}

		static Delegate? cb_getTransfereMasked;
		static Delegate GetGetTransfereMaskedHandler ()
		{
			if (cb_getTransfereMasked == null)
				cb_getTransfereMasked = global::Android.Runtime.JNINativeWrapper.CreateDelegate((global::System.Func<global::System.IntPtr, global::System.IntPtr, bool>) n_GetTransfereMasked);
			return cb_getTransfereMasked;
		}

		/// <summary>
		/// Forwards getTransfereMasked from Java to the managed property, returning the bool
		/// unchanged.
		/// </summary>
		static bool n_GetTransfereMasked (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataImpl1>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.TransfereMasked;
		}

		static Delegate? cb_append_Lorg_java_websocket_framing_Framedata_;
		static Delegate GetAppend_Lorg_java_websocket_framing_Framedata_Handler ()
		{
			if (cb_append_Lorg_java_websocket_framing_Framedata_ == null)
				cb_append_Lorg_java_websocket_framing_Framedata_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate((global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_Append_Lorg_java_websocket_framing_Framedata_);
			return cb_append_Lorg_java_websocket_framing_Framedata_;
		}

		/// <summary>
		/// Both the receiver and the argument frame are borrowed JNI handles, so both are looked up
		/// with DoNotTransfer before Append runs on the managed peer.
		/// </summary>
		static void n_Append_Lorg_java_websocket_framing_Framedata_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataImpl1>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.IFramedata>(native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.Append (p0);
		}

		static Delegate? cb_setFin_Z;
		static Delegate GetSetFin_ZHandler ()
		{
			if (cb_setFin_Z == null)
				cb_setFin_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate((global::System.Action<global::System.IntPtr, global::System.IntPtr, bool>) n_SetFin_Z);
			return cb_setFin_Z;
		}

		/// <summary>
		/// A primitive bool arrives by value from JNI, so only the receiver needs a peer lookup.
		/// </summary>
		static void n_SetFin_Z (global::System.IntPtr jnienv, global::System.IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataImpl1>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetFin (p0);
		}

		static Delegate? cb_setOptcode_Lorg_java_websocket_framing_Framedata_Opcode_;
		static Delegate GetSetOptcode_Lorg_java_websocket_framing_Framedata_Opcode_Handler ()
		{
			if (cb_setOptcode_Lorg_java_websocket_framing_Framedata_Opcode_ == null)
				cb_setOptcode_Lorg_java_websocket_framing_Framedata_Opcode_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate((global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_SetOptcode_Lorg_java_websocket_framing_Framedata_Opcode_);
			return cb_setOptcode_Lorg_java_websocket_framing_Framedata_Opcode_;
		}

		/// <summary>
		/// The opcode argument is wrapped as a FramedataOpcode peer without taking its reference,
		/// then passed to SetOptcode.
		/// </summary>
		static void n_SetOptcode_Lorg_java_websocket_framing_Framedata_Opcode_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataImpl1>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataOpcode>(native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetOptcode (p0);
		}

		static Delegate? cb_setPayload_Ljava_nio_ByteBuffer_;
		static Delegate GetSetPayload_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_setPayload_Ljava_nio_ByteBuffer_ == null)
				cb_setPayload_Ljava_nio_ByteBuffer_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate((global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_SetPayload_Ljava_nio_ByteBuffer_);
			return cb_setPayload_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Wraps the incoming Java ByteBuffer as a managed peer and hands it to SetPayload.
		/// </summary>
		static void n_SetPayload_Ljava_nio_ByteBuffer_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataImpl1>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer>(native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetPayload (p0);
		}

		static Delegate? cb_setTransferemasked_Z;
		static Delegate GetSetTransferemasked_ZHandler ()
		{
			if (cb_setTransferemasked_Z == null)
				cb_setTransferemasked_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate((global::System.Action<global::System.IntPtr, global::System.IntPtr, bool>) n_SetTransferemasked_Z);
			return cb_setTransferemasked_Z;
		}

		/// <summary>
		/// Receives the masking flag from Java as a plain bool and forwards it to
		/// SetTransferemasked.
		/// </summary>
		static void n_SetTransferemasked_Z (global::System.IntPtr jnienv, global::System.IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataImpl1>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetTransferemasked (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Static Java field emptyarray, typed byte[]; reads and writes go straight to the field
		/// through _members, not through any Java method.
		/// </summary>
		[global::Android.Runtime.Register ("emptyarray")]
		protected static global::System.Collections.Generic.IList<byte> Emptyarray {
			get {
				// Field key is the name plus its JNI type, where [B means byte array.
				const string __id = "emptyarray.[B";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the local reference from the field read to the returned
				// JavaArray wrapper, which then owns it.
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "emptyarray.[B";
				// Builds a local Java byte array handle from the managed list for the field
				// assignment.
				var native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue (__id, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					// The Java field now holds its own reference, so the temporary local one is
					// deleted even if SetValue throws.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Instance field fin, a Java boolean (Z), read and written directly on this object rather
		/// than via isFin or setFin.
		/// </summary>
		[global::Android.Runtime.Register ("fin")]
		protected bool Fin {
			get {
				const string __id = "fin.Z";

			var __v = _members.InstanceFields.GetBooleanValue (__id, this);
			return __v;
			}
			set {
				const string __id = "fin.Z";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Instance field optcode; the $ in the type descriptor marks Opcode as a nested type of
		/// Framedata.
		/// </summary>
		[global::Android.Runtime.Register ("optcode")]
		protected global::Org.Java_websocket.Framing.FramedataOpcode? Optcode {
			get {
				const string __id = "optcode.Lorg/java_websocket/framing/Framedata$Opcode;";
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				// A null Java field yields a null handle, which GetObject returns as null,
				// matching the nullable property type.
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataOpcode> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "optcode.Lorg/java_websocket/framing/Framedata$Opcode;";
				// The value is converted to a local reference for SetValue and released in
				// finally, since the field keeps its own reference afterwards.
				var native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Instance field transferemasked, a Java boolean, accessed directly rather than through
		/// the getter or setter.
		/// </summary>
		[global::Android.Runtime.Register ("transferemasked")]
		protected bool Transferemasked {
			get {
				const string __id = "transferemasked.Z";

			var __v = _members.InstanceFields.GetBooleanValue (__id, this);
			return __v;
			}
			set {
				const string __id = "transferemasked.Z";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Handle of the Java FramedataImpl1 class as resolved by _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, reports the declared Java class and managed type of this
		/// binding to the Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the base who owns javaReference and
		/// whether it must release it.
		/// </summary>
		protected FramedataImpl1 (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Single peer-member table for the type, keyed by the Java class name; every field access,
		/// method call and constructor in this class resolves its Java member through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/framing/FramedataImpl1", typeof (FramedataImpl1));
		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "(Lorg/java_websocket/framing/Framedata;)V", "")]
		public unsafe FramedataImpl1 (global::Org.Java_websocket.Framing.IFramedata? p0) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached, for example when Java
			// itself triggered construction, so no second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null frame is passed as a null Java reference; otherwise p0 must be a
				// Java.Lang.Object, or the cast throws InvalidCastException.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// GetType() rather than typeof(FramedataImpl1) lets a managed subclass be
				// instantiated through its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lorg/java_websocket/framing/Framedata;)V", GetType (), __args);
				// Ownership of the new local reference moves to this object before
				// FinishCreateInstance runs, so the managed peer is registered first.
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lorg/java_websocket/framing/Framedata;)V", this, __args);
			} finally {
			}
		}

		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "(Lorg/java_websocket/framing/Framedata$Opcode;)V", "")]
		public unsafe FramedataImpl1 (global::Org.Java_websocket.Framing.FramedataOpcode? p0) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// Same null handling as the frame constructor: a null opcode becomes a null Java
				// reference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lorg/java_websocket/framing/Framedata$Opcode;)V", GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lorg/java_websocket/framing/Framedata$Opcode;)V", this, __args);
			} finally {
			}
		}

		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe FramedataImpl1 () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The no-argument signature ()V needs no argument buffer, so null is passed for
				// the arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <java-name>
		/// isFin
		/// </java-name>
		public virtual unsafe bool IsFin {
			// Registers the Java name isFin, its signature ()Z, and the handler factory used when
			// a managed subclass overrides this property.
			[global::Android.Runtime.Register ("isFin", "()Z", "GetIsFinHandler")]
			get {
				// The member key is the method name and JNI signature joined by a dot, the form
				// _members expects.
				const string __id = "isFin.()Z";

				try {
					// Calls isFin on the Java object with no arguments, dispatching virtually so
					// overrides in Java subclasses apply.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <java-name>
		/// getOpcode
		/// </java-name>
		public virtual unsafe global::Org.Java_websocket.Framing.FramedataOpcode? Opcode {
			[global::Android.Runtime.Register ("getOpcode", "()Lorg/java_websocket/framing/Framedata$Opcode;", "GetGetOpcodeHandler")]
			get {
				const string __id = "getOpcode.()Lorg/java_websocket/framing/Framedata$Opcode;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets the wrapper take and release the returned local
					// reference; a null opcode from Java comes back as null.
					return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataOpcode> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <java-name>
		/// getPayloadData
		/// </java-name>
		public virtual unsafe global::Java.Nio.ByteBuffer? PayloadData {
			[global::Android.Runtime.Register ("getPayloadData", "()Ljava/nio/ByteBuffer;", "GetGetPayloadDataHandler")]
			get {
				const string __id = "getPayloadData.()Ljava/nio/ByteBuffer;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Same handling as Opcode: the result wraps the Java buffer, and null stays
					// null.
					return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <java-name>
		/// getTransfereMasked
		/// </java-name>
		public virtual unsafe bool TransfereMasked {
			[global::Android.Runtime.Register ("getTransfereMasked", "()Z", "GetGetTransfereMaskedHandler")]
			get {
				const string __id = "getTransfereMasked.()Z";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <java-name>
		/// append
		/// </java-name>
		[global::Android.Runtime.Register ("append", "(Lorg/java_websocket/framing/Framedata;)V", "GetAppend_Lorg_java_websocket_framing_Framedata_Handler")]
		public virtual unsafe void Append (global::Org.Java_websocket.Framing.IFramedata? p0)
		{
			const string __id = "append.(Lorg/java_websocket/framing/Framedata;)V";

			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null argument is sent as a null Java reference; a non-null p0 must derive from
				// Java.Lang.Object for the cast to succeed.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <java-name>
		/// setFin
		/// </java-name>
		[global::Android.Runtime.Register ("setFin", "(Z)V", "GetSetFin_ZHandler")]
		public virtual unsafe void SetFin (bool p0)
		{
			const string __id = "setFin.(Z)V";

			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The bool is packed directly into the JNI argument slot; no reference handling is
				// needed.
				__args [0] = new global::Java.Interop.JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <java-name>
		/// setOptcode
		/// </java-name>
		[global::Android.Runtime.Register ("setOptcode", "(Lorg/java_websocket/framing/Framedata$Opcode;)V", "GetSetOptcode_Lorg_java_websocket_framing_Framedata_Opcode_Handler")]
		public virtual unsafe void SetOptcode (global::Org.Java_websocket.Framing.FramedataOpcode? p0)
		{
			const string __id = "setOptcode.(Lorg/java_websocket/framing/Framedata$Opcode;)V";

			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The Java method is setOptcode, spelled differently from the getOpcode getter;
				// the signature string must match the Java name exactly.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <java-name>
		/// setPayload
		/// </java-name>
		[global::Android.Runtime.Register ("setPayload", "(Ljava/nio/ByteBuffer;)V", "GetSetPayload_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe void SetPayload (global::Java.Nio.ByteBuffer? p0)
		{
			const string __id = "setPayload.(Ljava/nio/ByteBuffer;)V";

			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// Passes the ByteBuffer's handle, or a null reference when p0 is null, to
				// setPayload.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <java-name>
		/// setTransferemasked
		/// </java-name>
		[global::Android.Runtime.Register ("setTransferemasked", "(Z)V", "GetSetTransferemasked_ZHandler")]
		public virtual unsafe void SetTransferemasked (bool p0)
		{
			const string __id = "setTransferemasked.(Z)V";

			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// Boolean argument for setTransferemasked, whose lowercase m differs from the
				// getTransfereMasked getter name.
				__args [0] = new global::Java.Interop.JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	}
}
