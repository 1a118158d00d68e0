// Stand-in for the Android platform (device not available here): Android.Content, contexts, intents, preferences and broadcasts held by the device in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Android.Content {

	public enum FileCreationMode {
		Private = 0,
		WorldReadable = 1,
		WorldWriteable = 2,
		Append = 32768,
		MultiProcess = 4,
	}

	[Flags]
	public enum ActivityFlags {
		NewTask = 0x10000000,
		ClearTop = 0x04000000,
		SingleTop = 0x20000000,
		ClearTask = 0x00008000,
		NoHistory = 0x40000000,
		ReorderToFront = 0x00020000,
		NoAnimation = 0x00010000,
		GrantReadUriPermission = 1,
	}

	/// <summary>A context on the device: resources, storage, services, starting activities and broadcasts.</summary>
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract partial class Context : Java.Lang.Object {
		public const string InputMethodService = "input_method";
		public const string ConnectivityService = "connectivity";
		public const string LayoutInflaterService = "layout_inflater";
		public const string LocationService = "location";
		public const string ActivityService = "activity";
		public const string AccessibilityService = "accessibility";
		public const string WindowService = "window";
		public const string ClipboardService = "clipboard";
		public const string TelephonyService = "phone";
		public const string AudioService = "audio";
		public const string NotificationService = "notification";
		public const string VibratorService = "vibrator";
		public const string WifiService = "wifi";

		protected Context () { }
		protected Context (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual Resources Resources => Resources.Device;
		public virtual AssetManager Assets => AssetManager.Device;
		public virtual Context ApplicationContext => (Context) Application.Current ?? this;
		public virtual Context BaseContext => this;
		public virtual string PackageName => Application.PackageNameOf ();
		public virtual PackageManager PackageManager => PackageManager.Device;
		public virtual ContentResolver ContentResolver => ContentResolver.Device;
		public virtual Resources.Theme Theme => new Resources.Theme ();
		public virtual Java.IO.File CacheDir => Storage.Dir ("cache");
		public virtual Java.IO.File FilesDir => Storage.Dir ("files");
		public virtual Java.IO.File ExternalCacheDir => Storage.Dir ("external/cache");
		public virtual Java.IO.File GetExternalFilesDir (string type) => Storage.Dir (type == null ? "external/files" : "external/files/" + type);
		public virtual Java.IO.File GetDir (string name, FileCreationMode mode) => Storage.Dir ("app_" + name);
		public virtual Java.IO.File GetDatabasePath (string name) => new Java.IO.File (System.IO.Path.Combine (Storage.Dir ("databases").AbsolutePath, name));

		/// <summary>
		/// The mode is ignored here, whereas Android on API 24 and later throws SecurityException
		/// for WorldReadable or WorldWriteable.
		/// </summary>
		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => SharedPreferences.Open (name);

		public string GetString (int resId) => Resources.GetString (resId);
		public string GetString (int resId, params Java.Lang.Object [] formatArgs) => Resources.GetString (resId, formatArgs);
		public string GetText (int resId) => Resources.GetText (resId);
		public Java.Lang.ICharSequence GetTextFormatted (int resId) => new Java.Lang.String (Resources.GetText (resId));
		public Android.Graphics.Color GetColor (int id) => Resources.GetColor (id);
		public Android.Graphics.Drawables.Drawable GetDrawable (int id) => Resources.GetDrawable (id);

		public virtual Java.Lang.Object GetSystemService (string name) => SystemServices.Get (this, name);

		public virtual void StartActivity (Intent intent) => ActivityStack.Start (this, intent, -1, null);
		/// <summary>
		/// The options bundle is dropped in this stub, while Android applies it to the launch.
		/// </summary>
		public virtual void StartActivity (Intent intent, Bundle options) => ActivityStack.Start (this, intent, -1, null);
		public void StartActivity (Type type) => StartActivity (new Intent (this, type));

		public virtual void SendBroadcast (Intent intent) => Broadcasts.Send (this, intent);
		/// <summary>
		/// Always returns null and never replays a sticky broadcast, whereas Android returns the
		/// latest sticky intent that matches the filter.
		/// </summary>
		public virtual Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter) => Broadcasts.Register (this, receiver, filter);
		public virtual void UnregisterReceiver (BroadcastReceiver receiver) => Broadcasts.Unregister (receiver);

		/// <summary>
		/// Every permission reports Granted in this stub, while Android returns Denied for any
		/// permission the app has not been granted.
		/// </summary>
		public virtual Permission CheckSelfPermission (string permission) => Permission.Granted;
		public virtual Permission CheckCallingOrSelfPermission (string permission) => Permission.Granted;

		/// <summary>
		/// StartService and StopService do nothing here and give null and false, whereas Android
		/// starts or stops the service and reports its component.
		/// </summary>
		public virtual ComponentName StartService (Intent service) => null;
		public virtual bool StopService (Intent service) => false;
	}

	[Register ("android/content/ContextWrapper", DoNotGenerateAcw = true)]
	public partial class ContextWrapper : Context {
		Context baseContext;

		public ContextWrapper (Context @base) { baseContext = @base; }
		protected ContextWrapper () { }
		protected ContextWrapper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// With no base set this gives the wrapper itself, where Android gives null; the other
		/// members do not forward to the base here as they do on Android.
		/// </summary>
		public override Context BaseContext => baseContext ?? this;
		/// <summary>
		/// Replaces any base already set, whereas Android throws IllegalStateException when the
		/// base context is attached twice.
		/// </summary>
		protected virtual void AttachBaseContext (Context @base) { baseContext = @base; }
	}

	[Register ("android/content/ComponentName", DoNotGenerateAcw = true)]
	public sealed partial class ComponentName : Java.Lang.Object {
		public ComponentName (string pkg, string cls) { PackageName = pkg; ClassName = cls; }
		public ComponentName (Context pkg, Type cls) { PackageName = pkg?.PackageName; ClassName = cls?.FullName; Type = cls; }
		public ComponentName (Context pkg, string cls) { PackageName = pkg?.PackageName; ClassName = cls; }
		public string PackageName { get; }
		public string ClassName { get; }
		public string ShortClassName => ClassName;
		internal Type Type { get; }
		public override string ToString () => PackageName + "/" + ClassName;
	}

	/// <summary>An intent: action, data, component and extras held as a real dictionary (a Bundle).</summary>
	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public partial class Intent : Java.Lang.Object, IParcelable {
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionPick = "android.intent.action.PICK";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionCall = "android.intent.action.CALL";
		public const string ActionSearch = "android.intent.action.SEARCH";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionEdit = "android.intent.action.EDIT";
		public const string ActionInsert = "android.intent.action.INSERT";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraPhoneNumber = "android.intent.extra.PHONE_NUMBER";

		Bundle extras;
		readonly List<string> categories = new List<string> ();

		protected Intent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Intent () { }
		public Intent (string action) { Action = action; }
		public Intent (string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent (Context packageContext, Type type) { Component = new ComponentName (packageContext, type); }
		public Intent (string action, Android.Net.Uri uri, Context packageContext, Type type) : this (packageContext, type) { Action = action; Data = uri; }
		public Intent (Intent o)
		{
			Action = o.Action; Data = o.Data; Type = o.Type; Component = o.Component; Flags = o.Flags; Package = o.Package;
			if (o.extras != null)
				extras = new Bundle (o.extras);
			categories.AddRange (o.categories);
		}

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string DataString => Data?.ToString ();
		public string Type { get; set; }
		public string Package { get; set; }
		public ComponentName Component { get; set; }
		public ActivityFlags Flags { get; set; }
		public ICollection<string> Categories => categories;
		public Bundle Extras => extras == null ? null : new Bundle (extras);

		Bundle Bag => extras ??= new Bundle ();

		public Intent SetAction (string action) { Action = action; return this; }
		public Intent SetData (Android.Net.Uri data) { Data = data; return this; }
		public Intent SetType (string type) { Type = type; return this; }
		public Intent SetDataAndType (Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
		public Intent SetPackage (string package) { Package = package; return this; }
		public Intent SetFlags (ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }
		public Intent AddCategory (string category) { categories.Add (category); return this; }
		public Intent SetClass (Context packageContext, Type type) { Component = new ComponentName (packageContext, type); return this; }
		public Intent SetComponent (ComponentName component) { Component = component; return this; }
		public bool HasCategory (string category) => categories.Contains (category);

		public bool HasExtra (string name) => extras != null && extras.ContainsKey (name);
		public Intent RemoveExtra (string name) { extras?.Remove (name); return this; }

		public Intent PutExtra (string name, string value) { Bag.Put (name, value); return this; }
		public Intent PutExtra (string name, bool value) { Bag.Put (name, value); return this; }
		public Intent PutExtra (string name, int value) { Bag.Put (name, value); return this; }
		public Intent PutExtra (string name, long value) { Bag.Put (name, value); return this; }
		public Intent PutExtra (string name, double value) { Bag.Put (name, value); return this; }
		public Intent PutExtra (string name, float value) { Bag.Put (name, value); return this; }
		public Intent PutExtra (string name, string [] value) { Bag.Put (name, value); return this; }
		public Intent PutExtra (string name, int [] value) { Bag.Put (name, value); return this; }
		public Intent PutExtra (string name, Bundle value) { Bag.Put (name, value); return this; }
		public Intent PutExtra (string name, IParcelable value) { Bag.Put (name, value); return this; }
		public Intent PutExtra (string name, Java.IO.ISerializable value) { Bag.Put (name, value); return this; }
		public Intent PutExtra (string name, Java.Lang.ICharSequence value) { Bag.Put (name, value?.ToString ()); return this; }
		public Intent PutExtras (Bundle extras) { Bag.PutAll (extras); return this; }
		public Intent PutExtras (Intent src) { if (src?.extras != null) Bag.PutAll (src.extras); return this; }
		public Intent PutStringArrayListExtra (string name, IList<string> value) { Bag.Put (name, value?.ToList ()); return this; }

		public string GetStringExtra (string name) => extras?.GetString (name);
		public bool GetBooleanExtra (string name, bool defaultValue) => extras != null ? extras.GetBoolean (name, defaultValue) : defaultValue;
		public int GetIntExtra (string name, int defaultValue) => extras != null ? extras.GetInt (name, defaultValue) : defaultValue;
		public long GetLongExtra (string name, long defaultValue) => extras != null ? extras.GetLong (name, defaultValue) : defaultValue;
		public double GetDoubleExtra (string name, double defaultValue) => extras != null ? extras.GetDouble (name, defaultValue) : defaultValue;
		public float GetFloatExtra (string name, float defaultValue) => extras != null ? extras.GetFloat (name, defaultValue) : defaultValue;
		public string [] GetStringArrayExtra (string name) => extras?.GetStringArray (name);
		public int [] GetIntArrayExtra (string name) => extras?.GetIntArray (name);
		public IList<string> GetStringArrayListExtra (string name) => extras?.GetStringArrayList (name);
		public Bundle GetBundleExtra (string name) => extras?.GetBundle (name);
		public Java.Lang.Object GetParcelableExtra (string name) => extras?.GetParcelable (name);
		public Java.IO.ISerializable GetSerializableExtra (string name) => extras?.GetSerializable (name);
		public Java.Lang.ICharSequence GetCharSequenceExtra (string name) => extras?.GetString (name) is string s ? new Java.Lang.String (s) : null;

		/// <summary>
		/// Both overloads return the target unchanged, whereas Android wraps it in a new chooser
		/// intent carrying the target and the title.
		/// </summary>
		public static Intent CreateChooser (Intent target, string title) => target;
		public static Intent CreateChooser (Intent target, Java.Lang.ICharSequence title) => target;

		public override string ToString () => "Intent { " + (Action != null ? "act=" + Action + " " : "") + (Data != null ? "dat=" + Data + " " : "") + (Component != null ? "cmp=" + Component.ClassName + " " : "") + "}";
	}

	[Register ("android/content/IntentFilter", DoNotGenerateAcw = true)]
	public partial class IntentFilter : Java.Lang.Object {
		readonly List<string> actions = new List<string> ();

		protected IntentFilter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public IntentFilter () { }
		public IntentFilter (string action) { actions.Add (action); }

		public void AddAction (string action) => actions.Add (action);
		public bool HasAction (string action) => actions.Contains (action);
		public int CountActions () => actions.Count;
		public string GetAction (int index) => actions [index];
		/// <summary>
		/// AddCategory and AddDataScheme discard their argument, so Broadcasts.Send matches on
		/// action alone, whereas Android also matches categories and data schemes.
		/// </summary>
		public void AddCategory (string category) { }
		public void AddDataScheme (string scheme) { }
		public int Priority { get; set; }
	}

	[Register ("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
	public abstract partial class BroadcastReceiver : Java.Lang.Object {
		protected BroadcastReceiver (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected BroadcastReceiver () { }

		public abstract void OnReceive (Context context, Intent intent);

		public bool IsInitialStickyBroadcast => false;
		/// <summary>
		/// Does nothing here, whereas Android stops an ordered broadcast from reaching the
		/// remaining receivers.
		/// </summary>
		public bool AbortBroadcast () => false;
	}

	/// <summary>The receivers registered on the device and the broadcasts sent to them.</summary>
	static class Broadcasts {
		static readonly List<(BroadcastReceiver receiver, IntentFilter filter, Context context)> registered = new List<(BroadcastReceiver, IntentFilter, Context)> ();

		internal static Intent Register (Context context, BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (registered)
				registered.Add ((receiver, filter, context));
			return null;
		}

		internal static void Unregister (BroadcastReceiver receiver)
		{
			lock (registered)
				registered.RemoveAll (r => r.receiver == receiver);
		}

		internal static void Send (Context context, Intent intent)
		{
			List<(BroadcastReceiver receiver, IntentFilter filter, Context context)> targets;
			lock (registered)
				targets = registered.Where (r => r.filter == null || (intent.Action != null && r.filter.HasAction (intent.Action))
						|| (intent.Component?.Type != null && intent.Component.Type.IsInstanceOfType (r.receiver))).ToList ();
			foreach (var t in targets)
				Android.OS.UiLoop.Post (() => t.receiver.OnReceive (t.context ?? context, intent), 0);
			// The receivers the manifest declares: a new one for each broadcast, as Android makes them.
			foreach (var type in Android.App.AppManifest.Components ("receiver", intent))
				Android.OS.UiLoop.Post (() => ((BroadcastReceiver) Activator.CreateInstance (type)!).OnReceive (context, intent), 0);
		}

		internal static int Count { get { lock (registered) return registered.Count; } }
	}

	public interface IDialogInterface : IJavaObject, IJavaPeerable {
		void Cancel ();
		void Dismiss ();
	}

	public interface IDialogInterfaceOnClickListener : IJavaObject, IJavaPeerable {
		void OnClick (IDialogInterface dialog, int which);
	}

	public interface IDialogInterfaceOnDismissListener : IJavaObject, IJavaPeerable {
		void OnDismiss (IDialogInterface dialog);
	}

	public interface IDialogInterfaceOnCancelListener : IJavaObject, IJavaPeerable {
		void OnCancel (IDialogInterface dialog);
	}

	public interface IDialogInterfaceOnShowListener : IJavaObject, IJavaPeerable {
		void OnShow (IDialogInterface dialog);
	}

	public interface IDialogInterfaceOnKeyListener : IJavaObject, IJavaPeerable {
		bool OnKey (IDialogInterface dialog, Android.Views.Keycode keyCode, Android.Views.KeyEvent e);
	}

	public static class DialogInterface {
		public const int ButtonPositive = -1;
		public const int ButtonNegative = -2;
		public const int ButtonNeutral = -3;
	}

	public partial class DialogClickEventArgs : EventArgs {
		public DialogClickEventArgs (int which) { Which = which; }
		public int Which { get; }
	}

	public interface ISharedPreferencesEditor : IJavaObject, IJavaPeerable {
		ISharedPreferencesEditor PutString (string key, string value);
		ISharedPreferencesEditor PutBoolean (string key, bool value);
		ISharedPreferencesEditor PutInt (string key, int value);
		ISharedPreferencesEditor PutLong (string key, long value);
		ISharedPreferencesEditor PutFloat (string key, float value);
		ISharedPreferencesEditor PutStringSet (string key, ICollection<string> values);
		ISharedPreferencesEditor Remove (string key);
		ISharedPreferencesEditor Clear ();
		bool Commit ();
		void Apply ();
	}

	[Register ("android/content/SharedPreferences", "", "Android.Content.ISharedPreferencesInvoker")]
	public interface ISharedPreferences : IJavaObject, IJavaPeerable {
		string GetString (string key, string defValue);
		bool GetBoolean (string key, bool defValue);
		int GetInt (string key, int defValue);
		long GetLong (string key, long defValue);
		float GetFloat (string key, float defValue);
		ICollection<string> GetStringSet (string key, ICollection<string> defValues);
		bool Contains (string key);
		IDictionary<string, object> All { get; }
		ISharedPreferencesEditor Edit ();
	}

	/// <summary>Shared preferences kept in a JSON file under the device's data folder (shared_prefs/NAME.json).</summary>
	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences {
		static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences> ();
		readonly string path;
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		SharedPreferences (string path)
		{
			this.path = path;
			if (!System.IO.File.Exists (path))
				return;
			try {
				using var doc = System.Text.Json.JsonDocument.Parse (System.IO.File.ReadAllText (path));
				foreach (var p in doc.RootElement.EnumerateObject ()) {
					var v = p.Value;
					object o = v.ValueKind switch {
						System.Text.Json.JsonValueKind.String => v.GetString (),
						System.Text.Json.JsonValueKind.True => true,
						System.Text.Json.JsonValueKind.False => false,
						System.Text.Json.JsonValueKind.Number => v.TryGetInt64 (out var l) ? (object) l : v.GetDouble (),
						System.Text.Json.JsonValueKind.Array => v.EnumerateArray ().Select (e => e.GetString ()).ToList (),
						_ => null,
					};
					values [p.Name] = o;
				}
			} catch (Exception) {
			}
		}

		internal static SharedPreferences Open (string name)
		{
			lock (open) {
				var path = System.IO.Path.Combine (Storage.Root, "shared_prefs", (name ?? "default") + ".json");
				if (!open.TryGetValue (path, out var p))
					open [path] = p = new SharedPreferences (path);
				return p;
			}
		}

		internal static void Forget () { lock (open) open.Clear (); }

		object Get (string key) { lock (values) return key != null && values.TryGetValue (key, out var v) ? v : null; }

		public string GetString (string key, string defValue) => Get (key) is string s ? s : defValue;
		public bool GetBoolean (string key, bool defValue) => Get (key) is bool b ? b : defValue;
		/// <summary>
		/// A value of another type gives the default in these getters, whereas Android throws
		/// ClassCastException.
		/// </summary>
		public int GetInt (string key, int defValue) => Get (key) is long l ? (int) l : defValue;
		public long GetLong (string key, long defValue) => Get (key) is long l ? l : defValue;
		public float GetFloat (string key, float defValue) => Get (key) switch { double d => (float) d, long l => l, _ => defValue };
		public ICollection<string> GetStringSet (string key, ICollection<string> defValues) => Get (key) is List<string> l ? l : defValues;
		public bool Contains (string key) { lock (values) return values.ContainsKey (key); }
		public IDictionary<string, object> All { get { lock (values) return new Dictionary<string, object> (values); } }
		public ISharedPreferencesEditor Edit () => new Editor (this);

		void Save ()
		{
			System.IO.Directory.CreateDirectory (System.IO.Path.GetDirectoryName (path));
			lock (values)
				System.IO.File.WriteAllText (path, System.Text.Json.JsonSerializer.Serialize (values));
		}

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor {
			readonly SharedPreferences prefs;
			readonly List<Action<Dictionary<string, object>>> edits = new List<Action<Dictionary<string, object>>> ();

			public Editor (SharedPreferences prefs) { this.prefs = prefs; }

			ISharedPreferencesEditor Put (string key, object value) { edits.Add (d => { if (value == null) d.Remove (key); else d [key] = value; }); return this; }

			public ISharedPreferencesEditor PutString (string key, string value) => Put (key, value);
			public ISharedPreferencesEditor PutBoolean (string key, bool value) => Put (key, value);
			public ISharedPreferencesEditor PutInt (string key, int value) => Put (key, (long) value);
			public ISharedPreferencesEditor PutLong (string key, long value) => Put (key, value);
			public ISharedPreferencesEditor PutFloat (string key, float value) => Put (key, (double) value);
			public ISharedPreferencesEditor PutStringSet (string key, ICollection<string> values) => Put (key, values?.ToList ());
			public ISharedPreferencesEditor Remove (string key) => Put (key, null);
			/// <summary>
			/// Clear runs in call order with the puts, so a Put before Clear is lost; Android
			/// applies the clear first, whatever order the calls came in.
			/// </summary>
			public ISharedPreferencesEditor Clear () { edits.Add (d => d.Clear ()); return this; }

			public bool Commit ()
			{
				lock (prefs.values)
					foreach (var e in edits)
						e (prefs.values);
				edits.Clear ();
				prefs.Save ();
				return true;
			}

			/// <summary>
			/// Writes the file synchronously, like Commit, whereas Android updates memory at once
			/// and writes to disk in the background.
			/// </summary>
			public void Apply () => Commit ();
		}
	}

	/// <summary>The device's storage: folders under a root the host can set.</summary>
	static class Storage {
		static string root;

		internal static string Root {
			get => root ??= System.IO.Path.Combine (System.IO.Path.GetTempPath (), "evderio-device");
			set { root = value; SharedPreferences.Forget (); }
		}

		internal static Java.IO.File Dir (string name)
		{
			var path = System.IO.Path.Combine (Root, name);
			System.IO.Directory.CreateDirectory (path);
			return new Java.IO.File (path);
		}
	}

	[Register ("android/content/ActivityNotFoundException", DoNotGenerateAcw = true)]
	public partial class ActivityNotFoundException : Java.Lang.RuntimeException {
		public ActivityNotFoundException (string message) : base (message) { }
	}

	[Register ("android/content/IntentSender", DoNotGenerateAcw = true)]
	public sealed partial class IntentSender : Java.Lang.Object {
		public partial class SendIntentException : Android.Util.AndroidException {
			public SendIntentException (string message) : base (message) { }
		}
	}

	[Register ("android/content/ContentResolver", DoNotGenerateAcw = true)]
	public partial class ContentResolver : Java.Lang.Object {
		internal static readonly ContentResolver Device = new ContentResolver ();

		/// <summary>
		/// Returns null for every query, where Android asks the provider for a cursor.
		/// </summary>
		public Android.Database.ICursor Query (Android.Net.Uri uri, string [] projection, string selection, string [] selectionArgs, string sortOrder) => null;
		int inserted;
		public Android.Net.Uri Insert (Android.Net.Uri url, ContentValues values) => url == null ? null : Android.Net.Uri.Parse (url + "/" + System.Threading.Interlocked.Increment (ref inserted));
		public int Delete (Android.Net.Uri url, string where, string [] selectionArgs) => 0;
		public int Update (Android.Net.Uri uri, ContentValues values, string where, string [] selectionArgs) => 0;
		/// <summary>
		/// Returns null for every uri, where Android opens the content or throws
		/// FileNotFoundException.
		/// </summary>
		public System.IO.Stream OpenInputStream (Android.Net.Uri uri) => null;
	}

	[Register ("android/content/ContentValues", DoNotGenerateAcw = true)]
	public sealed partial class ContentValues : Java.Lang.Object {
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public void Put (string key, string value) => values [key] = value;
		public void Put (string key, int value) => values [key] = value;
		public void Put (string key, long value) => values [key] = value;
		public void Put (string key, bool value) => values [key] = value;
		public void Put (string key, double value) => values [key] = value;
	}

	[Register ("android/content/ContentUris", DoNotGenerateAcw = true)]
	public partial class ContentUris : Java.Lang.Object {
		/// <summary>
		/// A last segment that is not a number gives -1 here, whereas Android throws
		/// NumberFormatException.
		/// </summary>
		public static long ParseId (Android.Net.Uri contentUri) => long.TryParse (contentUri?.LastPathSegment, out var l) ? l : -1;
		public static Android.Net.Uri WithAppendedId (Android.Net.Uri contentUri, long id) => Android.Net.Uri.Parse (contentUri + "/" + id);
	}

	[Register ("android/content/ClipData", DoNotGenerateAcw = true)]
	public partial class ClipData : Java.Lang.Object {
		public ClipData (string text) { Text = text; }
		internal string Text { get; }
		/// <summary>
		/// The label is discarded in this stub, while Android keeps it in the clip's description.
		/// </summary>
		public static ClipData NewPlainText (string label, string text) => new ClipData (text);
	}

	[Register ("android/content/ClipboardManager", DoNotGenerateAcw = true)]
	public partial class ClipboardManager : Java.Lang.Object {
		public ClipData PrimaryClip { get; set; }
	}
}

// Android.Content.PM and Android.Content.Res stand here because the bindings' generated usings name them.

namespace Android.Content.PM {

	public enum Permission {
		Denied = -1,
		Granted = 0,
	}

	[Flags]
	public enum ConfigChanges {
		Mcc = 1, Mnc = 2, Locale = 4, Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Navigation = 64,
		Orientation = 128, ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048,
		LayoutDirection = 8192, FontScale = 1073741824, Density = 4096,
	}

	public enum ScreenOrientation {
		Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5,
		SensorLandscape = 6, SensorPortrait = 7, ReverseLandscape = 8, ReversePortrait = 9, FullSensor = 10,
		UserLandscape = 11, UserPortrait = 12, FullUser = 13, Locked = 14,
	}

	public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

	[Flags]
	public enum PackageInfoFlags { Activities = 1, MetaData = 128, Signatures = 64 }

	[Register ("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
	public partial class PackageInfo : Java.Lang.Object {
		public string PackageName { get; set; }
		public string VersionName { get; set; } = "1.0";
		public int VersionCode { get; set; } = 1;
		public long LongVersionCode => VersionCode;
	}

	[Register ("android/content/pm/ApplicationInfo", DoNotGenerateAcw = true)]
	public partial class ApplicationInfo : Java.Lang.Object {
		public string PackageName { get; set; }
		/// <summary>
		/// Starts as an empty bundle, whereas Android leaves metadata null unless the MetaData flag
		/// is requested.
		/// </summary>
		public Android.OS.Bundle MetaData { get; set; } = new Android.OS.Bundle ();
	}

	[Register ("android/content/pm/ResolveInfo", DoNotGenerateAcw = true)]
	public partial class ResolveInfo : Java.Lang.Object {
	}

	[Register ("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
	public partial class PackageManager : Java.Lang.Object {
		internal static readonly PackageManager Device = new PackageManager ();

		public const string FeatureCamera = "android.hardware.camera";
		public const string FeatureTelephony = "android.hardware.telephony";

		[Serializable]
		public class NameNotFoundException : Java.Lang.Exception {
			public NameNotFoundException (string message) : base (message) { }
		}

		/// <summary>
		/// Any package name gives an info with version 1.0 and code 1, whereas Android throws
		/// NameNotFoundException for a package that is not installed.
		/// </summary>
		public virtual PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags) => new PackageInfo { PackageName = packageName };
		public virtual PackageInfo GetPackageInfo (string packageName, int flags) => new PackageInfo { PackageName = packageName };
		public virtual ApplicationInfo GetApplicationInfo (string packageName, PackageInfoFlags flags) => new ApplicationInfo { PackageName = packageName };
		/// <summary>
		/// Always false here, whereas Android reports the device's actual features.
		/// </summary>
		public virtual bool HasSystemFeature (string name) => false;
		public virtual IList<ResolveInfo> QueryIntentActivities (Intent intent, PackageInfoFlags flags) => new List<ResolveInfo> ();
		public virtual Intent GetLaunchIntentForPackage (string packageName) => null;
	}
}
