// Stand-in for the Android platform (device not available here): the device's record of the calls the app makes into Java SDKs that don't run here, and the Java objects and callbacks a host hands the app as such an SDK would.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Java.Interop;

namespace Android.Runtime {

	/// <summary>A call the app made into Java: the object called (null for a static call), the Java method ("&lt;init&gt;" for a constructor), its arguments (peers, strings, numbers).</summary>
	public sealed class JavaCall {
		public IJavaObject? Target { get; internal set; }
		public string Name { get; internal set; } = "";
		public string Signature { get; internal set; } = "";
		public object? [] Args { get; internal set; } = Array.Empty<object?> ();
		public override string ToString () => Name + "(" + string.Join (", ", Args.Select (a => a is string s ? "\"" + s + "\"" : a?.ToString () ?? "null")) + ")";
	}

	public static unsafe partial class JNIEnv {
		static readonly ConcurrentDictionary<IntPtr, (string name, string sig)> methods = new ConcurrentDictionary<IntPtr, (string, string)> ();
		static readonly ConcurrentDictionary<(IntPtr, string), string> answers = new ConcurrentDictionary<(IntPtr, string), string> ();
		internal static readonly List<JavaCall> Calls = new List<JavaCall> ();

		static IntPtr Method (IntPtr id, string name, string sig)
		{
			methods [id] = (name, sig);
			return id;
		}

		static void Record (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			if (methods.TryGetValue (jmethod, out var m))
				Record (jobject, m.name, m.sig, parms);
		}

		static void Record (IntPtr jobject, IntPtr jmethod, JValue [] parms)
		{
			fixed (JValue* p = parms)
				Record (jobject, jmethod, p);
		}

		internal static void Record (IntPtr jobject, string name, string sig, JValue* parms)
		{
			var types = ParameterTypes (sig);
			var args = new object? [types.Count];
			for (int i = 0; i < args.Length && parms != null; i++) {
				var v = parms [i];
				args [i] = types [i] switch {
					'L' or '[' => v.L == IntPtr.Zero ? null : strings.TryGetValue (v.L, out var s) ? s : PeekObject (v.L) ?? (object) v.L,
					'Z' => v.J != 0,
					'D' => v.D,
					_ => v.J,
				};
			}
			var call = new JavaCall { Target = jobject == IntPtr.Zero ? null : PeekObject (jobject), Name = name, Signature = sig, Args = args };
			lock (Calls)
				Calls.Add (call);
		}

		/// <summary>"name.(sig)V" as the generated bindings encode a member.</summary>
		internal static void Record (IntPtr jobject, string encodedMember, JniArgumentValue* parms)
		{
			var dot = encodedMember.IndexOf ('(');
			var name = dot > 0 ? encodedMember.Substring (0, dot).TrimEnd ('.') : encodedMember;
			Record (jobject, name, dot > 0 ? encodedMember.Substring (dot) : "()V", (JValue*) parms);
		}

		static List<char> ParameterTypes (string sig)
		{
			var list = new List<char> ();
			for (int i = 1; i < sig.Length && sig [i] != ')'; i++) {
				list.Add (sig [i]);
				while (sig [i] == '[')
					i++;
				if (sig [i] == 'L')
					i = sig.IndexOf (';', i);
			}
			return list;
		}

		/// <summary>What a host-made Java object answers to a getter with no arguments (a new string), or zero.</summary>
		static IntPtr Answer (IntPtr jobject, IntPtr jmethod)
		{
			return methods.TryGetValue (jmethod, out var m) && answers.TryGetValue ((jobject, m.name), out var s) ? NewString (s) : IntPtr.Zero;
		}

		/// <summary>A Java object of an SDK type as the SDK would hand it over: its getters ("getId") answer the given strings.</summary>
		public static T MakeJavaObject<T> (IDictionary<string, string>? getters = null) where T : class, IJavaObject
		{
			var handle = NewHandle ();
			foreach (var g in getters ?? new Dictionary<string, string> ())
				answers [(handle, g.Key)] = g.Value;
			return Java.Lang.Object.GetObject<T> (handle, JniHandleOwnership.DoNotTransfer)!;
		}

		/// <summary>
		/// The callback a Java SDK makes on an object the app handed it (the latest handed over that implements the Java
		/// method): the method (by its Java name) and the object, or null.
		/// </summary>
		public static (MethodInfo method, object target)? FindCallback (string javaMethod)
		{
			List<JavaCall> calls;
			lock (Calls)
				calls = Calls.ToList ();
			var seen = new HashSet<object> ();
			foreach (var call in Enumerable.Reverse (calls))
				foreach (var arg in call.Args.OfType<IJavaObject> ())
					if (seen.Add (arg) && JavaMethod (arg.GetType (), javaMethod) is MethodInfo m)
						return (m, arg);
			return null;
		}

		static MethodInfo? JavaMethod (Type type, string javaMethod)
		{
			foreach (var i in type.GetInterfaces ()) {
				var map = type.GetInterfaceMap (i);
				for (int k = 0; k < map.InterfaceMethods.Length; k++)
					if (map.InterfaceMethods [k].GetCustomAttribute<RegisterAttribute> ()?.Name == javaMethod)
						return map.TargetMethods [k];
			}
			return null;
		}
	}
}
