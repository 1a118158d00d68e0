// Stand-in for AndroidX Core, Lifecycle, CursorAdapter, CoordinatorLayout, CardView, Transition and WebKit (Xamarin.AndroidX.*; no device here): the compat helpers and views as the app calls them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.Core.Content {

	public static partial class ContextCompat {
		// The device grants every permission.
		public static Permission CheckSelfPermission (Context context, string permission) => Permission.Granted;
		public static Android.Graphics.Color GetColor (Context context, int id) => context.Resources.GetColor (id);
		public static Android.Graphics.Drawables.Drawable GetDrawable (Context context, int id) => context.Resources.GetDrawable (id);
		public static Android.Content.Res.ColorStateList GetColorStateList (Context context, int id) => context.Resources.GetColorStateList (id, context.Theme);
		/// <summary>
		/// The options bundle is dropped in this stub, unlike AndroidX, which passes it to the
		/// start.
		/// </summary>
		public static void StartActivity (Context context, Intent intent, Android.OS.Bundle options) => context.StartActivity (intent);
	}
}

namespace AndroidX.Core.Content.Res {

	public static partial class ResourcesCompat {
		/// <summary>
		/// The id is ignored in this stub and the default typeface always comes back, unlike
		/// AndroidX, which loads the font resource.
		/// </summary>
		public static Android.Graphics.Typeface GetFont (Context context, int id) => Android.Graphics.Typeface.Default;
		public static Android.Graphics.Drawables.Drawable GetDrawable (Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetDrawable (id);
		public static int GetColor (Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetColor (id);
	}
}

namespace AndroidX.Core.App {

	public static partial class ActivityCompat {
		// The device grants every permission: the result comes back on the UI thread, as on a device.
		public static void RequestPermissions (Activity activity, string [] permissions, int requestCode) => activity.RequestPermissions (permissions, requestCode);
		/// <summary>
		/// Always false in this stub; on a device the answer depends on earlier denials.
		/// </summary>
		public static bool ShouldShowRequestPermissionRationale (Activity activity, string permission) => false;
		public static void FinishAffinity (Activity activity) => activity.FinishAffinity ();
	}
}

namespace AndroidX.Core.View {

	public static partial class ViewCompat {
		public static void SetBackgroundTintList (Android.Views.View view, Android.Content.Res.ColorStateList tint) => view.BackgroundTintList = tint;
		public static void SetElevation (Android.Views.View view, float elevation) => view.Elevation = elevation;
	}
}

namespace AndroidX.Core.Widget {

	public static partial class TextViewCompat {
		/// <summary>
		/// Empty in this stub; AndroidX applies the style resource to the text view.
		/// </summary>
		public static void SetTextAppearance (TextView textView, int resId) { }
	}
}

namespace AndroidX.Lifecycle {

	[Register ("androidx/lifecycle/Observer", "", "AndroidX.Lifecycle.IObserverInvoker")]
	public partial interface IObserver : IJavaObject, Java.Interop.IJavaPeerable {
		void OnChanged (Java.Lang.Object p0);
	}
}

namespace AndroidX.CursorAdapter.Widget {

	[Register ("androidx/cursoradapter/widget/CursorAdapter", DoNotGenerateAcw = true)]
	public abstract partial class CursorAdapter : BaseAdapter {
		protected CursorAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected CursorAdapter (Context context, ICursor c, bool autoRequery) { Context = context; Cursor = c; }

		protected Context Context { get; }
		public ICursor Cursor { get; private set; }

		/// <summary>
		/// The old cursor is not closed in this stub, unlike AndroidX's ChangeCursor.
		/// </summary>
		public void ChangeCursor (ICursor cursor) { Cursor = cursor; NotifyDataSetChanged (); }

		public override int Count => Cursor?.Count ?? 0;
		public override Java.Lang.Object GetItem (int position) => Cursor != null && Cursor.MoveToPosition (position) ? (Java.Lang.Object) Cursor : null;
		/// <summary>
		/// The id is the position in this stub; AndroidX reads it from the cursor's _id column.
		/// </summary>
		public override long GetItemId (int position) => position;

		public abstract Android.Views.View NewView (Context context, ICursor cursor, ViewGroup parent);
		public abstract void BindView (Android.Views.View view, Context context, ICursor cursor);

