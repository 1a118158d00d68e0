// Stand-in for the Android platform (device not available here): Android.Text as the bindings name it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Text {

	[Register ("android/text/Spanned", "", "Android.Text.ISpannedInvoker")]
	public interface ISpanned : IJavaObject, IJavaPeerable {
	}

	[Register ("android/text/Spannable", "", "Android.Text.ISpannableInvoker")]
	public interface ISpannable : ISpanned {
	}

	[Register ("android/text/Html", DoNotGenerateAcw = true)]
	public class Html : Java.Lang.Object {
		protected Html (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		[Register ("android/text/Html$ImageGetter", "", "Android.Text.Html/IImageGetterInvoker")]
		public interface IImageGetter : IJavaObject, IJavaPeerable {
		}
	}
}

// Android.Text.Method and Android.Text.Style stand here because the bindings' generated usings name them.

namespace Android.Text.Method {

	[Register ("android/text/method/LinkMovementMethod", DoNotGenerateAcw = true)]
	public class LinkMovementMethod : Java.Lang.Object {
		protected LinkMovementMethod (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Android.Text.Style {

	[Register ("android/text/style/StyleSpan", DoNotGenerateAcw = true)]
	public class StyleSpan : Java.Lang.Object {
		protected StyleSpan (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
