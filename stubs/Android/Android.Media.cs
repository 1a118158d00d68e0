// Stand-in for the Android platform (device not available here): Android.Media, which the bindings' generated usings name.
using System;
using Android.Runtime;

namespace Android.Media {

	[Register ("android/media/AudioManager", DoNotGenerateAcw = true)]
	public partial class AudioManager : Java.Lang.Object {
		protected AudioManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
