// Stand-in for the Android platform (device not available here): Android.Gestures, which the bindings' generated usings name.
using System;
using Android.Runtime;

namespace Android.Gestures {

	[Register ("android/gesture/Gesture", DoNotGenerateAcw = true)]
	public partial class Gesture : Java.Lang.Object {
		protected Gesture (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
