// Stand-in for the Android platform (device not available here): Android.Database, which the bindings' generated usings name.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Database {

	[Register ("android/database/Cursor", "", "Android.Database.ICursorInvoker")]
	public interface ICursor : IJavaObject, IJavaPeerable {
	}
}
