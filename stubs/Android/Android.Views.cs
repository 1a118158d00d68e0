// Stand-in for the Android platform (device not available here): Android.Views as the bindings name it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Views {

	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public class View : Java.Lang.Object {
		protected View (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public abstract class ViewGroup : View {
		protected ViewGroup (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/view/Menu", "", "Android.Views.IMenuInvoker")]
	public interface IMenu : IJavaObject, IJavaPeerable {
	}

	[Register ("android/view/MenuItem", "", "Android.Views.IMenuItemInvoker")]
	public interface IMenuItem : IJavaObject, IJavaPeerable {
	}

	[Register ("android/view/MenuInflater", DoNotGenerateAcw = true)]
	public class MenuInflater : Java.Lang.Object {
		protected MenuInflater (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

// Android.Views.Animations and Android.Views.Accessibility stand here because the bindings' generated usings name them.

namespace Android.Views.Animations {

	[Register ("android/view/animation/Animation", DoNotGenerateAcw = true)]
	public abstract class Animation : Java.Lang.Object {
		protected Animation (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Android.Views.Accessibility {

	[Register ("android/view/accessibility/AccessibilityEvent", DoNotGenerateAcw = true)]
	public class AccessibilityEvent : Java.Lang.Object {
		protected AccessibilityEvent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
