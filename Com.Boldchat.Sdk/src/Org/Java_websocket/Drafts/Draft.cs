/*
 * Exposes the Java WebSocket class Draft and its nested enums HandshakeState and
 * CloseHandshakeType to C# through JNI, so managed code can call Java and Java can call managed
 * overrides. Calls from C# look up a Java member through each type's static _members table by a
 * "name.signature" key, turn arguments into JNI references (null becomes a null reference) and
 * wrap the returned reference in a managed peer that takes over the local reference. Calls from
 * Java go the other way: every overridable member has a cached delegate, returned by the handler
 * method named in its Register attribute, which wraps the JNI handles, calls the C# member and
 * returns a new local reference. Abstract members have no managed body, so a concrete managed
 * subclass must supply them; virtual members fall back to the Java implementation.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Nio;
namespace Org.Java_websocket.Drafts {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft']"
	[global::Android.Runtime.Register ("org/java_websocket/drafts/Draft", DoNotGenerateAcw=true)]
	public abstract class Draft : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft.HandshakeState']"
		[global::Android.Runtime.Register ("org/java_websocket/drafts/Draft$HandshakeState", DoNotGenerateAcw = true)]
		public sealed class HandshakeState : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft.HandshakeState']/field[@name='MATCHED']"
			[Register ("MATCHED")]
			public static global::Org.Java_websocket.Drafts.Draft.HandshakeState Matched {
				// No value is cached on the managed side: every read fetches the Java static field
				// again, and TransferLocalRef hands that local reference to the returned wrapper
				// so it is released there instead of piling up in the current JNI frame.
				get {
					IntPtr __ret = _members.StaticFields.GetObjectValue ("MATCHED.Lorg/java_websocket/drafts/Draft$HandshakeState;").Handle;
					return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft.HandshakeState> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft.HandshakeState']/field[@name='NOT_MATCHED']"
			[Register ("NOT_MATCHED")]
			public static global::Org.Java_websocket.Drafts.Draft.HandshakeState NotMatched {
				// Reads the second enum constant declared here in the same way as Matched, with
				// one JNI field read per access and the local reference owned by the wrapper.
				get {
					IntPtr __ret = _members.StaticFields.GetObjectValue ("NOT_MATCHED.Lorg/java_websocket/drafts/Draft$HandshakeState;").Handle;
					return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft.HandshakeState> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Wraps an enum object that already exists in Java; the ownership flag says whether
			/// the wrapper takes over and later releases the given reference. Being internal, it
			/// leaves code outside this assembly only the static properties, ValueOf and Values as
			/// sources of instances.
			/// </summary>
			internal HandshakeState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lorg/java_websocket/drafts/Draft$HandshakeState;", "")]
			public static unsafe global::Org.Java_websocket.Drafts.Draft.HandshakeState ValueOf (string p0)
			{
				// The name must become a Java string before it can be passed, which creates a
				// local reference that this method owns until the finally block deletes it.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// A single stack slot is enough for the one argument and is freed when the
					// method returns, so nothing is allocated on the managed heap per call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Runs Java's static valueOf, which matches constant names exactly and by
					// case, so "MATCHED" yields Matched while "Matched" makes Java throw
					// IllegalArgumentException, which surfaces here as an exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lorg/java_websocket/drafts/Draft$HandshakeState;", __args);
					return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft.HandshakeState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs whether valueOf returned or threw, so a failed lookup does not leave
					// the temporary string reference alive in the JNI frame.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[global::Android.Runtime.Register ("values", "()[Lorg/java_websocket/drafts/Draft$HandshakeState;", "")]
			public static unsafe global::Org.Java_websocket.Drafts.Draft.HandshakeState[] Values ()
			{
				try {
					// Java's values() builds a new array on every call, listing the constants in
					// their declaration order; no argument array is needed, so null is passed.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lorg/java_websocket/drafts/Draft$HandshakeState;", null);
					// GetArray turns the Java array into a managed array of wrappers and releases
					// the local reference; the cast is needed because GetArray is typed as
					// returning Array.
					return (global::Org.Java_websocket.Drafts.Draft.HandshakeState[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Org.Java_websocket.Drafts.Draft.HandshakeState));
				} finally {
				}
			}

			/// <summary>
			/// Per-class table that binds this managed type to its JNI class name; every field
			/// read, static call and the type checks below go through it, and it resolves and
			/// caches the JNI IDs behind the "name.signature" keys.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/drafts/Draft$HandshakeState", typeof (HandshakeState));

			/// <summary>
			/// Raw JNI class handle for the Java enum; new hides the member of the same name
			/// inherited from the base class so lookups made through this type use its own class.
			/// </summary>
			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Lets the shared Java.Lang.Object machinery reach this enum's member table instead of
			/// the base class's.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The runtime compares an object's real class against this value to decide between
			/// virtual and non-virtual JNI dispatch.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed-side half of the dispatch check: the type registered with _members, compared
			/// against the runtime type of the object.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft.CloseHandshakeType']"
		[global::Android.Runtime.Register ("org/java_websocket/drafts/Draft$CloseHandshakeType", DoNotGenerateAcw = true)]
		public sealed class CloseHandshakeType : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft.CloseHandshakeType']/field[@name='NONE']"
			[Register ("NONE")]
			public static global::Org.Java_websocket.Drafts.Draft.CloseHandshakeType None {
				// Reads the Java static constant NONE anew on each access; the returned wrapper
				// owns the local reference produced by the field read.
				get {
					IntPtr __ret = _members.StaticFields.GetObjectValue ("NONE.Lorg/java_websocket/drafts/Draft$CloseHandshakeType;").Handle;
					return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft.CloseHandshakeType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft.CloseHandshakeType']/field[@name='ONEWAY']"
			[Register ("ONEWAY")]
			public static global::Org.Java_websocket.Drafts.Draft.CloseHandshakeType Oneway {
				// Same pattern for ONEWAY: one JNI static-field read per access, with ownership of
				// the reference passed to the wrapper.
				get {
					IntPtr __ret = _members.StaticFields.GetObjectValue ("ONEWAY.Lorg/java_websocket/drafts/Draft$CloseHandshakeType;").Handle;
					return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft.CloseHandshakeType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft.CloseHandshakeType']/field[@name='TWOWAY']"
			[Register ("TWOWAY")]
			public static global::Org.Java_websocket.Drafts.Draft.CloseHandshakeType Twoway {
				// Same pattern for TWOWAY; managed code holds none of the three constants between
				// reads.
				get {
					IntPtr __ret = _members.StaticFields.GetObjectValue ("TWOWAY.Lorg/java_websocket/drafts/Draft$CloseHandshakeType;").Handle;
					return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft.CloseHandshakeType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Used when an existing Java CloseHandshakeType object needs a managed wrapper;
			/// internal, so other assemblies obtain instances only through the static members.
			/// </summary>
			internal CloseHandshakeType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lorg/java_websocket/drafts/Draft$CloseHandshakeType;", "")]
			public static unsafe global::Org.Java_websocket.Drafts.Draft.CloseHandshakeType ValueOf (string p0)
			{
				// Temporary Java string for the constant name; it is released in the finally block
				// below even if valueOf throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Java's valueOf is exact and case-sensitive; "ONEWAY" maps to Oneway, while
					// an unknown name makes the Java side throw.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lorg/java_websocket/drafts/Draft$CloseHandshakeType;", __args);
					return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft.CloseHandshakeType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the temporary name string on every path out of the method.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[global::Android.Runtime.Register ("values", "()[Lorg/java_websocket/drafts/Draft$CloseHandshakeType;", "")]
			public static unsafe global::Org.Java_websocket.Drafts.Draft.CloseHandshakeType[] Values ()
			{
				try {
					// values() returns a new Java array in declaration order each time, so
					// repeated calls cost one JNI call and one array conversion each.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lorg/java_websocket/drafts/Draft$CloseHandshakeType;", null);
					// Converts the Java array into managed wrappers; GetArray returns Array, hence
					// the cast to the typed array.
					return (global::Org.Java_websocket.Drafts.Draft.CloseHandshakeType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Org.Java_websocket.Drafts.Draft.CloseHandshakeType));
				} finally {
				}
			}

			/// <summary>
			/// Member table for this enum, keyed by its JNI name with the nested class written
			/// after "$", as JNI names nested classes.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/drafts/Draft$CloseHandshakeType", typeof (CloseHandshakeType));

			/// <summary>
			/// JNI class handle for CloseHandshakeType, hiding the inherited member of the same
			/// name.
			/// </summary>
			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Routes base-class member lookups to this enum's table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// JNI class used as the threshold when the runtime decides how to dispatch calls on
			/// this type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type paired with the threshold class for the dispatch decision.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

		}

		/// <summary>
		/// Member table for Draft itself: all static and instance field access, static calls and
		/// virtual calls in the rest of the class are resolved through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/drafts/Draft", typeof (Draft));

		/// <summary>
		/// Raw JNI class handle for Draft; hides the inherited member so code using Draft.class_ref
		/// gets this class.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns Draft's table; the virtual calls below compare it with the object's real type to
		/// pick a dispatch mode.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// JNI class for Draft, used to tell whether an instance is plain Draft or a managed
		/// subclass with its own Java type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass for the same dispatch decision.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, for example one returned from a Java call; the
		/// ownership flag decides whether the wrapper takes over the reference it is given.
		/// </summary>
		protected Draft (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft']/field[@name='FLASH_POLICY_REQUEST']"
		[Register ("FLASH_POLICY_REQUEST")]
		public static IList<byte> FlashPolicyRequest {
			get {
				// "[B" is the JNI signature for a byte array, so the field is read as a Java
				// byte[] reference on every access.
				IntPtr __ret = _members.StaticFields.GetObjectValue ("FLASH_POLICY_REQUEST.[B").Handle;
				// The Java byte array comes back as an IList<byte> wrapper, and the wrapper takes
				// ownership of the local reference from the field read.
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft']/field[@name='INITIAL_FAMESIZE']"
		[Register ("INITIAL_FAMESIZE")]
		public static int InitialFamesize {
			get {
				// Reads the Java static int on every access, so a value changed from Java code is
				// seen on the next read.
				int __ret = _members.StaticFields.GetInt32Value ("INITIAL_FAMESIZE.I");
				return __ret;
			}
			// Writes the static field of the Java class itself, so the new value applies to every
			// user of Draft in the process, Java callers included.
			set {
				try {
					_members.StaticFields.SetValue ("INITIAL_FAMESIZE.I", value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft']/field[@name='MAX_FAME_SIZE']"
		[Register ("MAX_FAME_SIZE")]
		public static int MaxFameSize {
			// Like InitialFamesize, a direct read of a Java static int with no managed copy in
			// between.
			get {
				int __ret = _members.StaticFields.GetInt32Value ("MAX_FAME_SIZE.I");
				return __ret;
			}
			// Changes the Java static field for the whole process, not for one Draft instance.
			set {
				try {
					_members.StaticFields.SetValue ("MAX_FAME_SIZE.I", value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft']/field[@name='continuousFrameType']"
		[Register ("continuousFrameType")]
		protected global::Org.Java_websocket.Framing.FramedataOpcode ContinuousFrameType {
			get {
				// Reads the field of this particular Java object; it is protected, so only
				// subclasses reach it from C#.
				IntPtr __ret = _members.InstanceFields.GetObjectValue ("continuousFrameType.Lorg/java_websocket/framing/Framedata$Opcode;", this).Handle;
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataOpcode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The value must be passed as a JNI reference, so a temporary local reference is
				// made first; once stored, the Java field holds its own reference, which keeps the
				// object alive after the temporary is deleted in the finally block.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("continuousFrameType.Lorg/java_websocket/framing/Framedata$Opcode;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft']/constructor[@name='Draft' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Draft () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means this object is already bound to a Java object, for instance
			// because Java constructed it and the runtime attached the handle before this body
			// ran; creating a second Java object would split the peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Uses the runtime type rather than Draft, so a managed subclass gets a Java
				// object of its own Java type, whose methods call back into the managed overrides.
				global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// The handle is attached before the Java constructor runs so that any callback
				// made during construction can find this managed object.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the no-argument Java constructor, matching the "()V" signature, on the
				// object allocated above.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of getRole; null until first requested.
		/// </summary>
		static Delegate cb_getRole;
		/// <summary>
		/// The runtime calls this handler, named in the Register attribute of Role, when it
		/// registers native methods for a managed subclass; the delegate is created on the first
		/// request and reused after that.
		/// </summary>
		static Delegate GetGetRoleHandler ()
		{
			if (cb_getRole == null)
				cb_getRole = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRole);
			return cb_getRole;
		}

		/// <summary>
		/// Entry point when Java calls getRole on a managed subclass: it finds the managed peer,
		/// reads the possibly overridden Role and returns a new local reference for Java to use.
		/// </summary>
		static IntPtr n_GetRole (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the this reference belongs to the calling Java frame; the
			// wrapper must not release it.
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Role);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft']/method[@name='getRole' and count(parameter)=0]"
		public virtual unsafe global::Org.Java_websocket.WebSocketRole Role {
			// The Java getter getRole is exposed as the get accessor of a property, so the
			// registration sits on the accessor rather than on a method.
			[global::Android.Runtime.Register ("getRole", "()Lorg/java_websocket/WebSocket$Role;", "GetGetRoleHandler")]
			get {
				try {
					// InvokeVirtual uses a normal virtual JNI call when the object's type is
					// Draft's own peer type; for a managed subclass it makes a non-virtual call to
					// Draft's Java method, so a C# override calling base.Role reaches Java instead
					// of re-entering itself.
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getRole.()Lorg/java_websocket/WebSocket$Role;", this, null);
					// Wraps the returned role object and takes ownership of its local reference.
					return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketRole> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to acceptHandshakeAsClient on managed subclasses.
		/// </summary>
		static Delegate cb_acceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_;
#pragma warning disable 0169
		static Delegate GetAcceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_Handler ()
		{
			// Created on the first request from the runtime and then reused for later
			// registrations.
			if (cb_acceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_ == null)
				cb_acceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_AcceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_);
			return cb_acceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_;
		}

		/// <summary>
		/// Java passes the client and server handshakes as raw references; both are wrapped without
		/// taking ownership, since the Java caller still owns them.
		/// </summary>
		static IntPtr n_AcceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.Handshake.IClientHandshake p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IClientHandshake> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.Handshake.IServerHandshake p1 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IServerHandshake> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Calls the managed override, which chooses the HandshakeState; its result is turned
			// into a fresh local reference that Java receives as the return value.
			global::Org.Java_websocket.Drafts.Draft.HandshakeState __ret = __this.AcceptHandshakeAsClient (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract with no Java fallback in C#: every concrete managed subclass must implement it,
		/// and Java calls reach that implementation through the native callback above.
		/// </summary>
		[global::Android.Runtime.Register ("acceptHandshakeAsClient", "(Lorg/java_websocket/handshake/ClientHandshake;Lorg/java_websocket/handshake/ServerHandshake;)Lorg/java_websocket/drafts/Draft$HandshakeState;", "GetAcceptHandshakeAsClient_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshake_Handler")]
		public abstract global::Org.Java_websocket.Drafts.Draft.HandshakeState AcceptHandshakeAsClient (global::Org.Java_websocket.Handshake.IClientHandshake p0, global::Org.Java_websocket.Handshake.IServerHandshake p1);

		/// <summary>
		/// Cached delegate for the server-side acceptance callback from Java.
		/// </summary>
		static Delegate cb_acceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_;
#pragma warning disable 0169
		static Delegate GetAcceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_Handler ()
		{
			// Built lazily when the runtime first asks for the handler named in the Register
			// attribute below.
			if (cb_acceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_ == null)
				cb_acceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AcceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_);
			return cb_acceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_;
		}

		/// <summary>
		/// Takes only the client handshake, since on the server side the request is the input being
		/// judged.
		/// </summary>
		static IntPtr n_AcceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.Handshake.IClientHandshake p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IClientHandshake> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the managed override and returns its HandshakeState to Java as a new local
			// reference.
			global::Org.Java_websocket.Drafts.Draft.HandshakeState __ret = __this.AcceptHandshakeAsServer (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract: a managed subclass supplies the server-side check, and Java calls arrive
		/// through the delegate above.
		/// </summary>
		[global::Android.Runtime.Register ("acceptHandshakeAsServer", "(Lorg/java_websocket/handshake/ClientHandshake;)Lorg/java_websocket/drafts/Draft$HandshakeState;", "GetAcceptHandshakeAsServer_Lorg_java_websocket_handshake_ClientHandshake_Handler")]
		public abstract global::Org.Java_websocket.Drafts.Draft.HandshakeState AcceptHandshakeAsServer (global::Org.Java_websocket.Handshake.IClientHandshake p0);

		/// <summary>
		/// Cached delegate for Java calls to basicAccept on managed subclasses.
		/// </summary>
		static Delegate cb_basicAccept_Lorg_java_websocket_handshake_Handshakedata_;
#pragma warning disable 0169
		static Delegate GetBasicAccept_Lorg_java_websocket_handshake_Handshakedata_Handler ()
		{
			// Lazily created on the first request and kept for later ones.
			if (cb_basicAccept_Lorg_java_websocket_handshake_Handshakedata_ == null)
				cb_basicAccept_Lorg_java_websocket_handshake_Handshakedata_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_BasicAccept_Lorg_java_websocket_handshake_Handshakedata_);
			return cb_basicAccept_Lorg_java_websocket_handshake_Handshakedata_;
		}

		/// <summary>
		/// The bool result goes back to Java unchanged, so unlike the reference-returning callbacks
		/// no handle has to be made.
		/// </summary>
		static bool n_BasicAccept_Lorg_java_websocket_handshake_Handshakedata_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.Handshake.IHandshakedata p0 = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IHandshakedata> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Runs the managed basicAccept, which is either an override or this class's default
			// that forwards to Java.
			bool __ret = __this.BasicAccept (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected and virtual: by default it runs the Java implementation, and subclasses may
		/// override it to change which handshakes pass.
		/// </summary>
		[global::Android.Runtime.Register ("basicAccept", "(Lorg/java_websocket/handshake/Handshakedata;)Z", "GetBasicAccept_Lorg_java_websocket_handshake_Handshakedata_Handler")]
		protected virtual unsafe bool BasicAccept (global::Org.Java_websocket.Handshake.IHandshakedata p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument becomes a null JNI reference; any other value must be a
				// Java.Lang.Object, or the explicit cast throws InvalidCastException before Java
				// is reached.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Virtual or non-virtual dispatch is chosen as for Role, so an override that calls
				// base.BasicAccept runs the Java version.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("basicAccept.(Lorg/java_websocket/handshake/Handshakedata;)Z", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to checkAlloc.
		/// </summary>
		static Delegate cb_checkAlloc_I;
#pragma warning disable 0169
		static Delegate GetCheckAlloc_IHandler ()
		{
			// Created on the first request and reused afterwards.
			if (cb_checkAlloc_I == null)
				cb_checkAlloc_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_CheckAlloc_I);
			return cb_checkAlloc_I;
		}

		/// <summary>
		/// The int passes through unchanged in both directions, so this callback only wraps this
		/// and calls the managed method.
		/// </summary>
		static int n_CheckAlloc_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the managed CheckAlloc, whether overridden or the default that calls
			// Java.
			int __ret = __this.CheckAlloc (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual with a Java default; the returned int, and any exception for an unacceptable
		/// argument, comes from the Java implementation unless a subclass overrides it.
		/// </summary>
		[global::Android.Runtime.Register ("checkAlloc", "(I)I", "GetCheckAlloc_IHandler")]
		public virtual unsafe int CheckAlloc (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A primitive int fits straight into the argument slot with no reference handling.
				__args [0] = new JniArgumentValue (p0);
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("checkAlloc.(I)I", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to continuousFrame.
		/// </summary>
		static Delegate cb_continuousFrame_Lorg_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_Z;
#pragma warning disable 0169
		static Delegate GetContinuousFrame_Lorg_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_ZHandler ()
		{
			// Created on the first request and reused afterwards.
			if (cb_continuousFrame_Lorg_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_Z == null)
				cb_continuousFrame_Lorg_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZ_L) n_ContinuousFrame_Lorg_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_Z);
			return cb_continuousFrame_Lorg_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_Z;
		}

		/// <summary>
		/// The opcode and buffer are wrapped without taking ownership, while fin arrives as a plain
		/// bool.
		/// </summary>
		static IntPtr n_ContinuousFrame_Lorg_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_opcode, IntPtr native_buffer, bool fin)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.Framing.FramedataOpcode opcode = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.FramedataOpcode> (native_opcode, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer buffer = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_buffer, JniHandleOwnership.DoNotTransfer);
			// Calls the managed ContinuousFrame, which returns a managed list of frames.
			IList<global::Org.Java_websocket.Framing.IFramedata> __ret = __this.ContinuousFrame (opcode, buffer, fin);
			// Turns the managed list into a Java List local reference, since Java expects a
			// java.util.List back.
			return JavaList<global::Org.Java_websocket.Framing.IFramedata>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft']/method[@name='continuousFrame' and count(parameter)=3 and parameter[1][@type='org.java_websocket.framing.Framedata.Opcode'] and parameter[2][@type='java.nio.ByteBuffer'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register ("continuousFrame", "(Lorg/java_websocket/framing/Framedata$Opcode;Ljava/nio/ByteBuffer;Z)Ljava/util/List;", "GetContinuousFrame_Lorg_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_ZHandler")]
		public virtual unsafe IList<global::Org.Java_websocket.Framing.IFramedata> ContinuousFrame (global::Org.Java_websocket.Framing.FramedataOpcode p0, global::Java.Nio.ByteBuffer p1, bool p2)
		{
			// Virtual with a Java default; the three arguments fill three stack slots in the same
			// order as the JNI signature.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null opcode or buffer becomes a null JNI reference; how Java handles that
				// depends on the Java implementation.
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (((object) p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("continuousFrame.(Lorg/java_websocket/framing/Framedata$Opcode;Ljava/nio/ByteBuffer;Z)Ljava/util/List;", this, __args);
				// Wraps the returned Java list as an IList and takes ownership of its local
				// reference.
				return JavaList<global::Org.Java_websocket.Framing.IFramedata>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to copyInstance.
		/// </summary>
		static Delegate cb_copyInstance;
		static Delegate GetCopyInstanceHandler ()
		{
			if (cb_copyInstance == null)
				cb_copyInstance = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_CopyInstance);
			return cb_copyInstance;
		}

		/// <summary>
		/// Java asks the managed subclass for its copy, and the returned Draft goes back to Java as
		/// a new local reference.
		/// </summary>
		static IntPtr n_CopyInstance (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CopyInstance ());
		}

		/// <summary>
		/// Abstract: every managed subclass must say how to make a new Draft of its own kind, and
		/// Java reaches that code through the callback above.
		/// </summary>
		[global::Android.Runtime.Register ("copyInstance", "()Lorg/java_websocket/drafts/Draft;", "GetCopyInstanceHandler")]
		public abstract global::Org.Java_websocket.Drafts.Draft CopyInstance ();

		/// <summary>
		/// Cached delegate for Java calls to createBinaryFrame.
		/// </summary>
		static Delegate cb_createBinaryFrame_Lorg_java_websocket_framing_Framedata_;
#pragma warning disable 0169
		static Delegate GetCreateBinaryFrame_Lorg_java_websocket_framing_Framedata_Handler ()
		{
			// Created on the first request and reused afterwards.
			if (cb_createBinaryFrame_Lorg_java_websocket_framing_Framedata_ == null)
				cb_createBinaryFrame_Lorg_java_websocket_framing_Framedata_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateBinaryFrame_Lorg_java_websocket_framing_Framedata_);
			return cb_createBinaryFrame_Lorg_java_websocket_framing_Framedata_;
		}

		/// <summary>
		/// The frame is wrapped as IFramedata without taking ownership, and the resulting
		/// ByteBuffer is returned as a new local reference.
		/// </summary>
		static IntPtr n_CreateBinaryFrame_Lorg_java_websocket_framing_Framedata_ (IntPtr jnienv, IntPtr native__this, IntPtr native_framedata)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.Framing.IFramedata framedata = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Framing.IFramedata> (native_framedata, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer __ret = __this.CreateBinaryFrame (framedata);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract: a subclass must turn one frame into its byte form, with no Java fallback.
		/// </summary>
		[global::Android.Runtime.Register ("createBinaryFrame", "(Lorg/java_websocket/framing/Framedata;)Ljava/nio/ByteBuffer;", "GetCreateBinaryFrame_Lorg_java_websocket_framing_Framedata_Handler")]
		public abstract global::Java.Nio.ByteBuffer CreateBinaryFrame (global::Org.Java_websocket.Framing.IFramedata p0);

		/// <summary>
		/// Java has two createFrames overloads, so each JNI signature gets its own cached delegate
		/// and handler; this one is for the String form.
		/// </summary>
		static Delegate cb_createFrames_Ljava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetCreateFrames_Ljava_lang_String_ZHandler ()
		{
			// Created on the first request and reused afterwards.
			if (cb_createFrames_Ljava_lang_String_Z == null)
				cb_createFrames_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_L) n_CreateFrames_Ljava_lang_String_Z);
			return cb_createFrames_Ljava_lang_String_Z;
		}

		/// <summary>
		/// The text arrives as a Java string reference and mask as a plain bool.
		/// </summary>
		static IntPtr n_CreateFrames_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_text, bool mask)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java characters into a new .NET string; DoNotTransfer leaves the caller's
			// reference alone.
			string text = JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
			IList<global::Org.Java_websocket.Framing.IFramedata> __ret = __this.CreateFrames (text, mask);
			// The managed list of frames is converted into a Java List local reference for the
			// caller.
			return JavaList<global::Org.Java_websocket.Framing.IFramedata>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract String overload: a subclass must split text into frames, with mask passed
		/// through.
		/// </summary>
		[global::Android.Runtime.Register ("createFrames", "(Ljava/lang/String;Z)Ljava/util/List;", "GetCreateFrames_Ljava_lang_String_ZHandler")]
		public abstract IList<global::Org.Java_websocket.Framing.IFramedata> CreateFrames (string p0, bool p1);

		/// <summary>
		/// Separate delegate for the ByteBuffer overload of createFrames, keyed by its own JNI
		/// signature.
		/// </summary>
		static Delegate cb_createFrames_Ljava_nio_ByteBuffer_Z;
#pragma warning disable 0169
		static Delegate GetCreateFrames_Ljava_nio_ByteBuffer_ZHandler ()
		{
			// Created on the first request and reused afterwards.
			if (cb_createFrames_Ljava_nio_ByteBuffer_Z == null)
				cb_createFrames_Ljava_nio_ByteBuffer_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_L) n_CreateFrames_Ljava_nio_ByteBuffer_Z);
			return cb_createFrames_Ljava_nio_ByteBuffer_Z;
		}

		static IntPtr n_CreateFrames_Ljava_nio_ByteBuffer_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_binary, bool mask)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The buffer is wrapped without taking ownership, so the Java caller keeps managing
			// its reference.
			global::Java.Nio.ByteBuffer binary = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_binary, JniHandleOwnership.DoNotTransfer);
			IList<global::Org.Java_websocket.Framing.IFramedata> __ret = __this.CreateFrames (binary, mask);
			return JavaList<global::Org.Java_websocket.Framing.IFramedata>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract ByteBuffer overload: a subclass builds frames from binary data, with mask
		/// passed as given.
		/// </summary>
		[global::Android.Runtime.Register ("createFrames", "(Ljava/nio/ByteBuffer;Z)Ljava/util/List;", "GetCreateFrames_Ljava_nio_ByteBuffer_ZHandler")]
		public abstract IList<global::Org.Java_websocket.Framing.IFramedata> CreateFrames (global::Java.Nio.ByteBuffer p0, bool p1);

		/// <summary>
		/// Cached delegate for the two-argument createHandshake; the three-argument overload has
		/// its own.
		/// </summary>
		static Delegate cb_createHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_;
#pragma warning disable 0169
		static Delegate GetCreateHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_Handler ()
		{
			// Created on the first request and reused afterwards.
			if (cb_createHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_ == null)
				cb_createHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_CreateHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_);
			return cb_createHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_;
		}

		/// <summary>
		/// The handshake data and role are wrapped without ownership, and the list of buffers is
		/// returned as a Java List.
		/// </summary>
		static IntPtr n_CreateHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_ (IntPtr jnienv, IntPtr native__this, IntPtr native_handshakedata, IntPtr native_role)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.Handshake.IHandshakedata handshakedata = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IHandshakedata> (native_handshakedata, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.WebSocketRole role = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketRole> (native_role, JniHandleOwnership.DoNotTransfer);
			IList<global::Java.Nio.ByteBuffer> __ret = __this.CreateHandshake (handshakedata, role);
			return JavaList<global::Java.Nio.ByteBuffer>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft']/method[@name='createHandshake' and count(parameter)=2 and parameter[1][@type='org.java_websocket.handshake.Handshakedata'] and parameter[2][@type='org.java_websocket.WebSocket.Role']]"
		[global::Android.Runtime.Register ("createHandshake", "(Lorg/java_websocket/handshake/Handshakedata;Lorg/java_websocket/WebSocket$Role;)Ljava/util/List;", "GetCreateHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_Handler")]
		public virtual unsafe IList<global::Java.Nio.ByteBuffer> CreateHandshake (global::Org.Java_websocket.Handshake.IHandshakedata p0, global::Org.Java_websocket.WebSocketRole p1)
		{
			// Virtual with a Java default; the two arguments fill two stack slots in signature
			// order.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The handshake data is an interface type, so it is cast to Java.Lang.Object to
				// get its handle; a non-Java implementation makes the cast throw.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (((object) p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createHandshake.(Lorg/java_websocket/handshake/Handshakedata;Lorg/java_websocket/WebSocket$Role;)Ljava/util/List;", this, __args);
				// Wraps the returned list of ByteBuffers and takes over its local reference.
				return JavaList<global::Java.Nio.ByteBuffer>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the three-argument createHandshake, whose JNI signature ends in Z
		/// for the extra bool.
		/// </summary>
		static Delegate cb_createHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_Z;
#pragma warning disable 0169
		static Delegate GetCreateHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_ZHandler ()
		{
			// Created on the first request and reused afterwards.
			if (cb_createHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_Z == null)
				cb_createHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZ_L) n_CreateHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_Z);
			return cb_createHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_Z;
		}

		/// <summary>
		/// Same as the two-argument callback, plus withcontent passed through as a bool.
		/// </summary>
		static IntPtr n_CreateHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_handshakedata, IntPtr native_role, bool withcontent)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.Handshake.IHandshakedata handshakedata = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IHandshakedata> (native_handshakedata, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.WebSocketRole role = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketRole> (native_role, JniHandleOwnership.DoNotTransfer);
			IList<global::Java.Nio.ByteBuffer> __ret = __this.CreateHandshake (handshakedata, role, withcontent);
			return JavaList<global::Java.Nio.ByteBuffer>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft']/method[@name='createHandshake' and count(parameter)=3 and parameter[1][@type='org.java_websocket.handshake.Handshakedata'] and parameter[2][@type='org.java_websocket.WebSocket.Role'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register ("createHandshake", "(Lorg/java_websocket/handshake/Handshakedata;Lorg/java_websocket/WebSocket$Role;Z)Ljava/util/List;", "GetCreateHandshake_Lorg_java_websocket_handshake_Handshakedata_Lorg_java_websocket_WebSocket_Role_ZHandler")]
		public virtual unsafe IList<global::Java.Nio.ByteBuffer> CreateHandshake (global::Org.Java_websocket.Handshake.IHandshakedata p0, global::Org.Java_websocket.WebSocketRole p1, bool p2)
		{
			// Virtual with a Java default; three stack slots carry the data, the role and the bool
			// flag.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (((object) p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createHandshake.(Lorg/java_websocket/handshake/Handshakedata;Lorg/java_websocket/WebSocket$Role;Z)Ljava/util/List;", this, __args);
				// The returned Java list is wrapped as an IList of ByteBuffers.
				return JavaList<global::Java.Nio.ByteBuffer>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getCloseHandshakeType.
		/// </summary>
		static Delegate cb_getCloseHandshakeType;
		static Delegate GetGetCloseHandshakeTypeHandler ()
		{
			if (cb_getCloseHandshakeType == null)
				cb_getCloseHandshakeType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCloseHandshakeType);
			return cb_getCloseHandshakeType;
		}

		/// <summary>
		/// Needs no argument conversion: it reads the subclass's answer and returns it to Java as a
		/// local reference.
		/// </summary>
		static IntPtr n_GetCloseHandshakeType (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetCloseHandshakeType ());
		}

		/// <summary>
		/// Abstract: each subclass declares which CloseHandshakeType it uses.
		/// </summary>
		[global::Android.Runtime.Register ("getCloseHandshakeType", "()Lorg/java_websocket/drafts/Draft$CloseHandshakeType;", "GetGetCloseHandshakeTypeHandler")]
		public abstract global::Org.Java_websocket.Drafts.Draft.CloseHandshakeType GetCloseHandshakeType ();

		/// <summary>
		/// Cached delegate for the client-side request callback from Java.
		/// </summary>
		static Delegate cb_postProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_;
#pragma warning disable 0169
		static Delegate GetPostProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_Handler ()
		{
			// Created on the first request and reused afterwards.
			if (cb_postProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_ == null)
				cb_postProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_PostProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_);
			return cb_postProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_;
		}

		static IntPtr n_PostProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.Handshake.IClientHandshakeBuilder request = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IClientHandshakeBuilder> (native_request, JniHandleOwnership.DoNotTransfer);
			// The managed override receives the request builder and returns a builder, which may
			// be the same object, back to Java.
			global::Org.Java_websocket.Handshake.IClientHandshakeBuilder __ret = __this.PostProcessHandshakeRequestAsClient (request);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract: a subclass adjusts the client's outgoing handshake request.
		/// </summary>
		[global::Android.Runtime.Register ("postProcessHandshakeRequestAsClient", "(Lorg/java_websocket/handshake/ClientHandshakeBuilder;)Lorg/java_websocket/handshake/ClientHandshakeBuilder;", "GetPostProcessHandshakeRequestAsClient_Lorg_java_websocket_handshake_ClientHandshakeBuilder_Handler")]
		public abstract global::Org.Java_websocket.Handshake.IClientHandshakeBuilder PostProcessHandshakeRequestAsClient (global::Org.Java_websocket.Handshake.IClientHandshakeBuilder p0);

		/// <summary>
		/// Cached delegate for the server-side response callback from Java.
		/// </summary>
		static Delegate cb_postProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_;
#pragma warning disable 0169
		static Delegate GetPostProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_Handler ()
		{
			// Created on the first request and reused afterwards.
			if (cb_postProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_ == null)
				cb_postProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PostProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_);
			return cb_postProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_;
		}

		static IntPtr n_PostProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request, IntPtr native_response)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.Handshake.IClientHandshake request = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IClientHandshake> (native_request, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.Handshake.IServerHandshakeBuilder response = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IServerHandshakeBuilder> (native_response, JniHandleOwnership.DoNotTransfer);
			// The override gets the client's request and the server's response builder; its
			// result, typed as the more general IHandshakeBuilder, goes back to Java.
			global::Org.Java_websocket.Handshake.IHandshakeBuilder __ret = __this.PostProcessHandshakeResponseAsServer (request, response);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract: a subclass fills in the server's handshake response from the client request.
		/// </summary>
		[global::Android.Runtime.Register ("postProcessHandshakeResponseAsServer", "(Lorg/java_websocket/handshake/ClientHandshake;Lorg/java_websocket/handshake/ServerHandshakeBuilder;)Lorg/java_websocket/handshake/HandshakeBuilder;", "GetPostProcessHandshakeResponseAsServer_Lorg_java_websocket_handshake_ClientHandshake_Lorg_java_websocket_handshake_ServerHandshakeBuilder_Handler")]
		public abstract global::Org.Java_websocket.Handshake.IHandshakeBuilder PostProcessHandshakeResponseAsServer (global::Org.Java_websocket.Handshake.IClientHandshake p0, global::Org.Java_websocket.Handshake.IServerHandshakeBuilder p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft']/method[@name='readLine' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[global::Android.Runtime.Register ("readLine", "(Ljava/nio/ByteBuffer;)Ljava/nio/ByteBuffer;", "")]
		public static unsafe global::Java.Nio.ByteBuffer ReadLine (global::Java.Nio.ByteBuffer p0)
		{
			// Static, so there is no virtual dispatch and no override; the empty third Register
			// argument means Java cannot route this call to managed code.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Calls Java's static readLine with the buffer handle; any change to the buffer's
				// position happens on the shared Java buffer.
				global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("readLine.(Ljava/nio/ByteBuffer;)Ljava/nio/ByteBuffer;", __args);
				// Wraps the returned ByteBuffer, which may be null when Java returns null, and
				// takes ownership of its local reference.
				return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft']/method[@name='readStringLine' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[global::Android.Runtime.Register ("readStringLine", "(Ljava/nio/ByteBuffer;)Ljava/lang/String;", "")]
		public static unsafe string ReadStringLine (global::Java.Nio.ByteBuffer p0)
		{
			// Static like ReadLine, but the Java method returns a String instead of a buffer.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("readStringLine.(Ljava/nio/ByteBuffer;)Ljava/lang/String;", __args);
				// Converts the returned Java string into a .NET string and releases its local
				// reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to reset.
		/// </summary>
		static Delegate cb_reset;
		static Delegate GetResetHandler ()
		{
			if (cb_reset == null)
				cb_reset = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Reset);
			return cb_reset;
		}

		/// <summary>
		/// Returns nothing, so the callback only wraps this and calls the managed Reset.
		/// </summary>
		static void n_Reset (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Reset ();
		}

		/// <summary>
		/// Abstract: each subclass decides what state it clears when Java calls reset.
		/// </summary>
		[global::Android.Runtime.Register ("reset", "()V", "GetResetHandler")]
		public abstract void Reset ();

		/// <summary>
		/// Cached delegate for Java calls to setParseMode.
		/// </summary>
		static Delegate cb_setParseMode_Lorg_java_websocket_WebSocket_Role_;
#pragma warning disable 0169
		static Delegate GetSetParseMode_Lorg_java_websocket_WebSocket_Role_Handler ()
		{
			// Created on the first request and reused afterwards.
			if (cb_setParseMode_Lorg_java_websocket_WebSocket_Role_ == null)
				cb_setParseMode_Lorg_java_websocket_WebSocket_Role_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetParseMode_Lorg_java_websocket_WebSocket_Role_);
			return cb_setParseMode_Lorg_java_websocket_WebSocket_Role_;
		}

		/// <summary>
		/// The role is wrapped without ownership and handed to the managed SetParseMode.
		/// </summary>
		static void n_SetParseMode_Lorg_java_websocket_WebSocket_Role_ (IntPtr jnienv, IntPtr native__this, IntPtr native_role)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Java_websocket.WebSocketRole role = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.WebSocketRole> (native_role, JniHandleOwnership.DoNotTransfer);
			__this.SetParseMode (role);
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual with a Java default: stores the parse role in the Java object unless a subclass
		/// overrides it.
		/// </summary>
		[global::Android.Runtime.Register ("setParseMode", "(Lorg/java_websocket/WebSocket$Role;)V", "GetSetParseMode_Lorg_java_websocket_WebSocket_Role_Handler")]
		public virtual unsafe void SetParseMode (global::Org.Java_websocket.WebSocketRole p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Uses virtual or non-virtual dispatch as for Role, so base.SetParseMode from an
				// override reaches Java.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setParseMode.(Lorg/java_websocket/WebSocket$Role;)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to translateFrame.
		/// </summary>
		static Delegate cb_translateFrame_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetTranslateFrame_Ljava_nio_ByteBuffer_Handler ()
		{
			// Created on the first request and reused afterwards.
			if (cb_translateFrame_Ljava_nio_ByteBuffer_ == null)
				cb_translateFrame_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_TranslateFrame_Ljava_nio_ByteBuffer_);
			return cb_translateFrame_Ljava_nio_ByteBuffer_;
		}

		static IntPtr n_TranslateFrame_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_buffer)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer buffer = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_buffer, JniHandleOwnership.DoNotTransfer);
			// The override parses the buffer into frames, and the managed list is returned to Java
			// as a Java List.
			IList<global::Org.Java_websocket.Framing.IFramedata> __ret = __this.TranslateFrame (buffer);
			return JavaList<global::Org.Java_websocket.Framing.IFramedata>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract: a subclass must turn raw bytes into frame objects.
		/// </summary>
		[global::Android.Runtime.Register ("translateFrame", "(Ljava/nio/ByteBuffer;)Ljava/util/List;", "GetTranslateFrame_Ljava_nio_ByteBuffer_Handler")]
		public abstract IList<global::Org.Java_websocket.Framing.IFramedata> TranslateFrame (global::Java.Nio.ByteBuffer p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft']/method[@name='translateHandshakeHttp' and count(parameter)=2 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='org.java_websocket.WebSocket.Role']]"
		[global::Android.Runtime.Register ("translateHandshakeHttp", "(Ljava/nio/ByteBuffer;Lorg/java_websocket/WebSocket$Role;)Lorg/java_websocket/handshake/HandshakeBuilder;", "")]
		public static unsafe global::Org.Java_websocket.Handshake.IHandshakeBuilder TranslateHandshakeHttp (global::Java.Nio.ByteBuffer p0, global::Org.Java_websocket.WebSocketRole p1)
		{
			// Static helper with no managed override path; both arguments map null to a null JNI
			// reference.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (((object) p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Calls Java's static translateHandshakeHttp, which reads the HTTP handshake from
				// the buffer according to the given role.
				global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("translateHandshakeHttp.(Ljava/nio/ByteBuffer;Lorg/java_websocket/WebSocket$Role;)Lorg/java_websocket/handshake/HandshakeBuilder;", __args);
				// Wraps the result as IHandshakeBuilder and takes ownership of the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IHandshakeBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to translateHandshake.
		/// </summary>
		static Delegate cb_translateHandshake_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetTranslateHandshake_Ljava_nio_ByteBuffer_Handler ()
		{
			// Created on the first request and reused afterwards.
			if (cb_translateHandshake_Ljava_nio_ByteBuffer_ == null)
				cb_translateHandshake_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_TranslateHandshake_Ljava_nio_ByteBuffer_);
			return cb_translateHandshake_Ljava_nio_ByteBuffer_;
		}

		static IntPtr n_TranslateHandshake_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_buffer)
		{
			global::Org.Java_websocket.Drafts.Draft __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Drafts.Draft> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer buffer = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_buffer, JniHandleOwnership.DoNotTransfer);
			// Calls the managed TranslateHandshake, which is either an override or the default
			// that forwards to Java, and returns its handshake data as a new local reference.
			global::Org.Java_websocket.Handshake.IHandshakedata __ret = __this.TranslateHandshake (buffer);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft']/method[@name='translateHandshake' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[global::Android.Runtime.Register ("translateHandshake", "(Ljava/nio/ByteBuffer;)Lorg/java_websocket/handshake/Handshakedata;", "GetTranslateHandshake_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe global::Org.Java_websocket.Handshake.IHandshakedata TranslateHandshake (global::Java.Nio.ByteBuffer p0)
		{
			// Virtual with a Java default; an override can parse handshakes differently and call
			// base to fall back to Java.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Virtual or non-virtual dispatch is chosen from the object's real type, as for
				// the other virtual members.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("translateHandshake.(Ljava/nio/ByteBuffer;)Lorg/java_websocket/handshake/Handshakedata;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Java_websocket.Handshake.IHandshakedata> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
