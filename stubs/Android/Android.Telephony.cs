// Stand-in for the Android platform (device not available here): Android.Telephony, which the bindings' generated usings name.
using System;
using Android.Runtime;

namespace Android.Telephony {

	[Register ("android/telephony/TelephonyManager", DoNotGenerateAcw = true)]
	public partial class TelephonyManager : Java.Lang.Object {
		protected TelephonyManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
