// Stand-in for the Android platform (device not available here): Java.IO as the bindings name it.
using System;
using System.Linq;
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
	public partial class IOException : Java.Lang.Exception {
		protected IOException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public IOException (string message) : base (message) { }
	}

	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public partial class File : Java.Lang.Object, ISerializable {
		protected File (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		/// <summary>
		/// A null path becomes empty here, where Java's File constructor throws
		/// NullPointerException.
		/// </summary>
		public File (string pathname) { Path = pathname ?? ""; }
		public File (string parent, string child) : this (System.IO.Path.Combine (parent ?? "", child ?? "")) { }
		public File (File parent, string child) : this (parent?.Path, child) { }

		public string Path { get; } = "";
		public string AbsolutePath => System.IO.Path.GetFullPath (Path);
		public string CanonicalPath => AbsolutePath;
		public string Name => System.IO.Path.GetFileName (Path);
		/// <summary>
		/// Taken from the absolute path, so a bare name gives the working folder, where Java's
		/// getParent gives null.
		/// </summary>
		public string Parent => System.IO.Path.GetDirectoryName (AbsolutePath);
		public File ParentFile => Parent == null ? null : new File (Parent);
		public bool Exists () => System.IO.File.Exists (Path) || System.IO.Directory.Exists (Path);
		public bool IsDirectory => System.IO.Directory.Exists (Path);
		public bool IsFile => System.IO.File.Exists (Path);
		public long Length () => System.IO.File.Exists (Path) ? new System.IO.FileInfo (Path).Length : 0;
		public long LastModified () => Exists () ? new DateTimeOffset (System.IO.File.GetLastWriteTimeUtc (Path)).ToUnixTimeMilliseconds () : 0;
		/// <summary>
		/// Creates missing parent folders too and always returns true, even when the folder already
		/// exists, where Java's mkdir returns false.
		/// </summary>
		public bool Mkdir () { System.IO.Directory.CreateDirectory (Path); return true; }
		public bool Mkdirs () => Mkdir ();
		public bool Delete ()
		{
			if (System.IO.File.Exists (Path)) { System.IO.File.Delete (Path); return true; }
			// Deletes a folder with all its contents, where Java's delete returns false for a
			// folder that is not empty.
			if (System.IO.Directory.Exists (Path)) { System.IO.Directory.Delete (Path, true); return true; }
			return false;
		}
		public string [] List () => IsDirectory ? System.IO.Directory.GetFileSystemEntries (Path).Select (System.IO.Path.GetFileName).ToArray () : null;
		public File [] ListFiles () => IsDirectory ? System.IO.Directory.GetFileSystemEntries (Path).Select (p => new File (p)).ToArray () : null;
		public override string ToString () => Path;
	}

	[Register ("java/io/FileNotFoundException", DoNotGenerateAcw = true)]
	public partial class FileNotFoundException : IOException {
		public FileNotFoundException (string message) : base (message) { }
	}

	[Register ("java/io/Writer", DoNotGenerateAcw = true)]
	public abstract partial class Writer : Java.Lang.Object, ICloseable {
		protected Writer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/io/InputStream", DoNotGenerateAcw = true)]
	public abstract partial class InputStream : Java.Lang.Object, ICloseable {
		protected InputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public InputStream () { }
	}

	[Register ("java/io/OutputStream", DoNotGenerateAcw = true)]
	public abstract partial class OutputStream : Java.Lang.Object, ICloseable {
		protected OutputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public OutputStream () { }
	}

	[Register ("java/io/FilterInputStream", DoNotGenerateAcw = true)]
	public partial class FilterInputStream : InputStream {
		protected FilterInputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/io/FilterOutputStream", DoNotGenerateAcw = true)]
	public partial class FilterOutputStream : OutputStream {
		protected FilterOutputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
