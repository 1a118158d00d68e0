// Stand-in for the Android platform (device not available here): Java.Text as the bindings name it.
using System;
using Android.Runtime;

namespace Java.Text {

	[Register ("java/text/DateFormat", DoNotGenerateAcw = true)]
	public abstract partial class DateFormat : Java.Lang.Object {
		protected DateFormat (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
