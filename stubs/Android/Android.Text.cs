// Stand-in for the Android platform (device not available here): Android.Text, spanned text that keeps its plain text (ToString) and its spans, Html.FromHtml, text watchers and filters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Android.Text {

	[Flags]
	public enum SpanTypes { ExclusiveExclusive = 33, ExclusiveInclusive = 34, InclusiveExclusive = 17, InclusiveInclusive = 18, Paragraph = 51, Composing = 256, PointMark = 17 }

	[Flags]
	public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63, SeparatorLineBreakParagraph = 1 }

	[Flags]
	public enum InputTypes {
		Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
		TextVariationEmailAddress = 32, TextVariationPassword = 128, TextVariationVisiblePassword = 144, TextVariationPersonName = 96,
		TextVariationPostalAddress = 112, TextVariationUri = 16, TextFlagCapSentences = 16384, TextFlagCapWords = 8192, TextFlagCapCharacters = 4096,
		TextFlagNoSuggestions = 524288, TextFlagMultiLine = 131072, NumberFlagDecimal = 8192, NumberFlagSigned = 4096, NumberVariationPassword = 16,
	}

	[Register ("android/text/Spanned", "", "Android.Text.ISpannedInvoker")]
	public interface ISpanned : ICharSequence {
		int GetSpanStart (Java.Lang.Object tag);
		int GetSpanEnd (Java.Lang.Object tag);
		SpanTypes GetSpanFlags (Java.Lang.Object tag);
		Java.Lang.Object [] GetSpans (int start, int end, Java.Lang.Class type);
	}

	[Register ("android/text/Spannable", "", "Android.Text.ISpannableInvoker")]
	public interface ISpannable : ISpanned {
		void SetSpan (Java.Lang.Object what, int start, int end, [GeneratedEnum] SpanTypes flags);
		void RemoveSpan (Java.Lang.Object what);
	}

	[Register ("android/text/Editable", "", "Android.Text.IEditableInvoker")]
	public interface IEditable : ISpannable {
		IEditable Append (ICharSequence text);
		IEditable Insert (int where, ICharSequence text);
		IEditable Delete (int st, int en);
		IEditable Replace (int st, int en, ICharSequence text);
		void Clear ();
	}

	/// <summary>Plain text with spans kept beside it.</summary>
	[Register ("android/text/SpannableString", DoNotGenerateAcw = true)]
	public partial class SpannableString : Java.Lang.Object, ISpannable {
		protected string text;
		internal readonly List<(Java.Lang.Object what, int start, int end, SpanTypes flags)> Spans = new List<(Java.Lang.Object, int, int, SpanTypes)> ();

		public SpannableString (string source) { text = source ?? ""; }
		public SpannableString (ICharSequence source)
		{
			text = source?.ToString () ?? "";
			if (source is SpannableString s)
				Spans.AddRange (s.Spans);
		}

		public static SpannableString ValueOf (ICharSequence source) => new SpannableString (source);

		public int Length () => text.Length;
		public char CharAt (int index) => text [index];
		/// <summary>
		/// Keeps the characters but none of the spans, whereas Android's
		/// SpannableString.subSequence copies the spans that fall in the range.
		/// </summary>
		public ICharSequence SubSequenceFormatted (int start, int end) => new SpannableString (text.Substring (start, end - start));
		public string SubSequence (int start, int end) => text.Substring (start, end - start);
		public IEnumerator<char> GetEnumerator () => text.GetEnumerator ();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () => text.GetEnumerator ();
		public override string ToString () => text;

		public void SetSpan (Java.Lang.Object what, int start, int end, [GeneratedEnum] SpanTypes flags)
		{
			if (start < 0 || end > text.Length || start > end)
				throw new IndexOutOfBoundsException ("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
			Spans.RemoveAll (s => s.what == what);
			Spans.Add ((what, start, end, flags));
		}

		public void RemoveSpan (Java.Lang.Object what) => Spans.RemoveAll (s => s.what == what);
		public int GetSpanStart (Java.Lang.Object tag) => Spans.FirstOrDefault (s => s.what == tag).what != null ? Spans.First (s => s.what == tag).start : -1;
		public int GetSpanEnd (Java.Lang.Object tag) => Spans.FirstOrDefault (s => s.what == tag).what != null ? Spans.First (s => s.what == tag).end : -1;
		public SpanTypes GetSpanFlags (Java.Lang.Object tag) => Spans.FirstOrDefault (s => s.what == tag).flags;
		/// <summary>
		/// Only spans that strictly overlap are returned, so an empty span or an empty query range
		/// never matches; Android's getSpans also returns spans that touch the range in those
		/// cases.
		/// </summary>
		public Java.Lang.Object [] GetSpans (int start, int end, Java.Lang.Class type) =>
			Spans.Where (s => s.start < end && s.end > start && (type?.Type == null || type.Type.IsInstanceOfType (s.what))).Select (s => s.what).ToArray ();
	}

	/// <summary>The common base of Android's spannable strings, as code that casts to it names it.</summary>
	[Register ("android/text/SpannableStringInternal", DoNotGenerateAcw = true)]
	public abstract partial class SpannableStringInternal : Java.Lang.Object {
	}

	[Register ("android/text/SpannedString", DoNotGenerateAcw = true)]
	public sealed partial class SpannedString : SpannableString {
		public SpannedString (ICharSequence source) : base (source) { }
	}

	[Register ("android/text/SpannableStringBuilder", DoNotGenerateAcw = true)]
	public partial class SpannableStringBuilder : SpannableString, IEditable {
		public SpannableStringBuilder () : base ("") { }
		public SpannableStringBuilder (string text) : base (text) { }
		public SpannableStringBuilder (ICharSequence text) : base (text) { }

		/// <summary>
		/// This hook is empty, so no edit notifies TextWatcher spans, unlike Android's
		/// SpannableStringBuilder, which calls the watchers attached to it.
		/// </summary>
		protected virtual void Changed () { }

		public IEditable Append (ICharSequence text) { this.text += text?.ToString (); Changed (); return this; }
		public SpannableStringBuilder Append (string text) { this.text += text; Changed (); return this; }
		public SpannableStringBuilder Append (ICharSequence text, Java.Lang.Object what, [GeneratedEnum] SpanTypes flags)
		{
			var start = this.text.Length;
			Append (text);
			SetSpan (what, start, this.text.Length, flags);
			return this;
		}
		/// <summary>
		/// This method and Delete and Replace change only the text, so span offsets stay where they
		/// were; Android shifts or shrinks spans to follow each edit.
		/// </summary>
		public IEditable Insert (int where, ICharSequence text) { this.text = this.text.Insert (where, text?.ToString () ?? ""); Changed (); return this; }
		public IEditable Delete (int st, int en) { text = text.Remove (st, en - st); Changed (); return this; }
		public IEditable Replace (int st, int en, ICharSequence tb) { text = text.Substring (0, st) + tb?.ToString () + text.Substring (en); Changed (); return this; }
		public void Clear () { text = ""; Spans.Clear (); Changed (); }
	}

	public partial class TextChangedEventArgs : EventArgs {
		public TextChangedEventArgs (ICharSequence text, int start, int before, int after) { Text = text ?? new Java.Lang.String (""); Start = start; BeforeCount = before; AfterCount = after; }
		public IEnumerable<char> Text { get; }
		public int Start { get; }
		public int BeforeCount { get; }
		public int AfterCount { get; }
	}

	public partial class AfterTextChangedEventArgs : EventArgs {
		public AfterTextChangedEventArgs (IEditable editable) { Editable = editable; }
		public IEditable Editable { get; }
	}

	[Register ("android/text/TextWatcher", "", "Android.Text.ITextWatcherInvoker")]
	public interface ITextWatcher : INoCopySpan {
		void AfterTextChanged (IEditable s);
		void BeforeTextChanged (ICharSequence s, int start, int count, int after);
		void OnTextChanged (ICharSequence s, int start, int before, int count);
	}

	public interface INoCopySpan : IJavaObject, IJavaPeerable {
	}

	[Register ("android/text/InputFilter", "", "Android.Text.IInputFilterInvoker")]
	public interface IInputFilter : IJavaObject, IJavaPeerable {
		ICharSequence FilterFormatted (ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
	}

	[Register ("android/text/InputFilter$LengthFilter", DoNotGenerateAcw = true)]
	public partial class InputFilterLengthFilter : Java.Lang.Object, IInputFilter {
		public InputFilterLengthFilter (int max) { Max = max; }
		public int Max { get; }
		public virtual ICharSequence FilterFormatted (ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
		{
			var keep = Max - ((dest?.Length () ?? 0) - (dend - dstart));
			if (keep <= 0)
				return new Java.Lang.String ("");
			// The cut can land between the two halves of a surrogate pair; Android's LengthFilter
			// steps back one character in that case.
			if (keep >= end - start)
				return null;
			return source.SubSequenceFormatted (start, start + keep);
		}
	}

	[Register ("android/text/InputFilter$AllCaps", DoNotGenerateAcw = true)]
	public partial class InputFilterAllCaps : Java.Lang.Object, IInputFilter {
		/// <summary>
		/// This always returns a new plain upper-cased string without spans, whereas Android's
		/// AllCaps returns null when nothing needs changing and keeps spans.
		/// </summary>
		public virtual ICharSequence FilterFormatted (ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend) =>
			new Java.Lang.String (source.ToString ().Substring (start, end - start).ToUpperInvariant ());
	}

	[Register ("android/text/TextPaint", DoNotGenerateAcw = true)]
	public partial class TextPaint : Android.Graphics.Paint {
		public TextPaint () { }
		public int LinkColor { get; set; }
		public int BgColor { get; set; }
	}

	public static partial class TextUtils {
		public static bool IsEmpty (string str) => string.IsNullOrEmpty (str);
		public static bool IsEmpty (ICharSequence str) => str == null || str.Length () == 0;
		public static string Join (string delimiter, IEnumerable<object> tokens) => string.Join (delimiter, tokens);
		public static string HtmlEncode (string s) => WebUtility.HtmlEncode (s);

		public enum TruncateAt { Start = 0, Middle = 1, End = 2, Marquee = 3 }
	}

	/// <summary>HTML to spanned text: tags dropped (br/p/div/li as line breaks), entities decoded.</summary>
	[Register ("android/text/Html", DoNotGenerateAcw = true)]
	public partial class Html : Java.Lang.Object {
		protected Html (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		[Register ("android/text/Html$ImageGetter", "", "Android.Text.Html/IImageGetterInvoker")]
		public interface IImageGetter : IJavaObject, IJavaPeerable {
			Android.Graphics.Drawables.Drawable GetDrawable (string source);
		}

		[Register ("android/text/Html$TagHandler", "", "Android.Text.Html/ITagHandlerInvoker")]
		public interface ITagHandler : IJavaObject, IJavaPeerable {
		}

		public static ISpanned FromHtml (string source) => FromHtml (source, FromHtmlOptions.ModeLegacy);
		/// <summary>
		/// The result carries no spans at all, and the flags, image getter and tag handler are
		/// ignored; Android's FromHtml turns tags such as b, i and a into style and URL spans.
		/// </summary>
		public static ISpanned FromHtml (string source, [GeneratedEnum] FromHtmlOptions flags) => new SpannedString (new Java.Lang.String (PlainText (source)));
		public static ISpanned FromHtml (string source, [GeneratedEnum] FromHtmlOptions flags, IImageGetter imageGetter, ITagHandler tagHandler) => FromHtml (source, flags);
		/// <summary>
		/// This only HTML-encodes the plain text; Android's ToHtml turns spans back into tags and
		/// wraps paragraphs.
		/// </summary>
		public static string ToHtml (ISpanned text) => WebUtility.HtmlEncode (text?.ToString () ?? "");
		public static string EscapeHtml (ICharSequence text) => WebUtility.HtmlEncode (text?.ToString () ?? "");

		internal static string PlainText (string html)
		{
			if (string.IsNullOrEmpty (html))
				return "";
			var s = Regex.Replace (html, @"\s+", " ");
			s = Regex.Replace (s, @"<\s*br\s*/?\s*>", "\n", RegexOptions.IgnoreCase);
			s = Regex.Replace (s, @"<\s*/\s*(p|div|h[1-6])\s*>", "\n\n", RegexOptions.IgnoreCase);
			s = Regex.Replace (s, @"<\s*li[^>]*>", "\n• ", RegexOptions.IgnoreCase);
			s = Regex.Replace (s, @"<(script|style)[^>]*>.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			s = Regex.Replace (s, "<[^>]*>", "");
			s = WebUtility.HtmlDecode (s);
			return Regex.Replace (s, @"[ \t]*\n[ \t]*", "\n").Trim ('\n', ' ');
		}
	}

	[Register ("android/text/Selection", DoNotGenerateAcw = true)]
	public partial class Selection : Java.Lang.Object {
		/// <summary>
		/// Both methods do nothing real: the selection is never set and the start is always -1,
		/// while Android stores selection spans and reads them back.
		/// </summary>
		public static void SetSelection (ISpannable text, int index) { }
		public static int GetSelectionStart (ICharSequence text) => -1;
	}
}

// Android.Text.Method and Android.Text.Style stand here because the bindings' generated usings name them.

namespace Android.Text.Method {

	public interface IMovementMethod : IJavaObject, IJavaPeerable {
	}

	public interface ITransformationMethod : IJavaObject, IJavaPeerable {
	}

	public interface IKeyListener : IJavaObject, IJavaPeerable {
	}

	[Register ("android/text/method/BaseMovementMethod", DoNotGenerateAcw = true)]
	public partial class BaseMovementMethod : Java.Lang.Object, IMovementMethod {
	}

	[Register ("android/text/method/ScrollingMovementMethod", DoNotGenerateAcw = true)]
	public partial class ScrollingMovementMethod : BaseMovementMethod {
		public ScrollingMovementMethod () { }
		public static IMovementMethod Instance { get; } = new ScrollingMovementMethod ();
	}

	[Register ("android/text/method/LinkMovementMethod", DoNotGenerateAcw = true)]
	public partial class LinkMovementMethod : ScrollingMovementMethod {
		protected LinkMovementMethod (IntPtr handle, JniHandleOwnership transfer) { }
		public LinkMovementMethod () { }
		public static new IMovementMethod Instance { get; } = new LinkMovementMethod ();
	}

	[Register ("android/text/method/PasswordTransformationMethod", DoNotGenerateAcw = true)]
	public partial class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod {
		public PasswordTransformationMethod () { }
		public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod ();
	}

	[Register ("android/text/method/HideReturnsTransformationMethod", DoNotGenerateAcw = true)]
	public partial class HideReturnsTransformationMethod : Java.Lang.Object, ITransformationMethod {
		public static HideReturnsTransformationMethod Instance { get; } = new HideReturnsTransformationMethod ();
	}

	[Register ("android/text/method/DigitsKeyListener", DoNotGenerateAcw = true)]
	public partial class DigitsKeyListener : Java.Lang.Object, IKeyListener {
		/// <summary>
		/// The accepted characters, sign and decimal options are ignored, so the listener restricts
		/// nothing, unlike Android's, which accepts only the given characters.
		/// </summary>
		public static DigitsKeyListener GetInstance (string accepted) => new DigitsKeyListener ();
		public static DigitsKeyListener GetInstance (bool sign, bool @decimal) => new DigitsKeyListener ();
	}
}

namespace Android.Text.Style {

	[Register ("android/text/style/CharacterStyle", DoNotGenerateAcw = true)]
	public abstract partial class CharacterStyle : Java.Lang.Object {
		public abstract void UpdateDrawState (TextPaint tp);
	}

	[Register ("android/text/style/MetricAffectingSpan", DoNotGenerateAcw = true)]
	public abstract partial class MetricAffectingSpan : CharacterStyle {
		public abstract void UpdateMeasureState (TextPaint textPaint);
	}

	[Register ("android/text/style/StyleSpan", DoNotGenerateAcw = true)]
	public partial class StyleSpan : MetricAffectingSpan {
		protected StyleSpan (IntPtr handle, JniHandleOwnership transfer) { }
		public StyleSpan ([GeneratedEnum] Android.Graphics.TypefaceStyle style) { Style = style; }
		public Android.Graphics.TypefaceStyle Style { get; }
		/// <summary>
		/// The paint is left unchanged here and in the other style spans below, whereas Android's
		/// spans set bold or italic, colours, underline, strike-through or size on the paint.
		/// </summary>
		public override void UpdateDrawState (TextPaint ds) { }
		public override void UpdateMeasureState (TextPaint paint) { }
	}

	[Register ("android/text/style/ForegroundColorSpan", DoNotGenerateAcw = true)]
	public partial class ForegroundColorSpan : CharacterStyle {
		public ForegroundColorSpan (int color) { ForegroundColor = color; }
		public ForegroundColorSpan (Android.Graphics.Color color) { ForegroundColor = color.ToArgb (); }
		public int ForegroundColor { get; }
		public override void UpdateDrawState (TextPaint ds) { }
	}

	[Register ("android/text/style/BackgroundColorSpan", DoNotGenerateAcw = true)]
	public partial class BackgroundColorSpan : CharacterStyle {
		public BackgroundColorSpan (int color) { }
		public override void UpdateDrawState (TextPaint ds) { }
	}

	[Register ("android/text/style/UnderlineSpan", DoNotGenerateAcw = true)]
	public partial class UnderlineSpan : CharacterStyle {
		public override void UpdateDrawState (TextPaint ds) { }
	}

	[Register ("android/text/style/StrikethroughSpan", DoNotGenerateAcw = true)]
	public partial class StrikethroughSpan : CharacterStyle {
		public override void UpdateDrawState (TextPaint ds) { }
	}

	[Register ("android/text/style/RelativeSizeSpan", DoNotGenerateAcw = true)]
	public partial class RelativeSizeSpan : MetricAffectingSpan {
		public RelativeSizeSpan (float proportion) { }
		public override void UpdateDrawState (TextPaint ds) { }
		public override void UpdateMeasureState (TextPaint ds) { }
	}

	[Register ("android/text/style/AbsoluteSizeSpan", DoNotGenerateAcw = true)]
	public partial class AbsoluteSizeSpan : MetricAffectingSpan {
		public AbsoluteSizeSpan (int size) { }
		public AbsoluteSizeSpan (int size, bool dip) { }
		public override void UpdateDrawState (TextPaint ds) { }
		public override void UpdateMeasureState (TextPaint ds) { }
	}

	[Register ("android/text/style/TypefaceSpan", DoNotGenerateAcw = true)]
	public partial class TypefaceSpan : MetricAffectingSpan {
		public TypefaceSpan (string family) { }
		public override void UpdateDrawState (TextPaint ds) { }
		public override void UpdateMeasureState (TextPaint ds) { }
	}

	/// <summary>A tappable span: OnClick runs when the host taps the span's text.</summary>
	[Register ("android/text/style/ClickableSpan", DoNotGenerateAcw = true)]
	public abstract partial class ClickableSpan : CharacterStyle {
		protected ClickableSpan () { }
		public abstract void OnClick (Android.Views.View widget);
		public override void UpdateDrawState (TextPaint ds) { }
	}

	[Register ("android/text/style/URLSpan", DoNotGenerateAcw = true)]
	public partial class URLSpan : ClickableSpan {
		public URLSpan (string url) { URL = url; }
		public string URL { get; }
		/// <summary>
		/// A null widget or context does nothing, and a missing handler activity surfaces from
		/// StartActivity; Android's URLSpan catches that case and only logs it.
		/// </summary>
		public override void OnClick (Android.Views.View widget) => widget?.Context?.StartActivity (new Android.Content.Intent (Android.Content.Intent.ActionView, Android.Net.Uri.Parse (URL)));
	}
}
