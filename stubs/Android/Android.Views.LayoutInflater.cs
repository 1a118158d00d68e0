// Stand-in for the Android platform (device not available here): Android.Views.LayoutInflater, building view trees from the app's layout XML (Resources/layout*/NAME.xml).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Java.Interop;

namespace Android.Views {

	/// <summary>
	/// Inflates layout XML by element name: Android's simple names are the Android.Widget / Android.Views /
	/// Android.Webkit types; a full Java name is the type in a loaded assembly whose [Register] name (or
	/// full managed name) matches; views are made through their (Context, IAttributeSet) constructor.
	/// </summary>
	[Register ("android/view/LayoutInflater", DoNotGenerateAcw = true)]
	public partial class LayoutInflater : Java.Lang.Object {
		static readonly XNamespace android = XmlAttributeSet.AndroidNamespace;
		static Dictionary<string, Type> registered;
		static int registeredFrom;
		static readonly object gate = new object ();

		protected LayoutInflater (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected LayoutInflater (Context context) { Context = context; }

		public Context Context { get; }

		/// <summary>
		/// A null context falls back to the application context here; Android's from calls a method
		/// on the context and so fails on null.
		/// </summary>
		public static LayoutInflater From (Context context) => new LayoutInflater (context ?? Android.App.Application.Context);
		public static LayoutInflater FromContext (Context context) => From (context);
		/// <summary>
		/// The clone gets no factories; Android's clone copies Factory and Factory2 from the
		/// original inflater.
		/// </summary>
		public virtual LayoutInflater CloneInContext (Context newContext) => new LayoutInflater (newContext);

		/// <summary>
		/// Plain settable properties here; Android throws IllegalStateException when a factory is
		/// set a second time.
		/// </summary>
		public IFactory Factory { get; set; }
		public IFactory2 Factory2 { get; set; }

		public interface IFactory : IJavaObject, IJavaPeerable {
			View OnCreateView (string name, Context context, IAttributeSet attrs);
		}

		public interface IFactory2 : IFactory {
			View OnCreateView (View parent, string name, Context context, IAttributeSet attrs);
		}

		public View Inflate (int resource, ViewGroup root) => Inflate (resource, root, root != null);

		public virtual View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			var doc = Android.Content.Res.Resources.Device.LoadXml ("layout", resource);
			return Inflate (doc.Root, root, attachToRoot);
		}

		public View Inflate (System.Xml.XmlReader parser, ViewGroup root) => Inflate (XDocument.Load (parser).Root, root, root != null);

