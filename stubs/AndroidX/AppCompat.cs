// Stand-in for AndroidX AppCompat (Xamarin.AndroidX.AppCompat; no device here): AppCompatActivity with its support action bar over a Toolbar, AppCompat's AlertDialog, Toolbar, SearchView and AppCompat widgets.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

namespace AndroidX.AppCompat.App {

	[Register ("androidx/appcompat/app/AppCompatActivity", DoNotGenerateAcw = true)]
	public partial class AppCompatActivity : FragmentActivity {
		ActionBar supportActionBar;

		public AppCompatActivity () { }
		protected AppCompatActivity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual ActionBar SupportActionBar => supportActionBar;

		public virtual void SetSupportActionBar (AndroidX.AppCompat.Widget.Toolbar toolbar)
		{
			supportActionBar = toolbar == null ? null : new ToolbarActionBar (this, toolbar);
			if (toolbar != null && Title != null && toolbar.Title == null)
				toolbar.Title = Title;
			InvalidateOptionsMenu ();
		}

		public virtual void SupportInvalidateOptionsMenu () => InvalidateOptionsMenu ();

		/// <summary>
		/// Calls OnBackPressed and always returns true in this stub, unlike AppCompat, which
		/// navigates to the parent activity's up intent and returns false when there is none.
		/// </summary>
		public virtual bool OnSupportNavigateUp ()
		{
			OnBackPressed ();
			return true;
		}
	}

	/// <summary>The support action bar: its title and home button live on the toolbar.</summary>
	[Register ("androidx/appcompat/app/ActionBar", DoNotGenerateAcw = true)]
	public abstract partial class ActionBar : Java.Lang.Object {
		protected ActionBar () { }
		protected ActionBar (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract string Title { get; set; }
		public abstract bool IsShowing { get; }
		public abstract void SetTitle (int resId);
		public abstract void SetDisplayHomeAsUpEnabled (bool showHomeAsUp);
		public abstract void SetDisplayShowTitleEnabled (bool showTitle);
		public abstract void SetHomeButtonEnabled (bool enabled);
		public abstract void Show ();
		public abstract void Hide ();
		/// <summary>
		/// These bodies are empty in this stub, and CustomView is only stored, unlike AppCompat's
		/// action bar, where each of them changes what the bar shows.
		/// </summary>
		public virtual void SetDisplayShowHomeEnabled (bool showHome) { }
		public virtual void SetDisplayShowCustomEnabled (bool enabled) { }
		public virtual void SetHomeAsUpIndicator (int resId) { }
		public virtual void SetHomeAsUpIndicator (Android.Graphics.Drawables.Drawable indicator) { }
		public virtual void SetElevation (float elevation) { }
		public virtual View CustomView { get; set; }
	}

	sealed class ToolbarActionBar : ActionBar {
		readonly Context context;
		readonly AndroidX.AppCompat.Widget.Toolbar toolbar;
		bool showTitle = true;
		string title;

		public ToolbarActionBar (Context context, AndroidX.AppCompat.Widget.Toolbar toolbar)
		{
			this.context = context;
			this.toolbar = toolbar;
			title = toolbar.Title;
		}

		public override string Title {
			get => title;
			set {
				title = value;
				toolbar.Title = showTitle ? value : null;
			}
		}

		public override bool IsShowing => toolbar.Visibility == ViewStates.Visible;
		public override void SetTitle (int resId) => Title = context.GetString (resId);
		public override void SetDisplayHomeAsUpEnabled (bool showHomeAsUp) => toolbar.HomeAsUp = showHomeAsUp;
		public override void SetHomeButtonEnabled (bool enabled) { }
		public override void SetDisplayShowTitleEnabled (bool showTitle)
		{
			this.showTitle = showTitle;
			toolbar.Title = showTitle ? title : null;
		}
		public override void Show () => toolbar.Visibility = ViewStates.Visible;
		public override void Hide () => toolbar.Visibility = ViewStates.Gone;
	}

