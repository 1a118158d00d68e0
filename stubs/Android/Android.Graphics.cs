// Stand-in for the Android platform (device not available here): Android.Graphics, colours and the drawables views keep (nothing is drawn).
using System;
using System.Globalization;
using Android.Content;
using Android.Runtime;

namespace Android.Graphics {

	/// <summary>An ARGB colour.</summary>
	public partial struct Color : IEquatable<Color> {
		readonly int argb;

		public Color (int argb) { this.argb = argb; }
		public Color (byte r, byte g, byte b) : this (r, g, b, (byte) 255) { }
		public Color (byte r, byte g, byte b, byte a) { argb = (a << 24) | (r << 16) | (g << 8) | b; }
		public Color (int r, int g, int b) : this ((byte) r, (byte) g, (byte) b) { }
		public Color (int r, int g, int b, int a) : this ((byte) r, (byte) g, (byte) b, (byte) a) { }

		public byte A { get => (byte) (argb >> 24); }
		public byte R { get => (byte) (argb >> 16); }
		public byte G { get => (byte) (argb >> 8); }
		public byte B { get => (byte) argb; }

		public int ToArgb () => argb;
		public static implicit operator int (Color c) => c.argb;
		public static explicit operator Color (int argb) => new Color (argb);
		public bool Equals (Color other) => argb == other.argb;
		public override bool Equals (object obj) => obj is Color c && Equals (c);
		public override int GetHashCode () => argb;
		public static bool operator == (Color a, Color b) => a.argb == b.argb;
		public static bool operator != (Color a, Color b) => a.argb != b.argb;
		public override string ToString () => "#" + ((uint) argb).ToString ("X8", CultureInfo.InvariantCulture);

		public static Color ParseColor (string colorString)
		{
			if (string.IsNullOrEmpty (colorString) || colorString [0] != '#' || (colorString.Length != 7 && colorString.Length != 9))
				throw new Java.Lang.IllegalArgumentException ("Unknown color");
			// Only "#RRGGBB" and "#AARRGGBB" strings get through here, unlike Android's
			// parseColor, which also accepts colour names such as "red"; those names throw in this
			// stub.
			return new Color (Android.Content.Res.Resources.ParseColor (colorString));
		}

		public static Color Rgb (int red, int green, int blue) => new Color (red, green, blue);
		public static Color Argb (int alpha, int red, int green, int blue) => new Color (red, green, blue, alpha);
		public static int GetAlphaComponent (int color) => (color >> 24) & 0xff;
		public static int GetRedComponent (int color) => (color >> 16) & 0xff;
		public static int GetGreenComponent (int color) => (color >> 8) & 0xff;
		public static int GetBlueComponent (int color) => color & 0xff;

		public static Color Transparent => new Color (0);
		public static Color Black => new Color (unchecked ((int) 0xff000000));
		public static Color White => new Color (unchecked ((int) 0xffffffff));
		public static Color Red => new Color (unchecked ((int) 0xffff0000));
		public static Color Green => new Color (unchecked ((int) 0xff00ff00));
		public static Color Blue => new Color (unchecked ((int) 0xff0000ff));
		public static Color Gray => new Color (unchecked ((int) 0xff888888));
		public static Color LightGray => new Color (unchecked ((int) 0xffcccccc));
		public static Color DarkGray => new Color (unchecked ((int) 0xff444444));
		public static Color DarkBlue => new Color (unchecked ((int) 0xff00008b));
		public static Color Yellow => new Color (unchecked ((int) 0xffffff00));
	}

	public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

	[Flags]
	public enum PaintFlags { AntiAlias = 1, FilterBitmap = 2, Dither = 4, UnderlineText = 8, StrikeThruText = 16, FakeBoldText = 32, LinearText = 64, SubpixelText = 128 }

	[Register ("android/graphics/Typeface", DoNotGenerateAcw = true)]
	public partial class Typeface : Java.Lang.Object {
		Typeface (string name, TypefaceStyle style) { Name = name; Style = style; }

		internal string Name { get; }
		public TypefaceStyle Style { get; }
		public bool IsBold => (Style & TypefaceStyle.Bold) != 0;
		public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