		View Inflate (XElement element, ViewGroup root, bool attachToRoot)
		{
			if (element.Name.LocalName == "merge") {
				if (root == null || !attachToRoot)
					throw new InflateException ("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
				InflateChildren (element, root);
				return root;
			}
			// An include at the root is inflated into a holder frame and that frame's first child
			// is returned; Android rejects an include as the root element with an
			// InflateException.
			if (element.Name.LocalName == "include") {
				var holder = root ?? new Android.Widget.FrameLayout (Context);
				Include (element, holder);
				return root ?? holder.GetChildAt (0);
			}
			var attrs = Attributes (element);
			var view = CreateView (element, root, attrs);
			if (view is ViewGroup group)
				InflateChildren (element, group);
			view.FinishInflate ();
			if (root != null) {
				var lp = root.MakeLayoutParams (attrs);
				if (attachToRoot)
					root.AddView (view, lp);
				else
					view.LayoutParameters = lp;
			}
			return attachToRoot && root != null ? root : view;
		}

		void InflateChildren (XElement parent, ViewGroup group)
		{
			foreach (var e in parent.Elements ()) {
				switch (e.Name.LocalName) {
				case "include":
					Include (e, group);
					continue;
				// Both tags are skipped; Android sets a keyed tag on the parent for tag and
				// requests focus on the parent for requestFocus.
				case "requestFocus":
				case "tag":
					continue;
				case "merge":
					throw new InflateException ("<merge /> must be the root element");
				}
				var attrs = Attributes (e);
				var view = CreateView (e, group, attrs);
				if (view is ViewGroup g)
					InflateChildren (e, g);
				view.FinishInflate ();
				group.AddView (view, group.MakeLayoutParams (attrs));
			}
		}

		void Include (XElement include, ViewGroup group)
		{
			var layout = (string) include.Attribute ("layout");
			var res = Android.Content.Res.Resources.Device;
			var name = layout?.Substring (layout.IndexOf ('/') + 1);
			var doc = res.LoadXml ("layout", name);
			if (doc.Root.Name.LocalName == "merge") {
				InflateChildren (doc.Root, group);
				return;
			}
			var attrs = Attributes (doc.Root);
			var view = CreateView (doc.Root, group, attrs);
			if (view is ViewGroup g)
				InflateChildren (doc.Root, g);
			view.FinishInflate ();
			var includeAttrs = Attributes (include);
			var id = (string) include.Attribute (android + "id");
			if (id != null)
				view.Id = res.IdOf (id);
			var visibility = (string) include.Attribute (android + "visibility");
			if (visibility != null)
				view.Visibility = View.ParseVisibility (visibility);
			var lp = include.Attribute (android + "layout_width") != null ? group.MakeLayoutParams (includeAttrs) : group.MakeLayoutParams (attrs);
			group.AddView (view, lp);
		}

		static XmlAttributeSet Attributes (XElement e) =>
			new XmlAttributeSet (e.Attributes ().Where (a => !a.IsNamespaceDeclaration).Select (a => (a.Name.NamespaceName, a.Name.LocalName, a.Value)));

		View CreateView (XElement element, ViewGroup parent, XmlAttributeSet attrs)
		{
			var name = element.Name.LocalName;
			if (name == "view")
				name = (string) element.Attribute ("class") ?? "View";
			View view = null;
			if (Factory2 != null)
				view = Factory2.OnCreateView (parent, name, Context, attrs);
			else if (Factory != null)
				view = Factory.OnCreateView (name, Context, attrs);
			if (view != null)
				return view;
			if (name == "fragment" || name == "FragmentContainerView" || name.EndsWith (".FragmentContainerView")) {
				// A fragment holder: the frame it would sit in (fragments are the AndroidX stand-in's).
				return Make (typeof (Android.Widget.FrameLayout), attrs);
			}
			var type = FindType (name) ?? throw new InflateException ("Binary XML file: Error inflating class " + name + " (no loaded type has that name)");
			return Make (type, attrs);
		}

		View Make (Type type, XmlAttributeSet attrs)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			View view;
			// Android requires the (Context, IAttributeSet) constructor; the fallbacks to the
			// three-argument and Context-only constructors exist only in this stub.
			var withAttrs = type.GetConstructor (flags, null, new [] { typeof (Context), typeof (IAttributeSet) }, null);
			try {
				if (withAttrs != null) {
					view = (View) withAttrs.Invoke (new object [] { Context, attrs });
				} else {
					var withStyle = type.GetConstructor (flags, null, new [] { typeof (Context), typeof (IAttributeSet), typeof (int) }, null);
					if (withStyle != null) {
						view = (View) withStyle.Invoke (new object [] { Context, attrs, 0 });
					} else {
						var plain = type.GetConstructor (flags, null, new [] { typeof (Context) }, null)
							?? throw new InflateException ("Error inflating class " + type.FullName + ": no (Context, IAttributeSet) constructor");
						view = (View) plain.Invoke (new object [] { Context });
						view.InitAttributes (attrs);
					}
				}
			} catch (TargetInvocationException e) {
				throw new InflateException ("Binary XML file: Error inflating class " + type.FullName, e.InnerException);
			}
			// A binding's view, whose Java constructor reads the context and attributes (no Java runs here): done here.
			view.Adopt (Context, attrs);
			return view;
		}

		/// <summary>The view type for a layout element name.</summary>
		internal static Type FindType (string name)
		{
			var mono = typeof (View).Assembly;
			if (!name.Contains ('.')) {
				foreach (var ns in new [] { "Android.Widget.", "Android.Views.", "Android.Webkit." }) {
					var t = mono.GetType (ns + name);
					if (t != null && typeof (View).IsAssignableFrom (t))
						return t;
				}
			}
			lock (gate) {
				var map = Registered ();
				var key = name.Replace ('/', '.').Replace ('$', '.').ToLowerInvariant ();
				if (map.TryGetValue (key, out var found))
					return found;
				// Not registered under that name: a view type with the same simple name, if only one.
				var simple = key.Substring (key.LastIndexOf ('.') + 1);
				// Android has no such fallback and fails on an unknown class; here, when several
				// types share the simple name, the first one listed wins.
				var same = map.Values.Distinct ().Where (t => t.Name.ToLowerInvariant () == simple).ToList ();
				return same.Count >= 1 ? same [0] : null;
			}
		}

