// Stand-in for the Android platform (device not available here): Java.Interop, peer members over a JNI that reaches no Java.
using System;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop {

	public struct JniObjectReference {
		public IntPtr Handle { get; }

		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}
	}

	/// <summary>One JNI argument (the device's record of calls reads it).</summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue {
		[FieldOffset (0)] readonly IntPtr l;
		[FieldOffset (0)] readonly long j;
		[FieldOffset (0)] readonly double d;

		internal IntPtr L => l;

		public JniArgumentValue (IntPtr value) : this () { l = value; }
		public JniArgumentValue (bool value) : this () { j = value ? 1 : 0; }
		public JniArgumentValue (int value) : this () { j = value; }
		public JniArgumentValue (long value) : this () { j = value; }
		public JniArgumentValue (double value) : this () { d = value; }
	}

	public interface IJavaPeerable : IDisposable {
		JniObjectReference PeerReference { get; }
		JniPeerMembers JniPeerMembers { get; }
	}

	public partial class JniType {
		public JniObjectReference PeerReference { get; }

		public JniType (string classname)
		{
			PeerReference = new JniObjectReference (JNIEnv.FindClass (classname));
		}
	}

	public partial class JniPeerMembers {
		JniType? jniPeerType;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods ();
			StaticMethods = new JniStaticMethods ();
			InstanceFields = new JniInstanceFields ();
			StaticFields = new JniStaticFields ();
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType => jniPeerType ??= new JniType (JniPeerTypeName);
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }
	}

	/// <summary>Calls on an instance: an object result is a new reference, any other result 0 or false.</summary>
	public unsafe partial class JniInstanceMethods {
		internal JniInstanceMethods ()
		{
		}

		public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
		{
			// Creates no Java object, unlike Java.Interop, which runs the constructor: the peer
			// just gets a fresh handle, and the constructor call with its arguments is only
			// recorded in FinishCreateInstance.
			return new JniObjectReference (JNIEnv.NewHandle ());
		}

		public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
		{
			JNIEnv.Record (self.PeerReference.Handle, "<init>." + constructorSignature, parameters);
		}

		static JniObjectReference NewObject () => new JniObjectReference (JNIEnv.NewHandle ());

		public void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JNIEnv.Record (self.PeerReference.Handle, encodedMember, parameters);
		public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { JNIEnv.Record (self.PeerReference.Handle, encodedMember, parameters); return NewObject (); }
		/// <summary>
		/// Returns false without recording the call, unlike Java.Interop, which calls the Java
		/// method; the Int32, Int64 and Double forms below likewise give 0 unrecorded.
		/// </summary>
		public bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
		public int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
		public long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
		public double InvokeVirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;

		public void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JNIEnv.Record (self.PeerReference.Handle, encodedMember, parameters);
		/// <summary>
		/// Returns a fresh handle without recording the call, as do the nonvirtual object form and
		/// the static object method; of these methods, only the void forms,
		/// InvokeVirtualObjectMethod and FinishCreateInstance reach the record.
		/// </summary>
		public JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => NewObject ();
		public bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
		public double InvokeAbstractDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;

		public void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JNIEnv.Record (self.PeerReference.Handle, encodedMember, parameters);
		public JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => NewObject ();
	}

	public unsafe partial class JniStaticMethods {
		internal JniStaticMethods ()
		{
		}

		public void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) => JNIEnv.Record (IntPtr.Zero, encodedMember, parameters);
		public JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) => new JniObjectReference (JNIEnv.NewHandle ());
		public bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => false;
		public int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) => 0;
	}

	/// <summary>Instance fields: an object field reads as a new reference, others as 0 or false.</summary>
	public partial class JniInstanceFields {
		internal JniInstanceFields ()
		{
		}

		public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) => new JniObjectReference (JNIEnv.NewHandle ());
		public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => false;
		/// <summary>
		/// Both instance SetValue forms discard the value, and a later get still gives false or a
		/// new handle, unlike Java.Interop, which writes the Java field; the static fields below
		/// behave the same.
		/// </summary>
		public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) { }
		public void SetValue (string encodedMember, IJavaPeerable self, bool value) { }
	}

	public partial class JniStaticFields {
		internal JniStaticFields ()
		{
		}

		public JniObjectReference GetObjectValue (string encodedMember) => new JniObjectReference (JNIEnv.NewHandle ());
		public int GetInt32Value (string encodedMember) => 0;
		public void SetValue (string encodedMember, JniObjectReference value) { }
		public void SetValue (string encodedMember, int value) { }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
	public partial class JavaTypeParametersAttribute : Attribute {
		public JavaTypeParametersAttribute (string [] typeParameters)
		{
			TypeParameters = typeParameters;
		}

		public string [] TypeParameters { get; }
	}

	/// <summary>A managed method Java calls by this name (a UI test's Invoke reaches the current activity's; Device.Invoke).</summary>
	[AttributeUsage (AttributeTargets.Method, AllowMultiple = false)]
	public partial class ExportAttribute : Attribute {
		public ExportAttribute (string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	/// <summary>Adds and removes managed event handlers through one listener implementor per source.</summary>
	public static partial class EventHelper {
		public static void AddEventHandler<TInterface, TImplementor> (
				ref WeakReference? implementor,
				Func<TImplementor> creator,
				Action<TInterface> setListener,
				Action<TImplementor> add)
			where TImplementor : Java.Lang.Object, TInterface
		{
			TImplementor? impl = null;
			if (implementor == null || !TryGet (implementor, out impl)) {
				impl = creator ();
				implementor = new WeakReference (impl, true);
				setListener (impl);
			}
			add (impl!);
		}

		public static void RemoveEventHandler<TInterface, TImplementor> (
				ref WeakReference? implementor,
				Func<TImplementor, bool> empty,
				Action<TInterface> unsetListener,
				Action<TImplementor> remove)
			where TImplementor : Java.Lang.Object, TInterface
		{
			TImplementor? impl = null;
			if (implementor == null || !TryGet (implementor, out impl))
				return;
			remove (impl!);
			if (empty (impl!)) {
				unsetListener (impl!);
				impl!.Dispose ();
				implementor = null;
			}
		}

		static bool TryGet<T> (WeakReference reference, out T? target) where T : class
		{
			target = reference.Target as T;
			return target != null;
		}
	}

	public static partial class TypeManager {
		/// <summary>Java never asks here which managed type a Java class maps to, so nothing is kept.</summary>
		public static void RegisterPackages (string [] packages, Converter<string, Type> [] lookups)
		{
		}

		public static string? LookupTypeMapping (string [] mappings, string javaType)
		{
			// Each entry is "java/name:Managed.Name".
			foreach (var m in mappings)
				if (m.StartsWith (javaType + ":", StringComparison.Ordinal))
					return m.Substring (javaType.Length + 1);
			return null;
		}
	}
}