		public static Typeface Default { get; } = new Typeface ("sans-serif", TypefaceStyle.Normal);
		public static Typeface DefaultBold { get; } = new Typeface ("sans-serif", TypefaceStyle.Bold);
		public static Typeface SansSerif { get; } = new Typeface ("sans-serif", TypefaceStyle.Normal);
		public static Typeface Serif { get; } = new Typeface ("serif", TypefaceStyle.Normal);
		public static Typeface Monospace { get; } = new Typeface ("monospace", TypefaceStyle.Normal);

		public static Typeface Create (string familyName, TypefaceStyle style) => new Typeface (familyName, style);
		public static Typeface Create (Typeface family, TypefaceStyle style) => new Typeface (family?.Name ?? "sans-serif", style);
		/// <summary>
		/// No font file is read here; the path is only kept as the typeface's name.
		/// </summary>
		public static Typeface CreateFromAsset (Android.Content.Res.AssetManager mgr, string path) => new Typeface (path, TypefaceStyle.Normal);
		public static Typeface CreateFromFile (string path) => new Typeface (path, TypefaceStyle.Normal);
		public override string ToString () => Name + (Style != TypefaceStyle.Normal ? " " + Style : "");
	}

	[Register ("android/graphics/Paint", DoNotGenerateAcw = true)]
	public partial class Paint : Java.Lang.Object {
		public Paint () { }
		public Paint (PaintFlags flags) { Flags = flags; }
		public PaintFlags Flags { get; set; }
		public Color Color { get; set; }
		/// <summary>
		/// Alpha is kept apart from Color in this stub, whereas in Android setting a paint's alpha
		/// changes its colour's alpha, and reading it gives that alpha.
		/// </summary>
		public int Alpha { get; set; } = 255;
		public float TextSize { get; set; } = 14;
		public float StrokeWidth { get; set; }
		public Typeface Typeface { get; set; }
		public bool UnderlineText { get; set; }
		public bool AntiAlias { get; set; }
		public void SetTypeface (Typeface typeface) => Typeface = typeface;
		public void SetStyle (Style style) { }
		/// <summary>
		/// This is a rough guess of half the text size per character, for example 10 characters at
		/// size 14 give 70. Android measures the glyphs of the paint's typeface instead.
		/// </summary>
		public float MeasureText (string text) => (text?.Length ?? 0) * TextSize * 0.5f;

		public enum Style { Fill = 0, Stroke = 1, FillAndStroke = 2 }
	}

	[Register ("android/graphics/Canvas", DoNotGenerateAcw = true)]
	public partial class Canvas : Java.Lang.Object {
		public Canvas () { }
		public Canvas (Bitmap bitmap) { }
		/// <summary>
		/// Always 0 here, even for a canvas made on a bitmap, where Android gives the bitmap's
		/// size.
		/// </summary>
		public int Width => 0;
		public int Height => 0;
		/// <summary>
		/// Drawing, clipping and transforms do nothing in this stub, and ClipRect always answers
		/// true.
		/// </summary>
		public void DrawColor (Color color) { }
		public void DrawRect (Rect r, Paint paint) { }
		public void DrawRect (float left, float top, float right, float bottom, Paint paint) { }
		public void DrawCircle (float cx, float cy, float radius, Paint paint) { }
		public void DrawText (string text, float x, float y, Paint paint) { }
		public void DrawBitmap (Bitmap bitmap, float left, float top, Paint paint) { }
		public void DrawBitmap (Bitmap bitmap, Rect src, Rect dst, Paint paint) { }
		public void DrawLine (float startX, float startY, float stopX, float stopY, Paint paint) { }
		public int Save () => 1;
		public void Restore () { }
		public void Translate (float dx, float dy) { }
		public void Rotate (float degrees) { }
		public void Scale (float sx, float sy) { }
		public bool ClipRect (Rect rect) => true;
	}

	[Register ("android/graphics/Rect", DoNotGenerateAcw = true)]
	public sealed partial class Rect : Java.Lang.Object {
		public Rect () { }
		public Rect (int left, int top, int right, int bottom) { Set (left, top, right, bottom); }
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public int Width () => Right - Left;
		public int Height () => Bottom - Top;
		public int CenterX () => (Left + Right) / 2;
		public int CenterY () => (Top + Bottom) / 2;
		public void Set (int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public bool Contains (int x, int y) => x >= Left && x < Right && y >= Top && y < Bottom;
	}

