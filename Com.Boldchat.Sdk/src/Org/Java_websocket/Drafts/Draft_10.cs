/*
 * Exposes the Java class org/java_websocket/drafts/Draft_10 to managed code as a subclass of
 * Draft, forwarding each handshake, framing, copy and reset call across JNI to the Java object
 * held in Handle. Every managed method packs its arguments into a stack array of JNI values,
 * invokes the Java method by its name-and-descriptor key through the shared _members table, and
 * wraps the returned local reference as a managed object. In the other direction, each overridable
 * method has a cached delegate and a static n_ entry point, found through the handler name in its
 * Register attribute, which Java uses to reach a managed override: it unwraps the JNI handles,
 * calls the virtual managed method and hands back a new local reference. A Java peer must exist
 * before any call; the public constructor creates one and the protected constructor adopts one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Nio;
using Org.Java_websocket.Handshake;
using Org.Java_websocket.Framing;

namespace Org.Java_websocket.Drafts {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft_10']"
	[global::Android.Runtime.Register ("org/java_websocket/drafts/Draft_10", DoNotGenerateAcw=true)]
	public class Draft_10 : global::Org.Java_websocket.Drafts.Draft {

		/// <summary>
		/// One lookup table for this Java class, shared by every instance. It resolves the JNI
		/// class and the managed type, and it looks up and caches method IDs by their
		/// name-and-descriptor keys, so each call below reuses them.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/drafts/Draft_10", typeof (Draft_10));

		/// <summary>
		/// JNI class handle taken from _members. It is marked new because Draft declares its own
		/// class_ref for its own Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the runtime this class's member table, so lookups made for a Draft_10 instance
		/// resolve against org/java_websocket/drafts/Draft_10.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this marks Draft_10 as the boundary type. The runtime
		/// compares an instance's actual type against it to tell a plain wrapper from a managed
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, also read from _members so that both always
		/// describe the same class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer value says whether this wrapper
		/// takes over the given reference or only copies it, so a caller that passes
		/// TransferLocalRef must not delete that reference afterwards.
		/// </summary>
		protected Draft_10 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft_10']/constructor[@name='Draft_10' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Draft_10 ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the runtime builds this object for a Java instance that
			// was created first. Returning here prevents a second Java object from being made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() rather than typeof(Draft_10) lets a managed subclass get a
				// Java peer of its own type. Calls on that peer into overridden methods then come
				// back to the managed code.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Adopts the new local reference as this wrapper's handle. It must be set before
				// FinishCreateInstance, which runs the no-argument Java constructor on that
				// object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of AcceptHandshakeAsClient. It stays null
		/// until its handler is first asked for and is reused after that.
		/// </summary>
		static Delegate cb_acceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute below. The runtime calls it when a
		/// managed subclass overrides AcceptHandshakeAsClient, to bind the Java method to the n_
		/// entry point; types that never override the method never build the delegate.
		/// </summary>
		static Delegate GetAcceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_Handler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the static entry point so that an exception
			// thrown by managed code is passed to the Java side instead of unwinding through
			// native frames.
			if (cb_acceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_ == null)
				cb_acceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_AcceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_);
			return cb_acceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_;
		}

		/// <summary>
		/// Entry point that Java calls with raw handles. Both handshakes are looked up with
		/// DoNotTransfer because the references belong to the Java caller, and a null handle gives
		/// a null argument.
		/// </summary>
		static IntPtr n_AcceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Draft_10 __this = global::Java.Lang.Object.GetObject<Draft_10> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Org.Java_websocket.Handshake.IClientHandshake? p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IClientHandshake> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.Handshake.IServerHandshake? p1 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IServerHandshake> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method so that a managed override runs. The result goes back as a
			// fresh local reference, which the Java side releases with its own frame.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AcceptHandshakeAsClient (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		[Register ("acceptHandshakeAsClient", "(Lorg/java_websocket/handshake/ClientHandshake;Lorg/java_websocket/handshake/ServerHandshake;)Lorg/java_websocket/drafts/Draft$HandshakeState;", "GetAcceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_Handler")]
		public override unsafe global::Org.Java_websocket.Drafts.Draft.HandshakeState AcceptHandshakeAsClient (global::Org.Java_websocket.Handshake.IClientHandshake? p0, global::Org.Java_websocket.Handshake.IServerHandshake? p1)
		{
			try {
				// One stack slot for each Java parameter, in declaration order. A null argument is
				// sent as IntPtr.Zero, which Java receives as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0)?.Handle ?? IntPtr.Zero);
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) p1)?.Handle ?? IntPtr.Zero);
				// The key must match the Java name and descriptor exactly, or the method lookup
				// fails at run time. When this object is a managed subclass, the call goes to the
				// Java implementation without virtual dispatch, so an override that calls base
				// does not loop back into itself.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("acceptHandshakeAsClient.(Lorg/java_websocket/handshake/ClientHandshake;Lorg/java_websocket/handshake/ServerHandshake;)Lorg/java_websocket/drafts/Draft$HandshakeState;", this, __args);
				// TransferLocalRef hands the returned local reference to the wrapper, which
				// releases it. The null-forgiving mark only silences the compiler; a null from
				// Java would still come back as null.
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft.HandshakeState> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		/// <summary>
		/// Separate delegate cache for the one-argument server-side handshake check.
		/// </summary>
		static Delegate cb_acceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern as the client handler, bound to a single-reference marshal signature
		/// because only the client handshake crosses over.
		/// </summary>
		static Delegate GetAcceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_Handler ()
		{
			if (cb_acceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_ == null)
				cb_acceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AcceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_);
			return cb_acceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_;
		}

		/// <summary>
		/// Only the client handshake is unwrapped here, again without taking ownership of the
		/// caller's reference.
		/// </summary>
		static IntPtr n_AcceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Draft_10 __this = global::Java.Lang.Object.GetObject<Draft_10> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Org.Java_websocket.Handshake.IClientHandshake? p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IClientHandshake> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result, whether it comes from Java or from an override, is converted
			// back to a local JNI handle for the Java caller.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AcceptHandshakeAsServer (p0));
			return __ret;
		}
#pragma warning restore 0169

		[Register ("acceptHandshakeAsServer", "(Lorg/java_websocket/handshake/ClientHandshake;)Lorg/java_websocket/drafts/Draft$HandshakeState;", "GetAcceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_Handler")]
		public override unsafe global::Org.Java_websocket.Drafts.Draft.HandshakeState AcceptHandshakeAsServer (global::Org.Java_websocket.Handshake.IClientHandshake? p0)
		{
			try {
				// A single slot, because the Java descriptor takes one ClientHandshake parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0)?.Handle ?? IntPtr.Zero);
				// Same key rule as the client variant: the descriptor text has to match the Java
				// declaration character for character.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("acceptHandshakeAsServer.(Lorg/java_websocket/handshake/ClientHandshake;)Lorg/java_websocket/drafts/Draft$HandshakeState;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft.HandshakeState> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for CopyInstance. Its handler uses a receiver-only marshal signature
		/// because the method takes no arguments.
		/// </summary>
		static Delegate cb_copyInstance;
#pragma warning disable 0169
		static Delegate GetCopyInstanceHandler ()
		{
			if (cb_copyInstance == null)
				cb_copyInstance = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_CopyInstance);
			return cb_copyInstance;
		}

		/// <summary>
		/// CopyInstance takes no arguments, so only the receiver is unwrapped. The object it
		/// returns goes back as a new local reference.
		/// </summary>
		static IntPtr n_CopyInstance (IntPtr jnienv, IntPtr native__this)
		{
			Draft_10 __this = global::Java.Lang.Object.GetObject<Draft_10> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CopyInstance ());
		}
#pragma warning restore 0169

		[Register ("copyInstance", "()Lorg/java_websocket/drafts/Draft;", "GetCopyInstanceHandler")]
		public override unsafe global::Org.Java_websocket.Drafts.Draft CopyInstance ()
		{
			try {
				// Passes null for the argument array because the descriptor
				// ()Lorg/java_websocket/drafts/Draft; takes no parameters.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("copyInstance.()Lorg/java_websocket/drafts/Draft;", this, null);
				// The result is typed as the base Draft, so a caller that needs Draft_10 members
				// has to cast it.
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		static Delegate cb_createBinaryFrame_Lorg_java_websocket_framing_Framedata_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate that routes Java calls of createBinaryFrame to a managed
		/// override.
		/// </summary>
		static Delegate GetCreateBinaryFrame_Lorg_java_websocket_framing_Framedata_Handler ()
		{
			if (cb_createBinaryFrame_Lorg_java_websocket_framing_Framedata_ == null)
				cb_createBinaryFrame_Lorg_java_websocket_framing_Framedata_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateBinaryFrame_Lorg_java_websocket_framing_Framedata_);
			return cb_createBinaryFrame_Lorg_java_websocket_framing_Framedata_;
		}

		static IntPtr n_CreateBinaryFrame_Lorg_java_websocket_framing_Framedata_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Draft_10 __this = global::Java.Lang.Object.GetObject<Draft_10> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Framedata is an interface, so GetObject returns a wrapper implementing IFramedata
			// over whatever Java class was passed.
			global::Org.Java_websocket.Framing.IFramedata? p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.IFramedata> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateBinaryFrame (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Turns one frame object into a Java ByteBuffer. The buffer stays a Java object, and
		/// managed code reads it through the ByteBuffer wrapper.
		/// </summary>
		[Register ("createBinaryFrame", "(Lorg/java_websocket/framing/Framedata;)Ljava/nio/ByteBuffer;", "GetCreateBinaryFrame_Lorg_java_websocket_framing_Framedata_Handler")]
		public override unsafe global::Java.Nio.ByteBuffer CreateBinaryFrame (global::Org.Java_websocket.Framing.IFramedata? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0)?.Handle ?? IntPtr.Zero);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createBinaryFrame.(Lorg/java_websocket/framing/Framedata;)Ljava/nio/ByteBuffer;", this, __args);
				// The ByteBuffer wrapper takes ownership of the returned local reference through
				// TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the String overload of createFrames. The ByteBuffer overload keeps
		/// its own cache, because both overloads share a name and differ only in the descriptor.
		/// </summary>
		static Delegate cb_createFrames_Ljava_lang_String_Z;
#pragma warning disable 0169
		/// <summary>
		/// The marshal signature carries the JNI boolean (Z) as a plain bool parameter, so the flag
		/// reaches the n_ method without conversion.
		/// </summary>
		static Delegate GetCreateFrames_Ljava_lang_String_ZHandler ()
		{
			if (cb_createFrames_Ljava_lang_String_Z == null)
				cb_createFrames_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_L) n_CreateFrames_Ljava_lang_String_Z);
			return cb_createFrames_Ljava_lang_String_Z;
		}

		static IntPtr n_CreateFrames_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			Draft_10 __this = global::Java.Lang.Object.GetObject<Draft_10> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string. A null handle yields null.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// JavaList.ToLocalJniHandle turns the managed list back into a java.util.List
			// reference, so an override may return any IList of frames.
			IntPtr __ret = global::Android.Runtime.JavaList<global::Org.Java_websocket.Framing.IFramedata>.ToLocalJniHandle (__this.CreateFrames (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		[Register ("createFrames", "(Ljava/lang/String;Z)Ljava/util/List;", "GetCreateFrames_Ljava_lang_String_ZHandler")]
		public override unsafe global::System.Collections.Generic.IList<global::Org.Java_websocket.Framing.IFramedata> CreateFrames (string? p0, bool p1)
		{
			// NewString creates a Java string local reference before the try, so the finally can
			// always delete it. A null p0 gives IntPtr.Zero, which reaches Java as null.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The flag goes in the second slot as a JNI boolean, matching the Z in the
				// descriptor.
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createFrames.(Ljava/lang/String;Z)Ljava/util/List;", this, __args);
				// FromJniHandle presents the returned java.util.List as an IList of frames and
				// takes ownership of its local reference.
				return global::Android.Runtime.JavaList<global::Org.Java_websocket.Framing.IFramedata>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Deleting the string reference after the call has returned or thrown keeps each
				// call from adding a local reference to the current JNI frame, which can hold only
				// a limited number.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_createFrames_Ljava_nio_ByteBuffer_Z;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the ByteBuffer overload. Its Register attribute names it separately from the
		/// String overload so that each descriptor binds to its own entry point.
		/// </summary>
		static Delegate GetCreateFrames_Ljava_nio_ByteBuffer_ZHandler ()
		{
			if (cb_createFrames_Ljava_nio_ByteBuffer_Z == null)
				cb_createFrames_Ljava_nio_ByteBuffer_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_L) n_CreateFrames_Ljava_nio_ByteBuffer_Z);
			return cb_createFrames_Ljava_nio_ByteBuffer_Z;
		}

		static IntPtr n_CreateFrames_Ljava_nio_ByteBuffer_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			Draft_10 __this = global::Java.Lang.Object.GetObject<Draft_10> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The buffer is wrapped with DoNotTransfer, so the Java caller keeps ownership of the
			// reference it passed.
			global::Java.Nio.ByteBuffer? p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaList<global::Org.Java_websocket.Framing.IFramedata>.ToLocalJniHandle (__this.CreateFrames (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		[Register ("createFrames", "(Ljava/nio/ByteBuffer;Z)Ljava/util/List;", "GetCreateFrames_Ljava_nio_ByteBuffer_ZHandler")]
		public override unsafe global::System.Collections.Generic.IList<global::Org.Java_websocket.Framing.IFramedata> CreateFrames (global::Java.Nio.ByteBuffer? p0, bool p1)
		{
			// Unlike the String overload, the buffer is already a Java object. No local reference
			// is created here, so there is nothing to delete in the finally.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0)?.Handle ?? IntPtr.Zero);
				__args [1] = new JniArgumentValue (p1);
				// Same method name as the String overload; only the descriptor text selects this
				// version.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createFrames.(Ljava/nio/ByteBuffer;Z)Ljava/util/List;", this, __args);
				return global::Android.Runtime.JavaList<global::Org.Java_websocket.Framing.IFramedata>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		static Delegate cb_getCloseHandshakeType;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate for Java calls of getCloseHandshakeType on a managed
		/// subclass.
		/// </summary>
		static Delegate GetGetCloseHandshakeTypeHandler ()
		{
			if (cb_getCloseHandshakeType == null)
				cb_getCloseHandshakeType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCloseHandshakeType);
			return cb_getCloseHandshakeType;
		}

		static IntPtr n_GetCloseHandshakeType (IntPtr jnienv, IntPtr native__this)
		{
			Draft_10 __this = global::Java.Lang.Object.GetObject<Draft_10> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed result to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.GetCloseHandshakeType ());
		}
#pragma warning restore 0169

		[Register ("getCloseHandshakeType", "()Lorg/java_websocket/drafts/Draft$CloseHandshakeType;", "GetGetCloseHandshakeTypeHandler")]
		public override unsafe global::Org.Java_websocket.Drafts.Draft.CloseHandshakeType GetCloseHandshakeType ()
		{
			try {
				// A receiver-only call: no arguments, and the descriptor returns
				// Draft$CloseHandshakeType.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCloseHandshakeType.()Lorg/java_websocket/drafts/Draft$CloseHandshakeType;", this, null);
				// The returned Java object is wrapped as Draft.CloseHandshakeType, and with
				// TransferLocalRef the wrapper owns that reference.
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft.CloseHandshakeType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		static Delegate cb_postProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for postProcessHandshakeRequestAsClient, bound to a one-reference marshal
		/// signature.
		/// </summary>
		static Delegate GetPostProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_Handler ()
		{
			if (cb_postProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_ == null)
				cb_postProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_PostProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_);
			return cb_postProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_;
		}

		static IntPtr n_PostProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Draft_10 __this = global::Java.Lang.Object.GetObject<Draft_10> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The builder argument is wrapped through its interface without taking ownership, like
			// the handshakes above.
			global::Org.Java_websocket.Handshake.IClientHandshakeBuilder? p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IClientHandshakeBuilder> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.PostProcessHandshakeRequestAsClient (p0));
			return __ret;
		}
#pragma warning restore 0169

		[Register ("postProcessHandshakeRequestAsClient", "(Lorg/java_websocket/handshake/ClientHandshakeBuilder;)Lorg/java_websocket/handshake/ClientHandshakeBuilder;", "GetPostProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_Handler")]
		public override unsafe global::Org.Java_websocket.Handshake.IClientHandshakeBuilder PostProcessHandshakeRequestAsClient (global::Org.Java_websocket.Handshake.IClientHandshakeBuilder? p0)
		{
			// The client request builder goes to Java in the single slot, and the builder that
			// Java returns is wrapped for the caller.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0)?.Handle ?? IntPtr.Zero);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("postProcessHandshakeRequestAsClient.(Lorg/java_websocket/handshake/ClientHandshakeBuilder;)Lorg/java_websocket/handshake/ClientHandshakeBuilder;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IClientHandshakeBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the server response post-processing path, which carries two
		/// references.
		/// </summary>
		static Delegate cb_postProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_;
#pragma warning disable 0169
		static Delegate GetPostProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_Handler ()
		{
			if (cb_postProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_ == null)
				cb_postProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PostProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_);
			return cb_postProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_;
		}

		static IntPtr n_PostProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Draft_10 __this = global::Java.Lang.Object.GetObject<Draft_10> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Org.Java_websocket.Handshake.IClientHandshake? p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IClientHandshake> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The second handle is unwrapped as IServerHandshakeBuilder, the narrower type named
			// in the Java parameter list.
			global::Org.Java_websocket.Handshake.IServerHandshakeBuilder? p1 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IServerHandshakeBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.PostProcessHandshakeResponseAsServer (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// The descriptor returns HandshakeBuilder, the wider interface, so the managed result is
		/// IHandshakeBuilder even though a server builder is passed in.
		/// </summary>
		[Register ("postProcessHandshakeResponseAsServer", "(Lorg/java_websocket/handshake/ClientHandshake;Lorg/java_websocket/handshake/ServerHandshakeBuilder;)Lorg/java_websocket/handshake/HandshakeBuilder;", "GetPostProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_Handler")]
		public override unsafe global::Org.Java_websocket.Handshake.IHandshakeBuilder PostProcessHandshakeResponseAsServer (global::Org.Java_websocket.Handshake.IClientHandshake? p0, global::Org.Java_websocket.Handshake.IServerHandshakeBuilder? p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0)?.Handle ?? IntPtr.Zero);
				// The request handshake fills the first slot and the response builder the second,
				// in the order the descriptor lists them.
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) p1)?.Handle ?? IntPtr.Zero);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("postProcessHandshakeResponseAsServer.(Lorg/java_websocket/handshake/ClientHandshake;Lorg/java_websocket/handshake/ServerHandshakeBuilder;)Lorg/java_websocket/handshake/HandshakeBuilder;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IHandshakeBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft_10']/method[@name='readVersion' and count(parameter)=1 and parameter[1][@type='org.java_websocket.handshake.Handshakedata']]"
		[Register ("readVersion", "(Lorg/java_websocket/handshake/Handshakedata;)I", "")]
		public unsafe static int ReadVersion (global::Org.Java_websocket.Handshake.IHandshakedata? p0)
		{
			// Static, and registered with an empty handler name, so no callback exists and a
			// subclass cannot replace it. The call goes straight to the Java static method and
			// needs no receiver.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0)?.Handle ?? IntPtr.Zero);
				// InvokeInt32Method returns the Java int directly, so there is no reference to
				// wrap or release.
				var __rm = _members.StaticMethods.InvokeInt32Method ("readVersion.(Lorg/java_websocket/handshake/Handshakedata;)I", __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for reset. Its marshal signature ends in V because nothing is returned.
		/// </summary>
		static Delegate cb_reset;
#pragma warning disable 0169
		static Delegate GetResetHandler ()
		{
			if (cb_reset == null)
				cb_reset = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Reset);
			return cb_reset;
		}

		/// <summary>
		/// Void path: the override runs and nothing is handed back to Java, so no local reference
		/// is created.
		/// </summary>
		static void n_Reset (IntPtr jnienv, IntPtr native__this)
		{
			Draft_10 __this = global::Java.Lang.Object.GetObject<Draft_10> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Reset ();
		}
#pragma warning restore 0169

		[Register ("reset", "()V", "GetResetHandler")]
		public override unsafe void Reset ()
		{
			try {
				// Calls the Java reset on this object's peer. With no arguments and no result,
				// only the receiver crosses JNI.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("reset.()V", this, null);
			} finally {
			}
		}

		static Delegate cb_translateFrame_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate for Java calls of translateFrame on a managed subclass.
		/// </summary>
		static Delegate GetTranslateFrame_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_translateFrame_Ljava_nio_ByteBuffer_ == null)
				cb_translateFrame_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_TranslateFrame_Ljava_nio_ByteBuffer_);
			return cb_translateFrame_Ljava_nio_ByteBuffer_;
		}

		static IntPtr n_TranslateFrame_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Draft_10 __this = global::Java.Lang.Object.GetObject<Draft_10> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Nio.ByteBuffer? p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed list of frames is converted back into a java.util.List reference for the
			// Java caller.
			IntPtr __ret = global::Android.Runtime.JavaList<global::Org.Java_websocket.Framing.IFramedata>.ToLocalJniHandle (__this.TranslateFrame (p0));
			return __ret;
		}
#pragma warning restore 0169

		[Register ("translateFrame", "(Ljava/nio/ByteBuffer;)Ljava/util/List;", "GetTranslateFrame_Ljava_nio_ByteBuffer_Handler")]
		public override unsafe global::System.Collections.Generic.IList<global::Org.Java_websocket.Framing.IFramedata> TranslateFrame (global::Java.Nio.ByteBuffer? p0)
		{
			// Sends one ByteBuffer and receives a java.util.List, which is wrapped as an IList of
			// frames.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0)?.Handle ?? IntPtr.Zero);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("translateFrame.(Ljava/nio/ByteBuffer;)Ljava/util/List;", this, __args);
				return global::Android.Runtime.JavaList<global::Org.Java_websocket.Framing.IFramedata>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		static Delegate cb_translateSingleFrame_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for translateSingleFrame. Like the other handlers, it is only used when a
		/// subclass overrides the method.
		/// </summary>
		static Delegate GetTranslateSingleFrame_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_translateSingleFrame_Ljava_nio_ByteBuffer_ == null)
				cb_translateSingleFrame_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_TranslateSingleFrame_Ljava_nio_ByteBuffer_);
			return cb_translateSingleFrame_Ljava_nio_ByteBuffer_;
		}

		static IntPtr n_TranslateSingleFrame_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Draft_10 __this = global::Java.Lang.Object.GetObject<Draft_10> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Nio.ByteBuffer? p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A null frame from the managed method is returned to Java as a null handle.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.TranslateSingleFrame (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft_10']/method[@name='translateSingleFrame' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("translateSingleFrame", "(Ljava/nio/ByteBuffer;)Lorg/java_websocket/framing/Framedata;", "GetTranslateSingleFrame_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe global::Org.Java_websocket.Framing.IFramedata? TranslateSingleFrame (global::Java.Nio.ByteBuffer? p0)
		{
			// Declared virtual rather than override, and reachable through a Draft_10 reference or
			// a subclass. The buffer goes in the single slot as usual.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0)?.Handle ?? IntPtr.Zero);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("translateSingleFrame.(Ljava/nio/ByteBuffer;)Lorg/java_websocket/framing/Framedata;", this, __args);
				// Without the null-forgiving mark, a null result from Java comes back as null,
				// which matches the nullable return type.
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.IFramedata> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
