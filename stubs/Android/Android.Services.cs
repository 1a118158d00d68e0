// Stand-in for the Android platform (device not available here): the system services GetSystemService hands out (plain stand-ins: keyboard, network, location...), URIs, binders and the framework resource ids.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Content {

	/// <summary>One instance of each system service per device.</summary>
	static class SystemServices {
		static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object> ();

		internal static Java.Lang.Object Get (Context context, string name)
		{
			// Names the switch does not list give null, including services Android does provide.
			// Each listed service is made once and then shared for the process.
			if (name == Context.LayoutInflaterService)
				return LayoutInflater.From (context);
			if (name == Context.WindowService)
				return WindowManagerImpl.Instance;
			lock (services) {
				if (services.TryGetValue (name, out var s))
					return s;
				s = name switch {
					Context.InputMethodService => new Android.Views.InputMethods.InputMethodManager (),
					Context.ConnectivityService => new Android.Net.ConnectivityManager (),
					Context.ActivityService => new ActivityManager (),
					Context.AccessibilityService => new Android.Views.Accessibility.AccessibilityManager (),
					Context.LocationService => new Android.Locations.LocationManager (),
					Context.ClipboardService => new ClipboardManager (),
					Context.VibratorService => new Android.OS.Vibrator (),
					_ => null,
				};
				if (s != null)
					services [name] = s;
				return s;
			}
		}
	}
}

namespace Android.Views.InputMethods {

	public enum ImeAction { ImeNull = 0, Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7, NoExtractUi = 268435456, ImeMaskAction = 255 }

	[Flags]
	public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

	[Flags]
	public enum ShowFlags { Implicit = 1, Forced = 2 }

	[Flags]
	public enum ShowSoftInputFlags { None = 0, Implicit = 1, Forced = 2 }

