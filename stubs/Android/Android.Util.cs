// Stand-in for the Android platform (device not available here): Android.Util, attribute sets from layout XML, display metrics, typed values.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Android.Util {

	[Register ("android/util/AttributeSet", "", "Android.Util.IAttributeSetInvoker")]
	public interface IAttributeSet : IJavaObject, IJavaPeerable {
		int AttributeCount { get; }
		string GetAttributeName (int index);
		string GetAttributeValue (int index);
		string GetAttributeValue (string @namespace, string name);
		int GetAttributeResourceValue (string @namespace, string attribute, int defaultValue);
		int GetAttributeIntValue (string @namespace, string attribute, int defaultValue);
		bool GetAttributeBooleanValue (string @namespace, string attribute, bool defaultValue);
		float GetAttributeFloatValue (string @namespace, string attribute, float defaultValue);
		string IdAttribute { get; }
		string ClassAttribute { get; }
		int StyleAttribute { get; }
	}

	/// <summary>The attributes of one element of a layout XML file, as the inflater hands them to a view's constructor.</summary>
	public sealed partial class XmlAttributeSet : Java.Lang.Object, IAttributeSet {
		public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";
		readonly List<(string ns, string name, string value)> items;

		public XmlAttributeSet (IEnumerable<(string ns, string name, string value)> items) { this.items = items.ToList (); }

		public int AttributeCount => items.Count;
		public string GetAttributeName (int index) => items [index].name;
		public string GetAttributeValue (int index) => items [index].value;
		public string GetAttributeNamespace (int index) => items [index].ns;

		public string GetAttributeValue (string @namespace, string name)
		{
			foreach (var i in items)
				if (i.name == name && (@namespace == null || i.ns == @namespace))
					return i.value;
			return null;
		}

		/// <summary>An attribute in the android namespace or, failing that, in any namespace (app:..., res-auto).</summary>
		internal string Get (string name) => GetAttributeValue (AndroidNamespace, name) ?? GetAttributeValue (null, name);

		public int GetAttributeResourceValue (string @namespace, string attribute, int defaultValue)
		{
			var v = GetAttributeValue (@namespace, attribute);
			var id = Android.Content.Res.Resources.Device.IdOf (v);
			return id != 0 ? id : defaultValue;
		}

		public int GetAttributeIntValue (string @namespace, string attribute, int defaultValue) => int.TryParse (GetAttributeValue (@namespace, attribute), out var i) ? i : defaultValue;
		public bool GetAttributeBooleanValue (string @namespace, string attribute, bool defaultValue) => GetAttributeValue (@namespace, attribute) switch { "true" => true, "false" => false, _ => defaultValue };
		public float GetAttributeFloatValue (string @namespace, string attribute, float defaultValue) => float.TryParse (GetAttributeValue (@namespace, attribute), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
		public string IdAttribute => GetAttributeValue (AndroidNamespace, "id");
		public string ClassAttribute => GetAttributeValue (null, "class");
		public int StyleAttribute => Android.Content.Res.Resources.Device.IdOf (GetAttributeValue (null, "style"));
	}

	[Register ("android/util/AndroidException", DoNotGenerateAcw = true)]
	public partial class AndroidException : Java.Lang.Exception {
		public AndroidException (string message) : base (message) { }
	}

	public enum DisplayMetricsDensity { Low = 120, Medium = 160, Tv = 213, High = 240, Xhigh = 320, Xxhigh = 480, Xxxhigh = 640 }

	[Register ("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
	public partial class DisplayMetrics : Java.Lang.Object {
		public float Density { get; set; } = 1f;
		public DisplayMetricsDensity DensityDpi { get; set; } = DisplayMetricsDensity.Medium;
		public int HeightPixels { get; set; }
		public int WidthPixels { get; set; }
		public float ScaledDensity { get; set; } = 1f;
		public float Xdpi { get; set; } = 160;
		public float Ydpi { get; set; } = 160;

		internal void CopyFrom (DisplayMetrics o)
		{
			Density = o.Density; DensityDpi = o.DensityDpi; HeightPixels = o.HeightPixels; WidthPixels = o.WidthPixels;
			ScaledDensity = o.ScaledDensity; Xdpi = o.Xdpi; Ydpi = o.Ydpi;
		}
	}

	public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

	[Register ("android/util/TypedValue", DoNotGenerateAcw = true)]
	public partial class TypedValue : Java.Lang.Object {
		public int Data { get; set; }
		public int ResourceId { get; set; }
		public int Type { get; set; }

		public static float ApplyDimension ([GeneratedEnum] ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch {
			ComplexUnitType.Dip => value * metrics.Density,
			ComplexUnitType.Sp => value * metrics.ScaledDensity,
			ComplexUnitType.Pt => value * metrics.Xdpi / 72f,
			ComplexUnitType.In => value * metrics.Xdpi,
			ComplexUnitType.Mm => value * metrics.Xdpi / 25.4f,
			_ => value,
		};

		/// <summary>
		/// Returns Data as it is and never reads the metrics; Android decodes Data as a complex
		/// dimension and scales it by the metrics.
		/// </summary>
		public float GetDimension (DisplayMetrics metrics) => Data;
		/// <summary>
		/// Returns data unchanged; Android decodes the complex value, scales it by the metrics and
		/// rounds it to whole pixels.
		/// </summary>
		public static int ComplexToDimensionPixelSize (int data, DisplayMetrics metrics) => data;
	}

	[Register ("android/util/LruCache", DoNotGenerateAcw = true)]
	public partial class LruCache : Java.Lang.Object {
		readonly Dictionary<Java.Lang.Object, Java.Lang.Object> items = new Dictionary<Java.Lang.Object, Java.Lang.Object> ();

		protected LruCache (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		/// <summary>
		/// Put never evicts, so the cache grows past MaxSize; Android evicts the least recently
		/// used entries once the total size exceeds it.
		/// </summary>
		public LruCache (int maxSize) { MaxSize = maxSize; }

		public int MaxSize { get; }
		public Java.Lang.Object Get (Java.Lang.Object key) => key != null && items.TryGetValue (key, out var v) ? v : null;
		public Java.Lang.Object Put (Java.Lang.Object key, Java.Lang.Object value) { var old = Get (key); items [key] = value; return old; }
		public Java.Lang.Object Remove (Java.Lang.Object key) { var old = Get (key); items.Remove (key); return old; }
		public void EvictAll () => items.Clear ();
		public int Size () => items.Count;
		protected virtual int SizeOf (Java.Lang.Object key, Java.Lang.Object value) => 1;
	}

	[Register ("android/util/Patterns", DoNotGenerateAcw = true)]
	public sealed partial class Patterns : Java.Lang.Object {
		public static Java.Util.Regex.Pattern EmailAddress => new Java.Util.Regex.Pattern (@"[a-zA-Z0-9\+\._%\-\+]{1,256}\@[a-zA-Z0-9][a-zA-Z0-9\-]{0,64}(\.[a-zA-Z0-9][a-zA-Z0-9\-]{0,25})+");
		public static Java.Util.Regex.Pattern Phone => new Java.Util.Regex.Pattern (@"(\+[0-9]+[\- \.]*)?(\([0-9]+\)[\- \.]*)?([0-9][0-9\- \.]+[0-9])");
		public static Java.Util.Regex.Pattern WebUrl => new Java.Util.Regex.Pattern (@"(https?://)?[a-zA-Z0-9\-\.]+\.[a-zA-Z]{2,}(/\S*)?");
	}
}

namespace Java.Util.Regex {

	[Register ("java/util/regex/Pattern", DoNotGenerateAcw = true)]
	public sealed partial class Pattern : Java.Lang.Object {
		readonly System.Text.RegularExpressions.Regex regex;
		internal Pattern (string pattern) { regex = new System.Text.RegularExpressions.Regex (pattern); }
		public static Pattern Compile (string regex) => new Pattern (regex);
		public Matcher Matcher (string input) => new Matcher (regex, input);
		public Matcher Matcher (Java.Lang.ICharSequence input) => new Matcher (regex, input?.ToString ());
	}

	[Register ("java/util/regex/Matcher", DoNotGenerateAcw = true)]
	public sealed partial class Matcher : Java.Lang.Object {
		readonly System.Text.RegularExpressions.Regex regex;
		readonly string input;
		internal Matcher (System.Text.RegularExpressions.Regex regex, string input) { this.regex = regex; this.input = input ?? ""; }
		public bool Matches () => System.Text.RegularExpressions.Regex.IsMatch (input, "^(?:" + regex + ")$");
		/// <summary>
		/// Each call tests the whole input again, so repeated calls keep giving the same answer;
		/// Java's find resumes after the previous match and returns false once no match is left.
		/// </summary>
		public bool Find () => regex.IsMatch (input);
	}
}