	[Register ("android/graphics/RectF", DoNotGenerateAcw = true)]
	public partial class RectF : Java.Lang.Object {
		public RectF () { }
		public RectF (float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public float Left { get; set; }
		public float Top { get; set; }
		public float Right { get; set; }
		public float Bottom { get; set; }
	}

	[Register ("android/graphics/Point", DoNotGenerateAcw = true)]
	public partial class Point : Java.Lang.Object {
		public Point () { }
		public Point (int x, int y) { X = x; Y = y; }
		public int X { get; set; }
		public int Y { get; set; }
	}

	[Register ("android/graphics/Matrix", DoNotGenerateAcw = true)]
	public partial class Matrix : Java.Lang.Object {
		public void Reset () { }
		public void SetRotate (float degrees) { }
		public bool PostRotate (float degrees) => true;
		public bool PostScale (float sx, float sy) => true;
		public bool PostTranslate (float dx, float dy) => true;
		public void SetScale (float sx, float sy) { }
	}

	[Register ("android/graphics/Outline", DoNotGenerateAcw = true)]
	public sealed partial class Outline : Java.Lang.Object {
		public void SetRoundRect (int left, int top, int right, int bottom, float radius) { }
		public void SetRect (int left, int top, int right, int bottom) { }
		public void SetOval (int left, int top, int right, int bottom) { }
	}

	[Register ("android/graphics/PorterDuff", DoNotGenerateAcw = true)]
	public partial class PorterDuff : Java.Lang.Object {
		public enum Mode { Clear, Src, Dst, SrcOver, DstOver, SrcIn, DstIn, SrcOut, DstOut, SrcAtop, DstAtop, Xor, Darken, Lighten, Multiply, Screen, Add, Overlay }
	}

	[Register ("android/graphics/ColorFilter", DoNotGenerateAcw = true)]
	public partial class ColorFilter : Java.Lang.Object {
	}

	[Register ("android/graphics/ColorMatrix", DoNotGenerateAcw = true)]
	public partial class ColorMatrix : Java.Lang.Object {
		/// <summary>
		/// Only a saturation value is kept, not Android's 4x5 matrix; the array constructor of
		/// ColorMatrixColorFilter keeps nothing at all.
		/// </summary>
		public float Saturation { get; private set; } = 1f;
		public void SetSaturation (float sat) => Saturation = sat;
		public void Reset () => Saturation = 1f;
	}

	[Register ("android/graphics/ColorMatrixColorFilter", DoNotGenerateAcw = true)]
	public partial class ColorMatrixColorFilter : ColorFilter {
		public ColorMatrixColorFilter (ColorMatrix matrix) { Saturation = matrix?.Saturation ?? 1f; }
		public ColorMatrixColorFilter (float [] array) { }
		internal float Saturation { get; }
	}

	[Register ("android/graphics/PorterDuffColorFilter", DoNotGenerateAcw = true)]
	public partial class PorterDuffColorFilter : ColorFilter {
		public PorterDuffColorFilter (Color color, PorterDuff.Mode mode) { }
	}

	/// <summary>A bitmap: its size and, when decoded from bytes or a file, nothing more (no pixels are kept).</summary>
	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed partial class Bitmap : Java.Lang.Object {
		internal Bitmap (int width, int height, string source = null) { Width = width; Height = height; Source = source; }

		public int Width { get; }
		public int Height { get; }
		/// <summary>
		/// Counts four bytes per pixel whatever the config, where Android's Rgb565 uses two.
		/// </summary>
		public int ByteCount => Width * Height * 4;
		public bool IsRecycled { get; private set; }
		internal string Source { get; }
		public void Recycle () => IsRecycled = true;

		public static Bitmap CreateBitmap (int width, int height, Config config) => new Bitmap (width, height);
		public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap (dstWidth, dstHeight, src?.Source);
		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height, Matrix m, bool filter) => new Bitmap (width, height, source?.Source);
		/// <summary>
		/// Nothing is written to the stream, yet true is returned.
		/// </summary>
		public bool Compress (CompressFormat format, int quality, System.IO.Stream stream) => true;

