// Stand-in for the Android platform (device not available here): Android.OS as the bindings name it.
using System;
using Android.Runtime;

namespace Android.OS {

	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public class Bundle : Java.Lang.Object {
		protected Bundle (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
