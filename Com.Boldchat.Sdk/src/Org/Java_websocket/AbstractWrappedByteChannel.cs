/*
 * Wraps a Java byte channel class so .NET code can call it and .NET subclasses can override its
 * methods. Each public member forwards through the shared _members table to the Java method named
 * by its signature string. In the other direction, Java reaches an override through a static n_
 * method. That method's delegate is built by a Get...Handler method on first use and cached in a
 * cb_ field. The two constructors differ only in which Java constructor they select: one takes a
 * plain byte channel and the other another wrapped channel.
 */
using System;
using Java.Interop;
using Android.Runtime;
using Java.Nio;

namespace Org.Java_websocket {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.java_websocket']/class[@name='AbstractWrappedByteChannel']"
	[global::Android.Runtime.Register ("org/java_websocket/AbstractWrappedByteChannel", DoNotGenerateAcw=true)]
	public class AbstractWrappedByteChannel : global::Java.Lang.Object, global::Org.Java_websocket.IWrappedByteChannel, global::Java.Nio.Channels.IByteChannel, global::Java.Nio.Channels.IReadableByteChannel, global::Java.Nio.Channels.IChannel, global::Java.IO.ICloseable, global::Java.Nio.Channels.IWritableByteChannel {
		/// <summary>
		/// Binds this type to its Java class by JNI name, and every call below resolves its method
		/// IDs through this one table, so the class name string must match the Java class exactly
		/// or every lookup fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/AbstractWrappedByteChannel", typeof (AbstractWrappedByteChannel));

