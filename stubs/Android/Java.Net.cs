// Stand-in for the Android platform (device not available here): Java.Net as the bindings name it.
using System;
using Android.Runtime;

namespace Java.Net {

	[Register ("java/net/Socket", DoNotGenerateAcw = true)]
	public partial class Socket : Java.Lang.Object {
		protected Socket (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/net/InetSocketAddress", DoNotGenerateAcw = true)]
	public partial class InetSocketAddress : Java.Lang.Object {
		protected InetSocketAddress (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
