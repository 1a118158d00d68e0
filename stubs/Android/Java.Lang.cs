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
	public partial class Object : IJavaObject, IJavaPeerable, IDisposable {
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

		/// <summary>
		/// Compares only by reference or by equal non-zero handles; the bindings' Equals calls the
		/// Java object's equals() instead.
		/// </summary>
		public virtual bool Equals (Object? obj)
		{
			if (obj is null)
				return false;
			return ReferenceEquals (this, obj) || (handle != IntPtr.Zero && handle == obj.handle);
		}

		public override bool Equals (object? obj) => obj is Object o ? Equals (o) : false;

		/// <summary>
		/// Hashes the handle, or falls back to the managed hash when there is none; the bindings
		/// ask the Java object's hashCode().
		/// </summary>
		public override int GetHashCode () => handle != IntPtr.Zero ? handle.GetHashCode () : base.GetHashCode ();

		/// <summary>
		/// Built from the peer's managed type here; on Android, Class comes from the Java object's
		/// getClass().
		/// </summary>
		public Class Class => Class.FromType (GetType ());

		// Boxing as Java does it: a managed value handed where a Java object is wanted.
		public static implicit operator Object (string value) => value == null ? null : new String (value);
		public static implicit operator Object (int value) => new Integer (value);
		public static implicit operator Object (long value) => new Long (value);
		public static implicit operator Object (bool value) => new Boolean (value);
		public static implicit operator Object (double value) => new Double (value);
		public static implicit operator Object (float value) => new Float (value);
		public static explicit operator string (Object value) => value?.ToString ();
		public static explicit operator int (Object value) => value switch { Integer i => i.Value, Long l => (int) l.Value, _ => Convert.ToInt32 (value?.ToString (), System.Globalization.CultureInfo.InvariantCulture) };
		public static explicit operator long (Object value) => value switch { Long l => l.Value, Integer i => i.Value, _ => Convert.ToInt64 (value?.ToString (), System.Globalization.CultureInfo.InvariantCulture) };
		public static explicit operator bool (Object value) => value is Boolean b ? b.Value : bool.Parse (value?.ToString () ?? "false");
		public static explicit operator double (Object value) => value switch { Double d => d.Value, Float f => f.Value, Integer i => i.Value, Long l => l.Value, _ => Convert.ToDouble (value?.ToString (), System.Globalization.CultureInfo.InvariantCulture) };
		public static explicit operator Object [] (Object value) => value is ArrayHolder a ? a.Items : null;
		public static implicit operator Object (Object [] value) => value == null ? null : new ArrayHolder (value);

		/// <summary>A Java array of objects handed where one object is wanted.</summary>
		sealed class ArrayHolder : Object {
			internal ArrayHolder (Object [] items) { Items = items; }
			internal Object [] Items { get; }
		}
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
			// A type with no (IntPtr, JniHandleOwnership) constructor, or an interface with no
			// Invoker, gives null here; Xamarin.Android throws NotSupportedException when it
			// cannot activate a peer.
			if (ctor == null)
				return null;
			return (IJavaObject) ctor.Invoke (new object [] { handle, transfer });
		}
	}

	/// <summary>A Java throwable, seen from .NET as an exception.</summary>
	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public partial class Throwable : System.Exception, IJavaObject, IJavaPeerable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));

		IntPtr handle;

		public Throwable (IntPtr handle, JniHandleOwnership transfer)
		{
			this.handle = handle;
			JNIEnv.AddPeer (handle, this);
		}

		public Throwable (string message) : base (message)
		{
			handle = JNIEnv.NewHandle ();
			JNIEnv.AddPeer (handle, this);
		}

		public virtual string LocalizedMessage => Message;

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
	public partial class Exception : Throwable {
		protected Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Exception () : base (JNIEnv.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
		public Exception (string message) : base (message) { }
	}

	[Register ("java/lang/RuntimeException", DoNotGenerateAcw = true)]
	public partial class RuntimeException : Exception {
		protected RuntimeException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public RuntimeException (string message) : base (message) { }
	}

	[Register ("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
	public partial class IllegalArgumentException : RuntimeException {
		public IllegalArgumentException (string message) : base (message) { }
	}

	[Register ("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
	public partial class IllegalStateException : RuntimeException {
		public IllegalStateException (string message) : base (message) { }
	}

	[Register ("java/lang/IndexOutOfBoundsException", DoNotGenerateAcw = true)]
	public partial class IndexOutOfBoundsException : RuntimeException {
		public IndexOutOfBoundsException (string message) : base (message) { }
	}

	[Register ("java/lang/ReflectiveOperationException", DoNotGenerateAcw = true)]
	public partial class ReflectiveOperationException : Exception {
		protected ReflectiveOperationException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public ReflectiveOperationException (string message) : base (message) { }
	}

	[Register ("java/lang/NoSuchFieldException", DoNotGenerateAcw = true)]
	public partial class NoSuchFieldException : ReflectiveOperationException {
		protected NoSuchFieldException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public NoSuchFieldException (string message) : base (message) { }
	}

	[Register ("java/lang/IllegalAccessException", DoNotGenerateAcw = true)]
	public partial class IllegalAccessException : ReflectiveOperationException {
		protected IllegalAccessException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public IllegalAccessException (string message) : base (message) { }
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract partial class Enum : Object, Java.IO.ISerializable {
		protected Enum (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public partial class Class : Object {
		protected Class (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>The Java class of a managed type, by the name its Register attribute gives.</summary>
		public static Class FromType (Type type)
		{
			return new Class (JNIEnv.FindClass (JNIEnv.GetJniName (type)), JniHandleOwnership.DoNotTransfer) { Type = type };
		}

		/// <summary>The managed type this class stands for, when known.</summary>
		public Type Type { get; private set; }

		/// <summary>
		/// The managed type's full name, or "" when no type is set; Java's Class.getName gives the
		/// Java class name.
		/// </summary>
		public string Name => Type?.FullName ?? "";
		public string SimpleName => Type?.Name ?? "";

		/// <summary>No Java fields are reachable here: every lookup fails as for a missing field.</summary>
		public Java.Lang.Reflect.Field GetDeclaredField (string name) => throw new NoSuchFieldException (name);
	}

	[Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
	public partial class Boolean : Object {
		protected Boolean (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Boolean (bool value) { Value = value; }
		public bool Value { get; }
		public bool BooleanValue () => Value;
		public override string ToString () => Value ? "true" : "false";
	}

	[Register ("java/lang/Integer", DoNotGenerateAcw = true)]
	public partial class Integer : Object {
		protected Integer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Integer (int value) { Value = value; }
		public int Value { get; }
		public int IntValue () => Value;
		public override string ToString () => Value.ToString (System.Globalization.CultureInfo.InvariantCulture);
	}

	[Register ("java/lang/Long", DoNotGenerateAcw = true)]
	public partial class Long : Object {
		protected Long (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Long (long value) { Value = value; }
		public long Value { get; }
		public long LongValue () => Value;
		public override string ToString () => Value.ToString (System.Globalization.CultureInfo.InvariantCulture);
	}

	[Register ("java/lang/Double", DoNotGenerateAcw = true)]
	public partial class Double : Object {
		public Double (double value) { Value = value; }
		public double Value { get; }
		public double DoubleValue () => Value;
		public override string ToString () => Value.ToString (System.Globalization.CultureInfo.InvariantCulture);
	}

	[Register ("java/lang/Float", DoNotGenerateAcw = true)]
	public partial class Float : Object {
		public Float (float value) { Value = value; }
		public float Value { get; }
		public override string ToString () => Value.ToString (System.Globalization.CultureInfo.InvariantCulture);
	}

	[Register ("java/lang/Void", DoNotGenerateAcw = true)]
	public sealed partial class Void : Object {
		Void () { }
	}

	[Register ("java/lang/CharSequence", "", "Java.Lang.ICharSequenceInvoker")]
	public partial interface ICharSequence : IJavaObject, IJavaPeerable, System.Collections.Generic.IEnumerable<char> {
		int Length ();
		char CharAt (int index);
		ICharSequence SubSequenceFormatted (int start, int end);
		string ToString ();
	}

	/// <summary>A Java string: keeps the managed string.</summary>
	[Register ("java/lang/String", DoNotGenerateAcw = true)]
	public sealed partial class String : Object, ICharSequence {
		readonly string value;

		public String (string value) { this.value = value ?? ""; }
		public String (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { value = JNIEnv.GetString (handle, JniHandleOwnership.DoNotTransfer) ?? ""; }

		public int Length () => value.Length;
		public char CharAt (int index) => value [index];
		public ICharSequence SubSequenceFormatted (int start, int end) => new String (value.Substring (start, end - start));
		public System.Collections.Generic.IEnumerator<char> GetEnumerator () => value.GetEnumerator ();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () => value.GetEnumerator ();
		public override string ToString () => value;
	}

	[Register ("java/lang/Runnable", "", "Java.Lang.IRunnableInvoker")]
	public partial interface IRunnable : IJavaObject, IJavaPeerable {
		void Run ();
	}

	/// <summary>A Runnable around a managed action.</summary>
	[Register ("java/lang/Runnable", DoNotGenerateAcw = true)]
	public partial class Runnable : Object, IRunnable {
		readonly Action action;

		public Runnable (Action handler) { action = handler; }
		public virtual void Run () => action?.Invoke ();
	}

	[Register ("java/lang/Thread", DoNotGenerateAcw = true)]
	public partial class Thread : Object {
		protected Thread (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/ClassLoader", DoNotGenerateAcw = true)]
	public abstract partial class ClassLoader : Object {
		protected ClassLoader (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Java.Lang.Reflect {

	[Register ("java/lang/reflect/Field", DoNotGenerateAcw = true)]
	public sealed partial class Field : Java.Lang.Object {
		public bool Accessible { get; set; }
		/// <summary>
		/// Sets nothing here; Java's Field.set writes the value into the object's field.
		/// </summary>
		public void Set (Java.Lang.Object obj, Java.Lang.Object value) { }
	}
}
