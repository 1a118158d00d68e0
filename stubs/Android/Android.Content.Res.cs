// Stand-in for the Android platform (device not available here): Android.Content.Res, the app's resources read from its Resources/ folder (values*/ and layout*/ XML) with ids named through its generated Resource class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res {

	public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

	[Flags]
	public enum ScreenLayout { SizeMask = 15, SizeSmall = 1, SizeNormal = 2, SizeLarge = 3, SizeXlarge = 4 }

	[Flags]
	public enum UiMode { TypeNormal = 1, NightNo = 16, NightYes = 32, NightMask = 48 }

	[Register ("android/content/res/Configuration", DoNotGenerateAcw = true)]
	public partial class Configuration : Java.Lang.Object {
		protected Configuration (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Configuration () { }
		/// <summary>
		/// Copies only six fields, so UiMode, DensityDpi and Locale keep their defaults, unlike
		/// Android's Configuration(Configuration), which copies every field.
		/// </summary>
		public Configuration (Configuration o) { Orientation = o.Orientation; SmallestScreenWidthDp = o.SmallestScreenWidthDp; ScreenWidthDp = o.ScreenWidthDp; ScreenHeightDp = o.ScreenHeightDp; ScreenLayout = o.ScreenLayout; FontScale = o.FontScale; }

		public Orientation Orientation { get; set; } = Orientation.Portrait;
		public int SmallestScreenWidthDp { get; set; }
		public int ScreenWidthDp { get; set; }
		public int ScreenHeightDp { get; set; }
		public ScreenLayout ScreenLayout { get; set; }
		public UiMode UiMode { get; set; } = UiMode.TypeNormal | UiMode.NightNo;
		public float FontScale { get; set; } = 1f;
		public int DensityDpi { get; set; } = 160;
		public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Us;
		public void SetLocale (Java.Util.Locale locale) => Locale = locale;
	}

	/// <summary>A colour state list: one colour (the default) here.</summary>
	[Register ("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
	public partial class ColorStateList : Java.Lang.Object {
		/// <summary>
		/// Ignores the state lists and keeps only the last colour. Android keeps each state with
		/// its colour.
		/// </summary>
		public ColorStateList (int [] [] states, int [] colors) { DefaultColor = colors?.Length > 0 ? colors [colors.Length - 1] : 0; }
		ColorStateList (int color) { DefaultColor = color; }
		public int DefaultColor { get; }
		public static ColorStateList ValueOf (Color color) => new ColorStateList (color.ToArgb ());
		/// <summary>
		/// Returns DefaultColor whatever the state set and never the defaultColor argument. Android
		/// returns the colour of the first matching state, or the given default when none matches.
		/// </summary>
		public int GetColorForState (int [] stateSet, int defaultColor) => DefaultColor;
	}

	[Register ("android/content/res/TypedArray", DoNotGenerateAcw = true)]
	public partial class TypedArray : Java.Lang.Object {
		/// <summary>
		/// Holds no attributes: Length and IndexCount are 0, HasValue is false, and each getter
		/// gives null or the passed default. Android's TypedArray gives the values read from the
		/// attribute set and theme.
		/// </summary>
		public int Length () => 0;
		public int IndexCount => 0;
		public bool HasValue (int index) => false;
		public string GetString (int index) => null;
		public Java.Lang.ICharSequence GetText (int index) => null;
		public bool GetBoolean (int index, bool defValue) => defValue;
		public int GetInt (int index, int defValue) => defValue;
		public int GetInteger (int index, int defValue) => defValue;
		public float GetFloat (int index, float defValue) => defValue;
		public float GetDimension (int index, float defValue) => defValue;
		public int GetDimensionPixelSize (int index, int defValue) => defValue;
		public int GetColor (int index, int defValue) => defValue;
		public int GetResourceId (int index, int defValue) => defValue;
		public Drawable GetDrawable (int index) => null;
		public void Recycle () { }
	}

	[Register ("android/content/res/AssetManager", DoNotGenerateAcw = true)]
	public sealed partial class AssetManager : Java.Lang.Object {
		internal static readonly AssetManager Device = new AssetManager ();

		static string Root => global::System.IO.Path.Combine (AppContext.BaseDirectory, "Assets");

		public Stream Open (string fileName)
		{
			var path = global::System.IO.Path.Combine (Root, fileName);
			if (!File.Exists (path))
				throw new Java.IO.FileNotFoundException (fileName);
			return File.OpenRead (path);
		}

		public Stream Open (string fileName, Access accessMode) => Open (fileName);
		public string [] List (string path) => Directory.Exists (global::System.IO.Path.Combine (Root, path)) ? Directory.GetFileSystemEntries (global::System.IO.Path.Combine (Root, path)).Select (global::System.IO.Path.GetFileName).ToArray () : Array.Empty<string> ();
	}

	public enum Access { Unknown = 0, Random = 1, Streaming = 2, Buffer = 3 }

	/// <summary>
	/// The app's resources. Values come from Resources/values*/*.xml in the app's output folder
	/// (values-sw600dp first on a tablet); ids are named through the app's generated Resource class.
	/// </summary>
	[Register ("android/content/res/Resources", DoNotGenerateAcw = true)]
	public partial class Resources : Java.Lang.Object {
		static Resources device;
		static bool tablet;
		static string root;
		static readonly object gate = new object ();

		Dictionary<int, (string type, string name)> names;
		Dictionary<(string type, string name), int> ids;
		Dictionary<(string type, string name), XElement> values;
		readonly Dictionary<string, XDocument> xml = new Dictionary<string, XDocument> ();
		DisplayMetrics metrics;
		Configuration configuration;

		internal Resources () { }

		internal static Resources Device => device ??= new Resources ();

		/// <summary>Tablet resources (values-sw600dp, layout-sw600dp) and a tablet-sized display.</summary>
		internal static bool Tablet {
			get => tablet;
			set { tablet = value; device = null; }
		}

		/// <summary>The folder holding the app's Resources (default: Resources/ beside the app).</summary>
		internal static string Root {
			get => root ?? global::System.IO.Path.Combine (AppContext.BaseDirectory, "Resources");
			set { root = value; device = null; }
		}

		/// <summary>
		/// Returns the same object as Device, app resources included. Android's
		/// Resources.getSystem() holds framework resources only.
		/// </summary>
		public static Resources System => Device;

		public partial class NotFoundException : Java.Lang.RuntimeException {
			public NotFoundException (string message) : base (message) { }
		}

		public sealed partial class Theme : Java.Lang.Object {
			/// <summary>
			/// ObtainStyledAttributes gives an empty TypedArray, ResolveAttribute always returns
			/// false and ApplyStyle does nothing. Android reads and applies theme attributes.
			/// </summary>
			public TypedArray ObtainStyledAttributes (int [] attrs) => new TypedArray ();
			public TypedArray ObtainStyledAttributes (IAttributeSet set, int [] attrs, int defStyleAttr, int defStyleRes) => new TypedArray ();
			public TypedArray ObtainStyledAttributes (int resid, int [] attrs) => new TypedArray ();
			public bool ResolveAttribute (int resid, TypedValue outValue, bool resolveRefs) => false;
			public void ApplyStyle (int resId, bool force) { }
		}

		/// <summary>
		/// Fixed phone or tablet metrics with density 1, not those of a real display.
		/// </summary>
		public DisplayMetrics DisplayMetrics => metrics ??= tablet
			? new DisplayMetrics { WidthPixels = 1200, HeightPixels = 1920, Density = 1f, ScaledDensity = 1f, DensityDpi = DisplayMetricsDensity.Medium, Xdpi = 160, Ydpi = 160 }
			: new DisplayMetrics { WidthPixels = 720, HeightPixels = 1280, Density = 1f, ScaledDensity = 1f, DensityDpi = DisplayMetricsDensity.Medium, Xdpi = 160, Ydpi = 160 };

		public Configuration Configuration => configuration ??= new Configuration {
			SmallestScreenWidthDp = tablet ? 800 : 360,
			ScreenWidthDp = tablet ? 800 : 360,
			ScreenHeightDp = tablet ? 1280 : 640,
			ScreenLayout = tablet ? ScreenLayout.SizeXlarge : ScreenLayout.SizeNormal,
		};

		/// <summary>
		/// Empty body: neither argument is applied, unlike Android, which updates the configuration
		/// and display metrics.
		/// </summary>
		public void UpdateConfiguration (Configuration config, DisplayMetrics metrics) { }

		// Ids and names

		static Assembly AppAssembly ()
		{
			var app = Android.App.Application.Current?.GetType ().Assembly;
			if (app != null)
				return app;
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies ()) {
				if (a.IsDynamic || a == typeof (Resources).Assembly)
					continue;
				try {
					if (a.GetTypes ().Any (t => t.Name == "Resource" && t.GetNestedType ("Layout") != null))
						return a;
				} catch (Exception) {
				}
			}
			return null;
		}

		static string TypeDir (string nested) => nested switch {
			"Animation" => "anim", "Dimension" => "dimen", "Boolean" => "bool", "Attribute" => "attr",
			_ => nested.ToLowerInvariant (),
		};

		void LoadIds ()
		{
			if (names != null)
				return;
			var n = new Dictionary<int, (string, string)> ();
			var i = new Dictionary<(string, string), int> ();
			void Add (Type resource, string prefix)
			{
				foreach (var nested in resource.GetNestedTypes ()) {
					var type = prefix + TypeDir (nested.Name);
					foreach (var f in nested.GetFields (BindingFlags.Public | BindingFlags.Static)) {
						if (f.FieldType != typeof (int))
							continue;
						var v = (int) f.GetValue (null);
						if (!n.ContainsKey (v))
							n [v] = (type, f.Name);
						i [(type, f.Name)] = v;
					}
				}
			}
			Add (typeof (Android.Resource), "android:");
			var asm = AppAssembly ();
			if (asm != null) {
				Type [] types;
				try { types = asm.GetTypes (); } catch (ReflectionTypeLoadException e) { types = e.Types.Where (t => t != null).ToArray (); }
				foreach (var t in types.Where (t => t.Name == "Resource" && !t.IsNested))
					Add (t, "");
			}
			ids = i;
			names = n;
		}

		/// <summary>The (type, name) an id stands for, e.g. ("id", "content_frame"); framework names start "android:".</summary>
		internal (string type, string name)? NameOf (int id)
		{
			lock (gate) {
				LoadIds ();
				return names.TryGetValue (id, out var n) ? n : ((string, string)?) null;
			}
		}

		internal int IdOf (string type, string name)
		{
			lock (gate) {
				LoadIds ();
				return ids.TryGetValue ((type, name), out var v) ? v : ids.TryGetValue ((type, name.Replace ('.', '_')), out v) ? v : 0;
			}
		}

		/// <summary>The id of a reference like "@+id/x", "@id/x", "@android:id/x", "@string/y"; 0 if unknown.</summary>
		internal int IdOf (string reference)
		{
			if (string.IsNullOrEmpty (reference) || reference [0] != '@' && reference [0] != '?')
				return 0;
			var r = reference.Substring (1).TrimStart ('+');
			var slash = r.IndexOf ('/');
			if (slash < 0)
				return 0;
			var type = r.Substring (0, slash);
			var name = r.Substring (slash + 1);
			var id = IdOf (type, name);
			if (id == 0 && type == "id") {
				// An id the generated class does not hold: give it a stable one of its own.
				lock (gate) {
					LoadIds ();
					id = 0x7f300000 + ids.Count;
					ids [(type, name)] = id;
					names [id] = (type, name);
				}
			}
			return id;
		}

		public string GetResourceEntryName (int resid) => NameOf (resid)?.name is string n ? (n.Contains (':') ? n : n) : throw new NotFoundException ("Resource ID #0x" + resid.ToString ("x"));
		public string GetResourceName (int resid) => NameOf (resid) is (string type, string name) ? (type.StartsWith ("android:") ? "android:" + type.Substring (8) : Android.App.Application.PackageNameOf () + ":" + type) + "/" + name : throw new NotFoundException ("Resource ID #0x" + resid.ToString ("x"));
		public string GetResourceTypeName (int resid) => NameOf (resid)?.type ?? throw new NotFoundException ("Resource ID #0x" + resid.ToString ("x"));
		public int GetIdentifier (string name, string defType, string defPackage) => defPackage == "android" ? IdOf ("android:" + defType, name) : IdOf (defType, name);

		// Values

		IEnumerable<string> Qualified (string kind)
		{
			if (tablet) {
				foreach (var d in new [] { "-sw600dp", "-large", "-xlarge" })
					yield return kind + d;
			}
			yield return kind;
		}

		void LoadValues ()
		{
			if (values != null)
				return;
			var v = new Dictionary<(string, string), XElement> ();
			foreach (var dir in Qualified ("values").Reverse ()) {
				var path = global::System.IO.Path.Combine (Root, dir);
				if (!Directory.Exists (path))
					continue;
				foreach (var file in Directory.GetFiles (path, "*.xml").OrderBy (f => f, StringComparer.Ordinal)) {
					XDocument doc;
					try { doc = XDocument.Load (file); } catch (Exception) { continue; }
					foreach (var e in doc.Root?.Elements () ?? Enumerable.Empty<XElement> ()) {
						var name = (string) e.Attribute ("name");
						if (name == null)
							continue;
						var type = e.Name.LocalName switch {
							"string-array" or "integer-array" => "array",
							"item" => (string) e.Attribute ("type") ?? "item",
							"declare-styleable" => "styleable",
							var t => t,
						};
						v [(type, name)] = e;
					}
				}
			}
			values = v;
		}

		XElement Value (string type, int id)
		{
			var n = NameOf (id) ?? throw new NotFoundException ("Resource ID #0x" + id.ToString ("x"));
			return Value (type, n.name, n.type) ?? throw new NotFoundException ("Resource ID #0x" + id.ToString ("x") + " (" + n.type + "/" + n.name + ")");
		}

		XElement Value (string type, string name, string idType = null)
		{
			lock (gate) {
				LoadValues ();
				if (values.TryGetValue ((type, name), out var e))
					return e;
				if (idType != null && values.TryGetValue ((idType, name), out e))
					return e;
				return null;
			}
		}

		static readonly Dictionary<string, string> framework = new Dictionary<string, string> {
			["color/white"] = "#ffffffff", ["color/black"] = "#ff000000", ["color/transparent"] = "#00000000",
			["color/darker_gray"] = "#aaaaaaaa", ["color/holo_blue_light"] = "#ff33b5e5", ["color/holo_red_dark"] = "#ffcc0000",
			["string/ok"] = "OK", ["string/cancel"] = "Cancel", ["string/yes"] = "Yes", ["string/no"] = "No",
		};

		/// <summary>The text of a value element: a string as aapt reads it (quotes, escapes; markup dropped).</summary>
		static string Text (XElement e)
		{
			var raw = string.Concat (e.Nodes ().Select (n => n is XText t ? t.Value : n is XElement x ? x.Value : ""));
			var s = raw.Trim ();
			if (s.Length >= 2 && s [0] == '"' && s [s.Length - 1] == '"')
				s = s.Substring (1, s.Length - 2);
			else
				s = Regex.Replace (s, @"\s+", " ");
			var sb = new StringBuilder ();
			for (var i = 0; i < s.Length; i++) {
				if (s [i] == '\\' && i + 1 < s.Length) {
					var c = s [++i];
					sb.Append (c switch { 'n' => '\n', 't' => '\t', _ => c });
				} else
					sb.Append (s [i]);
			}
			return sb.ToString ();
		}

		/// <summary>A literal or a reference (@string/x, @color/x, @android:color/x) read as text.</summary>
		internal string Resolve (string value, int depth = 0)
		{
			if (value == null || depth > 8 || value.Length < 2 || value [0] != '@' || value.StartsWith ("@+"))
				return value;
			var r = value.Substring (1);
			// Framework references resolve only through the small fixed table, and any other
			// @android: reference gives null. Android holds all framework resources.
			if (r.StartsWith ("android:")) {
				return framework.TryGetValue (r.Substring (8), out var f) ? f : null;
			}
			var slash = r.IndexOf ('/');
			if (slash < 0)
				return value;
			var e = Value (r.Substring (0, slash), r.Substring (slash + 1));
			return e == null ? null : Resolve (Text (e), depth + 1);
		}

		/// <summary>Text for a view attribute: a literal, or a string resource.</summary>
		internal string ResolveText (string value) => value != null && value.StartsWith ("@string/") || value != null && value.StartsWith ("@android:string/") ? Resolve (value) : value;

		// The framework's own strings (android.R.string.ok: "OK") by their lower-case resource names.
		public string GetString (int id) => NameOf (id) is ("android:string", string name) && framework.TryGetValue ("string/" + name.ToLowerInvariant (), out var f) ? f : Resolve (Text (Value ("string", id)));
		public string GetString (int id, params Java.Lang.Object [] formatArgs) => JavaFormat.Format (GetString (id), formatArgs?.Select (Unbox).ToArray ());
		public string GetText (int id) => GetString (id);
		public string GetText (int id, string def) { try { return GetString (id); } catch (NotFoundException) { return def; } }
		public Java.Lang.ICharSequence GetTextFormatted (int id) => new Java.Lang.String (GetString (id));
		/// <summary>
		/// Ignores the quantity and reads the entry as a plain string resource. Android picks the
		/// plurals item for the quantity by the locale's rules.
		/// </summary>
		public string GetQuantityString (int id, int quantity) => GetString (id);
		public string GetQuantityString (int id, int quantity, params Java.Lang.Object [] formatArgs) => GetString (id, formatArgs);

		static object Unbox (Java.Lang.Object o) => o switch {
			Java.Lang.Integer i => i.Value, Java.Lang.Long l => l.Value, Java.Lang.Double d => d.Value,
			Java.Lang.Float f => f.Value, Java.Lang.Boolean b => b.Value, null => null, _ => o.ToString (),
		};

		public string [] GetStringArray (int id) => Value ("array", id).Elements ("item").Select (i => Resolve (Text (i))).ToArray ();
		public int [] GetIntArray (int id) => Value ("array", id).Elements ("item").Select (i => ParseInt (Resolve (Text (i)))).ToArray ();
		/// <summary>
		/// Gives an empty TypedArray, as ObtainAttributes below does. Android fills it from the
		/// array or the attribute set.
		/// </summary>
		public TypedArray ObtainTypedArray (int id) => new TypedArray ();
		public bool GetBoolean (int id) => Resolve (Text (Value ("bool", id))).Trim () == "true";
		public int GetInteger (int id) => ParseInt (Resolve (Text (Value ("integer", id))));

		static int ParseInt (string s) => s.StartsWith ("0x") ? Convert.ToInt32 (s.Substring (2), 16) : int.Parse (s, CultureInfo.InvariantCulture);

		public Color GetColor (int id)
		{
			var n = NameOf (id);
			if (n?.type == "android:color")
				return new Color (ParseColor (framework.TryGetValue ("color/" + n.Value.name, out var f) ? f : "#ff000000"));
			return new Color (ParseColor (Resolve (Text (Value ("color", id)))));
		}

		public Color GetColor (int id, Theme theme) => GetColor (id);
		public ColorStateList GetColorStateList (int id) => ColorStateList.ValueOf (TryColor (id) ?? Color.Black);
		public ColorStateList GetColorStateList (int id, Theme theme) => GetColorStateList (id);

		Color? TryColor (int id) { try { return GetColor (id); } catch (NotFoundException) { return null; } }

		internal static int ParseColor (string s)
		{
			s = s?.Trim ();
			if (string.IsNullOrEmpty (s) || s [0] != '#')
				return unchecked ((int) 0xff000000);
			var h = s.Substring (1);
			if (h.Length == 3 || h.Length == 4)
				h = string.Concat (h.Select (c => new string (c, 2)));
			var v = Convert.ToUInt32 (h, 16);
			if (h.Length == 6)
				v |= 0xff000000;
			return unchecked ((int) v);
		}

		/// <summary>A dimension ("16dp", "14sp", "2px", "@dimen/x") in pixels.</summary>
		internal float ParseDimension (string s)
		{
			s = Resolve (s)?.Trim ();
			if (string.IsNullOrEmpty (s))
				return 0;
			var m = Regex.Match (s, @"^(-?[0-9.]+)\s*([a-z]*)$");
			if (!m.Success)
				return 0;
			var v = float.Parse (m.Groups [1].Value, CultureInfo.InvariantCulture);
			var dm = DisplayMetrics;
			return m.Groups [2].Value switch {
				"dp" or "dip" => v * dm.Density,
				"sp" => v * dm.ScaledDensity,
				"pt" => v * dm.Xdpi / 72f,
				"in" => v * dm.Xdpi,
				"mm" => v * dm.Xdpi / 25.4f,
				_ => v,
			};
		}

		public float GetDimension (int id) => ParseDimension (Text (Value ("dimen", id)));
		public int GetDimensionPixelSize (int id) { var v = GetDimension (id); return v == 0 ? 0 : Math.Max (1, (int) (v + 0.5f)); }
		public int GetDimensionPixelOffset (int id) => (int) GetDimension (id);
		/// <summary>
		/// Always 0. Android parses the fraction resource and scales it by the bases.
		/// </summary>
		public float GetFraction (int id, int @base, int pbase) => 0;

		public Drawable GetDrawable (int id)
		{
			var n = NameOf (id) ?? throw new NotFoundException ("Resource ID #0x" + id.ToString ("x"));
			if (n.type == "color" || n.type == "android:color")
				return new ColorDrawable (GetColor (id)) { ResourceId = id };
			var doc = LoadXml (n.type, id, false);
			// Only the root element's name chooses the drawable type, and the drawable comes back
			// empty rather than built from the file's content as Android inflates it. A missing
			// file gives a BitmapDrawable.
			Drawable d = doc?.Root?.Name.LocalName switch {
				"shape" => new GradientDrawable (),
				"layer-list" => new LayerDrawable (Array.Empty<Drawable> ()),
				"selector" => new StateListDrawable (),
				"color" => new ColorDrawable (),
				"vector" => new VectorDrawableStandIn (),
				_ => new BitmapDrawable (),
			};
			d.ResourceId = id;
			return d;
		}

		public Drawable GetDrawable (int id, Theme theme) => GetDrawable (id);

		public Stream OpenRawResource (int id)
		{
			var n = NameOf (id) ?? throw new NotFoundException ("Resource ID #0x" + id.ToString ("x"));
			var dir = global::System.IO.Path.Combine (Root, n.type);
			var file = Directory.Exists (dir) ? Directory.GetFiles (dir, n.name + ".*").FirstOrDefault () : null;
			return file == null ? throw new NotFoundException (n.type + "/" + n.name) : File.OpenRead (file);
		}

		/// <summary>The XML file of a resource (layout, menu, drawable...), the tablet one first; cached.</summary>
		internal XDocument LoadXml (string kind, int id, bool required = true)
		{
			var n = NameOf (id);
			if (n == null) {
				if (required)
					throw new NotFoundException ("Resource ID #0x" + id.ToString ("x"));
				return null;
			}
			return LoadXml (kind, n.Value.name, required);
		}

		internal XDocument LoadXml (string kind, string name, bool required = true)
		{
			lock (gate) {
				var key = kind + "/" + name;
				if (xml.TryGetValue (key, out var doc))
					return doc;
				foreach (var dir in Qualified (kind)) {
					var path = global::System.IO.Path.Combine (Root, dir, name + ".xml");
					if (File.Exists (path)) {
						doc = XDocument.Load (path);
						break;
					}
				}
				if (doc == null && required)
					throw new NotFoundException (kind + "/" + name + " (no " + name + ".xml under " + Root + ")");
				return xml [key] = doc;
			}
		}

		public TypedArray ObtainAttributes (IAttributeSet set, int [] attrs) => new TypedArray ();
	}

	/// <summary>Java's String.format as the app's string resources use it (%s, %d, %1$s, %.2f, %%, %n).</summary>
	static class JavaFormat {
		static readonly Regex spec = new Regex (@"%(?:(\d+)\$)?([-#+ 0,(]*)(\d+)?(?:\.(\d+))?([a-zA-Z%])");

		internal static string Format (string format, object [] args)
		{
			if (format == null)
				return null;
			args ??= Array.Empty<object> ();
			var next = 0;
			return spec.Replace (format, m => {
				var conv = m.Groups [5].Value;
				if (conv == "%")
					return "%";
				if (conv == "n")
					return "\n";
				var index = m.Groups [1].Success ? int.Parse (m.Groups [1].Value) - 1 : next++;
				var arg = index >= 0 && index < args.Length ? args [index] : null;
				string s;
				switch (conv) {
				case "d":
					s = Convert.ToInt64 (arg ?? 0, CultureInfo.InvariantCulture).ToString (m.Groups [2].Value.Contains (',') ? "N0" : "D", CultureInfo.InvariantCulture);
					break;
				case "f":
					var p = m.Groups [4].Success ? int.Parse (m.Groups [4].Value) : 6;
					s = Convert.ToDouble (arg ?? 0, CultureInfo.InvariantCulture).ToString ((m.Groups [2].Value.Contains (',') ? "N" : "F") + p, CultureInfo.InvariantCulture);
					break;
				case "x":
				case "X":
					s = Convert.ToInt64 (arg ?? 0, CultureInfo.InvariantCulture).ToString (conv, CultureInfo.InvariantCulture);
					break;
				case "b":
					s = arg is bool b ? (b ? "true" : "false") : (arg != null ? "true" : "false");
					break;
				case "S":
					s = (arg?.ToString () ?? "null").ToUpperInvariant ();
					break;
				default:
					s = arg is bool bb ? (bb ? "true" : "false") : arg is IFormattable f ? f.ToString (null, CultureInfo.InvariantCulture) : arg?.ToString () ?? "null";
					break;
				}
				if (m.Groups [3].Success) {
					var w = int.Parse (m.Groups [3].Value);
					s = m.Groups [2].Value.Contains ('-') ? s.PadRight (w) : s.PadLeft (w, m.Groups [2].Value.Contains ('0') ? '0' : ' ');
				}
				return s;
			});
		}
	}
}
