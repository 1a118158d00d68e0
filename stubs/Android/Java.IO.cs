// Stand-in for the Android platform (device not available here): Java.IO as the bindings name it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.IO {

	[Register ("java/io/Serializable", "", "Java.IO.ISerializableInvoker")]
	public interface ISerializable : IJavaObject, IJavaPeerable {
	}

	[Register ("java/io/Closeable", "", "Java.IO.ICloseableInvoker")]
	public interface ICloseable : IJavaObject, IJavaPeerable {
	}

	[Register ("java/io/ObjectInput", "", "Java.IO.IObjectInputInvoker")]
	public interface IObjectInput : IJavaObject, IJavaPeerable {
	}

	[Register ("java/io/ObjectOutput", "", "Java.IO.IObjectOutputInvoker")]
	public interface IObjectOutput : IJavaObject, IJavaPeerable {
	}

	[Register ("java/io/Externalizable", "", "Java.IO.IExternalizableInvoker")]
	public interface IExternalizable : ISerializable {
	}

	[Register ("java/io/IOException", DoNotGenerateAcw = true)]
	public class IOException : Java.Lang.Exception {
		protected IOException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public class File : Java.Lang.Object, ISerializable {
		protected File (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/io/Writer", DoNotGenerateAcw = true)]
	public abstract class Writer : Java.Lang.Object, ICloseable {
		protected Writer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/io/InputStream", DoNotGenerateAcw = true)]
	public abstract class InputStream : Java.Lang.Object, ICloseable {
		protected InputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public InputStream () { }
	}

	[Register ("java/io/OutputStream", DoNotGenerateAcw = true)]
	public abstract class OutputStream : Java.Lang.Object, ICloseable {
		protected OutputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public OutputStream () { }
	}

	[Register ("java/io/FilterInputStream", DoNotGenerateAcw = true)]
	public class FilterInputStream : InputStream {
		protected FilterInputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/io/FilterOutputStream", DoNotGenerateAcw = true)]
	public class FilterOutputStream : OutputStream {
		protected FilterOutputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
