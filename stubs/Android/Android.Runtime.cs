// Stand-in for the Android platform (device not available here): Android.Runtime, a JNI that reaches no Java.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Java.Interop;

namespace Android.Runtime {

	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	public interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public partial class RegisterAttribute : Attribute {
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector)
			: this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; set; }
		public string? Signature { get; set; }
		public string? Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
		public int ApiSince { get; set; }
	}

	[AttributeUsage (AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue | AttributeTargets.Method, AllowMultiple = true)]
	public partial class IntDefAttribute : Attribute {
		public string? Type { get; set; }
		public string []? Fields { get; set; }
	}

	[AttributeUsage (AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue | AttributeTargets.Method, AllowMultiple = true)]
	public partial class StringDefAttribute : Attribute {
		public string? Type { get; set; }
		public string []? Fields { get; set; }
	}

	/// <summary>One JNI argument (the device's record of calls reads it).</summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct JValue {
		[FieldOffset (0)] readonly IntPtr l;
		[FieldOffset (0)] readonly long j;
		[FieldOffset (0)] readonly double d;

		internal IntPtr L => l;
		internal long J => j;
		internal double D => d;

		public JValue (IntPtr value) : this () { l = value; }
		public JValue (IJavaObject? value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
		public JValue (bool value) : this () { j = value ? 1 : 0; }
		public JValue (int value) : this () { j = value; }
		public JValue (long value) : this () { j = value; }
	}

	public static partial class JNINativeWrapper {
		public static Delegate CreateDelegate (Delegate dlg)
		{
			if (dlg == null)
				throw new ArgumentNullException (nameof (dlg));
			// Returns the delegate itself, unlike Xamarin.Android, which wraps it so that an
			// exception thrown inside is passed on to Java rather than crossing the native
			// boundary.
			return dlg;
		}
	}

	/// <summary>
	/// The JNI with no Java behind it: lookups give non-zero handles, a call that returns an
	/// object gives a new handle (so GetObject builds a new peer), other calls give 0, false or
	/// null. Strings made by NewString are kept by handle and come back out of GetString. Calls are kept (Java.Calls.cs).
	/// </summary>
	public static unsafe partial class JNIEnv {
		static long lastHandle = 0x10000;
		static readonly ConcurrentDictionary<IntPtr, string> strings = new ConcurrentDictionary<IntPtr, string> ();
		static readonly ConcurrentDictionary<string, IntPtr> classes = new ConcurrentDictionary<string, IntPtr> ();
		static readonly ConcurrentDictionary<IntPtr, WeakReference<IJavaObject>> peers = new ConcurrentDictionary<IntPtr, WeakReference<IJavaObject>> ();

		/// <summary>A fresh non-zero handle, as for a new local reference.</summary>
		internal static IntPtr NewHandle ()
		{
			return new IntPtr (Interlocked.Increment (ref lastHandle));
		}

		internal static void AddPeer (IntPtr handle, IJavaObject peer)
		{
			if (handle != IntPtr.Zero)
				peers [handle] = new WeakReference<IJavaObject> (peer);
		}

		internal static void RemovePeer (IntPtr handle, IJavaObject peer)
		{
			// A peer being finalized is no longer reachable through its weak entry.
			if (handle != IntPtr.Zero && peers.TryGetValue (handle, out var r) && (!r.TryGetTarget (out var p) || ReferenceEquals (p, peer)))
				peers.TryRemove (handle, out _);
		}

		internal static IJavaObject? PeekObject (IntPtr handle)
		{
			if (handle != IntPtr.Zero && peers.TryGetValue (handle, out var r) && r.TryGetTarget (out var p))
				return p;
			return null;
		}

		// Classes, ids

		public static IntPtr FindClass (string classname)
		{
			return classes.GetOrAdd (classname, _ => NewHandle ());
		}

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (classname);
			return cachedJniClassHandle;
		}

		public static string GetJniName (Type type)
		{
			foreach (var a in type.GetCustomAttributes (typeof (RegisterAttribute), false))
				return ((RegisterAttribute) a).Name;
			return (type.Namespace ?? "").ToLowerInvariant ().Replace ('.', '/') + "/" + type.Name;
		}

		/// <summary>
		/// Each call makes a fresh id, even for the same name and signature, and no lookup can
		/// fail. JNI gives a stable id and fails with NoSuchMethodError or NoSuchFieldError for a
		/// member that does not exist.
		/// </summary>
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => Method (NewHandle (), name, signature);
		public static IntPtr GetStaticMethodID (IntPtr jclass, string name, string sig) => Method (NewHandle (), name, sig);
		public static IntPtr GetFieldID (IntPtr jclass, string name, string sig) => NewHandle ();
		public static IntPtr GetStaticFieldID (IntPtr jclass, string name, string sig) => NewHandle ();

		/// <summary>
		/// Any non-null object gets the class handle of java/lang/Object here, where JNI gives the
		/// object's own class.
		/// </summary>
		public static IntPtr GetObjectClass (IntPtr jobject) => jobject == IntPtr.Zero ? IntPtr.Zero : FindClass ("java/lang/Object");

		/// <summary>
		/// Gives true for every non-null object whatever the class, and false for a null one. JNI
		/// checks the class and answers true for null.
		/// </summary>
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => obj != IntPtr.Zero;

		public static string? GetClassNameFromInstance (IntPtr jobject)
		{
			var peer = PeekObject (jobject);
			return peer == null ? "java/lang/Object" : GetJniName (peer.GetType ());
		}

		// References

		public static IntPtr NewGlobalRef (IntPtr jobject)
		{
			if (jobject == IntPtr.Zero)
				return IntPtr.Zero;
			var h = NewHandle ();
			if (strings.TryGetValue (jobject, out var s))
				strings [h] = s;
			return h;
		}

		public static void DeleteLocalRef (IntPtr jobject)
		{
			if (jobject != IntPtr.Zero)
				strings.TryRemove (jobject, out _);
		}

		public static void DeleteGlobalRef (IntPtr jobject) => DeleteLocalRef (jobject);

		internal static void DeleteRef (IntPtr handle, JniHandleOwnership transfer)
		{
			if (transfer != JniHandleOwnership.DoNotTransfer)
				DeleteLocalRef (handle);
		}

		public static IntPtr ToLocalJniHandle (IJavaObject? value) => value == null ? IntPtr.Zero : value.Handle;

		// Strings

		public static IntPtr NewString (string? text)
		{
			if (text == null)
				return IntPtr.Zero;
			var h = NewHandle ();
			strings [h] = text;
			return h;
		}

		/// <summary>The string kept for the handle; null for no handle, empty for a handle with no string.</summary>
		public static string? GetString (IntPtr value, JniHandleOwnership transfer)
		{
			if (value == IntPtr.Zero)
				return null;
			if (!strings.TryGetValue (value, out var s))
				s = PeekObject (value)?.ToString () ?? string.Empty;
			DeleteRef (value, transfer);
			return s;
		}

		// Instances

		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue [] constructorParameters) => NewHandle ();
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters) => NewHandle ();
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters) => NewHandle ();
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => NewHandle ();
		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, params JValue [] constructorParameters) => NewHandle ();

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue [] constructorParameters) { fixed (JValue* p = constructorParameters) Record (instance, "<init>", jniCtorSignature, p); }
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters) => Record (instance, "<init>", jniCtorSignature, constructorParameters);
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters) => Record (instance, constructorId, constructorParameters);
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => Record (instance, constructorId, constructorParameters);

		// Arrays: a handle stands for an empty Java array

		public static Array? GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			if (array_ptr == IntPtr.Zero)
				return null;
			DeleteRef (array_ptr, transfer);
			// Always gives an empty array of the element type, where Xamarin.Android copies the
			// Java array's elements.
			return Array.CreateInstance (element_type, 0);
		}

		public static IntPtr NewArray<T> (T []? value) => value == null ? IntPtr.Zero : NewHandle ();

		/// <summary>
		/// Both do nothing, so the destination keeps its contents, while the real calls copy
		/// element by element.
		/// </summary>
		public static void CopyArray<T> (IntPtr src, T [] dest) { }
		public static void CopyArray (string [] src, IntPtr dest) { }

		// Calls: an object result is a new handle, any other result is 0 or false.

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => false;
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) { Record (jobject, jmethod, parms); return false; }
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { Record (jobject, jmethod, parms); return false; }

		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod) => 0;

		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod) => 0;
		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;

		/// <summary>
		/// JNI returns the Java method's result, which may be null. This gives Answer's handle when
		/// it is non-zero and a fresh handle otherwise, so it never gives zero.
		/// </summary>
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) { var a = Answer (jobject, jmethod); return a != IntPtr.Zero ? a : NewHandle (); }
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { Record (jobject, jmethod, parms); return NewHandle (); }

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) => Record (jobject, jmethod, (JValue*) null);
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => Record (jobject, jmethod, parms);
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Record (jobject, jmethod, parms);

		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => false;
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => false;
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => false;

		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => 0;

		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { var a = Answer (jobject, jmethod); return a != IntPtr.Zero ? a : NewHandle (); }
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { Record (jobject, jmethod, parms); return NewHandle (); }

		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Record (jobject, jmethod, (JValue*) null);
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => Record (jobject, jmethod, parms);
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Record (jobject, jmethod, parms);

		public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod) => false;
		public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => false;

		public static int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod) => 0;

		public static long CallStaticLongMethod (IntPtr jclass, IntPtr jmethod) => 0;

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod) => NewHandle ();
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) { Record (IntPtr.Zero, jmethod, parms); return NewHandle (); }
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { Record (IntPtr.Zero, jmethod, parms); return NewHandle (); }

		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod) => Record (IntPtr.Zero, jmethod, (JValue*) null);
		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => Record (IntPtr.Zero, jmethod, parms);

		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) => NewHandle ();
		public static bool GetBooleanField (IntPtr jobject, IntPtr jfieldID) => false;
		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) => NewHandle ();
		public static bool GetStaticBooleanField (IntPtr jclass, IntPtr jfieldID) => false;
		public static long GetStaticLongField (IntPtr jclass, IntPtr jfieldID) => 0;
		public static float GetStaticFloatField (IntPtr jclass, IntPtr jfieldID) => 0;

		/// <summary>
		/// Setters drop the value, so a later get of the same field still gives a fresh handle,
		/// false or 0.
		/// </summary>
		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, bool val) { }
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, IntPtr val) { }
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, bool val) { }
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, long val) { }
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, float val) { }
	}

	// Collections: a handle that comes from Java stands for an empty collection; one made here
	// holds the items it was made from.

	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public partial class JavaList<T> : Java.Lang.Object, IList<T> {
		readonly List<T> items;

		public JavaList (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
			// A list over a handle starts empty and reads nothing from Java, unlike
			// Xamarin.Android, whose list reads the Java list through JNI.
			items = new List<T> ();
		}

		public JavaList (IEnumerable<T> items)
		{
			this.items = new List<T> (items);
		}

		public virtual T this [int index] { get => items [index]; set => items [index] = value; }
		public virtual int Count => items.Count;
		public virtual bool IsReadOnly => false;
		public virtual void Add (T item) => items.Add (item);
		public virtual void Clear () => items.Clear ();
		public virtual bool Contains (T item) => items.Contains (item);
		public virtual void CopyTo (T [] array, int arrayIndex) => items.CopyTo (array, arrayIndex);
		public virtual IEnumerator<T> GetEnumerator () => items.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();
		public virtual int IndexOf (T item) => items.IndexOf (item);
		public virtual void Insert (int index, T item) => items.Insert (index, item);
		public virtual bool Remove (T item) => items.Remove (item);
		public virtual void RemoveAt (int index) => items.RemoveAt (index);

		public static IList<T>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return JNIEnv.PeekObject (handle) as IList<T> ?? new JavaList<T> (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (IList<T>? items)
		{
			if (items == null)
				return IntPtr.Zero;
			return (items as IJavaObject ?? new JavaList<T> (items)).Handle;
		}
	}

	[Register ("java/util/Collection", DoNotGenerateAcw = true)]
	public partial class JavaCollection<T> : JavaList<T> {
		public JavaCollection (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public JavaCollection (IEnumerable<T> items) : base (items) { }

		public static new ICollection<T>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return JNIEnv.PeekObject (handle) as ICollection<T> ?? new JavaCollection<T> (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (ICollection<T>? items)
		{
			if (items == null)
				return IntPtr.Zero;
			return (items as IJavaObject ?? new JavaCollection<T> (items)).Handle;
		}
	}

	[Register ("java/util/HashSet", DoNotGenerateAcw = true)]
	public partial class JavaSet<T> : JavaCollection<T> {
		public JavaSet (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public JavaSet (IEnumerable<T> items) : base (new HashSet<T> (items)) { }

		public static new ICollection<T>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return JNIEnv.PeekObject (handle) as ICollection<T> ?? new JavaSet<T> (handle, transfer);
		}

		public static new IntPtr ToLocalJniHandle (ICollection<T>? items)
		{
			if (items == null)
				return IntPtr.Zero;
			return (items as IJavaObject ?? new JavaSet<T> (items)).Handle;
		}
	}

	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class JavaArray<T> : JavaList<T> {
		public JavaArray (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public JavaArray (IEnumerable<T> items) : base (items) { }

		public static new IList<T>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return JNIEnv.PeekObject (handle) as IList<T> ?? new JavaArray<T> (handle, transfer);
		}

		public static new IntPtr ToLocalJniHandle (IList<T>? items)
		{
			if (items == null)
				return IntPtr.Zero;
			return (items as IJavaObject ?? new JavaArray<T> (items)).Handle;
		}
	}

	[Register ("java/util/Collection", DoNotGenerateAcw = true)]
	public partial class JavaCollection : Java.Lang.Object, ICollection {
		readonly ArrayList items;

		public JavaCollection (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
			items = new ArrayList ();
		}

		public JavaCollection (IEnumerable items)
		{
			this.items = new ArrayList ();
			foreach (var item in items)
				this.items.Add (item);
		}

		public virtual int Count => items.Count;
		public virtual bool IsSynchronized => false;
		public virtual object SyncRoot => this;
		public virtual void CopyTo (Array array, int index) => items.CopyTo (array, index);
		public virtual IEnumerator GetEnumerator () => items.GetEnumerator ();

		public static ICollection? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return JNIEnv.PeekObject (handle) as ICollection ?? new JavaCollection (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (ICollection? items)
		{
			if (items == null)
				return IntPtr.Zero;
			return (items as IJavaObject ?? new JavaCollection (items)).Handle;
		}
	}

	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public partial class JavaDictionary : Java.Lang.Object, IDictionary {
		readonly Hashtable items;

		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
			items = new Hashtable ();
		}

		public JavaDictionary (IDictionary items)
		{
			this.items = new Hashtable (items);
		}

		public virtual object? this [object key] { get => items [key]; set => items [key] = value; }
		public virtual ICollection Keys => items.Keys;
		public virtual ICollection Values => items.Values;
		public virtual int Count => items.Count;
		public virtual bool IsFixedSize => false;
		public virtual bool IsReadOnly => false;
		public virtual bool IsSynchronized => false;
		public virtual object SyncRoot => this;
		public virtual void Add (object key, object? value) => items.Add (key, value);
		public virtual void Clear () => items.Clear ();
		public virtual bool Contains (object key) => items.Contains (key);
		public virtual void CopyTo (Array array, int index) => items.CopyTo (array, index);
		public virtual IDictionaryEnumerator GetEnumerator () => items.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();
		public virtual void Remove (object key) => items.Remove (key);

		public static IDictionary? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return JNIEnv.PeekObject (handle) as IDictionary ?? new JavaDictionary (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (IDictionary? dictionary)
		{
			if (dictionary == null)
				return IntPtr.Zero;
			return (dictionary as IJavaObject ?? new JavaDictionary (dictionary)).Handle;
		}
	}

	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public partial class JavaDictionary<K, V> : Java.Lang.Object, IDictionary<K, V> where K : notnull {
		readonly Dictionary<K, V> items;

		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
			items = new Dictionary<K, V> ();
		}

		public JavaDictionary (IDictionary<K, V> items)
		{
			this.items = new Dictionary<K, V> (items);
		}

		public virtual V this [K key] { get => items [key]; set => items [key] = value; }
		public virtual ICollection<K> Keys => items.Keys;
		public virtual ICollection<V> Values => items.Values;
		public virtual int Count => items.Count;
		public virtual bool IsReadOnly => false;
		public virtual void Add (K key, V value) => items.Add (key, value);
		public virtual void Add (KeyValuePair<K, V> item) => items.Add (item.Key, item.Value);
		public virtual void Clear () => items.Clear ();
		public virtual bool Contains (KeyValuePair<K, V> item) => ((ICollection<KeyValuePair<K, V>>) items).Contains (item);
		public virtual bool ContainsKey (K key) => items.ContainsKey (key);
		public virtual void CopyTo (KeyValuePair<K, V> [] array, int arrayIndex) => ((ICollection<KeyValuePair<K, V>>) items).CopyTo (array, arrayIndex);
		public virtual IEnumerator<KeyValuePair<K, V>> GetEnumerator () => items.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();
		public virtual bool Remove (K key) => items.Remove (key);
		public virtual bool Remove (KeyValuePair<K, V> item) => ((ICollection<KeyValuePair<K, V>>) items).Remove (item);
		public virtual bool TryGetValue (K key, out V value) => items.TryGetValue (key, out value!);

		public static IDictionary<K, V>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return JNIEnv.PeekObject (handle) as IDictionary<K, V> ?? new JavaDictionary<K, V> (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (IDictionary<K, V>? dictionary)
		{
			if (dictionary == null)
				return IntPtr.Zero;
			return (dictionary as IJavaObject ?? new JavaDictionary<K, V> (dictionary)).Handle;
		}
	}

	// Streams: each stands for a Java stream over the managed one.

	[Register ("java/io/InputStream", DoNotGenerateAcw = true)]
	public partial class InputStreamAdapter : Java.IO.InputStream {
		public Stream BaseStream { get; }

		public InputStreamAdapter (Stream stream)
		{
			BaseStream = stream;
		}

		public static IntPtr ToLocalJniHandle (Stream? value)
		{
			if (value == null)
				return IntPtr.Zero;
			return new InputStreamAdapter (value).Handle;
		}
	}

	[Register ("java/io/OutputStream", DoNotGenerateAcw = true)]
	public partial class OutputStreamAdapter : Java.IO.OutputStream {
		public Stream BaseStream { get; }

		public OutputStreamAdapter (Stream stream)
		{
			BaseStream = stream;
		}

		public static IntPtr ToLocalJniHandle (Stream? value)
		{
			if (value == null)
				return IntPtr.Zero;
			return new OutputStreamAdapter (value).Handle;
		}
	}

	public partial class XAPeerMembers : JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType)
			: base (jniPeerTypeName, managedPeerType)
		{
		}
	}
}

namespace Android.Runtime {

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed partial class GeneratedEnumAttribute : Attribute {
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Field)]
	public sealed partial class PreserveAttribute : Attribute {
		public bool AllMembers { get; set; }
		public bool Conditional { get; set; }
	}

	public static partial class Extensions {
		/// <summary>The object as the type asked for: itself when it is one, else a peer of that type over the same handle.</summary>
		public static TResult JavaCast<TResult> (this IJavaObject instance) where TResult : class, IJavaObject
		{
			if (instance == null)
				return null;
			if (instance is TResult r)
				return r;
			return Java.Lang.Object.GetObject<TResult> (instance.Handle, JniHandleOwnership.DoNotTransfer)
				?? throw new InvalidCastException ("Unable to convert instance of type '" + instance.GetType () + "' to type '" + typeof (TResult) + "'.");
		}
	}
}
