// Stand-in for the Android platform (device not available here): Android.Widget, widgets that hold their state (text, checked, progress, images) and layouts.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Java.Interop;

namespace Android.Widget {

	public enum Orientation { Horizontal = 0, Vertical = 1 }
	public enum ToastLength { Short = 0, Long = 1 }

	/// <summary>A toast: shown ones are kept on the device (Toast.Shown) for the host to print.</summary>
	[Register ("android/widget/Toast", DoNotGenerateAcw = true)]
	public partial class Toast : Java.Lang.Object {
		internal static readonly List<Toast> Shown = new List<Toast> ();

		public Toast (Context context) { Context = context; }

		public Context Context { get; }
		public string Text { get; private set; }
		public ToastLength Duration { get; set; }
		public View View { get; set; }

		public static Toast MakeText (Context context, string text, [GeneratedEnum] ToastLength duration) => new Toast (context) { Text = text, Duration = duration };
		public static Toast MakeText (Context context, Java.Lang.ICharSequence text, [GeneratedEnum] ToastLength duration) => MakeText (context, text?.ToString (), duration);
		public static Toast MakeText (Context context, int resId, [GeneratedEnum] ToastLength duration) => MakeText (context, context.GetString (resId), duration);

		public void SetText (string s) => Text = s;
		public void SetText (int resId) => Text = Context.GetString (resId);
		/// <summary>
		/// Here the gravity and offsets are ignored, so they do not change the toast. On Android
		/// they set where the toast appears on screen.
		/// </summary>
		public void SetGravity ([GeneratedEnum] GravityFlags gravity, int xOffset, int yOffset) { }
		/// <summary>
		/// Here the toast is only added to the static Shown list and is never displayed. Cancel
		/// takes it out of that list. On Android, Show queues the toast for display on screen.
		/// </summary>
		public virtual void Show () { lock (Shown) Shown.Add (this); }
		public virtual void Cancel () { lock (Shown) Shown.Remove (this); }
	}

	// Layouts

	[Register ("android/widget/FrameLayout", DoNotGenerateAcw = true)]
	public partial class FrameLayout : ViewGroup {
		protected FrameLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public FrameLayout (Context context) : base (context) { }
		public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public FrameLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public FrameLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }

		public bool MeasureAllChildren { get; set; }
		public Drawable ForegroundDrawable { get; set; }

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams ? p : new LayoutParams (p);
		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;

