// Stand-in for Google Material components (Xamarin.Google.Android.Material; no device here): bottom navigation from its menu XML, Snackbar, bottom sheets, as the app calls them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.Navigation {

	/// <summary>A bar of menu items, one selected: selecting an item (by tap or SelectedItemId) raises ItemSelected, or ItemReselected for the selected one.</summary>
	[Register ("com/google/android/material/navigation/NavigationBarView", DoNotGenerateAcw = true)]
	public abstract partial class NavigationBarView : FrameLayout {
		const string ResAuto = "http://schemas.android.com/apk/res-auto";

		readonly DeviceMenu menu;
		readonly LinearLayout bar;
		int selectedItemId;

		protected NavigationBarView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected NavigationBarView (Context context) : this (context, null) { }
		protected NavigationBarView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			menu = new DeviceMenu (context);
			bar = new LinearLayout (context);
			AddView (bar);
			var menuRes = attrs == null ? 0 : attrs.GetAttributeResourceValue (ResAuto, "menu", 0);
			if (menuRes != 0)
				InflateMenu (menuRes);
		}

		public IMenu Menu => menu;
		/// <summary>
		/// These values are stored but never applied to the item views, unlike Material.
		/// </summary>
		public global::Android.Content.Res.ColorStateList ItemIconTintList { get; set; }
		public global::Android.Content.Res.ColorStateList ItemTextColor { get; set; }
		public int LabelVisibilityMode { get; set; }

		public void InflateMenu (int resId)
		{
			new MenuInflater (Context).Inflate (resId, menu);
			if (menu.Size () > 0)
				selectedItemId = menu.GetItem (0).ItemId;
			UpdateItems ();
		}

		// Each item shows as a text view the user can tap.
		void UpdateItems ()
		{
			bar.RemoveAllViews ();
			for (int i = 0; i < menu.Size (); i++) {
				var item = menu.GetItem (i);
				if (!item.IsVisible)
					continue;
				var view = new TextView (Context) { Id = item.ItemId, Text = item.TitleFormatted, Selected = item.ItemId == selectedItemId };
				view.Click += (s, e) => Select (item);
				bar.AddView (view);
			}
		}

		public int SelectedItemId {
			get => selectedItemId;
			set {
				var item = menu.FindItem (value);
				if (item != null)
					Select (item);
			}
		}

		void Select (IMenuItem item)
		{
			if (item.ItemId == selectedItemId && ItemReselected != null) {
				ItemReselected (this, new ItemReselectedEventArgs (item));
				return;
			}
			var args = new ItemSelectedEventArgs (true, item);
			ItemSelected?.Invoke (this, args);
			if (args.Handled) {
				selectedItemId = item.ItemId;
				item.SetChecked (true);
				for (int i = 0; i < bar.ChildCount; i++)
					bar.GetChildAt (i).Selected = bar.GetChildAt (i).Id == selectedItemId;
			}
		}

		public event EventHandler<ItemSelectedEventArgs> ItemSelected;
		public event EventHandler<ItemReselectedEventArgs> ItemReselected;

		public partial class ItemSelectedEventArgs : EventArgs {
			public ItemSelectedEventArgs (bool handled, IMenuItem item) { Handled = handled; Item = item; }
			public bool Handled { get; set; }
			public IMenuItem Item { get; }
		}

		public partial class ItemReselectedEventArgs : EventArgs {
			public ItemReselectedEventArgs (IMenuItem item) { Item = item; }
			public IMenuItem Item { get; }
		}
	}
}

namespace Google.Android.Material.BottomNavigation {

	[Register ("com/google/android/material/bottomnavigation/BottomNavigationView", DoNotGenerateAcw = true)]
	public partial class BottomNavigationView : Google.Android.Material.Navigation.NavigationBarView {
		protected BottomNavigationView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public BottomNavigationView (Context context) : base (context) { }
		public BottomNavigationView (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}
}

namespace Google.Android.Material.Snackbar {

	/// <summary>A short message at the bottom of the screen: its view (text and action button) is added over the content while shown.</summary>
	[Register ("com/google/android/material/snackbar/Snackbar", DoNotGenerateAcw = true)]
	public partial class Snackbar : Java.Lang.Object {
		public const int LengthIndefinite = -2;
		public const int LengthShort = -1;
		public const int LengthLong = 0;

		/// <summary>Every snackbar shown, oldest first (for tests).</summary>
		public static readonly List<Snackbar> Shown = new List<Snackbar> ();

		readonly ViewGroup parent;
		readonly TextView text;
		readonly Button action;
		readonly List<Callback> callbacks = new List<Callback> ();

		protected Snackbar (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		Snackbar (ViewGroup parent, Context context, string message, int duration)
		{
			this.parent = parent;
			Duration = duration;
			// Material's bar fills the width of its parent, at the bottom.
			var layout = new LinearLayout (context) { LayoutParameters = new FrameLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) };
			text = new TextView (context) { Id = AppId (context, "snackbar_text"), Text = message };
			action = new Button (context) { Id = AppId (context, "snackbar_action"), Visibility = ViewStates.Gone };
			layout.AddView (text);
			layout.AddView (action);
			View = layout;
		}

