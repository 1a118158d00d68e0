// Stand-in for the Android platform (device not available here): Java.Util as the bindings and the app name it.
using System;
using System.Collections;
using Android.Runtime;
using Java.Interop;

namespace Java.Util {

	[Register ("java/util/Date", DoNotGenerateAcw = true)]
	public class Date : Java.Lang.Object {
		protected Date (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/util/Locale", DoNotGenerateAcw = true)]
	public class Locale : Java.Lang.Object {
		static Locale? us;

		protected Locale (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>The one Locale.US peer, as a static field read from Java would give.</summary>
		public static Locale Us => us ??= new Locale (JNIEnv.NewHandle (), JniHandleOwnership.TransferLocalRef);
	}

	[Register ("java/util/Hashtable", DoNotGenerateAcw = true)]
	public class Hashtable : Java.Lang.Object {
		readonly System.Collections.Hashtable items = new System.Collections.Hashtable ();

		protected Hashtable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Hashtable (IDictionary map)
		{
			foreach (DictionaryEntry e in map)
				items [e.Key] = e.Value;
		}
	}

	[Register ("java/util/LinkedHashMap", DoNotGenerateAcw = true)]
	public class LinkedHashMap : Java.Lang.Object {
		protected LinkedHashMap (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/util/Iterator", "", "Java.Util.IIteratorInvoker")]
	public interface IIterator : IJavaObject, IJavaPeerable {
	}
}