	/// <summary>The soft keyboard: whether it is shown is all it keeps.</summary>
	[Register ("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
	public sealed partial class InputMethodManager : Java.Lang.Object {
		internal InputMethodManager () { }

		public bool IsActive => KeyboardShown;
		internal static bool KeyboardShown { get; private set; }

		/// <summary>
		/// Showing or hiding only flips one static flag. The view, token and flags are ignored, and
		/// the answer is always true.
		/// </summary>
		public bool HideSoftInputFromWindow (Android.OS.IBinder windowToken, [GeneratedEnum] HideSoftInputFlags flags) { KeyboardShown = false; return true; }
		public bool ShowSoftInput (View view, [GeneratedEnum] ShowFlags flags) { KeyboardShown = true; return true; }
		public bool ShowSoftInput (View view, [GeneratedEnum] ShowSoftInputFlags flags) { KeyboardShown = true; return true; }
		public void ToggleSoftInput ([GeneratedEnum] ShowFlags showFlags, [GeneratedEnum] HideSoftInputFlags hideFlags) => KeyboardShown = !KeyboardShown;
		public bool IsAcceptingText => KeyboardShown;
		/// <summary>
		/// Does nothing here, where Android restarts input for the view.
		/// </summary>
		public void RestartInput (View view) { }
	}
}

namespace Android.Net {

	/// <summary>A URI: parsed into scheme, host, path and query.</summary>
	[Register ("android/net/Uri", DoNotGenerateAcw = true)]
	public abstract partial class Uri : Java.Lang.Object {
		protected Uri () { }
		protected Uri (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public static Uri Parse (string uriString) => new StringUri (uriString ?? "");
		public static Uri FromFile (Java.IO.File file) => new StringUri ("file://" + file?.AbsolutePath);
		public static Uri WithAppendedPath (Uri baseUri, string pathSegment) => Parse (baseUri.ToString ().TrimEnd ('/') + "/" + System.Uri.EscapeDataString (pathSegment));
		public static string Encode (string s) => System.Uri.EscapeDataString (s ?? "");
		public static string Decode (string s) => System.Uri.UnescapeDataString (s ?? "");
		public static Uri Empty { get; } = new StringUri ("");

		public abstract string Scheme { get; }
		public abstract string Host { get; }
		public abstract string Path { get; }
		public abstract string Query { get; }
		public abstract string Fragment { get; }
		public abstract string Authority { get; }
		public abstract int Port { get; }
		public abstract IList<string> PathSegments { get; }
		public string LastPathSegment => PathSegments.Count > 0 ? PathSegments [PathSegments.Count - 1] : null;
		public string EncodedPath => Path;
		public string EncodedQuery => Query;
		public string SchemeSpecificPart => ToString ().Substring ((Scheme?.Length ?? -1) + 1);
		public bool IsHierarchical => ToString ().Contains ("://") || !ToString ().Contains (':');
		public bool IsAbsolute => Scheme != null;
		public abstract string GetQueryParameter (string key);
		public abstract ICollection<string> QueryParameterNames { get; }
		public Builder BuildUpon () => new Builder (ToString ());

		public sealed partial class Builder : Java.Lang.Object {
			string text;
			public Builder () { text = ""; }
			internal Builder (string text) { this.text = text; }
			/// <summary>
			/// Scheme puts its text ahead of everything built so far and Path appends, so the
			/// result depends on call order. Android's builder keeps each part apart, and its Path
			/// replaces the path.
			/// </summary>
			public Builder Scheme (string scheme) { text = scheme + "://" + text; return this; }
			public Builder Authority (string authority) { text += authority; return this; }
			public Builder Path (string path) { text += path; return this; }
			public Builder AppendPath (string newSegment) { text = text.TrimEnd ('/') + "/" + System.Uri.EscapeDataString (newSegment); return this; }
			public Builder AppendQueryParameter (string key, string value) { text += (text.Contains ('?') ? "&" : "?") + System.Uri.EscapeDataString (key) + "=" + System.Uri.EscapeDataString (value ?? ""); return this; }
			public Uri Build () => Parse (text);
		}
	}

	sealed class StringUri : Uri {
		readonly string text;
		readonly System.Uri parsed;

		internal StringUri (string text)
		{
			this.text = text;
			System.Uri.TryCreate (text, UriKind.Absolute, out parsed);
		}

		public override string Scheme => parsed?.Scheme ?? (text.IndexOf (':') > 0 ? text.Substring (0, text.IndexOf (':')) : null);
		// As written (Android keeps the host's case; System.Uri lowers it).
		public override string Host => parsed != null && parsed.IsAbsoluteUri && text.Contains ("://") ? text.Substring (text.IndexOf ("://") + 3).Split ('/', '?', '#') [0].Split ('@') is var a ? a [a.Length - 1].Split (':') [0] : null : null;
		public override string Path => parsed != null && text.Contains ("://") ? System.Uri.UnescapeDataString (parsed.AbsolutePath) : Scheme != null ? null : text.Split ('?') [0];
		public override string Query => parsed != null && parsed.Query.Length > 1 ? System.Uri.UnescapeDataString (parsed.Query.Substring (1)) : null;
		public override string Fragment => parsed != null && parsed.Fragment.Length > 1 ? parsed.Fragment.Substring (1) : null;
		public override string Authority => parsed != null && text.Contains ("://") ? parsed.Authority : null;
		public override int Port => parsed != null && text.Contains ("://") && !parsed.IsDefaultPort ? parsed.Port : -1;
		public override IList<string> PathSegments => (Path ?? "").Split ('/', StringSplitOptions.RemoveEmptyEntries);

		Dictionary<string, string> Parameters ()
		{
			var d = new Dictionary<string, string> ();
			var q = text.IndexOf ('?');
			if (q < 0)
				return d;
			var query = text.Substring (q + 1);
			var hash = query.IndexOf ('#');
			if (hash >= 0)
				query = query.Substring (0, hash);
			foreach (var pair in query.Split ('&', StringSplitOptions.RemoveEmptyEntries)) {
				var eq = pair.IndexOf ('=');
				var k = System.Uri.UnescapeDataString ((eq < 0 ? pair : pair.Substring (0, eq)).Replace ('+', ' '));
				var v = eq < 0 ? "" : System.Uri.UnescapeDataString (pair.Substring (eq + 1).Replace ('+', ' '));
				d.TryAdd (k, v);
			}
			return d;
		}

		public override string GetQueryParameter (string key) => Parameters ().TryGetValue (key, out var v) ? v : null;
		public override ICollection<string> QueryParameterNames => Parameters ().Keys;
		public override string ToString () => text;
		public override bool Equals (object obj) => obj is StringUri u && u.text == text;
		public override int GetHashCode () => text.GetHashCode ();
	}

	public enum ConnectivityType { Mobile = 0, Wifi = 1, Ethernet = 9 }

	/// <summary>The network: always connected (the host's own network).</summary>
	[Register ("android/net/ConnectivityManager", DoNotGenerateAcw = true)]
	public partial class ConnectivityManager : Java.Lang.Object {
		public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";
		internal ConnectivityManager () { }
		/// <summary>
		/// Always gives a new connected Wi-Fi info, where Android gives null when no network is up.
		/// </summary>
		public NetworkInfo ActiveNetworkInfo => new NetworkInfo ();
		public NetworkInfo GetNetworkInfo (ConnectivityType networkType) => new NetworkInfo { Type = networkType };
	}

	[Register ("android/net/NetworkInfo", DoNotGenerateAcw = true)]
	public partial class NetworkInfo : Java.Lang.Object {
		internal NetworkInfo () { }
		public bool IsConnected => true;
		public bool IsConnectedOrConnecting => true;
		public bool IsAvailable => true;
		public ConnectivityType Type { get; internal set; } = ConnectivityType.Wifi;
		public string TypeName => Type == ConnectivityType.Wifi ? "WIFI" : "MOBILE";
		public NetworkInfo.State GetState () => State.Connected;

		public enum State { Connected = 1, Connecting = 0, Disconnected = 3 }
	}
}

namespace Android.Locations {

	/// <summary>Location: no provider is on, no fix is known.</summary>
	[Register ("android/location/LocationManager", DoNotGenerateAcw = true)]
	public partial class LocationManager : Java.Lang.Object {
		public const string GpsProvider = "gps";
		public const string NetworkProvider = "network";
		internal LocationManager () { }
		/// <summary>
		/// Every provider reads as off and no last fix exists, whatever the device could report on
		/// Android.
		/// </summary>
		public bool IsProviderEnabled (string provider) => false;
		public Location GetLastKnownLocation (string provider) => null;
	}

	[Register ("android/location/Location", DoNotGenerateAcw = true)]
	public partial class Location : Java.Lang.Object {
		public Location (string provider) { Provider = provider; }
		public string Provider { get; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public float Accuracy { get; set; }
	}

	/// <summary>Geocoding: no geocoder is reachable, so no address is found.</summary>
	[Register ("android/location/Geocoder", DoNotGenerateAcw = true)]
	public sealed partial class Geocoder : Java.Lang.Object {
		public Geocoder (Context context) { }
		public static bool IsPresent => false;
		/// <summary>
		/// Lookups always give an empty list, whatever the coordinates or name.
		/// </summary>
		public IList<Address> GetFromLocation (double latitude, double longitude, int maxResults) => new List<Address> ();
		public System.Threading.Tasks.Task<IList<Address>> GetFromLocationAsync (double latitude, double longitude, int maxResults) => System.Threading.Tasks.Task.FromResult (GetFromLocation (latitude, longitude, maxResults));
		public IList<Address> GetFromLocationName (string locationName, int maxResults) => new List<Address> ();
	}

	[Register ("android/location/Address", DoNotGenerateAcw = true)]
	public partial class Address : Java.Lang.Object {
		readonly List<string> lines = new List<string> ();
		public Address (Java.Util.Locale locale) { }
		public string GetAddressLine (int index) => index < lines.Count ? lines [index] : null;
		public void SetAddressLine (int index, string line) { while (lines.Count <= index) lines.Add (null); lines [index] = line; }
		public string PostalCode { get; set; }
		public string Locality { get; set; }
		public string AdminArea { get; set; }
		public string CountryCode { get; set; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}

	public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }
}

namespace Android.OS {

	public interface IBinder : IJavaObject, Java.Interop.IJavaPeerable {
	}

	[Register ("android/os/Binder", DoNotGenerateAcw = true)]
	public partial class Binder : Java.Lang.Object, IBinder {
		public Binder () { }
	}
}

namespace Android {

	/// <summary>The framework's own resource ids (the values Android gives them).</summary>
	public sealed partial class Resource {
		public sealed partial class Id {
			public const int Home = 16908332;
			public const int Content = 16908290;
			public const int Text1 = 16908308;
			public const int Text2 = 16908309;
			public const int Message = 16908299;
			public const int Title = 16908310;
			public const int Button1 = 16908313;
			public const int Button2 = 16908314;
			public const int Button3 = 16908315;
			public const int List = 16908298;
			public const int Empty = 16908292;
			internal const int Decor = 16908360;
		}

		public sealed partial class Color {
			public const int Transparent = 17170445;
			public const int White = 17170443;
			public const int Black = 17170444;
			public const int DarkerGray = 17170432;
		}

		public sealed partial class Style {
			public const int ThemeLight = 16973836;
			public const int ThemeDialog = 16973835;
			public const int ThemeTranslucentNoTitleBar = 16973840;
		}

		public sealed partial class Animation {
			public const int FadeIn = 17432576;
			public const int FadeOut = 17432577;
			public const int SlideInLeft = 17432578;
			public const int SlideOutRight = 17432579;
		}

		public sealed partial class Layout {
			public const int SimpleListItem1 = 17367043;
			public const int SimpleSpinnerItem = 17367048;
			public const int SimpleSpinnerDropDownItem = 17367049;
			public const int SimpleDropDownItem1Line = 17367050;
			public const int SelectDialogItem = 17367057;
		}

		public sealed partial class String {
			public const int Ok = 17039370;
			public const int Cancel = 17039360;
			public const int Yes = 17039379;
			public const int No = 17039369;
		}

		public sealed partial class Attribute {
			public const int StateChecked = 16842912;
			public const int StatePressed = 16842919;
			public const int StateEnabled = 16842910;
			public const int StateSelected = 16842913;
			public const int StateFocused = 16842908;
			public const int SelectableItemBackground = 16843534;
		}
	}

	public static partial class Manifest {
		public static partial class Permission {
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
			public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
			public const string ReadCalendar = "android.permission.READ_CALENDAR";
			public const string WriteCalendar = "android.permission.WRITE_CALENDAR";
			public const string Camera = "android.permission.CAMERA";
			public const string CallPhone = "android.permission.CALL_PHONE";
			public const string GetAccounts = "android.permission.GET_ACCOUNTS";
			public const string Internet = "android.permission.INTERNET";
			public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
		}
	}
}

namespace Android.Animation {

	public interface ITimeInterpolator : IJavaObject, Java.Interop.IJavaPeerable {
		float GetInterpolation (float input);
	}

	/// <summary>An animator: it takes no time; listeners hear start and end when it starts.</summary>
	[Register ("android/animation/Animator", DoNotGenerateAcw = true)]
	public abstract partial class Animator : Java.Lang.Object {
		readonly List<IAnimatorListener> listeners = new List<IAnimatorListener> ();

		public virtual long Duration { get; set; }
		public virtual long StartDelay { get; set; }
		public bool IsRunning { get; private set; }
		public virtual Animator SetDuration (long duration) { Duration = duration; return this; }
		public virtual void SetInterpolator (ITimeInterpolator value) { }
		public void AddListener (IAnimatorListener listener) => listeners.Add (listener);
		public void RemoveListener (IAnimatorListener listener) => listeners.Remove (listener);
		public void RemoveAllListeners () => listeners.Clear ();
		public event EventHandler AnimationStart;
		public event EventHandler AnimationEnd;
		public event EventHandler AnimationCancel;

		protected virtual void Apply () { }

		/// <summary>
		/// Runs at once on the calling thread: listeners hear start, the end value is applied, then
		/// they hear end. Duration, StartDelay and the interpolator are ignored, where Android
		/// animates over time.
		/// </summary>
		public virtual void Start ()
		{
			IsRunning = true;
			foreach (var l in listeners.ToArray ()) l.OnAnimationStart (this);
			AnimationStart?.Invoke (this, EventArgs.Empty);
			Apply ();
			IsRunning = false;
			foreach (var l in listeners.ToArray ()) l.OnAnimationEnd (this);
			AnimationEnd?.Invoke (this, EventArgs.Empty);
		}

		/// <summary>
		/// Only the event fires: listeners' OnAnimationCancel is not called and no end follows.
		/// Android tells listeners of both cancel and end.
		/// </summary>
		public virtual void Cancel () { AnimationCancel?.Invoke (this, EventArgs.Empty); }
		/// <summary>
		/// Does nothing, since Start has already finished.
		/// </summary>
		public virtual void End () { }

		public interface IAnimatorListener : IJavaObject, Java.Interop.IJavaPeerable {
			void OnAnimationStart (Animator animation);
			void OnAnimationEnd (Animator animation);
			void OnAnimationCancel (Animator animation);
			void OnAnimationRepeat (Animator animation);
		}
	}

	[Register ("android/animation/AnimatorListenerAdapter", DoNotGenerateAcw = true)]
	public abstract partial class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener {
		public virtual void OnAnimationStart (Animator animation) { }
		public virtual void OnAnimationEnd (Animator animation) { }
		public virtual void OnAnimationCancel (Animator animation) { }
		public virtual void OnAnimationRepeat (Animator animation) { }
	}

	[Register ("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
	public partial class ValueAnimator : Animator {
		float [] floats;
		int [] ints;
		public Java.Lang.Object AnimatedValue { get; private set; }
		public float AnimatedFraction { get; private set; }
		public static ValueAnimator OfFloat (params float [] values) => new ValueAnimator { floats = values };
		public static ValueAnimator OfInt (params int [] values) => new ValueAnimator { ints = values };
		readonly List<IAnimatorUpdateListener> updates = new List<IAnimatorUpdateListener> ();
		public void AddUpdateListener (IAnimatorUpdateListener listener) => updates.Add (listener);
		public event EventHandler<AnimatorUpdateEventArgs> Update;
		public new ValueAnimator SetDuration (long duration) { Duration = duration; return this; }

		protected override void Apply ()
		{
			AnimatedFraction = 1f;
			AnimatedValue = floats?.Length > 0 ? (Java.Lang.Object) floats [floats.Length - 1] : ints?.Length > 0 ? (Java.Lang.Object) ints [ints.Length - 1] : null;
			foreach (var u in updates.ToArray ()) u.OnAnimationUpdate (this);
			Update?.Invoke (this, new AnimatorUpdateEventArgs (this));
		}

		public interface IAnimatorUpdateListener : IJavaObject, Java.Interop.IJavaPeerable {
			void OnAnimationUpdate (ValueAnimator animation);
		}

		public partial class AnimatorUpdateEventArgs : EventArgs {
			public AnimatorUpdateEventArgs (ValueAnimator animation) { Animation = animation; }
			public ValueAnimator Animation { get; }
		}
	}

	[Register ("android/animation/ObjectAnimator", DoNotGenerateAcw = true)]
	public sealed partial class ObjectAnimator : ValueAnimator {
		Java.Lang.Object target;
		string property;
		float last;
		public static ObjectAnimator OfFloat (Java.Lang.Object target, string propertyName, params float [] values) => new ObjectAnimator { target = target, property = propertyName, last = values.Length > 0 ? values [values.Length - 1] : 0 };
		public new ObjectAnimator SetDuration (long duration) { Duration = duration; return this; }

		protected override void Apply ()
		{
			base.Apply ();
			// Only a View target and these six property names take the value; other targets and
			// names are ignored. Android finds a setter for any property.
			if (target is View v)
				switch (property) {
				case "alpha": v.Alpha = last; break;
				case "translationX": v.TranslationX = last; break;
				case "translationY": v.TranslationY = last; break;
				case "rotation": v.Rotation = last; break;
				case "scaleX": v.ScaleX = last; break;
				case "scaleY": v.ScaleY = last; break;
				}
		}
	}

	[Register ("android/animation/AnimatorSet", DoNotGenerateAcw = true)]
	public sealed partial class AnimatorSet : Animator {
		readonly List<Animator> items = new List<Animator> ();
		public void PlayTogether (params Animator [] items) => this.items.AddRange (items);
		public void PlaySequentially (params Animator [] items) => this.items.AddRange (items);
		protected override void Apply () { foreach (var a in items) a.Start (); }
	}

	[Register ("android/animation/LayoutTransition", DoNotGenerateAcw = true)]
	public partial class LayoutTransition : Java.Lang.Object {
		/// <summary>
		/// Both do nothing, so layout changes are not animated.
		/// </summary>
		public void EnableTransitionType (LayoutTransitionType transitionType) { }
		public void SetDuration (long duration) { }
	}

	public enum LayoutTransitionType { ChangeAppearing = 0, ChangeDisappearing = 1, Appearing = 2, Disappearing = 3, Changing = 4 }

	[Register ("android/animation/StateListAnimator", DoNotGenerateAcw = true)]
	public partial class StateListAnimator : Java.Lang.Object {
	}
}

namespace Android.Transitions {

	[Register ("android/transition/Transition", DoNotGenerateAcw = true)]
	public abstract partial class Transition : Java.Lang.Object {
	}
}

namespace Android.Provider {

	public sealed partial class Settings {
		public sealed partial class Secure {
			public const string AndroidId = "android_id";
			/// <summary>
			/// Gives a fixed id for android_id and null for any other name, where Android reads the
			/// device's settings.
			/// </summary>
			public static string GetString (ContentResolver resolver, string name) => name == AndroidId ? "0123456789abcdef" : null;
		}
	}

	public sealed partial class CalendarContract {
		public sealed partial class Events {
			public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse ("content://com.android.calendar/events");
		}
	}
}

namespace Android.Preferences {

	public partial class PreferenceManager : Java.Lang.Object {
		public static ISharedPreferences GetDefaultSharedPreferences (Context context) => context.GetSharedPreferences ((context?.PackageName ?? "app") + "_preferences", FileCreationMode.Private);
	}
}
