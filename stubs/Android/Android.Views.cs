// Stand-in for the Android platform (device not available here): Android.Views, views that hold their state (id, visibility, text, handlers...) in a tree the host can read and tap.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Java.Interop;

namespace Android.Views {

	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	[Flags]
	public enum GravityFlags {
		NoGravity = 0, Top = 48, Bottom = 80, Left = 3, Right = 5, CenterVertical = 16, CenterHorizontal = 1,
		Center = 17, FillVertical = 112, FillHorizontal = 7, Fill = 119, Start = 8388611, End = 8388613,
		ClipVertical = 128, ClipHorizontal = 8,
	}

	[Flags]
	public enum SoftInput {
		StateUnspecified = 0, StateUnchanged = 1, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, StateAlwaysVisible = 5,
		AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48,
	}

	[Flags]
	public enum WindowManagerFlags {
		NotFocusable = 8, NotTouchable = 16, KeepScreenOn = 128, Fullscreen = 1024, Secure = 8192, DimBehind = 2,
		DrawsSystemBarBackgrounds = int.MinValue, TranslucentStatus = 67108864, TranslucentNavigation = 134217728, LayoutNoLimits = 512,
	}

	public enum WindowFeatures { NoTitle = 1, ActionBar = 8, ActionBarOverlay = 9, ContentTransitions = 12 }

	[Flags]
	public enum SystemUiFlags { Visible = 0, LowProfile = 1, HideNavigation = 2, Fullscreen = 4, LayoutStable = 256, LayoutHideNavigation = 512, LayoutFullscreen = 1024, Immersive = 2048, ImmersiveSticky = 4096, LightStatusBar = 8192 }