		/// <summary>
		/// Raw JNI class reference for other code in this assembly that needs the Java class itself
		/// rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the runtime which Java class and managed type this
		/// binding layer stops at; the runtime uses them to choose between virtual and non-virtual
		/// Java calls for managed subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when wrapping a Java object that already exists; transfer says whether this peer
		/// takes over the given reference or keeps its own copy.
		/// </summary>
		protected AbstractWrappedByteChannel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached callback delegates, one per overridable Java method; each stays null until its
		/// Get...Handler first runs and then keeps returning that same delegate.
		/// </summary>
		static Delegate cb_isBlocking;
		static Delegate cb_isNeedRead;
		static Delegate cb_isNeedWrite;
		static Delegate cb_isOpen;
		static Delegate cb_close;
		static Delegate cb_read_Ljava_nio_ByteBuffer_;
		static Delegate cb_readMore_Ljava_nio_ByteBuffer_;
		static Delegate cb_write_Ljava_nio_ByteBuffer_;
		static Delegate cb_writeMore;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.java_websocket']/class[@name='AbstractWrappedByteChannel']/constructor[@name='AbstractWrappedByteChannel' and count(parameter)=1 and parameter[1][@type='java.nio.channels.ByteChannel']]"
		[Register (".ctor", "(Ljava/nio/channels/ByteChannel;)V", "")]
		public unsafe AbstractWrappedByteChannel (global::Java.Nio.Channels.IByteChannel p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java side created the object first and is now
			// attaching this managed peer; creating another Java instance here would leave two
			// Java objects behind one peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument becomes a null JNI reference; a non-null p0 must be a
				// Java.Lang.Object subclass, or this cast throws InvalidCastException.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Allocates using the runtime type from GetType, so a managed subclass gets its
				// own Java class rather than this base one.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/nio/channels/ByteChannel;)V", GetType (), __args);
				// Takes ownership of the local reference returned above; for a managed subclass
				// this must happen before FinishCreateInstance, so a Java constructor that calls
				// an overridden method can already find this managed peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with p0 when the allocation step did not already do
				// so, which is the case for managed subclasses.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/nio/channels/ByteChannel;)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.java_websocket']/class[@name='AbstractWrappedByteChannel']/constructor[@name='AbstractWrappedByteChannel' and count(parameter)=1 and parameter[1][@type='org.java_websocket.WrappedByteChannel']]"
		[Register (".ctor", "(Lorg/java_websocket/WrappedByteChannel;)V", "")]
		public unsafe AbstractWrappedByteChannel (global::Org.Java_websocket.IWrappedByteChannel p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Same sequence as the ByteChannel constructor; only the JNI signature differs,
				// and it picks the Java overload that takes a wrapped channel.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lorg/java_websocket/WrappedByteChannel;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lorg/java_websocket/WrappedByteChannel;)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Builds the Java-to-.NET delegate for isBlocking once and reuses it; the Register
		/// attribute on IsBlocking names this method so the runtime can find it when a managed
		/// subclass is registered with Java.
		/// </summary>
		static Delegate GetIsBlockingHandler ()
		{
			if (cb_isBlocking == null)
				cb_isBlocking = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsBlocking);
			return cb_isBlocking;
		}

		/// <summary>
		/// Runs when Java calls isBlocking on an object whose class is a managed subclass. It finds
		/// the existing managed peer for native__this without taking ownership, because JNI still
		/// owns that reference, and returns the possibly overridden property.
		/// </summary>
		static bool n_IsBlocking (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Java_websocket.AbstractWrappedByteChannel __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.AbstractWrappedByteChannel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsBlocking;
		}

		public virtual unsafe bool IsBlocking {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/class[@name='AbstractWrappedByteChannel']/method[@name='isBlocking' and count(parameter)=0]"
			[Register ("isBlocking", "()Z", "GetIsBlockingHandler")]
			get {
				try {
					
					// The Java method is called virtually when this object is exactly this type
					// and non-virtually for a managed subclass, so an override that reads
					// base.IsBlocking reaches the Java code instead of looping back into itself.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isBlocking.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Same lazy build-and-cache step as GetIsBlockingHandler, using the no-argument boolean
		/// marshaller for isNeedRead.
		/// </summary>
		static Delegate GetIsNeedReadHandler ()
		{
			if (cb_isNeedRead == null)
				cb_isNeedRead = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsNeedRead);
			return cb_isNeedRead;
		}

		static bool n_IsNeedRead (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Java_websocket.AbstractWrappedByteChannel __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.AbstractWrappedByteChannel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsNeedRead;
		}

		public virtual unsafe bool IsNeedRead {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/class[@name='AbstractWrappedByteChannel']/method[@name='isNeedRead' and count(parameter)=0]"
			[Register ("isNeedRead", "()Z", "GetIsNeedReadHandler")]
			get {
				try {
					
					// Returns the Java result unchanged; virtual versus non-virtual dispatch
					// follows the same rule as IsBlocking.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isNeedRead.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Lazily builds and caches the isNeedWrite callback delegate.
		/// </summary>
		static Delegate GetIsNeedWriteHandler ()
		{
			if (cb_isNeedWrite == null)
				cb_isNeedWrite = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsNeedWrite);
			return cb_isNeedWrite;
		}

		static bool n_IsNeedWrite (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Java_websocket.AbstractWrappedByteChannel __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.AbstractWrappedByteChannel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsNeedWrite;
		}

		public virtual unsafe bool IsNeedWrite {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/class[@name='AbstractWrappedByteChannel']/method[@name='isNeedWrite' and count(parameter)=0]"
			[Register ("isNeedWrite", "()Z", "GetIsNeedWriteHandler")]
			get {
				try {
					
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isNeedWrite.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate GetIsOpenHandler ()
		{
			if (cb_isOpen == null)
				cb_isOpen = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsOpen);
			return cb_isOpen;
		}

		/// <summary>
		/// Callback entry for isOpen; it dispatches to the managed IsOpen property, so a subclass
		/// override answers Java callers too.
		/// </summary>
		static bool n_IsOpen (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Java_websocket.AbstractWrappedByteChannel __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.AbstractWrappedByteChannel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsOpen;
		}

		public virtual unsafe bool IsOpen {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/class[@name='AbstractWrappedByteChannel']/method[@name='isOpen' and count(parameter)=0]"
			[Register ("isOpen", "()Z", "GetIsOpenHandler")]
			get {
				try {
					
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isOpen.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Uses the void-returning marshaller, since close takes no arguments and returns nothing.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Java_websocket.AbstractWrappedByteChannel __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.AbstractWrappedByteChannel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Close ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/class[@name='AbstractWrappedByteChannel']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			try {
				
				// A Java exception raised by close surfaces here as a managed exception.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("close.()V", this, null);
			} finally {
			}
		}

		static Delegate GetRead_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_read_Ljava_nio_ByteBuffer_ == null)
				cb_read_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_Read_Ljava_nio_ByteBuffer_);
			return cb_read_Ljava_nio_ByteBuffer_;
		}

		static int n_Read_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Java_websocket.AbstractWrappedByteChannel __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.AbstractWrappedByteChannel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java may pass null for the buffer; GetObject then yields null, and that null is
			// forwarded to Read as is.
			global::Java.Nio.ByteBuffer? p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.Read (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/class[@name='AbstractWrappedByteChannel']/method[@name='read' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("read", "(Ljava/nio/ByteBuffer;)I", "GetRead_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe int Read (global::Java.Nio.ByteBuffer p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Returns the Java read result as is; under the Java ReadableByteChannel contract
				// it is the number of bytes placed into p0, advancing its position by that count,
				// or -1 at end of stream.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("read.(Ljava/nio/ByteBuffer;)I", this, __args);
				return __rm;
			} finally {
			}
		}

		static Delegate GetReadMore_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_readMore_Ljava_nio_ByteBuffer_ == null)
				cb_readMore_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_ReadMore_Ljava_nio_ByteBuffer_);
			return cb_readMore_Ljava_nio_ByteBuffer_;
		}

		static int n_ReadMore_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Java_websocket.AbstractWrappedByteChannel __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.AbstractWrappedByteChannel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming buffer without taking ownership of its JNI reference, the same
			// way as for read.
			global::Java.Nio.ByteBuffer? p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.ReadMore (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/class[@name='AbstractWrappedByteChannel']/method[@name='readMore' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readMore", "(Ljava/nio/ByteBuffer;)I", "GetReadMore_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe int ReadMore (global::Java.Nio.ByteBuffer p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Passes p0 the same way as Read and returns the Java method's int result
				// unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("readMore.(Ljava/nio/ByteBuffer;)I", this, __args);
				return __rm;
			} finally {
			}
		}

		static Delegate GetWrite_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_write_Ljava_nio_ByteBuffer_ == null)
				cb_write_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_Write_Ljava_nio_ByteBuffer_);
			return cb_write_Ljava_nio_ByteBuffer_;
		}

		static int n_Write_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Java_websocket.AbstractWrappedByteChannel __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.AbstractWrappedByteChannel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards the Java buffer to the possibly overridden Write and hands its count
			// straight back to Java.
			global::Java.Nio.ByteBuffer? p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.Write (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/class[@name='AbstractWrappedByteChannel']/method[@name='write' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("write", "(Ljava/nio/ByteBuffer;)I", "GetWrite_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe int Write (global::Java.Nio.ByteBuffer p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Under the Java WritableByteChannel contract the result is the number of bytes
				// consumed from p0, which may be fewer than remain, for example 0 of 100 on a
				// non-blocking channel that is not ready.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("write.(Ljava/nio/ByteBuffer;)I", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Lazily builds and caches the writeMore callback using the void marshaller.
		/// </summary>
		static Delegate GetWriteMoreHandler ()
		{
			if (cb_writeMore == null)
				cb_writeMore = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_WriteMore);
			return cb_writeMore;
		}

		static void n_WriteMore (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Java_websocket.AbstractWrappedByteChannel __this = global::Java.Lang.Object.GetObject<global::Org.Java_websocket.AbstractWrappedByteChannel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.WriteMore ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.java_websocket']/class[@name='AbstractWrappedByteChannel']/method[@name='writeMore' and count(parameter)=0]"
		[Register ("writeMore", "()V", "GetWriteMoreHandler")]
		public virtual unsafe void WriteMore ()
		{
			try {
				
				// Takes no arguments, so null is passed instead of an argument array.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("writeMore.()V", this, null);
			} finally {
			}
		}
	}
}
