// Stand-in for the Android platform (device not available here): the app's manifest as the device reads it (AndroidManifest.xml beside the app): the activities and receivers its intent filters name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;

namespace Android.App {

	static class AppManifest {
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		static XDocument? doc;

		static XDocument? Document ()
		{
			if (doc == null) {
				var path = Path.Combine (AppContext.BaseDirectory, "AndroidManifest.xml");
				if (File.Exists (path))
					doc = XDocument.Load (path);
			}
			return doc;
		}

		/// <summary>The app's components of this kind ("activity", "receiver") whose intent filters take the intent.</summary>
		internal static IEnumerable<Type> Components (string kind, Intent intent)
		{
			var app = Document ()?.Root?.Element ("application");
			if (app == null || intent.Action == null)
				yield break;
			foreach (var c in app.Elements (kind)) {
				if (!c.Elements ("intent-filter").Any (f => Takes (f, intent)))
					continue;
				var type = TypeOf ((string?) c.Attribute (android + "name"));
				if (type != null)
					yield return type;
			}
		}

		// An intent filter takes an intent whose action it lists and whose data (if it names schemes or hosts) has one of them, hosts compared as written.
		static bool Takes (XElement filter, Intent intent)
		{
			if (!filter.Elements ("action").Any (a => (string?) a.Attribute (android + "name") == intent.Action))
				return false;
			var data = filter.Elements ("data").ToList ();
			var schemes = data.Select (d => (string?) d.Attribute (android + "scheme")).Where (s => s != null).ToList ();
			var hosts = data.Select (d => (string?) d.Attribute (android + "host")).Where (s => s != null).ToList ();
			if (schemes.Count > 0 && !schemes.Contains (intent.Data?.Scheme))
				return false;
			return hosts.Count == 0 || hosts.Contains (intent.Data?.Host);
		}

		static readonly Dictionary<string, Type?> types = new Dictionary<string, Type?> ();

		// A component's class: the app's type named so by its attribute or its Java name ([Register]).
		static Type? TypeOf (string? name)
		{
			if (name == null)
				return null;
			lock (types)
				if (types.TryGetValue (name, out var known))
					return known;
			var found = Find (name);
			lock (types)
				types [name] = found;
			return found;
		}

		static Type? Find (string name)
		{
			// The app's assemblies and those shipped beside it (loaded as the class is asked for, as Android's class loader does).
			var shipped = AppDomain.CurrentDomain.GetAssemblies ().Where (a => !a.IsDynamic).ToList ();
			foreach (var file in Directory.GetFiles (AppContext.BaseDirectory, "*.dll")) {
				var n = Path.GetFileNameWithoutExtension (file);
				if (n.StartsWith ("System.") || n.StartsWith ("Microsoft.") || n.StartsWith ("xunit") || shipped.Any (a => a.GetName ().Name == n))
					continue;
				try { shipped.Add (Assembly.Load (AssemblyName.GetAssemblyName (file))); } catch (Exception) { }
			}
			foreach (var asm in shipped) {
				Type [] types;
				try { types = asm.GetTypes (); } catch (ReflectionTypeLoadException e) { types = e.Types.Where (t => t != null).ToArray ()!; }
				foreach (var t in types) {
					if (t.IsAbstract)
						continue;
					if (t.GetCustomAttribute<ActivityAttribute> ()?.Name == name || t.GetCustomAttribute<BroadcastReceiverAttribute> ()?.Name == name
						|| t.GetCustomAttribute<RegisterAttribute> (false)?.Name.Replace ('/', '.') == name)
						return t;
				}
			}
			return null;
		}
	}
}
