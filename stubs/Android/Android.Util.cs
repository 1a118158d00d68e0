// Stand-in for the Android platform (device not available here): Android.Util as the bindings name it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Util {

	[Register ("android/util/AttributeSet", "", "Android.Util.IAttributeSetInvoker")]
	public interface IAttributeSet : IJavaObject, IJavaPeerable {
	}

	[Register ("android/util/LruCache", DoNotGenerateAcw = true)]
	public class LruCache : Java.Lang.Object {
		protected LruCache (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
