// Stand-in for the Android platform (device not available here): Java.Lang, managed peers over a JNI that reaches no Java.
using System;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang {

	/// <summary>
	/// A managed peer of a Java object. The handle only names the peer: a peer made here gets a
	/// new one, a peer of an object that came from a JNI call keeps the handle it came with.
	/// </summary>
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject, IJavaPeerable, IDisposable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		IntPtr handle;

		public Object ()
		{
			SetHandle (JNIEnv.NewHandle (), JniHandleOwnership.TransferLocalRef);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		~Object ()
		{
			Dispose (false);
		}

		public IntPtr Handle => handle;

		public JniObjectReference PeerReference => new JniObjectReference (handle);

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => typeof (Object);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			JNIEnv.RemovePeer (handle, this);
			handle = value;
			JNIEnv.AddPeer (handle, this);
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			JNIEnv.RemovePeer (handle, this);
			if (disposing)
				handle = IntPtr.Zero;
		}

		public static T? GetObject<T> (IntPtr handle, JniHandleOwnership transfer)
			where T : class, IJavaObject
		{
			return (T?) Peers.GetObject (handle, transfer, typeof (T));
		}

		public static T? GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer)
			where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		public virtual bool Equals (Object? obj)
		{
			if (obj is null)
				return false;
			return ReferenceEquals (this, obj) || (handle != IntPtr.Zero && handle == obj.handle);
		}

		public override bool Equals (object? obj) => obj is Object o ? Equals (o) : false;

		public override int GetHashCode () => handle != IntPtr.Zero ? handle.GetHashCode () : base.GetHashCode ();
	}

	/// <summary>Builds the peer that a handle stands for.</summary>
	static class Peers {
		internal static IJavaObject? GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			var existing = JNIEnv.PeekObject (handle);
			if (existing != null && type.IsInstanceOfType (existing))
				return existing;
			if (type.IsInterface || type.IsAbstract) {
				var invoker = type.Assembly.GetType (type.FullName + "Invoker");
				if (invoker == null || !type.IsAssignableFrom (invoker))
					return null;
				type = invoker;
			}
			var ctor = type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
					new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null);
			if (ctor == null)
				return null;
			return (IJavaObject) ctor.Invoke (new object [] { handle, transfer });
		}
	}

	/// <summary>A Java throwable, seen from .NET as an exception.</summary>
	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject, IJavaPeerable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));

		IntPtr handle;

		public Throwable (IntPtr handle, JniHandleOwnership transfer)
		{
			this.handle = handle;
			JNIEnv.AddPeer (handle, this);
		}

		public IntPtr Handle => handle;

		public JniObjectReference PeerReference => new JniObjectReference (handle);

		public virtual JniPeerMembers JniPeerMembers => _members;

		public void Dispose ()
		{
			JNIEnv.RemovePeer (handle, this);
			handle = IntPtr.Zero;
		}
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public class Exception : Throwable {
		protected Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract class Enum : Object, Java.IO.ISerializable {
		protected Enum (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public class Class : Object {
		protected Class (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>The Java class of a managed type, by the name its Register attribute gives.</summary>
		public static Class FromType (Type type)
		{
			return new Class (JNIEnv.FindClass (JNIEnv.GetJniName (type)), JniHandleOwnership.DoNotTransfer);
		}
	}

	[Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
	public class Boolean : Object {
		protected Boolean (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/Integer", DoNotGenerateAcw = true)]
	public class Integer : Object {
		protected Integer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/Long", DoNotGenerateAcw = true)]
	public class Long : Object {
		protected Long (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/Runnable", "", "Java.Lang.IRunnableInvoker")]
	public interface IRunnable : IJavaObject, IJavaPeerable {
	}

	[Register ("java/lang/Thread", DoNotGenerateAcw = true)]
	public class Thread : Object {
		protected Thread (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/ClassLoader", DoNotGenerateAcw = true)]
	public abstract class ClassLoader : Object {
		protected ClassLoader (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
