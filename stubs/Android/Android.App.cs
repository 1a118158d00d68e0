// Stand-in for the Android platform (device not available here): Android.App as the bindings name it.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App {

	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : Context {
		protected Activity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : Context {
		protected Application (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
