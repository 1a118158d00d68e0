// Stand-in for the Android platform (device not available here): Android.Webkit, which the bindings' generated usings name.
using System;
using Android.Runtime;

namespace Android.Webkit {

	[Register ("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
	public class WebViewClient : Java.Lang.Object {
		protected WebViewClient (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