		public new partial class LayoutParams : MarginLayoutParams {
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (int width, int height, [GeneratedEnum] GravityFlags gravity) : base (width, height) { Gravity = gravity; }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { if (source is LayoutParams f) Gravity = f.Gravity; }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs) { }
			public GravityFlags Gravity { get; set; } = (GravityFlags) (-1);
		}
	}

	[Register ("android/widget/LinearLayout", DoNotGenerateAcw = true)]
	public partial class LinearLayout : ViewGroup {
		protected LinearLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public LinearLayout (Context context) : base (context) { }
		public LinearLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public LinearLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public LinearLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }

		public Orientation Orientation { get; set; }
		public float WeightSum { get; set; }
		public GravityFlags Gravity { get; set; }
		public bool BaselineAligned { get; set; }
		public void SetGravity ([GeneratedEnum] GravityFlags gravity) => Gravity = gravity;
		/// <summary>
		/// Here this replaces the whole Gravity value, and SetVerticalGravity does the same. On
		/// Android, each keeps the other axis's bits and changes only the horizontal or only the
		/// vertical bits.
		/// </summary>
		public void SetHorizontalGravity ([GeneratedEnum] GravityFlags gravity) => Gravity = gravity;
		public void SetVerticalGravity ([GeneratedEnum] GravityFlags gravity) => Gravity = gravity;
		public Drawable DividerDrawable { get; set; }
		public int ShowDividers { get; set; }

		internal override void InitAttributes (IAttributeSet set)
		{
			base.InitAttributes (set);
			if (set is XmlAttributeSet a && a.Get ("orientation") == "vertical")
				Orientation = Orientation.Vertical;
		}

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () =>
			Orientation == Orientation.Horizontal ? new LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) : new LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams ? p : new LayoutParams (p);
		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;

		public new partial class LayoutParams : MarginLayoutParams {
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (int width, int height, float weight) : base (width, height) { Weight = weight; }
			public LayoutParams (ViewGroup.LayoutParams p) : base (p) { if (p is LayoutParams l) { Weight = l.Weight; Gravity = l.Gravity; } }
			public LayoutParams (MarginLayoutParams source) : this ((ViewGroup.LayoutParams) source) { }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs)
			{
				if (attrs is XmlAttributeSet a && float.TryParse (a.Get ("layout_weight"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var w))
					Weight = w;
			}
			public float Weight { get; set; }
			public GravityFlags Gravity { get; set; } = (GravityFlags) (-1);
		}
	}

	public enum LayoutRules {
		LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignBaseline = 4, AlignLeft = 5, AlignTop = 6, AlignRight = 7, AlignBottom = 8,
		AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14,
		CenterVertical = 15, StartOf = 16, EndOf = 17, AlignStart = 18, AlignEnd = 19, AlignParentStart = 20, AlignParentEnd = 21,
	}

	[Register ("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
	public partial class RelativeLayout : ViewGroup {
		public const int True = -1;

		protected RelativeLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public RelativeLayout (Context context) : base (context) { }
		public RelativeLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public RelativeLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public RelativeLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }

		public GravityFlags Gravity { get; set; }
		public void SetGravity ([GeneratedEnum] GravityFlags gravity) => Gravity = gravity;

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams ? p : new LayoutParams (p);
		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;

		public new partial class LayoutParams : MarginLayoutParams {
			readonly int [] rules = new int [22];

			public LayoutParams (int w, int h) : base (w, h) { }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { if (source is LayoutParams r) Array.Copy (r.rules, rules, rules.Length); }
			public LayoutParams (MarginLayoutParams source) : this ((ViewGroup.LayoutParams) source) { }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs) { }

			public void AddRule ([GeneratedEnum] LayoutRules verb) => rules [(int) verb] = True;
			public void AddRule ([GeneratedEnum] LayoutRules verb, int subject) => rules [(int) verb] = subject;
			public void RemoveRule ([GeneratedEnum] LayoutRules verb) => rules [(int) verb] = 0;
			public int GetRule ([GeneratedEnum] LayoutRules verb) => rules [(int) verb];
			public int [] GetRules () => (int []) rules.Clone ();
			public bool AlignWithParent { get; set; }
		}
	}

	[Register ("android/widget/TableLayout", DoNotGenerateAcw = true)]
	public partial class TableLayout : LinearLayout {
		public TableLayout (Context context) : base (context) { Orientation = Orientation.Vertical; }
		public TableLayout (Context context, IAttributeSet attrs) : base (context, attrs) { Orientation = Orientation.Vertical; }
	}

	[Register ("android/widget/TableRow", DoNotGenerateAcw = true)]
	public partial class TableRow : LinearLayout {
		public TableRow (Context context) : base (context) { }
		public TableRow (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	[Register ("android/widget/ScrollView", DoNotGenerateAcw = true)]
	public partial class ScrollView : FrameLayout {
		protected ScrollView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public ScrollView (Context context) : base (context) { }
		public ScrollView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ScrollView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }

		public bool FillViewport { get; set; }
		public bool SmoothScrollingEnabled { get; set; } = true;
		/// <summary>
		/// This jumps straight to the position with ScrollTo, unlike Android, which animates the
		/// scroll. SmoothScrollBy and HorizontalScrollView.SmoothScrollTo jump the same way.
		/// </summary>
		public void SmoothScrollTo (int x, int y) => ScrollTo (x, y);
		public void SmoothScrollBy (int dx, int dy) => ScrollBy (dx, dy);
		/// <summary>
		/// Going down scrolls to a fixed y of int.MaxValue / 2, and any other direction goes to the
		/// top. Android instead scrolls to the bottom edge of the child.
		/// </summary>
		public bool FullScroll ([GeneratedEnum] FocusSearchDirection direction) { ScrollTo (0, direction == FocusSearchDirection.Down ? int.MaxValue / 2 : 0); return true; }
		/// <summary>
		/// Here the view is left where it is and true is returned. On Android, PageScroll moves by
		/// one page in the given direction.
		/// </summary>
		public bool PageScroll ([GeneratedEnum] FocusSearchDirection direction) => true;
	}

	[Register ("android/widget/HorizontalScrollView", DoNotGenerateAcw = true)]
	public partial class HorizontalScrollView : FrameLayout {
		protected HorizontalScrollView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public HorizontalScrollView (Context context) : base (context) { }
		public HorizontalScrollView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public void SmoothScrollTo (int x, int y) => ScrollTo (x, y);
		/// <summary>
		/// Here the view does not move and the method always gives true. On Android, FullScroll
		/// scrolls to the left or right edge.
		/// </summary>
		public bool FullScroll ([GeneratedEnum] FocusSearchDirection direction) => true;
	}

	// Text

	/// <summary>A text view: holds its text (with spans), hint, colours and typeface; setting the text raises the change events.</summary>
	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public partial class TextView : View {
		Java.Lang.ICharSequence text = new Java.Lang.String ("");
		readonly List<ITextWatcher> watchers = new List<ITextWatcher> ();

		protected TextView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public TextView (Context context) : base (context) { }
		public TextView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public TextView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public TextView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }

		internal override void InitAttributes (IAttributeSet set)
		{
			base.InitAttributes (set);
			if (set is not XmlAttributeSet a)
				return;
			var res = Android.Content.Res.Resources.Device;
			if (a.Get ("text") is string t)
				SetTextQuietly (res.ResolveText (t));
			if (a.Get ("hint") is string h)
				Hint = res.ResolveText (h);
			if (a.Get ("inputType") is string it && it.Contains ("Password"))
				InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
			if (a.Get ("textAllCaps") == "true")
				AllCaps = true;
		}

		void SetTextQuietly (string s) { text = new Java.Lang.String (s ?? ""); }

		public virtual string Text {
			get => text?.ToString () ?? "";
			set => SetText (new Java.Lang.String (value ?? ""), BufferType.Normal);
		}

		public Java.Lang.ICharSequence TextFormatted {
			get => text;
			set => SetText (value, BufferType.Normal);
		}

		public void SetText (string text, BufferType type) => SetText (new Java.Lang.String (text ?? ""), type);
		public void SetText (int resid) => Text = Context.GetString (resid);
		public void SetText (char [] text, int start, int len) => Text = new string (text, start, len);
		/// <summary>
		/// Filters set through SetFilters are never run on the new text here. On Android, setText
		/// passes the text through each filter first. Watchers and events still get start 0, the
		/// old length and the new length. For example, going from "ab" to "xyz" gives (0, 2, 3).
		/// </summary>
		public void SetText (Java.Lang.ICharSequence value, BufferType type)
		{
			var before = Text;
			value ??= new Java.Lang.String ("");
			var s = new Java.Lang.String (before);
			foreach (var w in watchers.ToList ()) w.BeforeTextChanged (s, 0, before.Length, value.Length ());
			BeforeTextChanged?.Invoke (this, new TextChangedEventArgs (s, 0, before.Length, value.Length ()));
			text = value;
			OnTextChanged (value, 0, before.Length, value.Length ());
			foreach (var w in watchers.ToList ()) w.OnTextChanged (value, 0, before.Length, value.Length ());
			TextChanged?.Invoke (this, new TextChangedEventArgs (value, 0, before.Length, value.Length ()));
			var editable = Editable;
			foreach (var w in watchers.ToList ()) w.AfterTextChanged (editable);
			AfterTextChanged?.Invoke (this, new AfterTextChangedEventArgs (editable));
		}

		/// <summary>The text as an editable (a SpannableStringBuilder whose edits set the view's text).</summary>
		internal IEditable Editable => new EditableText (this);

		protected virtual void OnTextChanged (Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter) { }

		public void Append (string text) => Text = Text + text;
		public void Append (Java.Lang.ICharSequence text) => Append (text?.ToString ());
		public int Length () => Text.Length;

		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
		public event EventHandler<EditorActionEventArgs> EditorAction;

		public void AddTextChangedListener (ITextWatcher watcher) => watchers.Add (watcher);
		public void RemoveTextChangedListener (ITextWatcher watcher) => watchers.Remove (watcher);

		IOnEditorActionListener editorListener;
		public void SetOnEditorActionListener (IOnEditorActionListener l) => editorListener = l;

		public interface IOnEditorActionListener : IJavaObject, IJavaPeerable {
			bool OnEditorAction (TextView v, [GeneratedEnum] Android.Views.InputMethods.ImeAction actionId, KeyEvent e);
		}

		public partial class EditorActionEventArgs : EventArgs {
			public EditorActionEventArgs (bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
			public bool Handled { get; set; }
			public Android.Views.InputMethods.ImeAction ActionId { get; }
			public KeyEvent Event { get; }
		}

		/// <summary>The keyboard's action key (Done, Search, Next...) pressed in this field.</summary>
		public virtual void OnEditorAction ([GeneratedEnum] Android.Views.InputMethods.ImeAction actionCode)
		{
			if (editorListener != null && editorListener.OnEditorAction (this, actionCode, null))
				return;
			EditorAction?.Invoke (this, new EditorActionEventArgs (true, actionCode, null));
		}

		public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }

		public string Hint { get; set; }
		public Java.Lang.ICharSequence HintFormatted { get => Hint == null ? null : new Java.Lang.String (Hint); set => Hint = value?.ToString (); }
		public void SetHint (int resid) => Hint = Context.GetString (resid);
		public string Error { get; set; }
		public void SetError (string error, Drawable icon) => Error = error;
		public Color CurrentTextColor { get; private set; } = Color.Black;
		public ColorStateList TextColors => ColorStateList.ValueOf (CurrentTextColor);
		public Color CurrentHintTextColor { get; private set; } = Color.Gray;
		public void SetTextColor (Color color) => CurrentTextColor = color;
		/// <summary>
		/// A null list gives colour 0 here. On Android, setTextColor with a null ColorStateList
		/// throws a NullPointerException.
		/// </summary>
		public void SetTextColor (ColorStateList colors) => CurrentTextColor = new Color (colors?.DefaultColor ?? 0);
		public void SetHintTextColor (Color color) => CurrentHintTextColor = color;
		public void SetHintTextColor (ColorStateList colors) => CurrentHintTextColor = new Color (colors?.DefaultColor ?? 0);
		public void SetLinkTextColor (Color color) { }
		public void SetHighlightColor (Color color) { }
		public Typeface Typeface { get; set; } = Typeface.Default;
		public void SetTypeface (Typeface tf) => Typeface = tf;
		public void SetTypeface (Typeface tf, [GeneratedEnum] TypefaceStyle style) => Typeface = Typeface.Create (tf, style);
		public PaintFlags PaintFlags { get; set; }
		public TextPaint Paint { get; } = new TextPaint ();
		public float TextSize { get; set; } = 14;
		/// <summary>
		/// The size is stored as given. On Android this overload treats the value as scaled pixels
		/// (sp), and TextSize then reads back the converted pixel size.
		/// </summary>
		public void SetTextSize (float size) => TextSize = size;
		public void SetTextSize ([GeneratedEnum] ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension (unit, size, Resources.DisplayMetrics);
		public virtual GravityFlags Gravity { get; set; }
		public void SetGravity ([GeneratedEnum] GravityFlags gravity) => Gravity = gravity;
		public IMovementMethod MovementMethod { get; set; }
		public ITransformationMethod TransformationMethod { get; set; }
		public bool LinksClickable { get; set; } = true;
		public int AutoLinkMask { get; set; }
		public int MaxLines { get; private set; } = int.MaxValue;
		public int MinLines { get; private set; }
		public void SetMaxLines (int maxLines) => MaxLines = maxLines;
		public void SetMinLines (int minLines) => MinLines = minLines;
		public void SetLines (int lines) { MaxLines = MinLines = lines; }
		public void SetSingleLine () => MaxLines = 1;
		public void SetSingleLine (bool singleLine) => MaxLines = singleLine ? 1 : int.MaxValue;
		public void SetMaxEms (int maxems) { }
		public void SetEms (int ems) { }
		public void SetMaxWidth (int maxpixels) { }
		/// <summary>
		/// Here the count is the newline-separated pieces of the text, so "" gives 1 and "a\nb"
		/// gives 2. On Android, the count comes from the laid-out text: wrapped lines count too,
		/// and it is 0 before layout.
		/// </summary>
		public int LineCount => Text.Split ('\n').Length;
		public TextUtils.TruncateAt Ellipsize { get; set; }
		public InputTypes InputType { get; set; } = InputTypes.ClassText;
		public Android.Views.InputMethods.ImeAction ImeOptions { get; set; }
		public bool AllCaps { get; private set; }
		public void SetAllCaps (bool allCaps) => AllCaps = allCaps;
		public void SetLineSpacing (float add, float mult) { }
		public void SetHorizontallyScrolling (bool whether) { }
		public void SetTextIsSelectable (bool selectable) => TextIsSelectable = selectable;
		public bool TextIsSelectable { get; set; }
		public void SetTextAppearance (int resId) { }
		public void SetTextAppearance (Context context, int resId) { }
		public void SetShadowLayer (float radius, float dx, float dy, Color color) { }
		public int CompoundDrawablePadding { get; set; }
		public bool CursorVisible { get; set; } = true;
		public bool ShowSoftInputOnFocus { get; set; } = true;
		public bool FreezesText { get; set; }
		public IKeyListener KeyListener { get; set; }
		public IInputFilter [] GetFilters () => filters;
		public void SetFilters (IInputFilter [] filters) => this.filters = filters ?? Array.Empty<IInputFilter> ();
		IInputFilter [] filters = Array.Empty<IInputFilter> ();
		public int SelectionStart { get; private set; }
		public int SelectionEnd { get; private set; }
		internal void Select (int start, int end) { SelectionStart = start; SelectionEnd = end; }
		public int GetCompoundPaddingLeft () => 0;

		readonly Drawable [] compound = new Drawable [4];
		public Drawable [] GetCompoundDrawables () => (Drawable []) compound.Clone ();
		public void SetCompoundDrawables (Drawable left, Drawable top, Drawable right, Drawable bottom) { compound [0] = left; compound [1] = top; compound [2] = right; compound [3] = bottom; }
		public void SetCompoundDrawablesWithIntrinsicBounds (Drawable left, Drawable top, Drawable right, Drawable bottom) => SetCompoundDrawables (left, top, right, bottom);
		public void SetCompoundDrawablesWithIntrinsicBounds (int left, int top, int right, int bottom) =>
			SetCompoundDrawables (left != 0 ? Resources.GetDrawable (left) : null, top != 0 ? Resources.GetDrawable (top) : null, right != 0 ? Resources.GetDrawable (right) : null, bottom != 0 ? Resources.GetDrawable (bottom) : null);
		public void SetCompoundDrawablesRelativeWithIntrinsicBounds (int start, int top, int end, int bottom) => SetCompoundDrawablesWithIntrinsicBounds (start, top, end, bottom);
		public void SetCompoundDrawablesRelativeWithIntrinsicBounds (Drawable start, Drawable top, Drawable end, Drawable bottom) => SetCompoundDrawables (start, top, end, bottom);

		public override string ToString () => base.ToString () + " \"" + Text + "\"";
	}

	/// <summary>The editable a text view hands out: edits go back into the view's text.</summary>
	sealed class EditableText : SpannableStringBuilder {
		readonly TextView view;
		internal EditableText (TextView view) : base (view.Text) { this.view = view; }
		protected override void Changed () => view.Text = ToString ();
	}

	[Register ("android/widget/EditText", DoNotGenerateAcw = true)]
	public partial class EditText : TextView {
		protected EditText (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public EditText (Context context) : base (context) { Focusable = true; }
		public EditText (Context context, IAttributeSet attrs) : base (context, attrs) { Focusable = true; }
		public EditText (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { Focusable = true; }
		public EditText (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { Focusable = true; }

		public IEditable EditableText => Editable;
		public void SetSelection (int index) => Select (index, index);
		public void SetSelection (int start, int stop) => Select (start, stop);
		public void SelectAll () => Select (0, Text.Length);
		public void ExtendSelection (int index) => Select (SelectionStart, index);
	}

	[Register ("android/widget/Button", DoNotGenerateAcw = true)]
	public partial class Button : TextView {
		protected Button (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Button (Context context) : base (context) { Clickable = true; Focusable = true; }
		public Button (Context context, IAttributeSet attrs) : base (context, attrs) { Clickable = true; Focusable = true; }
		public Button (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { Clickable = true; Focusable = true; }
		public Button (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { Clickable = true; Focusable = true; }
	}

	/// <summary>A two-state button: a tap toggles Checked; CheckedChange is raised when it changes.</summary>
	[Register ("android/widget/CompoundButton", DoNotGenerateAcw = true)]
	public abstract partial class CompoundButton : Button, ICheckable {
		bool isChecked;
		bool broadcasting;
		IOnCheckedChangeListener listener;

		protected CompoundButton (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected CompoundButton (Context context) : base (context) { }
		protected CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected CompoundButton (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected CompoundButton (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }

		internal override void InitAttributes (IAttributeSet set)
		{
			base.InitAttributes (set);
			if (set is XmlAttributeSet a && a.Get ("checked") == "true")
				isChecked = true;
		}

		public virtual bool Checked {
			get => isChecked;
			set {
				if (isChecked == value)
					return;
				isChecked = value;
				if (broadcasting)
					return;
				broadcasting = true;
				try {
					listener?.OnCheckedChanged (this, value);
					CheckedChange?.Invoke (this, new CheckedChangeEventArgs (value));
					OnCheckedChangedInternal ();
				} finally {
					broadcasting = false;
				}
			}
		}

		internal virtual void OnCheckedChangedInternal () { }

		public virtual void Toggle () => Checked = !Checked;

		/// <summary>
		/// Here the result is always true because of "|| true". Android's CompoundButton returns
		/// whatever View.performClick returned after toggling.
		/// </summary>
		public override bool PerformClick ()
		{
			Toggle ();
			return base.PerformClick () || true;
		}

		public void SetOnCheckedChangeListener (IOnCheckedChangeListener listener) => this.listener = listener;
		public Drawable ButtonDrawable { get; set; }
		public void SetButtonDrawable (int resId) { }
		public void SetButtonDrawable (Drawable d) => ButtonDrawable = d;
		public ColorStateList ButtonTintList { get; set; }

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public interface IOnCheckedChangeListener : IJavaObject, IJavaPeerable {
			void OnCheckedChanged (CompoundButton buttonView, bool isChecked);
		}

		public partial class CheckedChangeEventArgs : EventArgs {
			public CheckedChangeEventArgs (bool isChecked) { IsChecked = isChecked; }
			public bool IsChecked { get; }
		}
	}

	public interface ICheckable : IJavaObject, IJavaPeerable {
		bool Checked { get; set; }
		void Toggle ();
	}

	[Register ("android/widget/CheckBox", DoNotGenerateAcw = true)]
	public partial class CheckBox : CompoundButton {
		protected CheckBox (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public CheckBox (Context context) : base (context) { }
		public CheckBox (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public CheckBox (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
	}

	[Register ("android/widget/RadioButton", DoNotGenerateAcw = true)]
	public partial class RadioButton : CompoundButton {
		protected RadioButton (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public RadioButton (Context context) : base (context) { }
		public RadioButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public RadioButton (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }

		public override void Toggle () { if (!Checked) Checked = true; }
		internal override void OnCheckedChangedInternal () { if (Checked && Parent is RadioGroup g) g.Check (Id); }
	}

	[Register ("android/widget/Switch", DoNotGenerateAcw = true)]
	public partial class Switch : CompoundButton {
		protected Switch (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Switch (Context context) : base (context) { }
		public Switch (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public Switch (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }

		public string TextOn { get; set; }
		public string TextOff { get; set; }
		public Drawable ThumbDrawable { get; set; }
		public Drawable TrackDrawable { get; set; }
		public ColorStateList ThumbTintList { get; set; }
		public ColorStateList TrackTintList { get; set; }
		public bool ShowText { get; set; }
	}

	[Register ("android/widget/ToggleButton", DoNotGenerateAcw = true)]
	public partial class ToggleButton : CompoundButton {
		public ToggleButton (Context context) : base (context) { }
		public ToggleButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public string TextOn { get; set; }
		public string TextOff { get; set; }
	}

	/// <summary>Radio buttons: one checked at a time; CheckedChange tells the checked id.</summary>
	[Register ("android/widget/RadioGroup", DoNotGenerateAcw = true)]
	public partial class RadioGroup : LinearLayout {
		IOnCheckedChangeListener listener;

		protected RadioGroup (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public RadioGroup (Context context) : base (context) { Orientation = Orientation.Vertical; }
		public RadioGroup (Context context, IAttributeSet attrs) : base (context, attrs) { Orientation = Orientation.Vertical; }

		public int CheckedRadioButtonId { get; private set; } = -1;

		/// <summary>
		/// Here any id equal to the current one returns at once, including -1. So ClearCheck on a
		/// group with nothing checked raises no listener call or event. On Android only a repeated
		/// id other than -1 is skipped this way.
		/// </summary>
		public void Check (int id)
		{
			if (id == CheckedRadioButtonId)
				return;
			CheckedRadioButtonId = id;
			foreach (var rb in Buttons ())
				if (rb.Id != id && rb.Checked)
					rb.Checked = false;
			if (id != -1 && FindViewById (id) is RadioButton b && !b.Checked)
				b.Checked = true;
			listener?.OnCheckedChanged (this, id);
			CheckedChange?.Invoke (this, new CheckedChangeEventArgs (id));
		}

		public void ClearCheck () => Check (-1);

		IEnumerable<RadioButton> Buttons ()
		{
			for (var i = 0; i < ChildCount; i++)
				if (GetChildAt (i) is RadioButton rb)
					yield return rb;
		}

		protected override void OnViewAdded (View child)
		{
			if (child is RadioButton rb && rb.Checked)
				CheckedRadioButtonId = rb.Id;
		}

		public void SetOnCheckedChangeListener (IOnCheckedChangeListener listener) => this.listener = listener;
		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public interface IOnCheckedChangeListener : IJavaObject, IJavaPeerable {
			void OnCheckedChanged (RadioGroup group, int checkedId);
		}

		public partial class CheckedChangeEventArgs : EventArgs {
			public CheckedChangeEventArgs (int checkedId) { CheckedId = checkedId; }
			public int CheckedId { get; }
		}
	}

	[Register ("android/widget/CheckedTextView", DoNotGenerateAcw = true)]
	public partial class CheckedTextView : TextView, ICheckable {
		public CheckedTextView (Context context) : base (context) { }
		public CheckedTextView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public bool Checked { get; set; }
		public void Toggle () => Checked = !Checked;
		public void SetCheckMarkDrawable (int resId) { }
	}

	// Images and progress

	/// <summary>An image view: keeps the drawable, bitmap or resource id it was given.</summary>
	[Register ("android/widget/ImageView", DoNotGenerateAcw = true)]
	public partial class ImageView : View {
		protected ImageView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public ImageView (Context context) : base (context) { }
		public ImageView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ImageView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public ImageView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }

		internal override void InitAttributes (IAttributeSet set)
		{
			base.InitAttributes (set);
			if (set is XmlAttributeSet a && (a.Get ("src") ?? a.Get ("srcCompat")) is string src) {
				var id = Android.Content.Res.Resources.Device.IdOf (src);
				if (id != 0)
					ImageResourceId = id;
			}
		}

		public virtual Drawable Drawable { get; private set; }
		/// <summary>The resource id of the image last set by id (0 otherwise).</summary>
		public int ImageResourceId { get; private set; }
		public Android.Net.Uri ImageUri { get; private set; }
		public Bitmap ImageBitmap { get; private set; }

		public virtual void SetImageResource (int resId)
		{
			ImageResourceId = resId; ImageBitmap = null; ImageUri = null;
			try { Drawable = resId == 0 ? null : Resources.GetDrawable (resId); } catch (Android.Content.Res.Resources.NotFoundException) { Drawable = null; }
		}
		public virtual void SetImageDrawable (Drawable drawable) { Drawable = drawable; ImageResourceId = drawable?.ResourceId ?? 0; ImageBitmap = (drawable as BitmapDrawable)?.Bitmap; ImageUri = null; }
		public virtual void SetImageBitmap (Bitmap bm) { ImageBitmap = bm; Drawable = bm == null ? null : new BitmapDrawable (bm); ImageResourceId = 0; ImageUri = null; }
		/// <summary>
		/// Here the Drawable is an empty BitmapDrawable, and nothing is read from the uri. On
		/// Android the image is loaded from the uri.
		/// </summary>
		public virtual void SetImageURI (Android.Net.Uri uri) { ImageUri = uri; ImageResourceId = 0; ImageBitmap = null; Drawable = uri == null ? null : new BitmapDrawable (); }

		public ScaleType GetScaleType () => scaleType;
		public void SetScaleType (ScaleType scaleType) => this.scaleType = scaleType;
		ScaleType scaleType = ScaleType.FitCenter;
		public bool AdjustViewBounds { get; set; }
		public void SetAdjustViewBounds (bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;
		public int ImageAlpha { get; set; } = 255;
		public ColorStateList ImageTintList { get; set; }
		public void SetMaxHeight (int maxHeight) { }
		public void SetMaxWidth (int maxWidth) { }
		public void SetColorFilter (Color color) { }
		public void SetColorFilter (Color color, PorterDuff.Mode mode) { }
		public void SetColorFilter (ColorFilter cf) { }
		public void ClearColorFilter () { }

		[Register ("android/widget/ImageView$ScaleType", DoNotGenerateAcw = true)]
		public sealed partial class ScaleType : Java.Lang.Enum {
			readonly string name;
			ScaleType (string name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.name = name; }
			public static ScaleType Center { get; } = new ScaleType ("CENTER");
			public static ScaleType CenterCrop { get; } = new ScaleType ("CENTER_CROP");
			public static ScaleType CenterInside { get; } = new ScaleType ("CENTER_INSIDE");
			public static ScaleType FitCenter { get; } = new ScaleType ("FIT_CENTER");
			public static ScaleType FitXy { get; } = new ScaleType ("FIT_XY");
			public static ScaleType FitStart { get; } = new ScaleType ("FIT_START");
			public static ScaleType FitEnd { get; } = new ScaleType ("FIT_END");
			public static ScaleType Matrix { get; } = new ScaleType ("MATRIX");
			public override string ToString () => name;
		}
	}

	[Register ("android/widget/ImageButton", DoNotGenerateAcw = true)]
	public partial class ImageButton : ImageView {
		protected ImageButton (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public ImageButton (Context context) : base (context) { Clickable = true; Focusable = true; }
		public ImageButton (Context context, IAttributeSet attrs) : base (context, attrs) { Clickable = true; Focusable = true; }
		public ImageButton (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { Clickable = true; Focusable = true; }
	}

	[Register ("android/widget/ProgressBar", DoNotGenerateAcw = true)]
	public partial class ProgressBar : View {
		int progress;

		protected ProgressBar (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public ProgressBar (Context context) : base (context) { }
		public ProgressBar (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ProgressBar (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public ProgressBar (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }

		public virtual bool Indeterminate { get; set; }
		public virtual int Max { get; set; } = 100;
		public virtual int Min { get; set; }
		/// <summary>
		/// The value is clamped to [Min, Max]; with Max 100, setting 150 stores 100. Unlike
		/// Android, this still applies while Indeterminate is true. Changing Max later does not
		/// re-clamp the stored progress, and Android does re-clamp it.
		/// </summary>
		public virtual int Progress { get => progress; set { progress = Math.Max (Min, Math.Min (Max, value)); OnProgressChanged (); } }
		public virtual int SecondaryProgress { get; set; }
		public void SetProgress (int progress, bool animate) => Progress = progress;
		public void IncrementProgressBy (int diff) => Progress += diff;
		public Drawable IndeterminateDrawable { get; set; }
		public Drawable ProgressDrawable { get; set; }
		public ColorStateList ProgressTintList { get; set; }
		public ColorStateList IndeterminateTintList { get; set; }
		internal virtual void OnProgressChanged () { }
	}

	[Register ("android/widget/AbsSeekBar", DoNotGenerateAcw = true)]
	public abstract partial class AbsSeekBar : ProgressBar {
		protected AbsSeekBar (Context context) : base (context) { }
		protected AbsSeekBar (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public Drawable Thumb { get; set; }
	}

	[Register ("android/widget/SeekBar", DoNotGenerateAcw = true)]
	public partial class SeekBar : AbsSeekBar {
		public SeekBar (Context context) : base (context) { }
		public SeekBar (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
		/// <summary>
		/// Here this is raised on every Progress set, even when the value does not change, and
		/// FromUser is always false. On Android the listener is called only when the progress
		/// actually changes.
		/// </summary>
		internal override void OnProgressChanged () => ProgressChanged?.Invoke (this, new ProgressChangedEventArgs (this, Progress, false));

		public partial class ProgressChangedEventArgs : EventArgs {
			public ProgressChangedEventArgs (SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
			public SeekBar SeekBar { get; }
			public int Progress { get; }
			public bool FromUser { get; }
		}
	}

	[Register ("android/widget/RatingBar", DoNotGenerateAcw = true)]
	public partial class RatingBar : AbsSeekBar {
		float rating;
		public RatingBar (Context context) : base (context) { }
		public RatingBar (Context context, IAttributeSet attrs) : base (context, attrs) { }

		/// <summary>
		/// Here the value is stored as given, and the event is raised on every set. On Android the
		/// rating is rounded to StepSize through the progress value and kept within NumStars.
		/// </summary>
		public float Rating { get => rating; set { rating = value; RatingBarChange?.Invoke (this, new RatingBarChangeEventArgs (this, value, false)); } }
		public int NumStars { get; set; } = 5;
		public float StepSize { get; set; } = 0.5f;
		public bool IsIndicator { get; set; }

		public event EventHandler<RatingBarChangeEventArgs> RatingBarChange;

		public partial class RatingBarChangeEventArgs : EventArgs {
			public RatingBarChangeEventArgs (RatingBar ratingBar, float rating, bool fromUser) { RatingBar = ratingBar; Rating = rating; FromUser = fromUser; }
			public RatingBar RatingBar { get; }
			public float Rating { get; }
			public bool FromUser { get; }
		}
	}

	[Register ("android/widget/DatePicker", DoNotGenerateAcw = true)]
	public partial class DatePicker : FrameLayout {
		public DatePicker (Context context) : base (context) { var now = DateTime.Now; UpdateDate (now.Year, now.Month - 1, now.Day); }
		public DatePicker (Context context, IAttributeSet attrs) : this (context) { }

		public int Year { get; private set; }
		public int Month { get; private set; }
		public int DayOfMonth { get; private set; }
		public long MinDate { get; set; }
		public long MaxDate { get; set; }
		public DateTime DateTime => new DateTime (Year, Month + 1, DayOfMonth);
		public void UpdateDate (int year, int month, int dayOfMonth) { Year = year; Month = month; DayOfMonth = dayOfMonth; }
	}

	[Register ("android/widget/NumberPicker", DoNotGenerateAcw = true)]
	public partial class NumberPicker : LinearLayout {
		int value;
		public NumberPicker (Context context) : base (context) { }
		public NumberPicker (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public int MinValue { get; set; }
		public int MaxValue { get; set; }
		/// <summary>
		/// Here the value is not kept within MinValue and MaxValue. ValueChanged is also raised on
		/// every set, even by code. On Android, setValue keeps the value in range and does not
		/// notify the listener.
		/// </summary>
		public int Value { get => value; set { var old = this.value; this.value = value; ValueChanged?.Invoke (this, new ValueChangeEventArgs (this, old, value)); } }
		public bool WrapSelectorWheel { get; set; }
		public string [] GetDisplayedValues () => displayed;
		public void SetDisplayedValues (string [] values) => displayed = values;
		string [] displayed;

		public event EventHandler<ValueChangeEventArgs> ValueChanged;

		public partial class ValueChangeEventArgs : EventArgs {
			public ValueChangeEventArgs (NumberPicker picker, int oldVal, int newVal) { Picker = picker; OldVal = oldVal; NewVal = newVal; }
			public NumberPicker Picker { get; }
			public int OldVal { get; }
			public int NewVal { get; }
		}
	}
}