	/// <summary>AppCompat's alert dialog: shown by the device like the platform's (title, message, buttons by text).</summary>
	[Register ("androidx/appcompat/app/AlertDialog", DoNotGenerateAcw = true)]
	public partial class AlertDialog : Android.App.AlertDialog {
		protected AlertDialog (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected AlertDialog (Context context) : base (context) { }
		protected AlertDialog (Context context, int themeResId) : base (context, themeResId) { }

		internal static AlertDialog Make (Context context) => new AlertDialog (context);

		public new partial class Builder : Java.Lang.Object {
			readonly Context context;
			string title, message;
			View view;
			int viewId;
			bool cancelable = true;
			readonly List<(int which, string text, EventHandler<DialogClickEventArgs> handler, IDialogInterfaceOnClickListener listener)> buttons = new List<(int, string, EventHandler<DialogClickEventArgs>, IDialogInterfaceOnClickListener)> ();
			string [] items;
			EventHandler<DialogClickEventArgs> itemHandler;
			IDialogInterfaceOnClickListener itemListener;
			IDialogInterfaceOnDismissListener dismissListener;
			IDialogInterfaceOnCancelListener cancelListener;

			public Builder (Context context) { this.context = context; }
			/// <summary>
			/// The theme is ignored in this stub, unlike AppCompat, where it styles the dialog.
			/// </summary>
			public Builder (Context context, int themeResId) { this.context = context; }

			public Context Context => context;

			public Builder SetTitle (string title) { this.title = title; return this; }
			public Builder SetTitle (int titleId) { title = context.GetString (titleId); return this; }
			public Builder SetTitle (Java.Lang.ICharSequence title) { this.title = title?.ToString (); return this; }
			public Builder SetMessage (string message) { this.message = message; return this; }
			public Builder SetMessage (int messageId) { message = context.GetString (messageId); return this; }
			public Builder SetMessage (Java.Lang.ICharSequence message) { this.message = message?.ToString (); return this; }
			/// <summary>
			/// The icon is ignored in this stub, unlike AppCompat, which shows it in the dialog's
			/// title.
			/// </summary>
			public Builder SetIcon (int iconId) => this;
			public Builder SetCancelable (bool cancelable) { this.cancelable = cancelable; return this; }
			public Builder SetView (View view) { this.view = view; return this; }
			public Builder SetView (int layoutResId) { viewId = layoutResId; return this; }
			public Builder SetOnDismissListener (IDialogInterfaceOnDismissListener listener) { dismissListener = listener; return this; }
			public Builder SetOnCancelListener (IDialogInterfaceOnCancelListener listener) { cancelListener = listener; return this; }

			Builder Button (int which, string text, EventHandler<DialogClickEventArgs> handler, IDialogInterfaceOnClickListener listener)
			{
				buttons.RemoveAll (b => b.which == which);
				buttons.Add ((which, text, handler, listener));
				return this;
			}

			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (DialogInterface.ButtonPositive, text, handler, null);
			public Builder SetPositiveButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton (context.GetString (textId), handler);
			public Builder SetPositiveButton (string text, IDialogInterfaceOnClickListener listener) => Button (DialogInterface.ButtonPositive, text, null, listener);
			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (DialogInterface.ButtonNegative, text, handler, null);
			public Builder SetNegativeButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton (context.GetString (textId), handler);
			public Builder SetNegativeButton (string text, IDialogInterfaceOnClickListener listener) => Button (DialogInterface.ButtonNegative, text, null, listener);
			public Builder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (DialogInterface.ButtonNeutral, text, handler, null);
			public Builder SetNeutralButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton (context.GetString (textId), handler);

			public Builder SetItems (string [] items, EventHandler<DialogClickEventArgs> handler) { this.items = items; itemHandler = handler; itemListener = null; return this; }
			public Builder SetItems (string [] items, IDialogInterfaceOnClickListener listener) { this.items = items; itemListener = listener; itemHandler = null; return this; }

			public AlertDialog Create ()
			{
				var d = Make (context);
				d.SetTitle (title);
				d.SetMessage (message);
				d.SetCancelable (cancelable);
				if (view == null && viewId != 0)
					view = LayoutInflater.From (context).Inflate (viewId, null);
				if (view != null)
					d.SetView (view, 0, 0, 0, 0);
				foreach (var b in buttons) {
					if (b.listener != null)
						d.SetButton (b.which, b.text, b.listener);
					else
						d.SetButton (b.which, b.text, b.handler);
				}
				if (items != null)
					for (int i = 0; i < items.Length; i++) {
						int n = i;
						var h = itemHandler;
						var l = itemListener;
						d.DeviceItems.Add (new KeyValuePair<string, Action> (items [i], () => {
							h?.Invoke (d, new DialogClickEventArgs (n));
							l?.OnClick (d, n);
							d.Dismiss ();
						}));
					}
				if (dismissListener != null)
					d.SetOnDismissListener (dismissListener);
				if (cancelListener != null)
					d.SetOnCancelListener (cancelListener);
				return d;
			}

			public AlertDialog Show ()
			{
				var d = Create ();
				d.Show ();
				return d;
			}
		}
	}