	public enum ImportantForAccessibility { Auto = 0, Yes = 1, No = 2, NoHideDescendants = 4 }
	public enum AccessibilityLiveRegion { None = 0, Polite = 1, Assertive = 2 }
	public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }
	public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, TextEnd = 3, Center = 4, ViewStart = 5, ViewEnd = 6 }
	public enum TextDirection { Inherit = 0, FirstStrong = 1, AnyRtl = 2, Ltr = 3, Rtl = 4, Locale = 5 }
	public enum DescendantFocusability { BeforeDescendants = 131072, AfterDescendants = 262144, BlockDescendants = 393216 }
	public enum ScrollbarStyles { InsideOverlay = 0, InsideInset = 16777216, OutsideOverlay = 33554432, OutsideInset = 50331648 }
	public enum OverScrollMode { Always = 0, IfContentScrolls = 1, Never = 2 }
	public enum FocusSearchDirection { Backward = 1, Forward = 2, Left = 17, Up = 33, Right = 66, Down = 130 }
	public enum FeedbackConstants { LongPress = 0, VirtualKey = 1, KeyboardTap = 3 }
	public enum LayerType { None = 0, Software = 1, Hardware = 2 }
	public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = -2147483648 }

	public static class HapticFeedbackConstants {
		public const int LongPress = 0;
		public const int VirtualKey = 1;
		public const int KeyboardTap = 3;
	}

	public enum Keycode { Unknown = 0, Back = 4, Enter = 66, Del = 67, Menu = 82, Search = 84, Tab = 61, DpadCenter = 23, NumpadEnter = 160 }
	public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }

	[Flags]
	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, Mask = 255 }

	[Register ("android/view/KeyEvent", DoNotGenerateAcw = true)]
	public partial class KeyEvent : Java.Lang.Object {
		public KeyEvent (KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
		public KeyEventActions Action { get; }
		public Keycode KeyCode { get; }
		/// <summary>
		/// Always 0; Android reports how many times the key has repeated.
		/// </summary>
		public int RepeatCount => 0;
	}

	[Register ("android/view/MotionEvent", DoNotGenerateAcw = true)]
	public sealed partial class MotionEvent : Java.Lang.Object {
		MotionEvent () { }
		public MotionEventActions Action { get; private set; }
		public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
		/// <summary>
		/// Raw coordinates equal the view-local ones here; Android gives screen coordinates for
		/// RawX and RawY.
		/// </summary>
		public float RawX => X;
		public float RawY => Y;
		public float X { get; private set; }
		public float Y { get; private set; }
		public float GetX () => X;
		public float GetY () => Y;
		/// <summary>
		/// The pointer index is ignored.
		/// </summary>
		public float GetX (int pointerIndex) => X;
		public float GetY (int pointerIndex) => Y;
		public int PointerCount => 1;
		public long EventTime => UiLoop.Now;
		public long DownTime => UiLoop.Now;
		/// <summary>
		/// Only action and position are kept; downTime, eventTime and metaState are dropped, and
		/// EventTime and DownTime report UiLoop.Now instead of the values passed.
		/// </summary>
		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent { Action = action, X = x, Y = y };
		public void Recycle () { }
		public void SetLocation (float x, float y) { X = x; Y = y; }
	}

	public interface IViewParent : IJavaObject, IJavaPeerable {
		IViewParent Parent { get; }
		void RequestDisallowInterceptTouchEvent (bool disallowIntercept);
		void RequestLayout ();
	}

	/// <summary>A view: holds its state; taps come through PerformClick/PerformLongClick.</summary>
	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public partial class View : Java.Lang.Object {
		static View focused;
		Context context;
		ViewStates visibility;
		bool enabled = true;
		IOnClickListener clickListener;
		EventHandler click;
		IOnLongClickListener longClickListener;
		EventHandler<LongClickEventArgs> longClick;
		IOnTouchListener touchListener;
		IOnFocusChangeListener focusListener;
		IOnKeyListener keyListener;
		ViewGroup.LayoutParams layoutParams;
		Dictionary<int, Java.Lang.Object> keyedTags;
		internal IViewParent parent;
		ViewTreeObserver observer;
		Drawable background;

		protected View (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public View (Context context) { this.context = context; }
		public View (Context context, IAttributeSet attrs) : this (context) { InitAttributes (attrs); }
		public View (Context context, IAttributeSet attrs, int defStyleAttr) : this (context) { InitAttributes (attrs); }
		public View (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this (context) { InitAttributes (attrs); }

		public Context Context => context ?? Android.App.Application.Context;
		public virtual int Id { get; set; } = -1;
		public virtual Java.Lang.Object Tag { get; set; }
		public void SetTag (int key, Java.Lang.Object tag) => (keyedTags ??= new Dictionary<int, Java.Lang.Object> ()) [key] = tag;
		public Java.Lang.Object GetTag (int key) => keyedTags != null && keyedTags.TryGetValue (key, out var t) ? t : null;

		public virtual ViewStates Visibility {
			get => visibility;
			set {
				if (visibility == value)
					return;
				visibility = value;
				OnVisibilityChanged (this, value);
			}
		}

		public virtual bool Enabled { get => enabled; set { enabled = value; RefreshDrawableState (); } }
		public virtual bool Selected { get; set; }
		public virtual bool Activated { get; set; }
		public virtual bool Pressed { get; set; }
		public virtual bool Clickable { get; set; }
		public virtual bool LongClickable { get; set; }
		public virtual bool Focusable { get; set; }
		public virtual bool FocusableInTouchMode { get; set; }
		public bool SoundEffectsEnabled { get; set; } = true;
		public bool HapticFeedbackEnabled { get; set; } = true;
		public bool Shown => Visibility == ViewStates.Visible && (parent is View p ? p.Shown : IsAttachedToWindow);
		public bool IsShown => Shown;
		public virtual float Alpha { get; set; } = 1f;
		public virtual float Elevation { get; set; }
		public virtual float TranslationX { get; set; }
		public virtual float TranslationY { get; set; }
		public virtual float TranslationZ { get; set; }
		public virtual float ScaleX { get; set; } = 1f;
		public virtual float ScaleY { get; set; } = 1f;
		public virtual float Rotation { get; set; }
		public virtual float RotationX { get; set; }
		public virtual float RotationY { get; set; }
		public virtual float PivotX { get; set; }
		public virtual float PivotY { get; set; }
		public float GetX () => Left + TranslationX;
		public float GetY () => Top + TranslationY;
		public void SetX (float x) => TranslationX = x - Left;
		public void SetY (float y) => TranslationY = y - Top;
		public int ScrollX { get; set; }
		public int ScrollY { get; set; }
		public virtual void ScrollTo (int x, int y) { ScrollX = x; ScrollY = y; }
		public virtual void ScrollBy (int x, int y) { ScrollX += x; ScrollY += y; }
		/// <summary>
		/// Always false, whatever the content; Android reports whether the view can scroll further
		/// in that direction.
		/// </summary>
		public bool CanScrollVertically (int direction) => false;
		public bool CanScrollHorizontally (int direction) => false;
		public bool VerticalScrollBarEnabled { get; set; } = true;
		public bool HorizontalScrollBarEnabled { get; set; } = true;
		public ScrollbarStyles ScrollBarStyle { get; set; }
		public OverScrollMode OverScrollMode { get; set; }
		public LayoutDirection LayoutDirection { get; set; }
		public virtual TextAlignment TextAlignment { get; set; }
		public virtual TextDirection TextDirection { get; set; }
		public bool KeepScreenOn { get; set; }
		public int MinimumHeight { get; set; }
		public int MinimumWidth { get; set; }
		public void SetMinimumHeight (int minHeight) => MinimumHeight = minHeight;
		public void SetMinimumWidth (int minWidth) => MinimumWidth = minWidth;
		public bool ClipToOutline { get; set; }
		public bool NestedScrollingEnabled { get; set; }
		public bool SaveEnabled { get; set; } = true;
		public bool SaveFromParentEnabled { get; set; } = true;
		public bool DrawingCacheEnabled { get; set; }
		public bool WillNotDraw { get; set; }
		public void SetWillNotDraw (bool willNotDraw) => WillNotDraw = willNotDraw;
		public LayerType LayerType { get; private set; }
		public void SetLayerType (LayerType layerType, Paint paint) => LayerType = layerType;
		public SystemUiFlags SystemUiVisibility { get; set; }
		public Android.Content.Res.ColorStateList BackgroundTintList { get; set; }
		public Animation.StateListAnimator StateListAnimator { get; set; }
		public Android.Views.Animations.Animation Animation { get; set; }
		public int [] GetDrawableState () => Array.Empty<int> ();
		public virtual void RefreshDrawableState () { DrawableStateChanged (); }
		protected virtual void DrawableStateChanged () { }

		// Accessibility
		public virtual string ContentDescription { get; set; }
		public Java.Lang.ICharSequence ContentDescriptionFormatted { get => ContentDescription == null ? null : new Java.Lang.String (ContentDescription); set => ContentDescription = value?.ToString (); }
		public ImportantForAccessibility ImportantForAccessibility { get; set; }
		public AccessibilityLiveRegion AccessibilityLiveRegion { get; set; }
		public int AccessibilityTraversalAfter { get; set; }
		public int AccessibilityTraversalBefore { get; set; }
		public bool IsAccessibilityFocused => false;
		public bool ScreenReaderFocusable { get; set; }
		public bool AccessibilityHeading { get; set; }
		public string AccessibilityPaneTitle { get; set; }
		/// <summary>
		/// The text is added to the static Announcements list rather than sent as an accessibility
		/// event as Android does.
		/// </summary>
		public virtual void AnnounceForAccessibility (string text) => Announcements.Add (text);
		public void AnnounceForAccessibility (Java.Lang.ICharSequence text) => AnnounceForAccessibility (text?.ToString ());
		public virtual void SendAccessibilityEvent ([GeneratedEnum] Android.Views.Accessibility.EventTypes eventType) { }
		public virtual void OnInitializeAccessibilityNodeInfo (Android.Views.Accessibility.AccessibilityNodeInfo info) { }
		public virtual void OnInitializeAccessibilityEvent (Android.Views.Accessibility.AccessibilityEvent e) { }
		public void SetAccessibilityDelegate (AccessibilityDelegate @delegate) { }

		/// <summary>What the app announced for accessibility (the host may show it).</summary>
		internal static readonly List<string> Announcements = new List<string> ();

		// Layout
		public virtual ViewGroup.LayoutParams LayoutParameters {
			get => layoutParams;
			// A null value is accepted here; Android throws NullPointerException for null layout
			// parameters.
			set { layoutParams = value; RequestLayout (); }
		}

		public IViewParent Parent => parent;
		public View RootView { get { View v = this; while (v.parent is View p) v = p; return v; } }
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }
		/// <summary>
		/// Start and end map to left and right whatever the layout direction; Android swaps them
		/// for right-to-left layouts.
		/// </summary>
		public int PaddingStart => PaddingLeft;
		public int PaddingEnd => PaddingRight;
		public virtual void SetPadding (int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
		public virtual void SetPaddingRelative (int start, int top, int end, int bottom) => SetPadding (start, top, end, bottom);

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public int Width => Right - Left;
		public int Height => Bottom - Top;
		public int MeasuredWidth { get; private set; }
		public int MeasuredHeight { get; private set; }
		public int MeasuredWidthAndState => MeasuredWidth;
		public int MeasuredHeightAndState => MeasuredHeight;
		protected void SetMeasuredDimension (int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }
		public void Measure (int widthMeasureSpec, int heightMeasureSpec) => OnMeasure (widthMeasureSpec, heightMeasureSpec);
		/// <summary>
		/// Measures 0 for an unspecified spec; Android uses the suggested minimum size there, the
		/// larger of the minimum width or height and the background's size.
		/// </summary>
		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec) => SetMeasuredDimension (GetDefaultSize (0, widthMeasureSpec), GetDefaultSize (0, heightMeasureSpec));
		public static int GetDefaultSize (int size, int measureSpec) => MeasureSpec.GetMode (measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize (measureSpec);
		/// <summary>
		/// For an AtMost spec this returns the spec size; Android returns the smaller of size and
		/// the spec size.
		/// </summary>
		public static int ResolveSize (int size, int measureSpec) => GetDefaultSize (size, measureSpec);
		public void Layout (int l, int t, int r, int b)
		{
			// Any move counts as a change and calls OnSizeChanged; Android calls it only when the
			// width or height changes.
			var changed = l != Left || t != Top || r != Right || b != Bottom;
			if (changed)
				OnSizeChanged (r - l, b - t, Width, Height);
			Left = l; Top = t; Right = r; Bottom = b;
			OnLayout (changed, l, t, r, b);
		}
		protected virtual void OnLayout (bool changed, int left, int top, int right, int bottom) { }
		protected virtual void OnSizeChanged (int w, int h, int oldw, int oldh) { }
		protected virtual void OnDraw (Canvas canvas) { }
		protected virtual void DispatchDraw (Canvas canvas) { }
		/// <summary>
		/// Only OnDraw runs; Android also draws the background, the children through DispatchDraw
		/// and decorations such as scroll bars.
		/// </summary>
		public virtual void Draw (Canvas canvas) => OnDraw (canvas);
		protected virtual void OnFinishInflate () { }
		internal void FinishInflate () => OnFinishInflate ();
		protected virtual void OnVisibilityChanged (View changedView, [GeneratedEnum] ViewStates visibility) { }
		/// <summary>
		/// Invalidation and the layout requests below do nothing, so Left, Top, Right and Bottom
		/// change only through Layout.
		/// </summary>
		public virtual void Invalidate () { }
		public void Invalidate (Rect dirty) { }
		public void PostInvalidate () { }
		public virtual void RequestLayout () { }
		public bool IsLayoutRequested => false;
		public virtual void ForceLayout () { }
		public void BringToFront () { if (parent is ViewGroup g) g.BringChildToFront (this); }
		/// <summary>
		/// Writes the view's own Left and Top; Android adds the offsets of every ancestor and of
		/// the window, giving screen coordinates.
		/// </summary>
		public void GetLocationOnScreen (int [] location) { if (location?.Length >= 2) { location [0] = Left; location [1] = Top; } }
		public void GetLocationInWindow (int [] location) => GetLocationOnScreen (location);
		public bool GetGlobalVisibleRect (Rect r) { r?.Set (Left, Top, Right, Bottom); return Shown; }
		public bool GetLocalVisibleRect (Rect r) => GetGlobalVisibleRect (r);
		public void GetHitRect (Rect outRect) => outRect?.Set (Left, Top, Right, Bottom);
		/// <summary>
		/// Android offsets the drawing rectangle by ScrollX and ScrollY; here it always starts at
		/// 0, 0.
		/// </summary>
		public void GetDrawingRect (Rect outRect) => outRect?.Set (0, 0, Width, Height);
		public Bitmap DrawingCache => null;
		public void BuildDrawingCache () { }
		/// <summary>
		/// A new Binder on each read, so two reads never give the same token; Android returns the
		/// window's single token.
		/// </summary>
		public IBinder WindowToken => IsAttachedToWindow ? new Binder () : null;
		public IBinder ApplicationWindowToken => WindowToken;
		public Display Display => WindowManagerImpl.Instance.DefaultDisplay;
		public virtual Android.Content.Res.Resources Resources => Context.Resources;
		public ViewTreeObserver ViewTreeObserver => observer ??= new ViewTreeObserver ();
		public bool IsInEditMode => false;
		public bool IsInTouchMode => true;
		public bool IsLaidOut => IsAttachedToWindow;
		/// <summary>
		/// A new Handler on each read, whether or not the view is attached; Android returns the
		/// attached window's handler, or null while the view is detached.
		/// </summary>
		public Handler Handler => new Handler ();

		// Window attachment: a view is attached while its root is a window's decor view.
		public bool IsAttachedToWindow { get; private set; }
		protected virtual void OnAttachedToWindow () { }
		protected virtual void OnDetachedFromWindow () { }
		public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;
		public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;

		internal virtual void DispatchAttach (bool attached)
		{
			if (IsAttachedToWindow == attached)
				return;
			IsAttachedToWindow = attached;
			if (attached) {
				OnAttachedToWindow ();
				ViewAttachedToWindow?.Invoke (this, new ViewAttachedToWindowEventArgs (this));
				observer?.ScheduleLayout ();
			} else {
				OnDetachedFromWindow ();
				ViewDetachedFromWindow?.Invoke (this, new ViewDetachedFromWindowEventArgs (this));
			}
		}

		// Background
		public virtual Drawable Background { get => background; set => background = value; }
		public int BackgroundResource { get; private set; }
		public virtual void SetBackgroundColor (Color color) { Background = new ColorDrawable (color); BackgroundResource = 0; }
		public virtual void SetBackgroundResource (int resid) { BackgroundResource = resid; background = resid == 0 ? null : Context.Resources.GetDrawable (resid); }
		public virtual void SetBackgroundDrawable (Drawable d) { Background = d; BackgroundResource = 0; }
		public Android.Graphics.Drawables.Drawable Foreground { get; set; }
		public ViewOutlineProvider OutlineProvider { get; set; }

		// Finding
		public virtual View FindViewById (int id) => id != -1 && Id == id ? this : null;
		public T FindViewById<T> (int id) where T : View => FindViewById (id) as T;
		/// <summary>
		/// Returns null when no view matches; Android throws IllegalArgumentException.
		/// </summary>
		public T RequireViewById<T> (int id) where T : View => FindViewById<T> (id);
		public virtual View FindViewWithTag (Java.Lang.Object tag) => Tag != null && Tag.Equals (tag) ? this : null;
		public virtual View FindFocus () => IsFocused ? this : null;

		// Click, long click, touch, key, focus
		public interface IOnClickListener : IJavaObject, IJavaPeerable {
			void OnClick (View v);
		}

		public interface IOnLongClickListener : IJavaObject, IJavaPeerable {
			bool OnLongClick (View v);
		}

		public interface IOnTouchListener : IJavaObject, IJavaPeerable {
			bool OnTouch (View v, MotionEvent e);
		}

		public interface IOnFocusChangeListener : IJavaObject, IJavaPeerable {
			void OnFocusChange (View v, bool hasFocus);
		}

		public interface IOnKeyListener : IJavaObject, IJavaPeerable {
			bool OnKey (View v, [GeneratedEnum] Keycode keyCode, KeyEvent e);
		}

		public interface IOnLayoutChangeListener : IJavaObject, IJavaPeerable {
			void OnLayoutChange (View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom);
		}

		public interface IOnAttachStateChangeListener : IJavaObject, IJavaPeerable {
			void OnViewAttachedToWindow (View attachedView);
			void OnViewDetachedFromWindow (View detachedView);
		}

		public interface IOnScrollChangeListener : IJavaObject, IJavaPeerable {
			void OnScrollChange (View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY);
		}

		public partial class LongClickEventArgs : EventArgs {
			public LongClickEventArgs (bool handled) { Handled = handled; }
			public bool Handled { get; set; }
		}

		public partial class TouchEventArgs : EventArgs {
			public TouchEventArgs (bool handled, MotionEvent e) { Handled = handled; Event = e; }
			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}

		public partial class FocusChangeEventArgs : EventArgs {
			public FocusChangeEventArgs (bool hasFocus) { HasFocus = hasFocus; }
			public bool HasFocus { get; }
		}

		public partial class KeyEventArgs : EventArgs {
			public KeyEventArgs (bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
			public bool Handled { get; set; }
			public Keycode KeyCode { get; }
			public KeyEvent Event { get; }
		}

		public partial class LayoutChangeEventArgs : EventArgs {
			public int Left { get; set; }
			public int Top { get; set; }
			public int Right { get; set; }
			public int Bottom { get; set; }
			public int OldLeft { get; set; }
			public int OldTop { get; set; }
			public int OldRight { get; set; }
			public int OldBottom { get; set; }
		}

		public partial class ScrollChangeEventArgs : EventArgs {
			public int ScrollX { get; set; }
			public int ScrollY { get; set; }
			public int OldScrollX { get; set; }
			public int OldScrollY { get; set; }
		}

		public partial class ViewAttachedToWindowEventArgs : EventArgs {
			public ViewAttachedToWindowEventArgs (View attachedView) { AttachedView = attachedView; }
			public View AttachedView { get; }
		}

		public partial class ViewDetachedFromWindowEventArgs : EventArgs {
			public ViewDetachedFromWindowEventArgs (View detachedView) { DetachedView = detachedView; }
			public View DetachedView { get; }
		}

		public event EventHandler Click {
			add { click += value; Clickable = true; }
			remove { click -= value; }
		}

		public event EventHandler<LongClickEventArgs> LongClick {
			add { longClick += value; LongClickable = true; }
			remove { longClick -= value; }
		}

		public event EventHandler<TouchEventArgs> Touch;
		public event EventHandler<FocusChangeEventArgs> FocusChange;
		public event EventHandler<KeyEventArgs> KeyPress;
		public event EventHandler<LayoutChangeEventArgs> LayoutChange;
		public event EventHandler<ScrollChangeEventArgs> ScrollChange;

		public virtual void SetOnClickListener (IOnClickListener l) { clickListener = l; click = null; Clickable = l != null || Clickable; }
		public virtual void SetOnLongClickListener (IOnLongClickListener l) { longClickListener = l; longClick = null; LongClickable = l != null || LongClickable; }
		public void SetOnTouchListener (IOnTouchListener l) { touchListener = l; Touch = null; }
		public void SetOnFocusChangeListener (IOnFocusChangeListener l) => focusListener = l;
		public IOnFocusChangeListener OnFocusChangeListener { get => focusListener; set => focusListener = value; }
		public void SetOnKeyListener (IOnKeyListener l) => keyListener = l;
		/// <summary>
		/// Layout-change, attach-state and scroll-change listeners are dropped here, so they are
		/// never called.
		/// </summary>
		public void AddOnLayoutChangeListener (IOnLayoutChangeListener listener) { }
		public void RemoveOnLayoutChangeListener (IOnLayoutChangeListener listener) { }
		public void AddOnAttachStateChangeListener (IOnAttachStateChangeListener listener) { }
		public void RemoveOnAttachStateChangeListener (IOnAttachStateChangeListener listener) { }
		public void SetOnScrollChangeListener (IOnScrollChangeListener l) { }
		public bool HasOnClickListeners => clickListener != null || click != null;

		/// <summary>A tap: the click listener and Click handlers run (as Android's performClick).</summary>
		public virtual bool PerformClick ()
		{
			var handled = false;
			if (clickListener != null) {
				clickListener.OnClick (this);
				handled = true;
			}
			if (click != null) {
				click (this, EventArgs.Empty);
				handled = true;
			}
			return handled;
		}

		public bool CallOnClick () => PerformClick ();

		/// <summary>A long press: the long-click listener and LongClick handlers run.</summary>
		public virtual bool PerformLongClick ()
		{
			var handled = false;
			if (longClickListener != null)
				handled |= longClickListener.OnLongClick (this);
			if (longClick != null) {
				var e = new LongClickEventArgs (true);
				longClick (this, e);
				handled |= e.Handled;
			}
			return handled;
		}

		public virtual bool DispatchTouchEvent (MotionEvent e)
		{
			// The touch listener runs even on a disabled view; Android calls it only while the
			// view is enabled.
			if (touchListener != null && touchListener.OnTouch (this, e))
				return true;
			if (Touch != null) {
				var args = new TouchEventArgs (true, e);
				Touch (this, args);
				if (args.Handled)
					return true;
			}
			return OnTouchEvent (e);
		}

		public virtual bool OnTouchEvent (MotionEvent e)
		{
			// An Up alone makes a click, with no earlier Down or pressed state needed; Android
			// also consumes, without clicking, the events sent to a disabled clickable view, where
			// this returns false.
			if (Enabled && Clickable && e?.Action == MotionEventActions.Up)
				return PerformClick ();
			return false;
		}

		public virtual bool OnInterceptTouchEvent (MotionEvent ev) => false;

		/// <summary>A key press sent to the view: key listener and KeyPress handlers, then OnKeyDown.</summary>
		public virtual bool DispatchKeyEvent (KeyEvent e)
		{
			// The key listener runs even on a disabled view; Android calls it only while the view
			// is enabled.
			if (keyListener != null && keyListener.OnKey (this, e.KeyCode, e))
				return true;
			if (KeyPress != null) {
				var args = new KeyEventArgs (true, e.KeyCode, e);
				KeyPress (this, args);
				if (args.Handled)
					return true;
			}
			return e.Action == KeyEventActions.Down ? OnKeyDown (e.KeyCode, e) : OnKeyUp (e.KeyCode, e);
		}

		/// <summary>
		/// Always false; Android's onKeyDown presses an enabled clickable view on Enter or DPAD
		/// center, and its onKeyUp then clicks it. Neither happens here.
		/// </summary>
		public virtual bool OnKeyDown ([GeneratedEnum] Keycode keyCode, KeyEvent e) => false;
		public virtual bool OnKeyUp ([GeneratedEnum] Keycode keyCode, KeyEvent e) => false;
		public virtual bool OnKeyPreIme ([GeneratedEnum] Keycode keyCode, KeyEvent e) => false;
		public bool PerformHapticFeedback (int feedbackConstant) => false;
		public bool PerformHapticFeedback ([GeneratedEnum] FeedbackConstants feedbackConstant) => false;
		public void PlaySoundEffect (SoundEffects soundConstant) { }

		// Focus
		public bool IsFocused => focused == this;
		public virtual bool HasFocus => focused != null && (focused == this || focused.IsDescendantOf (this));
		public bool HasFocusable => Focusable;

		bool IsDescendantOf (View ancestor)
		{
			for (var p = parent as View; p != null; p = p.parent as View)
				if (p == ancestor)
					return true;
			return false;
		}

		public bool RequestFocus () => RequestFocus (FocusSearchDirection.Down);
		/// <summary>
		/// Focus is always granted, even to a view that is not focusable, visible or enabled;
		/// Android refuses those and returns false. The focused view is one static field shared by
		/// every window.
		/// </summary>
		public bool RequestFocus (FocusSearchDirection direction)
		{
			if (focused == this)
				return true;
			var old = focused;
			focused = this;
			old?.FocusChanged (false);
			FocusChanged (true);
			return true;
		}
		public bool RequestFocusFromTouch () => RequestFocus ();
		public virtual void ClearFocus ()
		{
			if (focused != this)
				return;
			// Nothing is focused afterwards; Android then tries to move focus to the first
			// focusable view in the window.
			focused = null;
			FocusChanged (false);
		}

		void FocusChanged (bool has)
		{
			OnFocusChanged (has, FocusSearchDirection.Down, null);
			focusListener?.OnFocusChange (this, has);
			FocusChange?.Invoke (this, new FocusChangeEventArgs (has));
		}

		protected virtual void OnFocusChanged (bool gainFocus, [GeneratedEnum] FocusSearchDirection direction, Rect previouslyFocusedRect) { }

		// Posting to the UI thread
		public bool Post (Action action) { UiLoop.Post (action, 0, this); return true; }
		public bool Post (Java.Lang.IRunnable action) { UiLoop.Post (action.Run, 0, action); return true; }
		public bool PostDelayed (Action action, long delayMillis) { UiLoop.Post (action, delayMillis, this); return true; }
		public bool PostDelayed (Java.Lang.IRunnable action, long delayMillis) { UiLoop.Post (action.Run, delayMillis, action); return true; }
		public bool RemoveCallbacks (Java.Lang.IRunnable action) { UiLoop.Remove (action); return true; }
		public bool RemoveCallbacks (Action action) { UiLoop.Remove (null, action); return true; }
		public void PostOnAnimation (Action action) => Post (action);

		// Animation
		public ViewPropertyAnimator Animate () => new ViewPropertyAnimator (this);
		public void StartAnimation (Android.Views.Animations.Animation animation)
		{
			Animation = animation;
			animation?.Run (this);
		}
		public void ClearAnimation () => Animation = null;

		public static View Inflate (Context context, int resource, ViewGroup root) => LayoutInflater.From (context).Inflate (resource, root);

		public static partial class MeasureSpec {
			public static int MakeMeasureSpec (int size, [GeneratedEnum] MeasureSpecMode mode) => (size & 0x3fffffff) | (int) mode;
			public static MeasureSpecMode GetMode (int measureSpec) => (MeasureSpecMode) (measureSpec & unchecked ((int) 0xc0000000));
			public static int GetSize (int measureSpec) => measureSpec & 0x3fffffff;
		}

		/// <summary>
		/// Ids start just above 0x00ff0000 and keep rising; Android starts at 1 and wraps back to 1
		/// past 0x00FFFFFF.
		/// </summary>
		public static int GenerateViewId () => System.Threading.Interlocked.Increment (ref nextGeneratedId);
		static int nextGeneratedId = 0x00ff0000;

		public override string ToString () => GetType ().Name + (Id != -1 ? "#" + Id : "");
	}

	public enum SoundEffects { Click = 0 }

	[Register ("android/view/View$AccessibilityDelegate", DoNotGenerateAcw = true)]
	public partial class AccessibilityDelegate : Java.Lang.Object {
		public virtual void OnInitializeAccessibilityNodeInfo (View host, Android.Views.Accessibility.AccessibilityNodeInfo info) { }
	}

	[Register ("android/view/ViewOutlineProvider", DoNotGenerateAcw = true)]
	public abstract partial class ViewOutlineProvider : Java.Lang.Object {
		/// <summary>
		/// Null here; Android gives a provider that takes the outline from the background drawable.
		/// </summary>
		public static ViewOutlineProvider Background => null;
		public abstract void GetOutline (View view, Outline outline);
	}

	/// <summary>A view holding children, with layout parameters its kind makes.</summary>
	[Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public abstract partial class ViewGroup : View, IViewParent, IViewManager {
		readonly List<View> children = new List<View> ();

		protected ViewGroup (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected ViewGroup (Context context) : base (context) { }
		protected ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }

		public int ChildCount => children.Count;
		public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;
		public int IndexOfChild (View child) => children.IndexOf (child);
		public bool ClipChildren { get; set; } = true;
		public bool ClipToPadding { get; set; } = true;
		public bool MotionEventSplittingEnabled { get; set; }
		public DescendantFocusability DescendantFocusability { get; set; }
		public Android.Animation.LayoutTransition LayoutTransition { get; set; }
		public bool TouchscreenBlocksFocus { get; set; }
		public void SetClipChildren (bool clipChildren) => ClipChildren = clipChildren;
		public void SetClipToPadding (bool clipToPadding) => ClipToPadding = clipToPadding;

		public virtual void AddView (View child) => AddView (child, -1);
		public virtual void AddView (View child, int index)
		{
			var lp = child.LayoutParameters;
			if (lp == null)
				lp = GenerateDefaultLayoutParams ();
			AddView (child, index, lp);
		}
		public virtual void AddView (View child, int width, int height)
		{
			var lp = GenerateDefaultLayoutParams ();
			lp.Width = width;
			lp.Height = height;
			AddView (child, -1, lp);
		}
		public virtual void AddView (View child, LayoutParams @params) => AddView (child, -1, @params);
		public virtual void AddView (View child, int index, LayoutParams @params)
		{
			if (child == null)
				throw new Java.Lang.IllegalArgumentException ("Cannot add a null child view to a ViewGroup");
			if (child.parent != null)
				throw new Java.Lang.IllegalStateException ("The specified child already has a parent. You must call removeView() on the child's parent first.");
			if (@params != null && !CheckLayoutParams (@params))
				@params = GenerateLayoutParams (@params);
			child.LayoutParameters = @params;
			if (index < 0 || index > children.Count)
				children.Add (child);
			else
				children.Insert (index, child);
			child.parent = this;
			OnViewAdded (child);
			ChildViewAdded?.Invoke (this, new ChildViewAddedEventArgs (this, child));
			if (IsAttachedToWindow)
				child.DispatchAttach (true);
		}

		protected bool AddViewInLayout (View child, int index, LayoutParams @params) { AddView (child, index, @params); return true; }

		public virtual void RemoveView (View view)
		{
			var i = children.IndexOf (view);
			if (i >= 0)
				RemoveViewAt (i);
		}

		public virtual void RemoveViewAt (int index)
		{
			var child = children [index];
			children.RemoveAt (index);
			child.parent = null;
			if (child.HasFocus)
				child.FindFocus ()?.ClearFocus ();
			OnViewRemoved (child);
			ChildViewRemoved?.Invoke (this, new ChildViewRemovedEventArgs (this, child));
			if (child.IsAttachedToWindow)
				child.DispatchAttach (false);
		}

		public void RemoveViewInLayout (View view) => RemoveView (view);
		public void RemoveViews (int start, int count) { for (var i = start + count - 1; i >= start; i--) RemoveViewAt (i); }
		public virtual void RemoveAllViews () { for (var i = children.Count - 1; i >= 0; i--) RemoveViewAt (i); }
		public void RemoveAllViewsInLayout () => RemoveAllViews ();
		public void UpdateViewLayout (View view, LayoutParams @params) => view.LayoutParameters = @params;

		public virtual void BringChildToFront (View child)
		{
			if (children.Remove (child))
				children.Add (child);
		}

		protected virtual void OnViewAdded (View child) { }
		protected virtual void OnViewRemoved (View child) { }
		public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;
		public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;

		public partial class ChildViewAddedEventArgs : EventArgs {
			public ChildViewAddedEventArgs (View parent, View child) { Parent = parent; Child = child; }
			public View Parent { get; }
			public View Child { get; }
		}

		public partial class ChildViewRemovedEventArgs : EventArgs {
			public ChildViewRemovedEventArgs (View parent, View child) { Parent = parent; Child = child; }
			public View Parent { get; }
			public View Child { get; }
		}

		internal override void DispatchAttach (bool attached)
		{
			base.DispatchAttach (attached);
			foreach (var c in children.ToList ())
				c.DispatchAttach (attached);
		}

		protected virtual LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);
		public virtual LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected virtual LayoutParams GenerateLayoutParams (LayoutParams p) => p;
		protected virtual bool CheckLayoutParams (LayoutParams p) => p != null;
		internal LayoutParams MakeLayoutParams (IAttributeSet attrs) => GenerateLayoutParams (attrs);

		public override View FindViewById (int id)
		{
			if (id == -1)
				return null;
			if (Id == id)
				return this;
			foreach (var c in children.ToList ()) {
				var v = c.FindViewById (id);
				if (v != null)
					return v;
			}
			return null;
		}

		public override View FindViewWithTag (Java.Lang.Object tag)
		{
			var v = base.FindViewWithTag (tag);
			if (v != null)
				return v;
			foreach (var c in children.ToList ())
				if ((v = c.FindViewWithTag (tag)) != null)
					return v;
			return null;
		}

		public override View FindFocus ()
		{
			if (IsFocused)
				return this;
			foreach (var c in children.ToList ()) {
				var f = c.FindFocus ();
				if (f != null)
					return f;
			}
			return null;
		}

		public View FocusedChild => children.FirstOrDefault (c => c.HasFocus);

		public override bool Enabled {
			get => base.Enabled;
			set => base.Enabled = value;
		}

		public virtual void RequestDisallowInterceptTouchEvent (bool disallowIntercept) { }
		public virtual void OnViewAdded2 () { }
		public void ChildDrawableStateChanged (View child) { }
		protected override void OnLayout (bool changed, int l, int t, int r, int b) { }

		/// <summary>Layout parameters: width and height (px, MatchParent or WrapContent).</summary>
		[Register ("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
		public partial class LayoutParams : Java.Lang.Object {
			public const int MatchParent = -1;
			public const int FillParent = -1;
			public const int WrapContent = -2;

			public LayoutParams (int width, int height) { Width = width; Height = height; }
			public LayoutParams (LayoutParams source) { Width = source.Width; Height = source.Height; }
			public LayoutParams (Context c, IAttributeSet attrs)
			{
				Width = LayoutAttrs.Size (c, attrs, "layout_width");
				Height = LayoutAttrs.Size (c, attrs, "layout_height");
			}

			public int Width { get; set; }
			public int Height { get; set; }
		}

		[Register ("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
		public partial class MarginLayoutParams : LayoutParams {
			public MarginLayoutParams (int width, int height) : base (width, height) { }
			public MarginLayoutParams (LayoutParams source) : base (source)
			{
				if (source is MarginLayoutParams m)
					SetMargins (m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
			}
			public MarginLayoutParams (MarginLayoutParams source) : this ((LayoutParams) source) { }
			public MarginLayoutParams (Context c, IAttributeSet attrs) : base (c, attrs)
			{
				// layout_margin sits last in each chain, so any single-side attribute wins over
				// it; in Android layout_margin overrides all others, and the horizontal and
				// vertical forms override left, right, top and bottom.
				var all = LayoutAttrs.Dimension (c, attrs, "layout_margin");
				LeftMargin = LayoutAttrs.Dimension (c, attrs, "layout_marginLeft") ?? LayoutAttrs.Dimension (c, attrs, "layout_marginStart") ?? LayoutAttrs.Dimension (c, attrs, "layout_marginHorizontal") ?? all ?? 0;
				RightMargin = LayoutAttrs.Dimension (c, attrs, "layout_marginRight") ?? LayoutAttrs.Dimension (c, attrs, "layout_marginEnd") ?? LayoutAttrs.Dimension (c, attrs, "layout_marginHorizontal") ?? all ?? 0;
				TopMargin = LayoutAttrs.Dimension (c, attrs, "layout_marginTop") ?? LayoutAttrs.Dimension (c, attrs, "layout_marginVertical") ?? all ?? 0;
				BottomMargin = LayoutAttrs.Dimension (c, attrs, "layout_marginBottom") ?? LayoutAttrs.Dimension (c, attrs, "layout_marginVertical") ?? all ?? 0;
			}

			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			public int MarginStart { get => LeftMargin; set => LeftMargin = value; }
			public int MarginEnd { get => RightMargin; set => RightMargin = value; }
			public void SetMargins (int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
		}
	}

	/// <summary>Reads layout attributes (sizes, dimensions) for layout parameters.</summary>
	static class LayoutAttrs {
		internal static string Get (IAttributeSet attrs, string name) => attrs?.GetAttributeValue ("http://schemas.android.com/apk/res/android", name);

		internal static int Size (Context c, IAttributeSet attrs, string name)
		{
			var v = Get (attrs, name);
			// A missing layout_width or layout_height becomes WrapContent; Android throws when
			// either one is missing.
			if (v == null || v == "wrap_content")
				return ViewGroup.LayoutParams.WrapContent;
			if (v == "match_parent" || v == "fill_parent")
				return ViewGroup.LayoutParams.MatchParent;
			return (int) Android.Content.Res.Resources.Device.ParseDimension (v);
		}

		internal static int? Dimension (Context c, IAttributeSet attrs, string name)
		{
			var v = Get (attrs, name);
			return v == null ? (int?) null : (int) Android.Content.Res.Resources.Device.ParseDimension (v);
		}
	}

	public interface IViewManager : IJavaObject, IJavaPeerable {
		void AddView (View view, ViewGroup.LayoutParams @params);
		void RemoveView (View view);
		void UpdateViewLayout (View view, ViewGroup.LayoutParams @params);
	}

	/// <summary>Applies an animation's end values right away and reports its end on the UI thread.</summary>
	[Register ("android/view/ViewPropertyAnimator", DoNotGenerateAcw = true)]
	public partial class ViewPropertyAnimator : Java.Lang.Object {
		readonly View view;
		readonly List<Action<View>> changes = new List<Action<View>> ();
		Action endAction, startAction;
		Android.Animation.Animator.IAnimatorListener listener;
		bool started;

		/// <summary>
		/// The animator starts itself on the next loop turn and applies every change at once, with
		/// no duration, delay or interpolation. Each Animate call makes a new animator, while
		/// Android reuses one animator per view.
		/// </summary>
		internal ViewPropertyAnimator (View view)
		{
			this.view = view;
			UiLoop.Post (Start, 0);
		}

		ViewPropertyAnimator Change (Action<View> change) { changes.Add (change); return this; }

		public ViewPropertyAnimator Alpha (float value) => Change (v => v.Alpha = value);
		public ViewPropertyAnimator AlphaBy (float value) => Change (v => v.Alpha += value);
		public ViewPropertyAnimator TranslationX (float value) => Change (v => v.TranslationX = value);
		public ViewPropertyAnimator TranslationY (float value) => Change (v => v.TranslationY = value);
		public ViewPropertyAnimator TranslationXBy (float value) => Change (v => v.TranslationX += value);
		public ViewPropertyAnimator TranslationYBy (float value) => Change (v => v.TranslationY += value);
		public ViewPropertyAnimator X (float value) => Change (v => v.SetX (value));
		public ViewPropertyAnimator Y (float value) => Change (v => v.SetY (value));
		public ViewPropertyAnimator ScaleX (float value) => Change (v => v.ScaleX = value);
		public ViewPropertyAnimator ScaleY (float value) => Change (v => v.ScaleY = value);
		public ViewPropertyAnimator Rotation (float value) => Change (v => v.Rotation = value);
		public ViewPropertyAnimator RotationBy (float value) => Change (v => v.Rotation += value);
		public ViewPropertyAnimator SetDuration (long duration) => this;
		public ViewPropertyAnimator SetStartDelay (long delay) => this;
		public ViewPropertyAnimator SetInterpolator (Android.Animation.ITimeInterpolator interpolator) => this;
		public ViewPropertyAnimator SetListener (Android.Animation.Animator.IAnimatorListener listener) { this.listener = listener; return this; }
		public ViewPropertyAnimator WithEndAction (Action action) { endAction = action; return this; }
		public ViewPropertyAnimator WithEndAction (Java.Lang.IRunnable action) { endAction = action.Run; return this; }
		public ViewPropertyAnimator WithStartAction (Action action) { startAction = action; return this; }
		public ViewPropertyAnimator WithLayer () => this;
		public ViewPropertyAnimator SetUpdateListener (Android.Animation.ValueAnimator.IAnimatorUpdateListener listener) => this;
		/// <summary>
		/// Cancel only keeps a pending start from running; Android also reports the cancel and the
		/// end to the listener.
		/// </summary>
		public void Cancel () { started = true; }

		public void Start ()
		{
			if (started)
				return;
			started = true;
			startAction?.Invoke ();
			// The listener gets null instead of an Animator.
			listener?.OnAnimationStart (null);
			foreach (var c in changes)
				c (view);
			endAction?.Invoke ();
			listener?.OnAnimationEnd (null);
		}
	}

	/// <summary>Tree observer: a global layout is reported once on the UI thread after the view is attached or a listener is added.</summary>
	[Register ("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
	public sealed partial class ViewTreeObserver : Java.Lang.Object {
		readonly List<IOnGlobalLayoutListener> layoutListeners = new List<IOnGlobalLayoutListener> ();
		EventHandler globalLayout;
		bool scheduled;

		public bool IsAlive => true;

		public interface IOnGlobalLayoutListener : IJavaObject, IJavaPeerable {
			void OnGlobalLayout ();
		}

		public interface IOnPreDrawListener : IJavaObject, IJavaPeerable {
			bool OnPreDraw ();
		}

		public interface IOnScrollChangedListener : IJavaObject, IJavaPeerable {
			void OnScrollChanged ();
		}

		public event EventHandler GlobalLayout { add { globalLayout += value; ScheduleLayout (); } remove { globalLayout -= value; } }
		public event EventHandler<PreDrawEventArgs> PreDraw;
		public event EventHandler ScrollChanged;

		public partial class PreDrawEventArgs : EventArgs {
			public bool Handled { get; set; } = true;
		}

		public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener listener) { layoutListeners.Add (listener); ScheduleLayout (); }
		public void RemoveOnGlobalLayoutListener (IOnGlobalLayoutListener victim) => layoutListeners.Remove (victim);
		public void RemoveGlobalOnLayoutListener (IOnGlobalLayoutListener victim) => layoutListeners.Remove (victim);
		/// <summary>
		/// Pre-draw and scroll-changed listeners are dropped here and never called.
		/// </summary>
		public void AddOnPreDrawListener (IOnPreDrawListener listener) { }
		public void RemoveOnPreDrawListener (IOnPreDrawListener victim) { }
		public void AddOnScrollChangedListener (IOnScrollChangedListener listener) { }
		public void RemoveOnScrollChangedListener (IOnScrollChangedListener listener) { }

		/// <summary>
		/// A global layout is reported once per posting: attaching the view or adding a listener
		/// posts it, and requests are merged while one is pending. Android reports after every
		/// layout pass, and adding a listener does not cause one.
		/// </summary>
		internal void ScheduleLayout ()
		{
			if (scheduled)
				return;
			scheduled = true;
			UiLoop.Post (() => {
				scheduled = false;
				foreach (var l in layoutListeners.ToList ())
					l.OnGlobalLayout ();
				globalLayout?.Invoke (this, EventArgs.Empty);
			}, 0);
		}
	}

	[Register ("android/view/ContextThemeWrapper", DoNotGenerateAcw = true)]
	public partial class ContextThemeWrapper : ContextWrapper {
		public ContextThemeWrapper () { }
		/// <summary>
		/// The theme id is ignored, as is SetTheme below.
		/// </summary>
		public ContextThemeWrapper (Context @base, int themeResId) : base (@base) { }
		protected ContextThemeWrapper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual void SetTheme (int resid) { }
	}

	/// <summary>A window: a decor view holding the content frame (Android.Resource.Id.Content).</summary>
	[Register ("android/view/Window", DoNotGenerateAcw = true)]
	public partial class Window : Java.Lang.Object {
		internal readonly Android.Widget.FrameLayout Decor;
		internal readonly Android.Widget.FrameLayout ContentParent;

		// An activity's window is added to the screen once the activity first resumes (attached: false until then).
		internal Window (Context context, bool attached = true)
		{
			Context = context;
			Decor = new Android.Widget.FrameLayout (context) { Id = Android.Resource.Id.Decor };
			ContentParent = new Android.Widget.FrameLayout (context) { Id = Android.Resource.Id.Content };
			Decor.AddView (ContentParent, new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			Decor.DispatchAttach (attached);
		}

		public Context Context { get; }
		public virtual View DecorView => Decor;
		public View CurrentFocus => Decor.FindFocus ();
		public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams ();
		public SoftInput SoftInputMode { get; private set; }
		public WindowManagerFlags Flags { get; private set; }
		public Color StatusBarColor { get; private set; }
		public Color NavigationBarColor { get; private set; }
		public IWindowManager WindowManager => WindowManagerImpl.Instance;
		public Android.Transitions.Transition EnterTransition { get; set; }
		public Android.Transitions.Transition ExitTransition { get; set; }

		public View FindViewById (int id) => Decor.FindViewById (id);
		public T FindViewById<T> (int id) where T : View => Decor.FindViewById (id) as T;
		public void SetSoftInputMode ([GeneratedEnum] SoftInput mode) => SoftInputMode = mode;
		public void AddFlags ([GeneratedEnum] WindowManagerFlags flags) => Flags |= flags;
		public void ClearFlags ([GeneratedEnum] WindowManagerFlags flags) => Flags &= ~flags;
		public void SetFlags ([GeneratedEnum] WindowManagerFlags flags, [GeneratedEnum] WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);
		public void SetStatusBarColor (Color color) => StatusBarColor = color;
		public void SetNavigationBarColor (Color color) => NavigationBarColor = color;
		public void SetBackgroundDrawable (Drawable drawable) => Decor.Background = drawable;
		public void SetBackgroundDrawableResource (int resId) => Decor.SetBackgroundResource (resId);
		public void SetLayout (int width, int height) { Attributes.Width = width; Attributes.Height = height; }
		public void SetGravity ([GeneratedEnum] GravityFlags gravity) => Attributes.Gravity = gravity;
		public void SetDimAmount (float amount) => Attributes.DimAmount = amount;
		public void SetWindowAnimations (int resId) { }
		public void SetTitle (Java.Lang.ICharSequence title) { }
		/// <summary>
		/// Always true with no effect; Android throws once content has been added.
		/// </summary>
		public bool RequestFeature ([GeneratedEnum] WindowFeatures featureId) => true;
		/// <summary>
		/// The view keeps its own layout parameters or the frame's default ones; Android's
		/// setContentView(View) fills the window with MatchParent for both sides.
		/// </summary>
		public void SetContentView (View view) { ContentParent.RemoveAllViews (); ContentParent.AddView (view); }
		public void SetContentView (int layoutResID) { ContentParent.RemoveAllViews (); LayoutInflater.From (Context).Inflate (layoutResID, ContentParent, true); }
		public void SetType (WindowManagerTypes type) { }
		public void SetElevation (float elevation) { }

		public interface ICallback : IJavaObject, IJavaPeerable {
		}
	}

	public enum WindowManagerTypes { ApplicationPanel = 1000, ApplicationOverlay = 2038 }

	[Register ("android/view/WindowManager$LayoutParams", DoNotGenerateAcw = true)]
	public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams {
		public WindowManagerLayoutParams () : base (MatchParent, MatchParent) { }
		public WindowManagerLayoutParams (int w, int h) : base (w, h) { }
		public GravityFlags Gravity { get; set; }
		public float DimAmount { get; set; }
		public float Alpha { get; set; } = 1f;
		public WindowManagerFlags Flags { get; set; }
		public SoftInput SoftInputMode { get; set; }
		public int X { get; set; }
		public int Y { get; set; }
		public int WindowAnimations { get; set; }
		/// <summary>
		/// Copies only width, height, gravity and dim amount; Android copies the other fields too
		/// and returns which ones changed.
		/// </summary>
		public void CopyFrom (WindowManagerLayoutParams o) { Width = o.Width; Height = o.Height; Gravity = o.Gravity; DimAmount = o.DimAmount; }
	}

	public interface IWindowManager : IViewManager {
		Display DefaultDisplay { get; }
	}

	sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager {
		internal static readonly WindowManagerImpl Instance = new WindowManagerImpl ();
		readonly Display display = new Display ();
		public Display DefaultDisplay => display;
		/// <summary>
		/// Adding, removing and updating window views do nothing here, so a view passed in is never
		/// shown as a window.
		/// </summary>
		public void AddView (View view, ViewGroup.LayoutParams @params) { }
		public void RemoveView (View view) { }
		public void UpdateViewLayout (View view, ViewGroup.LayoutParams @params) { }
	}

	public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }

	/// <summary>The device's display: its size follows the phone or tablet choice.</summary>
	[Register ("android/view/Display", DoNotGenerateAcw = true)]
	public sealed partial class Display : Java.Lang.Object {
		internal Display () { }
		public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;
		public int Width => Android.Content.Res.Resources.Device.DisplayMetrics.WidthPixels;
		public int Height => Android.Content.Res.Resources.Device.DisplayMetrics.HeightPixels;
		public int DisplayId => 0;
		public void GetMetrics (DisplayMetrics outMetrics) => outMetrics.CopyFrom (Android.Content.Res.Resources.Device.DisplayMetrics);
		/// <summary>
		/// Same as GetMetrics; Android's real metrics also include the system bars' area.
		/// </summary>
		public void GetRealMetrics (DisplayMetrics outMetrics) => GetMetrics (outMetrics);
		public void GetSize (Point outSize) { outSize.X = Width; outSize.Y = Height; }
		public void GetRealSize (Point outSize) => GetSize (outSize);
	}

	// Menus

	[Register ("android/view/Menu", "", "Android.Views.IMenuInvoker")]
	public interface IMenu : IJavaObject, IJavaPeerable {
		IMenuItem Add (int groupId, int itemId, int order, string title);
		IMenuItem Add (string title);
		IMenuItem FindItem (int id);
		IMenuItem GetItem (int index);
		int Size ();
		void Clear ();
		void RemoveItem (int id);
		bool HasVisibleItems { get; }
		void SetGroupVisible (int group, bool visible);
	}

	[Register ("android/view/MenuItem", "", "Android.Views.IMenuItemInvoker")]
	public interface IMenuItem : IJavaObject, IJavaPeerable {
		int ItemId { get; }
		int GroupId { get; }
		int Order { get; }
		string TitleFormatted { get; }
		IMenuItem SetTitle (string title);
		IMenuItem SetTitle (int title);
		IMenuItem SetVisible (bool visible);
		IMenuItem SetEnabled (bool enabled);
		IMenuItem SetChecked (bool @checked);
		IMenuItem SetIcon (int iconRes);
		IMenuItem SetIcon (Drawable icon);
		IMenuItem SetActionView (View view);
		IMenuItem SetActionView (int resId);
		IMenuItem SetShowAsActionFlags ([GeneratedEnum] ShowAsAction actionEnum);
		void SetShowAsAction ([GeneratedEnum] ShowAsAction actionEnum);
		bool IsVisible { get; }
		bool IsEnabled { get; }
		bool IsChecked { get; }
		bool IsCheckable { get; }
		Drawable Icon { get; }
		View ActionView { get; }
		ISubMenu SubMenu { get; }
		bool HasSubMenu { get; }
		bool ExpandActionView ();
		bool CollapseActionView ();
	}

	public interface ISubMenu : IMenu {
		IMenuItem Item { get; }
	}

	public interface IContextMenu : IMenu {
	}

	public interface IContextMenuContextMenuInfo : IJavaObject, IJavaPeerable {
	}

	[Flags]
	public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2, WithText = 4, CollapseActionView = 8 }

	/// <summary>A menu the device keeps: items by id, title, visibility.</summary>
	public partial class DeviceMenu : Java.Lang.Object, IContextMenu {
		internal readonly List<DeviceMenuItem> Items = new List<DeviceMenuItem> ();
		internal readonly Context Context;

		public DeviceMenu (Context context) { Context = context; }

		/// <summary>
		/// Items stay in insertion order and the order argument is only stored; Android places
		/// items by their order value.
		/// </summary>
		public IMenuItem Add (int groupId, int itemId, int order, string title) { var i = new DeviceMenuItem (this, groupId, itemId, order, title); Items.Add (i); return i; }
		public IMenuItem Add (string title) => Add (0, 0, 0, title);
		public IMenuItem Add (int groupId, int itemId, int order, int titleRes) => Add (groupId, itemId, order, Context?.GetString (titleRes));
		public IMenuItem FindItem (int id)
		{
			foreach (var i in Items) {
				if (i.ItemId == id)
					return i;
				if (i.SubMenu?.FindItem (id) is IMenuItem s)
					return s;
			}
			return null;
		}
		public IMenuItem GetItem (int index) => Items [index];
		public int Size () => Items.Count;
		public void Clear () => Items.Clear ();
		public void RemoveItem (int id) => Items.RemoveAll (i => i.ItemId == id);
		public bool HasVisibleItems => Items.Any (i => i.IsVisible);
		public void SetGroupVisible (int group, bool visible) { foreach (var i in Items.Where (i => i.GroupId == group)) i.SetVisible (visible); }
		public ISubMenu AddSubMenu (string title) { var m = new DeviceSubMenu (Context, (DeviceMenuItem) Add (title)); return m; }
	}

	public partial class DeviceSubMenu : DeviceMenu, ISubMenu {
		public DeviceSubMenu (Context context, DeviceMenuItem item) : base (context) { Item = item; item.Sub = this; }
		public IMenuItem Item { get; }
	}

	public partial class DeviceMenuItem : Java.Lang.Object, IMenuItem {
		readonly DeviceMenu menu;
		internal DeviceSubMenu Sub;
		string title;

		public DeviceMenuItem (DeviceMenu menu, int groupId, int itemId, int order, string title)
		{
			this.menu = menu; GroupId = groupId; ItemId = itemId; Order = order; this.title = title;
		}

		public int ItemId { get; }
		public int GroupId { get; }
		public int Order { get; }
		public string TitleFormatted => title;
		public string Title => title;
		public IMenuItem SetTitle (string title) { this.title = title; return this; }
		public IMenuItem SetTitle (int title) { this.title = menu.Context?.GetString (title); return this; }
		public IMenuItem SetVisible (bool visible) { IsVisible = visible; return this; }
		public IMenuItem SetEnabled (bool enabled) { IsEnabled = enabled; return this; }
		public IMenuItem SetChecked (bool @checked) { IsChecked = @checked; return this; }
		public IMenuItem SetCheckable (bool checkable) { IsCheckable = checkable; return this; }
		/// <summary>
		/// The icon resource is ignored, so Icon stays as it was.
		/// </summary>
		public IMenuItem SetIcon (int iconRes) => this;
		public IMenuItem SetIcon (Drawable icon) { Icon = icon; return this; }
		public IMenuItem SetActionView (View view) { ActionView = view; return this; }
		public IMenuItem SetActionView (int resId) { ActionView = LayoutInflater.From (menu.Context).Inflate (resId, null); return this; }
		public IMenuItem SetShowAsActionFlags ([GeneratedEnum] ShowAsAction actionEnum) => this;
		public void SetShowAsAction ([GeneratedEnum] ShowAsAction actionEnum) { }
		public bool IsVisible { get; internal set; } = true;
		public bool IsEnabled { get; internal set; } = true;
		public bool IsChecked { get; internal set; }
		public bool IsCheckable { get; internal set; }
		public Drawable Icon { get; internal set; }
		public View ActionView { get; internal set; }
		public ISubMenu SubMenu => Sub;
		public bool HasSubMenu => Sub != null;
		public bool ExpandActionView () => false;
		public bool CollapseActionView () => false;
		public override string ToString () => title;
	}

	/// <summary>Fills a menu from the app's menu XML (Resources/menu/NAME.xml).</summary>
	[Register ("android/view/MenuInflater", DoNotGenerateAcw = true)]
	public partial class MenuInflater : Java.Lang.Object {
		readonly Context context;

		protected MenuInflater (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public MenuInflater (Context context) { this.context = context; }

		public virtual void Inflate (int menuRes, IMenu menu)
		{
			var doc = Android.Content.Res.Resources.Device.LoadXml ("menu", menuRes);
			if (doc?.Root == null)
				return;
			Fill (doc.Root, menu);
		}

		void Fill (System.Xml.Linq.XElement parent, IMenu menu)
		{
			var res = Android.Content.Res.Resources.Device;
			XNamespaceHolder ns = default;
			foreach (var e in parent.Elements ()) {
				if (e.Name.LocalName == "group") {
					Fill (e, menu);
					continue;
				}
				if (e.Name.LocalName != "item")
					continue;
				var id = res.IdOf ((string) e.Attribute (ns.Android + "id"));
				var title = res.ResolveText ((string) e.Attribute (ns.Android + "title"));
				// Only id, title, visible, enabled and actionLayout are read. Group ids,
				// orderInCategory, icons, checkable and showAsAction from the XML are ignored, and
				// group attributes do not reach their items.
				var item = menu.Add (0, id, 0, title);
				if ((string) e.Attribute (ns.Android + "visible") == "false")
					item.SetVisible (false);
				if ((string) e.Attribute (ns.Android + "enabled") == "false")
					item.SetEnabled (false);
				// An item shown as a view of the app's own layout.
				var actionLayout = res.IdOf ((string) e.Attribute (ns.Android + "actionLayout"));
				if (actionLayout != 0)
					item.SetActionView (actionLayout);
				var sub = e.Element ("menu");
				// A nested menu is built only when filling a DeviceMenu; for any other IMenu, its
				// items are dropped.
				if (sub != null && menu is DeviceMenu) {
					var s = new DeviceSubMenu (context, (DeviceMenuItem) item);
					Fill (sub, s);
				}
			}
		}

		struct XNamespaceHolder {
			public System.Xml.Linq.XNamespace Android => "http://schemas.android.com/apk/res/android";
		}
	}

	[Register ("android/view/ActionMode", DoNotGenerateAcw = true)]
	public abstract partial class ActionMode : Java.Lang.Object {
		public interface ICallback : IJavaObject, IJavaPeerable {
			bool OnCreateActionMode (ActionMode mode, IMenu menu);
			bool OnPrepareActionMode (ActionMode mode, IMenu menu);
			bool OnActionItemClicked (ActionMode mode, IMenuItem item);
			void OnDestroyActionMode (ActionMode mode);
		}
	}

	[Register ("android/view/ViewConfiguration", DoNotGenerateAcw = true)]
	public partial class ViewConfiguration : Java.Lang.Object {
		public static ViewConfiguration Get (Context context) => new ViewConfiguration ();
		/// <summary>
		/// A fixed 8 pixels; Android scales the touch slop by the display density.
		/// </summary>
		public int ScaledTouchSlop => 8;
		public static int LongPressTimeout => 500;
		public static int TapTimeout => 100;
	}

	[Register ("android/view/GestureDetector", DoNotGenerateAcw = true)]
	public partial class GestureDetector : Java.Lang.Object {
		public GestureDetector (Context context, IOnGestureListener listener) { }
		public GestureDetector (IOnGestureListener listener) { }
		/// <summary>
		/// Always false, and no listener method is called, so no gesture is detected.
		/// </summary>
		public bool OnTouchEvent (MotionEvent ev) => false;

		public interface IOnGestureListener : IJavaObject, IJavaPeerable {
			bool OnDown (MotionEvent e);
			bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
			void OnLongPress (MotionEvent e);
			bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
			void OnShowPress (MotionEvent e);
			bool OnSingleTapUp (MotionEvent e);
		}

		public partial class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener {
			public virtual bool OnDown (MotionEvent e) => false;
			public virtual bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
			public virtual void OnLongPress (MotionEvent e) { }
			public virtual bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
			public virtual void OnShowPress (MotionEvent e) { }
			public virtual bool OnSingleTapUp (MotionEvent e) => false;
		}
	}
}

// Android.Views.Animations and Android.Views.Accessibility stand here because the bindings' generated usings name them.

namespace Android.Views.Animations {

	/// <summary>A view animation: it takes no time here; its listener hears start and end on the UI thread.</summary>
	[Register ("android/view/animation/Animation", DoNotGenerateAcw = true)]
	public abstract partial class Animation : Java.Lang.Object {
		IAnimationListener listener;

		protected Animation (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected Animation () { }
		protected Animation (Context context, IAttributeSet attrs) { }

		public long Duration { get; set; }
		public long StartOffset { get; set; }
		public bool FillAfter { get; set; }
		public bool FillBefore { get; set; }
		public bool FillEnabled { get; set; }
		public int RepeatCount { get; set; }
		public RepeatMode RepeatMode { get; set; }
		public IInterpolator Interpolator { get; set; }
		public bool HasStarted { get; private set; }
		public bool HasEnded { get; private set; }

		public interface IAnimationListener : IJavaObject, IJavaPeerable {
			void OnAnimationStart (Animation animation);
			void OnAnimationEnd (Animation animation);
			void OnAnimationRepeat (Animation animation);
		}

		public partial class AnimationStartEventArgs : EventArgs {
			public AnimationStartEventArgs (Animation a) { Animation = a; }
			public Animation Animation { get; }
		}

		public partial class AnimationEndEventArgs : EventArgs {
			public AnimationEndEventArgs (Animation a) { Animation = a; }
			public Animation Animation { get; }
		}

		public partial class AnimationRepeatEventArgs : EventArgs {
			public AnimationRepeatEventArgs (Animation a) { Animation = a; }
			public Animation Animation { get; }
		}

		public event EventHandler<AnimationStartEventArgs> AnimationStart;
		public event EventHandler<AnimationEndEventArgs> AnimationEnd;
		public event EventHandler<AnimationRepeatEventArgs> AnimationRepeat;

		public void SetAnimationListener (IAnimationListener listener) => this.listener = listener;
		public virtual void Initialize (int width, int height, int parentWidth, int parentHeight) { }
		public virtual bool WillChangeBounds () => false;
		public virtual bool WillChangeTransformationMatrix () => false;
		protected virtual void ApplyTransformation (float interpolatedTime, Transformation t) { }
		/// <summary>
		/// Start and Cancel do nothing here; Android's cancel also reports the end to the listener.
		/// </summary>
		public void Start () { }
		public void Cancel () { }
		public void Reset () { HasStarted = HasEnded = false; }
		public void SetInterpolator (Context context, int resId) { }

		internal void Run (View view)
		{
			// Start and end are reported together on one loop turn, whatever Duration, StartOffset
			// or RepeatCount say. The transformation result is discarded and exceptions from it
			// are swallowed.
			UiLoop.Post (() => {
				HasStarted = true;
				listener?.OnAnimationStart (this);
				AnimationStart?.Invoke (this, new AnimationStartEventArgs (this));
				try { ApplyTransformation (1f, new Transformation ()); } catch (Exception) { }
				HasEnded = true;
				listener?.OnAnimationEnd (this);
				AnimationEnd?.Invoke (this, new AnimationEndEventArgs (this));
			}, 0);
		}
	}

	public enum RepeatMode { Restart = 1, Reverse = 2 }
	public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }

	[Register ("android/view/animation/Transformation", DoNotGenerateAcw = true)]
	public partial class Transformation : Java.Lang.Object {
		public float Alpha { get; set; } = 1f;
		public Android.Graphics.Matrix Matrix { get; } = new Android.Graphics.Matrix ();
	}

	public interface IInterpolator : Android.Animation.ITimeInterpolator {
	}

	public partial class DeviceInterpolator : Java.Lang.Object, IInterpolator {
		public DeviceInterpolator () { }
		public DeviceInterpolator (float factor) { }
		public DeviceInterpolator (Context context, IAttributeSet attrs) { }
		/// <summary>
		/// Returns its input unchanged. None of the subclasses below override it, so the
		/// accelerating, bouncing and overshooting ones all act linearly here, and their factor is
		/// ignored.
		/// </summary>
		public virtual float GetInterpolation (float input) => input;
	}

	public partial class LinearInterpolator : DeviceInterpolator { public LinearInterpolator () { } }
	public partial class AccelerateInterpolator : DeviceInterpolator { public AccelerateInterpolator () { } public AccelerateInterpolator (float f) : base (f) { } }
	public partial class DecelerateInterpolator : DeviceInterpolator { public DecelerateInterpolator () { } public DecelerateInterpolator (float f) : base (f) { } }
	public partial class AccelerateDecelerateInterpolator : DeviceInterpolator { public AccelerateDecelerateInterpolator () { } }
	public partial class OvershootInterpolator : DeviceInterpolator { public OvershootInterpolator () { } public OvershootInterpolator (float f) : base (f) { } }
	public partial class BounceInterpolator : DeviceInterpolator { public BounceInterpolator () { } }

	[Register ("android/view/animation/AlphaAnimation", DoNotGenerateAcw = true)]
	public partial class AlphaAnimation : Animation {
		/// <summary>
		/// The alpha values are not kept, and neither are the values of the translate, scale and
		/// rotate animations below.
		/// </summary>
		public AlphaAnimation (float fromAlpha, float toAlpha) { }
	}

	[Register ("android/view/animation/TranslateAnimation", DoNotGenerateAcw = true)]
	public partial class TranslateAnimation : Animation {
		public TranslateAnimation (float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { }
		public TranslateAnimation (Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue) { }
	}

	[Register ("android/view/animation/ScaleAnimation", DoNotGenerateAcw = true)]
	public partial class ScaleAnimation : Animation {
		public ScaleAnimation (float fromX, float toX, float fromY, float toY) { }
		public ScaleAnimation (float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) { }
	}

	[Register ("android/view/animation/RotateAnimation", DoNotGenerateAcw = true)]
	public partial class RotateAnimation : Animation {
		public RotateAnimation (float fromDegrees, float toDegrees) { }
		public RotateAnimation (float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) { }
	}

	[Register ("android/view/animation/AnimationSet", DoNotGenerateAcw = true)]
	public partial class AnimationSet : Animation {
		public AnimationSet (bool shareInterpolator) { }
		/// <summary>
		/// Added animations are dropped.
		/// </summary>
		public void AddAnimation (Animation a) { }
	}

	/// <summary>A placeholder animation for the app's animation resources (they take no time here).</summary>
	sealed class ResourceAnimation : Animation {
	}

	[Register ("android/view/animation/AnimationUtils", DoNotGenerateAcw = true)]
	public partial class AnimationUtils : Java.Lang.Object {
		/// <summary>
		/// The id is ignored: every load gives an empty ResourceAnimation, and every interpolator
		/// load gives a linear one.
		/// </summary>
		public static Animation LoadAnimation (Context context, int id) => new ResourceAnimation ();
		public static IInterpolator LoadInterpolator (Context context, int id) => new LinearInterpolator ();
		public static long CurrentAnimationTimeMillis () => UiLoop.Now;
	}
}

namespace Android.Views.Accessibility {

	[Flags]
	public enum EventTypes {
		ViewClicked = 1, ViewLongClicked = 2, ViewSelected = 4, ViewFocused = 8, ViewTextChanged = 16, WindowStateChanged = 32,
		Announcement = 16384, ViewAccessibilityFocused = 32768, WindowContentChanged = 2048,
	}

	[Register ("android/view/accessibility/AccessibilityEvent", DoNotGenerateAcw = true)]
	public partial class AccessibilityEvent : Java.Lang.Object {
		protected AccessibilityEvent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		AccessibilityEvent () { }

		public EventTypes EventType { get; set; }
		public IList<Java.Lang.ICharSequence> Text { get; } = new List<Java.Lang.ICharSequence> ();
		public string ClassName { get; set; }
		public string PackageName { get; set; }
		public static AccessibilityEvent Obtain () => new AccessibilityEvent ();
		public static AccessibilityEvent Obtain ([GeneratedEnum] EventTypes eventType) => new AccessibilityEvent { EventType = eventType };
	}

	[Register ("android/view/accessibility/AccessibilityNodeInfo", DoNotGenerateAcw = true)]
	public partial class AccessibilityNodeInfo : Java.Lang.Object {
		public string ClassName { get; set; }
		public string ContentDescription { get; set; }
		public string Text { get; set; }
		public bool Clickable { get; set; }
		public bool Heading { get; set; }
		public bool Checkable { get; set; }
		public bool Checked { get; set; }
		public void AddAction (AccessibilityAction action) { }

		public partial class AccessibilityAction : Java.Lang.Object {
			public AccessibilityAction (int actionId, string label) { }
			public static AccessibilityAction ActionClick => new AccessibilityAction (16, null);
		}
	}

	/// <summary>The accessibility manager: no screen reader is on; events sent are kept (Sent).</summary>
	[Register ("android/view/accessibility/AccessibilityManager", DoNotGenerateAcw = true)]
	public sealed partial class AccessibilityManager : Java.Lang.Object {
		internal readonly List<AccessibilityEvent> Sent = new List<AccessibilityEvent> ();
		public bool IsEnabled { get; internal set; }
		public bool IsTouchExplorationEnabled { get; internal set; }
		public void SendAccessibilityEvent (AccessibilityEvent e) => Sent.Add (e);
		public void Interrupt () { }
	}
}