		static Dictionary<string, Type> Registered ()
		{
			// Built again when assemblies were loaded since.
			var assemblies = AppDomain.CurrentDomain.GetAssemblies ().Where (a => !a.IsDynamic).ToList ();
			if (registered != null && registeredFrom == assemblies.Count)
				return registered;
			var map = new Dictionary<string, Type> ();
			foreach (var asm in assemblies) {
				if (!References (asm))
					continue;
				Type [] types;
				try { types = asm.GetTypes (); } catch (ReflectionTypeLoadException e) { types = e.Types.Where (t => t != null).ToArray (); }
				foreach (var t in types) {
					if (t.IsAbstract || !typeof (View).IsAssignableFrom (t))
						continue;
					var reg = t.GetCustomAttribute<RegisterAttribute> (false);
					if (reg != null)
						map.TryAdd (reg.Name.Replace ('/', '.').Replace ('$', '.').ToLowerInvariant (), t);
					if (t.FullName != null)
						map.TryAdd (t.FullName.Replace ('+', '.').ToLowerInvariant (), t);
				}
			}
			registeredFrom = assemblies.Count;
			return registered = map;
		}

		static bool References (Assembly asm)
		{
			if (asm == typeof (View).Assembly)
				return true;
			try {
				return asm.GetReferencedAssemblies ().Any (r => r.Name == "Mono.Android");
			} catch (Exception) {
				return false;
			}
		}
	}

	[Register ("android/view/InflateException", DoNotGenerateAcw = true)]
	public partial class InflateException : Java.Lang.RuntimeException {
		public InflateException (string message) : base (message) { }
		public InflateException (string message, Exception inner) : base (message + (inner != null ? ": " + inner.Message : "")) { Inner = inner; }
		public Exception Inner { get; }
	}

	public partial class View {
		internal void Adopt (Context c, IAttributeSet attrs)
		{
			if (context != null)
				return;
			context = c;
			InitAttributes (attrs);
		}

		internal static ViewStates ParseVisibility (string v) => v switch { "gone" => ViewStates.Gone, "invisible" => ViewStates.Invisible, _ => ViewStates.Visible };

		/// <summary>Applies the layout attributes a plain view reads (id, visibility, enabled, tag, description, padding, background).</summary>
		internal virtual void InitAttributes (IAttributeSet set)
		{
			if (set is not XmlAttributeSet attrs)
				return;
			var res = Android.Content.Res.Resources.Device;
			var id = attrs.GetAttributeValue (XmlAttributeSet.AndroidNamespace, "id");
			if (id != null)
				Id = res.IdOf (id);
			var v = attrs.Get ("visibility");
			if (v != null)
				Visibility = ParseVisibility (v);
			if (attrs.Get ("enabled") == "false")
				Enabled = false;
			if (attrs.Get ("clickable") is string c)
				Clickable = c == "true";
			if (attrs.Get ("focusable") is string f)
				Focusable = f == "true";
			if (attrs.Get ("tag") is string tag)
				Tag = res.ResolveText (tag);
			if (attrs.Get ("contentDescription") is string cd)
				ContentDescription = res.ResolveText (cd);
			if (attrs.Get ("alpha") is string a && float.TryParse (a, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var alpha))
				Alpha = alpha;
			var p = attrs.Get ("padding");
			if (p != null || attrs.Get ("paddingLeft") != null || attrs.Get ("paddingTop") != null || attrs.Get ("paddingStart") != null) {
				// An individual padding attribute wins over padding here; in Android, padding
				// overrides every side.
				int D (string name) => (int) res.ParseDimension (attrs.Get (name) ?? p ?? "0");
				SetPadding (D (attrs.Get ("paddingStart") != null ? "paddingStart" : "paddingLeft"), D ("paddingTop"), D (attrs.Get ("paddingEnd") != null ? "paddingEnd" : "paddingRight"), D ("paddingBottom"));
			}
			var bg = attrs.Get ("background");
			try {
				if (bg != null && bg.StartsWith ("#"))
					SetBackgroundColor (new Android.Graphics.Color (Android.Content.Res.Resources.ParseColor (bg)));
				else if (bg != null && res.IdOf (bg) is int bgId && bgId != 0)
					SetBackgroundResource (bgId);
			} catch (Android.Content.Res.Resources.NotFoundException) {
			}
		}
	}
}