	[Register ("androidx/appcompat/app/AppCompatDialog", DoNotGenerateAcw = true)]
	public partial class AppCompatDialog : Android.App.Dialog {
		protected AppCompatDialog (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public AppCompatDialog (Context context) : base (context) { }
		public AppCompatDialog (Context context, int theme) : base (context, theme) { }
	}

	[Register ("androidx/appcompat/app/AppCompatDialogFragment", DoNotGenerateAcw = true)]
	public partial class AppCompatDialogFragment : DialogFragment {
		public AppCompatDialogFragment () { }
		protected AppCompatDialogFragment (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public override Android.App.Dialog OnCreateDialog (Android.OS.Bundle savedInstanceState) => new AppCompatDialog (RequireContext (), Theme);
	}
}

namespace AndroidX.AppCompat.Widget {

	/// <summary>A toolbar: a view group holding the layout's children, with a title and a home-as-up button.</summary>
	[Register ("androidx/appcompat/widget/Toolbar", DoNotGenerateAcw = true)]
	public partial class Toolbar : ViewGroup {
		string title;
		TextView titleView;

		protected Toolbar (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Toolbar (Context context) : base (context) { }
		public Toolbar (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public Toolbar (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }

		// The title shows in a text view of its own, as on a device.
		public string Title {
			get => title;
			set {
				title = value;
				if (string.IsNullOrEmpty (value)) {
					if (titleView != null)
						titleView.Visibility = ViewStates.Gone;
					return;
				}
				if (titleView == null) {
					titleView = new TextView (Context);
					AddView (titleView, 0);
				}
				titleView.Text = value;
				titleView.Visibility = ViewStates.Visible;
			}
		}

		/// <summary>
		/// The subtitle is only stored in this stub; AppCompat's Toolbar shows it under the title.
		/// </summary>
		public string Subtitle { get; set; }
		internal bool HomeAsUp { get; set; }
		public int ContentInsetStartWithNavigation { get; set; }
		public int ContentInsetStart { get; private set; }
		public int ContentInsetEnd { get; private set; }

		public void SetTitle (int resId) => Title = Context.GetString (resId);
		public void SetTitle (string title) => Title = title;
		/// <summary>
		/// These ignore their arguments in this stub; AppCompat's Toolbar applies the title colour
		/// and draws the navigation icon and the logo.
		/// </summary>
		public void SetTitleTextColor (int color) { }
		public void SetTitleTextColor (Android.Graphics.Color color) { }
		public void SetSubtitle (string subtitle) => Subtitle = subtitle;
		public void SetContentInsetsAbsolute (int contentInsetLeft, int contentInsetRight)
		{
			ContentInsetStart = contentInsetLeft;
			ContentInsetEnd = contentInsetRight;
		}
		public void SetNavigationIcon (int resId) { }
		public void SetNavigationIcon (Android.Graphics.Drawables.Drawable icon) { }
		public void SetLogo (int resId) { }

		public event EventHandler<NavigationClickEventArgs> NavigationClick;

		/// <summary>The home-as-up button, as a tap on it would: the event, else the activity's Home item.</summary>
		public void PerformNavigationClick ()
		{
			if (NavigationClick != null)
				NavigationClick (this, new NavigationClickEventArgs (this));
		}

		public partial class NavigationClickEventArgs : EventArgs {
			public NavigationClickEventArgs (View view) { View = view; }
			public View View { get; }
		}

		public new partial class LayoutParams : ViewGroup.MarginLayoutParams {
			public int Gravity;

			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (int width, int height, int gravity) : base (width, height) { Gravity = gravity; }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
		}
	}

	/// <summary>A search box: query text with change and submit events, and a suggestions adapter.</summary>
	[Register ("androidx/appcompat/widget/SearchView", DoNotGenerateAcw = true)]
	public partial class SearchView : LinearLayout {
		string query = "";

		protected SearchView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public SearchView (Context context) : base (context) { }
		public SearchView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public string Query => query;
		public string QueryHint { get; set; }
		public bool Iconified { get; set; } = true;
		public AndroidX.CursorAdapter.Widget.CursorAdapter SuggestionsAdapter { get; set; }

		public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
		public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;
		public event EventHandler<SuggestionClickEventArgs> SuggestionClick;

		public void SetIconifiedByDefault (bool iconified) => Iconified = iconified;

		/// <summary>
		/// Submit fires here even for an empty query, unlike AppCompat's SearchView, which submits
		/// only a non-empty one.
		/// </summary>
		public void SetQuery (string text, bool submit)
		{
			query = text ?? "";
			QueryTextChange?.Invoke (this, new QueryTextChangeEventArgs (false, query));
			if (submit)
				QueryTextSubmit?.Invoke (this, new QueryTextSubmitEventArgs (false, query));
		}

		public void PerformSuggestionClick (int position) => SuggestionClick?.Invoke (this, new SuggestionClickEventArgs (false, position));

		public partial class QueryTextChangeEventArgs : EventArgs {
			public QueryTextChangeEventArgs (bool handled, string newText) { Handled = handled; NewText = newText; }
			public bool Handled { get; set; }
			public string NewText { get; }
		}

		public partial class QueryTextSubmitEventArgs : EventArgs {
			public QueryTextSubmitEventArgs (bool handled, string query) { Handled = handled; NewText = query; }
			public bool Handled { get; set; }
			public string NewText { get; }
			public string Query => NewText;
		}

		public partial class SuggestionClickEventArgs : EventArgs {
			public SuggestionClickEventArgs (bool handled, int position) { Handled = handled; Position = position; }
			public bool Handled { get; set; }
			public int Position { get; }
		}
	}

	[Register ("androidx/appcompat/widget/AppCompatTextView", DoNotGenerateAcw = true)]
	public partial class AppCompatTextView : TextView {
		protected AppCompatTextView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public AppCompatTextView (Context context) : base (context) { }
		public AppCompatTextView (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	[Register ("androidx/appcompat/widget/AppCompatEditText", DoNotGenerateAcw = true)]
	public partial class AppCompatEditText : EditText {
		protected AppCompatEditText (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public AppCompatEditText (Context context) : base (context) { }
		public AppCompatEditText (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	[Register ("androidx/appcompat/widget/SwitchCompat", DoNotGenerateAcw = true)]
	public partial class SwitchCompat : CompoundButton {
		protected SwitchCompat (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public SwitchCompat (Context context) : base (context) { }
		public SwitchCompat (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public bool ShowText { get; set; }
		public int SwitchPadding { get; set; }
		/// <summary>
		/// Both ignore the resource in this stub; AppCompat's SwitchCompat draws the track and
		/// thumb from it.
		/// </summary>
		public void SetTrackResource (int resId) { }
		public void SetThumbResource (int resId) { }
	}
}