		// Material's own ids, as the app's Resource class numbers them.
		static int AppId (Context context, string name)
		{
			var id = context.Resources.GetIdentifier (name, "id", context.PackageName);
			if (id != 0)
				return id;
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies ()) {
				Type [] types;
				try {
					types = asm.GetTypes ();
				} catch (System.Reflection.ReflectionTypeLoadException e) {
					types = e.Types.Where (t => t != null).ToArray ();
				}
				foreach (var t in types.Where (t => t.Name == "Id" && t.DeclaringType?.Name == "Resource"))
					if (t.GetField (name)?.GetValue (null) is int v)
						return v;
			}
			return 0;
		}

		public View View { get; }
		public string Text => text.Text;
		public string ActionText => action.Visibility == ViewStates.Visible ? action.Text : null;
		public int Duration { get; set; }
		public bool IsShown => View.Parent != null;

		public static Snackbar Make (View view, string text, int duration)
		{
			var parent = FindParent (view);
			return new Snackbar (parent, view.Context, text, duration);
		}

		public static Snackbar Make (View view, int resId, int duration) => Make (view, view.Context.GetString (resId), duration);

		public static Snackbar Make (View view, Java.Lang.ICharSequence text, int duration) => Make (view, text?.ToString (), duration);

		static ViewGroup FindParent (View view)
		{
			ViewGroup fallback = null;
			while (view != null) {
				// Any ViewGroup can become the fallback here; Material returns a CoordinatorLayout
				// at once and falls back only to a FrameLayout.
				if (view is ViewGroup g) {
					if (g.Id == global::Android.Resource.Id.Content)
						return g;
					fallback = g;
				}
				view = view.Parent as View;
			}
			if (fallback == null)
				throw new ArgumentException ("No suitable parent found from the given view. Please provide a valid view.");
			return fallback;
		}

		public Snackbar SetText (string message)
		{
			text.Text = message;
			return this;
		}

		public Snackbar SetAction (string actionText, Action<View> listener)
		{
			action.Text = actionText;
			action.Visibility = string.IsNullOrEmpty (actionText) || listener == null ? ViewStates.Gone : ViewStates.Visible;
			// Each call adds another click handler, and a click reports DismissEventManual;
			// Material replaces the listener and reports DismissEventAction.
			action.Click += (s, e) => {
				listener?.Invoke (action);
				Dismiss ();
			};
			return this;
		}

		public Snackbar SetAction (int resId, Action<View> listener) => SetAction (View.Context.GetString (resId), listener);

		/// <summary>
		/// The color is ignored here, unlike Material, which applies it to the action button.
		/// </summary>
		public Snackbar SetActionTextColor (global::Android.Graphics.Color color) => this;

		public Snackbar AddCallback (Callback callback)
		{
			callbacks.Add (callback);
			return this;
		}

		public Snackbar RemoveCallback (Callback callback)
		{
			callbacks.Remove (callback);
			return this;
		}

		public void Show ()
		{
			if (IsShown)
				return;
			// Adds the view at once, even while another snackbar is showing; Material shows one
			// snackbar at a time and dismisses the earlier one with DismissEventConsecutive.
			parent.AddView (View);
			lock (Shown)
				Shown.Add (this);
			// The device records it like a toast; its view (with the action button) stays on screen while shown.
			Toast.MakeText (View.Context, Text, Duration == LengthShort ? ToastLength.Short : ToastLength.Long).Show ();
			foreach (var c in callbacks.ToList ())
				c.OnShown (this);
			if (Duration != LengthIndefinite) {
				var ms = Duration == LengthShort ? 1500 : Duration == LengthLong ? 2750 : Duration;
				new Handler (Looper.MainLooper).PostDelayed (() => Close (Callback.DismissEventTimeout), ms);
			}
		}

		public void Dismiss () => Close (Callback.DismissEventManual);

		void Close (int dismissEvent)
		{
			if (!IsShown)
				return;
			parent.RemoveView (View);
			foreach (var c in callbacks.ToList ())
				c.OnDismissed (this, dismissEvent);
		}

		[Register ("com/google/android/material/snackbar/Snackbar$Callback", DoNotGenerateAcw = true)]
		public partial class Callback : Java.Lang.Object {
			public const int DismissEventSwipe = 0;
			public const int DismissEventAction = 1;
			public const int DismissEventTimeout = 2;
			public const int DismissEventManual = 3;
			public const int DismissEventConsecutive = 4;

			public Callback () { }
			protected Callback (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

			public virtual void OnShown (Snackbar sb) { }
			public virtual void OnDismissed (Snackbar transientBottomBar, int e) { }
		}
	}
}

namespace Google.Android.Material.BottomSheet {

