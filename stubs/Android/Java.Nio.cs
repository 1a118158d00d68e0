// Stand-in for the Android platform (device not available here): Java.Nio as the bindings name it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Nio {

	[Register ("java/nio/ByteBuffer", DoNotGenerateAcw = true)]
	public abstract partial class ByteBuffer : Java.Lang.Object {
		protected ByteBuffer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/nio/CharBuffer", DoNotGenerateAcw = true)]
	public abstract partial class CharBuffer : Java.Lang.Object {
		protected CharBuffer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Java.Nio.Channels {

	[Register ("java/nio/channels/Channel", "", "Java.Nio.Channels.IChannelInvoker")]
	public interface IChannel : Java.IO.ICloseable {
	}

	/// <summary>
	/// Declares no Read(ByteBuffer), and the writable channel below declares no Write(ByteBuffer),
	/// unlike the bindings' interfaces.
	/// </summary>
	[Register ("java/nio/channels/ReadableByteChannel", "", "Java.Nio.Channels.IReadableByteChannelInvoker")]
	public interface IReadableByteChannel : IChannel {
	}

	[Register ("java/nio/channels/WritableByteChannel", "", "Java.Nio.Channels.IWritableByteChannelInvoker")]
	public interface IWritableByteChannel : IChannel {
	}

	[Register ("java/nio/channels/ByteChannel", "", "Java.Nio.Channels.IByteChannelInvoker")]
	public interface IByteChannel : IReadableByteChannel, IWritableByteChannel {
	}

	[Register ("java/nio/channels/SelectionKey", DoNotGenerateAcw = true)]
	public abstract partial class SelectionKey : Java.Lang.Object {
		protected SelectionKey (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/nio/channels/SocketChannel", DoNotGenerateAcw = true)]
	public abstract partial class SocketChannel : Java.Lang.Object, IByteChannel {
		protected SocketChannel (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