		public override Android.Views.View GetView (int position, Android.Views.View convertView, ViewGroup parent)
		{
			// An absent cursor or an unreachable row gives back convertView in this stub, where
			// AndroidX throws an IllegalStateException.
			if (Cursor == null || !Cursor.MoveToPosition (position))
				return convertView;
			var view = convertView ?? NewView (Context, Cursor, parent);
			BindView (view, Context, Cursor);
			return view;
		}
	}

	[Register ("androidx/cursoradapter/widget/ResourceCursorAdapter", DoNotGenerateAcw = true)]
	public abstract partial class ResourceCursorAdapter : CursorAdapter {
		readonly int layout;

		protected ResourceCursorAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected ResourceCursorAdapter (Context context, int layout, ICursor c, bool autoRequery) : base (context, c, autoRequery) { this.layout = layout; }

		public override Android.Views.View NewView (Context context, ICursor cursor, ViewGroup parent) => LayoutInflater.From (context).Inflate (layout, parent, false);
	}

	/// <summary>Binds the named cursor columns into the row layout's text views.</summary>
	[Register ("androidx/cursoradapter/widget/SimpleCursorAdapter", DoNotGenerateAcw = true)]
	public partial class SimpleCursorAdapter : ResourceCursorAdapter {
		readonly string [] from;
		readonly int [] to;

		protected SimpleCursorAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public SimpleCursorAdapter (Context context, int layout, ICursor c, string [] from, int [] to) : base (context, layout, c, false)
		{
			this.from = from ?? new string [0];
			this.to = to ?? new int [0];
		}

		public override void BindView (Android.Views.View view, Context context, ICursor cursor)
		{
			for (int i = 0; i < Math.Min (from.Length, to.Length); i++) {
				int column = cursor.GetColumnIndex (from [i]);
				if (column >= 0 && view.FindViewById (to [i]) is TextView text)
					text.Text = cursor.GetString (column);
			}
		}
	}
}

namespace AndroidX.CoordinatorLayout.Widget {

	[Register ("androidx/coordinatorlayout/widget/CoordinatorLayout", DoNotGenerateAcw = true)]
	public partial class CoordinatorLayout : FrameLayout {
		protected CoordinatorLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public CoordinatorLayout (Context context) : base (context) { }
		public CoordinatorLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}
}

namespace AndroidX.CardView.Widget {

	[Register ("androidx/cardview/widget/CardView", DoNotGenerateAcw = true)]
	public partial class CardView : FrameLayout {
		protected CardView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public CardView (Context context) : base (context) { }
		public CardView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public float Radius { get; set; }
		public float CardElevation { get; set; }
		public void SetCardBackgroundColor (Android.Graphics.Color color) { }
	}
}

namespace AndroidX.Transitions {

	[Register ("androidx/transition/Transition", DoNotGenerateAcw = true)]
	public abstract partial class Transition : Java.Lang.Object {
		protected Transition () { }
		protected Transition (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public long Duration { get; private set; }
		public virtual Transition SetDuration (long duration) { Duration = duration; return this; }
		public virtual Transition AddTarget (Android.Views.View target) => this;
	}

	[Register ("androidx/transition/Visibility", DoNotGenerateAcw = true)]
	public abstract partial class Visibility : Transition {
		protected Visibility () { }
		protected Visibility (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("androidx/transition/Slide", DoNotGenerateAcw = true)]
	public partial class Slide : Visibility {
		public Slide () { }
		public Slide (GravityFlags slideEdge) { SlideEdge = slideEdge; }
		protected Slide (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public GravityFlags SlideEdge { get; set; }
	}

	[Register ("androidx/transition/Fade", DoNotGenerateAcw = true)]
	public partial class Fade : Visibility {
		public Fade () { }
		protected Fade (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	// Transitions end at once: the views are already where the change put them.
	public partial class TransitionManager : Java.Lang.Object {
		public static void BeginDelayedTransition (ViewGroup sceneRoot) { }
		public static void BeginDelayedTransition (ViewGroup sceneRoot, Transition transition) { }
	}
}

namespace AndroidX.WebKit {

	[Register ("androidx/webkit/WebViewClientCompat", DoNotGenerateAcw = true)]
	public partial class WebViewClientCompat : Android.Webkit.WebViewClient {
		public WebViewClientCompat () { }
		protected WebViewClientCompat (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