	[Register ("com/google/android/material/bottomsheet/BottomSheetDialog", DoNotGenerateAcw = true)]
	public partial class BottomSheetDialog : AndroidX.AppCompat.App.AppCompatDialog {
		protected BottomSheetDialog (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public BottomSheetDialog (Context context) : base (context) { }
		public BottomSheetDialog (Context context, int theme) : base (context, theme) { }

		public BottomSheetBehavior Behavior { get; } = new BottomSheetBehavior ();
	}

	[Register ("com/google/android/material/bottomsheet/BottomSheetDialogFragment", DoNotGenerateAcw = true)]
	public partial class BottomSheetDialogFragment : AndroidX.AppCompat.App.AppCompatDialogFragment {
		public BottomSheetDialogFragment () { }
		protected BottomSheetDialogFragment (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public override global::Android.App.Dialog OnCreateDialog (Bundle savedInstanceState) => new BottomSheetDialog (RequireContext (), Theme);
	}

	/// <summary>The sheet's state only: the sheet is always fully shown here.</summary>
	[Register ("com/google/android/material/bottomsheet/BottomSheetBehavior", DoNotGenerateAcw = true)]
	public partial class BottomSheetBehavior : Java.Lang.Object {
		public const int StateDragging = 1;
		public const int StateSettling = 2;
		public const int StateExpanded = 3;
		public const int StateCollapsed = 4;
		public const int StateHidden = 5;
		public const int StateHalfExpanded = 6;

		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, BottomSheetBehavior> behaviors = new System.Runtime.CompilerServices.ConditionalWeakTable<View, BottomSheetBehavior> ();

		public BottomSheetBehavior () { }
		protected BottomSheetBehavior (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// Starts expanded and only stores the value, with no animation or callbacks; Material's
		/// default state is collapsed.
		/// </summary>
		public int State { get; set; } = StateExpanded;
		public int PeekHeight { get; set; }
		public bool Hideable { get; set; }
		public bool SkipCollapsed { get; set; }

		/// <summary>
		/// Gives a behavior for any view, and a fresh one for null; Material throws when the view
		/// is not under a CoordinatorLayout with a BottomSheetBehavior.
		/// </summary>
		public static BottomSheetBehavior From (View view) => view == null ? new BottomSheetBehavior () : behaviors.GetValue (view, v => new BottomSheetBehavior ());
	}
}

namespace Google.Android.Material.TextField {

	[Register ("com/google/android/material/textfield/TextInputLayout", DoNotGenerateAcw = true)]
	public partial class TextInputLayout : LinearLayout {
		protected TextInputLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public TextInputLayout (Context context) : base (context) { }
		public TextInputLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public string Hint { get; set; }
		/// <summary>
		/// Setting Error shows nothing and leaves ErrorEnabled unchanged, unlike Material, which
		/// displays the text and turns error display on.
		/// </summary>
		public string Error { get; set; }
		public bool ErrorEnabled { get; set; }
	}
}

namespace Google.Android.Material.ProgressIndicator {

	[Register ("com/google/android/material/progressindicator/CircularProgressIndicator", DoNotGenerateAcw = true)]
	public partial class CircularProgressIndicator : ProgressBar {
		protected CircularProgressIndicator (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public CircularProgressIndicator (Context context) : base (context) { }
		public CircularProgressIndicator (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}
}

namespace Google.Android.Material.Dialog {

	[Register ("com/google/android/material/dialog/MaterialAlertDialogBuilder", DoNotGenerateAcw = true)]
	public partial class MaterialAlertDialogBuilder : AndroidX.AppCompat.App.AlertDialog.Builder {
		public MaterialAlertDialogBuilder (Context context) : base (context) { }
		public MaterialAlertDialogBuilder (Context context, int overrideThemeResId) : base (context, overrideThemeResId) { }
	}
}

namespace Xamarin.Android.Net {

	/// <summary>
	/// The platform's HTTP handler: here the .NET handler, which reaches the network the same way. The device's
	/// network setting (the file "hosts" in its storage folder, lines "&lt;host&gt; &lt;url&gt;") points an outside
	/// service's host at another address, e.g. a stand-in on this machine.
	/// </summary>
	public partial class AndroidClientHandler : System.Net.Http.HttpClientHandler {
		public AndroidClientHandler () { }

		protected override System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> SendAsync (System.Net.Http.HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
		{
			// Rewrites the request to the mapped base URL and keeps its path and query, which the
			// platform handler does not do.
			var hosts = System.IO.Path.Combine (AndroidDevice.Device.DataRoot, "hosts");
			var to = System.IO.File.Exists (hosts) ? System.IO.File.ReadAllLines (hosts).Select (l => l.Split ((char[]) null, StringSplitOptions.RemoveEmptyEntries))
				.FirstOrDefault (f => f.Length == 2 && string.Equals (f [0], request.RequestUri.Host, StringComparison.OrdinalIgnoreCase)) : null;
			if (to != null)
				request.RequestUri = new Uri (to [1].TrimEnd ('/') + request.RequestUri.PathAndQuery);
			return base.SendAsync (request, cancellationToken);
		}
	}
}