		public sealed partial class Config : Java.Lang.Object {
			Config () { }
			public static Config Argb8888 { get; } = new Config ();
			public static Config Rgb565 { get; } = new Config ();
		}

		public sealed partial class CompressFormat : Java.Lang.Object {
			CompressFormat () { }
			public static CompressFormat Png { get; } = new CompressFormat ();
			public static CompressFormat Jpeg { get; } = new CompressFormat ();
		}
	}

	[Register ("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
	public partial class BitmapFactory : Java.Lang.Object {
		/// <summary>
		/// A file that exists gives a 1x1 bitmap whatever it holds, where Android decodes the real
		/// size and gives null for a file that is not an image.
		/// </summary>
		public static Bitmap DecodeFile (string pathName) => System.IO.File.Exists (pathName) ? new Bitmap (1, 1, pathName) : null;
		/// <summary>
		/// The options are ignored. With InJustDecodeBounds, Android returns null and fills
		/// OutWidth and OutHeight, but here a bitmap comes back and the out fields stay 0.
		/// </summary>
		public static Bitmap DecodeFile (string pathName, Options opts) => DecodeFile (pathName);
		/// <summary>
		/// Any non-null data with a positive length gives a 1x1 bitmap, whatever its bytes; Android
		/// gives null for bytes that are not an image.
		/// </summary>
		public static Bitmap DecodeByteArray (byte [] data, int offset, int length) => data == null || length <= 0 ? null : new Bitmap (1, 1);
		public static Bitmap DecodeByteArray (byte [] data, int offset, int length, Options opts) => DecodeByteArray (data, offset, length);
		public static Bitmap DecodeStream (System.IO.Stream stream) => stream == null ? null : new Bitmap (1, 1);
		public static Bitmap DecodeResource (Android.Content.Res.Resources res, int id) => new Bitmap (1, 1, "res:" + id);

		public partial class Options : Java.Lang.Object {
			public bool InJustDecodeBounds { get; set; }
			public int InSampleSize { get; set; }
			public int OutWidth { get; set; }
			public int OutHeight { get; set; }
			public Bitmap.Config InPreferredConfig { get; set; }
		}
	}
}

namespace Android.Graphics.Drawables {

	/// <summary>A drawable: it keeps what it was made from (a resource id, a colour, a bitmap) and its bounds.</summary>
	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public abstract partial class Drawable : Java.Lang.Object {
		protected Drawable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected Drawable () { }

		/// <summary>The resource it was made from (0 if none).</summary>
		public int ResourceId { get; internal set; }
		public Rect Bounds { get; set; } = new Rect ();
		public virtual int IntrinsicWidth => -1;
		public virtual int IntrinsicHeight => -1;
		public virtual int Alpha { get; set; } = 255;
		public ColorFilter ColorFilter { get; private set; }
		public int [] GetState () => Array.Empty<int> ();
		public virtual bool SetState (int [] stateSet) => false;
		public void SetBounds (int left, int top, int right, int bottom) => Bounds = new Rect (left, top, right, bottom);
		public virtual void SetColorFilter (ColorFilter colorFilter) => ColorFilter = colorFilter;
		public void SetColorFilter (Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter (color, mode);
		public void ClearColorFilter () => ColorFilter = null;
		public virtual void SetTint (int tintColor) { }
		public virtual void SetTintList (Android.Content.Res.ColorStateList tint) { }
		public virtual Drawable Mutate () => this;
		public virtual void Draw (Canvas canvas) { }
		public void InvalidateSelf () { }
		public virtual int Opacity => -3;
		public virtual void SetAlpha (int alpha) => Alpha = alpha;
		/// <summary>
		/// Gives an empty BitmapDrawable for any path, even a null or missing one, where Android
		/// returns null when it cannot decode the file.
		/// </summary>
		public static Drawable CreateFromPath (string pathName) => new BitmapDrawable ();
	}

	[Register ("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
	public partial class ColorDrawable : Drawable {
		public ColorDrawable () { }
		public ColorDrawable (Color color) { Color = color; }
		public Color Color { get; set; }
	}

	[Register ("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
	public partial class BitmapDrawable : Drawable {
		public BitmapDrawable () { }
		public BitmapDrawable (Android.Content.Res.Resources res, Bitmap bitmap) { Bitmap = bitmap; }
		public BitmapDrawable (Bitmap bitmap) { Bitmap = bitmap; }
		/// <summary>
		/// IntrinsicWidth and IntrinsicHeight stay -1 here, rather than the bitmap's size as in
		/// Android.
		/// </summary>
		public Bitmap Bitmap { get; }
	}

	[Register ("android/graphics/drawable/GradientDrawable", DoNotGenerateAcw = true)]
	public partial class GradientDrawable : Drawable {
		public GradientDrawable () { }
		public Color Color { get; private set; }
		public float CornerRadius { get; set; }
		public void SetColor (int argb) => Color = new Color (argb);
		public void SetColor (Color color) => Color = color;
		public void SetColor (Android.Content.Res.ColorStateList colorStateList) => Color = new Color (colorStateList?.DefaultColor ?? 0);
		public void SetStroke (int width, Color color) { }
		public void SetStroke (int width, int color) { }
		public void SetCornerRadius (float radius) => CornerRadius = radius;
		public void SetCornerRadii (float [] radii) { }
		public void SetShape (ShapeType shape) { }

		public enum ShapeType { Rectangle = 0, Oval = 1, Line = 2, Ring = 3 }
	}

	[Register ("android/graphics/drawable/LayerDrawable", DoNotGenerateAcw = true)]
	public partial class LayerDrawable : Drawable {
		readonly Drawable [] layers;
		public LayerDrawable (Drawable [] layers) { this.layers = layers ?? Array.Empty<Drawable> (); }
		public int NumberOfLayers => layers.Length;
		public Drawable GetDrawable (int index) => index < layers.Length ? layers [index] : null;
		public Drawable FindDrawableByLayerId (int id) => null;
		public void SetLayerInset (int index, int l, int t, int r, int b) { }
	}

	[Register ("android/graphics/drawable/StateListDrawable", DoNotGenerateAcw = true)]
	public partial class StateListDrawable : Drawable {
		public void AddState (int [] stateSet, Drawable drawable) { }
	}

	[Register ("android/graphics/drawable/InsetDrawable", DoNotGenerateAcw = true)]
	public partial class InsetDrawable : Drawable {
		public InsetDrawable (Drawable drawable, int inset) { Drawable = drawable; }
		public InsetDrawable (Drawable drawable, int insetLeft, int insetTop, int insetRight, int insetBottom) { Drawable = drawable; }
		public Drawable Drawable { get; }
	}

	[Register ("android/graphics/drawable/ShapeDrawable", DoNotGenerateAcw = true)]
	public partial class ShapeDrawable : Drawable {
		public ShapeDrawable () { }
		public ShapeDrawable (Shapes.Shape s) { Shape = s; }
		public Shapes.Shape Shape { get; set; }
		public Paint Paint { get; } = new Paint ();
	}

	[Register ("android/graphics/drawable/AnimationDrawable", DoNotGenerateAcw = true)]
	public partial class AnimationDrawable : Drawable {
		public void Start () { }
		public void Stop () { }
		/// <summary>
		/// Start and Stop do nothing, so this never reports running.
		/// </summary>
		public bool IsRunning => false;
	}

	/// <summary>A vector drawable resource (its file is a placeholder here).</summary>
	sealed class VectorDrawableStandIn : Drawable {
	}
}

namespace Android.Graphics.Drawables.Shapes {

	[Register ("android/graphics/drawable/shapes/Shape", DoNotGenerateAcw = true)]
	public abstract partial class Shape : Java.Lang.Object {
		public virtual void Draw (Canvas canvas, Paint paint) { }
	}

	[Register ("android/graphics/drawable/shapes/RectShape", DoNotGenerateAcw = true)]
	public partial class RectShape : Shape {
	}

	[Register ("android/graphics/drawable/shapes/RoundRectShape", DoNotGenerateAcw = true)]
	public partial class RoundRectShape : RectShape {
		public RoundRectShape (float [] outerRadii, RectF inset, float [] innerRadii) { }
	}

	[Register ("android/graphics/drawable/shapes/OvalShape", DoNotGenerateAcw = true)]
	public partial class OvalShape : RectShape {
	}
}
