// Stand-in for the Android platform (device not available here): Org.Json as the bindings name it.
using System;
using Android.Runtime;

namespace Org.Json {

	[Register ("org/json/JSONObject", DoNotGenerateAcw = true)]
	public partial class JSONObject : Java.Lang.Object {
		protected JSONObject (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
