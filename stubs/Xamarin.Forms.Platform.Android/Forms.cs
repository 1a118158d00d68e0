// Stand-in for Xamarin.Forms' Android platform (not available here): Forms.Init gives Xamarin.Forms the device's services (UI thread, timers, sizes, resources), as the app calls it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android {

	public static class Forms {
		public static bool IsInitialized { get; private set; }

		/// <summary>The activity Forms was last initialized with.</summary>
		public static Context Context { get; private set; }

		public static void SetFlags (params string [] flags) => Device.SetFlags (flags);

		public static void Init (Context activity, Bundle bundle) => Init (activity, bundle, null);

		public static void Init (Context activity, Bundle bundle, Assembly resourceAssembly)
		{
			Context = activity;
			if (IsInitialized)
				return;
			Device.PlatformServices = new AndroidPlatformServices ();
			Device.Info = new AndroidDeviceInfo (activity);
			Device.SetIdiom (IsTablet (activity) ? TargetIdiom.Tablet : TargetIdiom.Phone);
			DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider> ();
			Registrar.RegisterAll (new [] { typeof (ExportRendererAttribute) });
			IsInitialized = true;
		}

		static bool IsTablet (Context context)
		{
			var config = context.Resources.Configuration;
			return config != null && config.SmallestScreenWidthDp >= 600;
		}
	}

	/// <summary>What Xamarin.Forms asks of the platform, answered by the device: its UI thread and timers, text sizes, storage.</summary>
	sealed class AndroidPlatformServices : IPlatformServices {
		static readonly HttpClient http = new HttpClient ();

		static Handler Main => new Handler (Looper.MainLooper);

		public bool IsInvokeRequired => Looper.MyLooper () != Looper.MainLooper;

		public string RuntimePlatform => Device.Android;

		/// <summary>
		/// Always light here; Xamarin.Forms on Android reads the device's night mode setting to
		/// choose between light and dark.
		/// </summary>
		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public void BeginInvokeOnMainThread (Action action) => Main.Post (action);

		public void StartTimer (TimeSpan interval, Func<bool> callback)
		{
			var handler = Main;
			long ms = (long) Math.Max (0, interval.TotalMilliseconds);
			Action tick = null;
			tick = () => {
				if (callback ())
					handler.PostDelayed (tick, ms);
			};
			handler.PostDelayed (tick, ms);
		}

		public Ticker CreateTicker () => new AndroidTicker ();

		public Assembly [] GetAssemblies () => AppDomain.CurrentDomain.GetAssemblies ().Where (a => !a.IsDynamic).ToArray ();

		public string GetHash (string input) => GetMD5Hash (input);

		public string GetMD5Hash (string input)
		{
			using (var md5 = System.Security.Cryptography.MD5.Create ())
				return string.Concat (md5.ComputeHash (System.Text.Encoding.UTF8.GetBytes (input)).Select (b => b.ToString ("x2")));
		}

		// Android's text sizes in scaled pixels.
		public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size) {
			case NamedSize.Default:
				return typeof (Button).IsAssignableFrom (targetElementType) || typeof (Label).IsAssignableFrom (targetElementType) ? 14 : 18;
			case NamedSize.Micro: return 10;
			case NamedSize.Small: return 14;
			case NamedSize.Medium: return 17;
			case NamedSize.Large: return 22;
			case NamedSize.Body: return 16;
			case NamedSize.Caption: return 12;
			case NamedSize.Header: return 96;
			case NamedSize.Subtitle: return 16;
			case NamedSize.Title: return 24;
			default: return 14;
			}
		}

		public Color GetNamedColor (string name) => Color.Default;

		public Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync (uri, cancellationToken);

		public IIsolatedStorageFile GetUserStoreForApplication () => new IsolatedStorage (Forms.Context ?? global::Android.App.Application.Context);

		public void OpenUriAction (Uri uri)
		{
			var intent = new Intent (Intent.ActionView, global::Android.Net.Uri.Parse (uri.ToString ()));
			intent.AddFlags (ActivityFlags.NewTask);
			(Forms.Context ?? global::Android.App.Application.Context).StartActivity (intent);
		}

		public void QuitApplication () => (Forms.Context as global::Android.App.Activity)?.FinishAffinity ();

		// Without a native view to measure, sizes are estimated from the text an element shows.
		public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint)
		{
			string text = null;
			double fontSize = 14;
			switch (view) {
			case Label l: text = l.Text ?? l.FormattedText?.ToString (); fontSize = l.FontSize; break;
			case Button b: text = b.Text; fontSize = b.FontSize; break;
			case Entry e: text = string.IsNullOrEmpty (e.Text) ? e.Placeholder : e.Text; fontSize = e.FontSize; break;
			case Editor ed: text = ed.Text; fontSize = ed.FontSize; break;
			}
			if (text == null)
				return new SizeRequest (new Size (Math.Min (widthConstraint, 40), Math.Min (heightConstraint, 40)));
			double charWidth = fontSize * 0.55, lineHeight = fontSize * 1.4;
			double width = text.Length * charWidth;
			int lines = 1;
			if (!double.IsInfinity (widthConstraint) && widthConstraint > 0 && width > widthConstraint) {
				lines = (int) Math.Ceiling (width / widthConstraint);
				width = widthConstraint;
			}
			return new SizeRequest (new Size (width, Math.Max (lines * lineHeight, view is Button || view is Entry ? 48 : 0)));
		}
	}

	/// <summary>Forms animations run on the UI thread and end at once: each tick moves them a second on.</summary>
	sealed class AndroidTicker : Ticker {
		bool enabled;

		protected override void EnableTimer ()
		{
			if (enabled)
				return;
			enabled = true;
			new Handler (Looper.MainLooper).PostDelayed (Tick, 16);
		}

		protected override void DisableTimer () => enabled = false;

		void Tick ()
		{
			if (!enabled)
				return;
			// Xamarin.Forms' Android ticker passes the time actually elapsed between animation
			// frames; the fixed 1000 ms here makes any animation up to a second long finish on its
			// first tick.
			SendSignals (1000);
			if (enabled)
				new Handler (Looper.MainLooper).PostDelayed (Tick, 16);
		}
	}

	sealed class AndroidDeviceInfo : DeviceInfo {
		readonly Context context;

		public AndroidDeviceInfo (Context context)
		{
			this.context = context;
		}

		global::Android.Util.DisplayMetrics Metrics => context.Resources.DisplayMetrics;

		public override Size PixelScreenSize => new Size (Metrics.WidthPixels, Metrics.HeightPixels);

		public override Size ScaledScreenSize => new Size (Metrics.WidthPixels / ScalingFactor, Metrics.HeightPixels / ScalingFactor);

		public override double ScalingFactor => Metrics.Density > 0 ? Metrics.Density : 1;
	}

	/// <summary>The device styles Forms names (Device.Styles); none are set, so Forms' defaults apply.</summary>
	public sealed class SystemResourcesProvider : ISystemResourcesProvider {
		/// <summary>
		/// Xamarin.Forms' Android provider fills this dictionary with Device.Styles entries built
		/// from the theme's text appearances.
		/// </summary>
		public IResourceDictionary GetSystemResources () => new ResourceDictionary ();
	}

	/// <summary>The app's isolated storage: a folder in the device's files directory.</summary>
	sealed class IsolatedStorage : IIsolatedStorageFile {
		readonly string root;

		public IsolatedStorage (Context context)
		{
			root = Path.Combine (context.FilesDir.AbsolutePath, ".config", ".isolated-storage");
			Directory.CreateDirectory (root);
		}

		string Full (string path) => Path.Combine (root, path);

		public Task CreateDirectoryAsync (string path)
		{
			Directory.CreateDirectory (Full (path));
			return Task.CompletedTask;
		}

		public Task<bool> GetDirectoryExistsAsync (string path) => Task.FromResult (Directory.Exists (Full (path)));

		public Task<bool> GetFileExistsAsync (string path) => Task.FromResult (File.Exists (Full (path)));

		public Task<DateTimeOffset> GetLastWriteTimeAsync (string path) => Task.FromResult (new DateTimeOffset (File.GetLastWriteTimeUtc (Full (path))));

		public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access) => Task.FromResult<Stream> (new FileStream (Full (path), mode, access));

		public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream> (new FileStream (Full (path), mode, access, share));
	}
}
