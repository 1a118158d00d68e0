// Stand-in for Xamarin.Forms' Android platform (not available here): the renderer bases the app's custom renderers derive from, ExportRenderer, and the renderers made for hosted pages and popups.
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Internals;
using AView = Android.Views.View;
using AWebView = Android.Webkit.WebView;

namespace Xamarin.Forms {

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute {
		public ExportRendererAttribute (Type handler, Type target) : base (handler, target) { }
		public ExportRendererAttribute (Type handler, Type target, Type [] supportedVisuals) : base (handler, target, supportedVisuals) { }
	}
}

namespace Xamarin.Forms.Platform.Android {

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element {
		public ElementChangedEventArgs (TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement> {
		public VisualElementChangedEventArgs (VisualElement oldElement, VisualElement newElement) : base (oldElement, newElement) { }
	}

	public interface IVisualElementRenderer : IRegisterable, IDisposable {
		VisualElement Element { get; }
		AView View { get; }
		event EventHandler<VisualElementChangedEventArgs> ElementChanged;
		void SetElement (VisualElement element);
	}

	/// <summary>A renderer: an Android view group standing for a Forms element, told when the element or its properties change.</summary>
	public abstract class VisualElementRenderer<TElement> : FrameLayout, IVisualElementRenderer where TElement : VisualElement {
		protected VisualElementRenderer (Context context) : base (context) { }
		protected VisualElementRenderer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public TElement Element { get; private set; }
		VisualElement IVisualElementRenderer.Element => Element;
		public AView View => this;

		public event EventHandler<VisualElementChangedEventArgs> ElementChanged;
		public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;

		void IVisualElementRenderer.SetElement (VisualElement element) => SetElement ((TElement) element);

		public void SetElement (TElement element)
		{
			var old = Element;
			if (old != null) {
				old.PropertyChanged -= OnPropertyChanged;
				old.FocusChangeRequested -= OnFocusChangeRequested;
			}
			Element = element;
			if (element != null) {
				element.PropertyChanged += OnPropertyChanged;
				element.FocusChangeRequested += OnFocusChangeRequested;
				Platform.SetRenderer (element, this);
			}
			OnElementChanged (new ElementChangedEventArgs<TElement> (old, element));
			ElementChanged?.Invoke (this, new VisualElementChangedEventArgs (old, element));
		}

		void OnPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			OnElementPropertyChanged (sender, e);
			ElementPropertyChanged?.Invoke (this, e);
		}

		protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e) { }

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e) { }

		// Element.Focus() and Unfocus(): the native view takes or gives up the focus.
		protected virtual void OnFocusChangeRequested (object sender, VisualElement.FocusRequestArgs e)
		{
			if (e.Focus)
				e.Result = RequestFocus ();
			else {
				e.Result = true;
				ClearFocus ();
			}
		}

		/// <summary>
		/// Returns the constraints unchanged as the desired size, without measuring anything,
		/// whereas Xamarin.Forms measures the native view to find the size it asks for.
		/// </summary>
		public virtual SizeRequest GetDesiredSize (int widthConstraint, int heightConstraint) => new SizeRequest (new Size (widthConstraint, heightConstraint));

		/// <summary>
		/// Does nothing in this stub, whereas Xamarin.Forms lays out the renderer's view here.
		/// </summary>
		public void UpdateLayout () { }

		protected override void Dispose (bool disposing)
		{
			if (disposing && Element != null) {
				Element.PropertyChanged -= OnPropertyChanged;
				Platform.SetRenderer (Element, null);
			}
			base.Dispose (disposing);
		}
	}

	/// <summary>A renderer over one native control, the Control.</summary>
	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView {
		protected ViewRenderer (Context context) : base (context) { }
		protected ViewRenderer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public TNativeView Control { get; private set; }

		protected void SetNativeControl (TNativeView control)
		{
			if (Control != null && Control.Parent == this)
				RemoveView (Control);
			Control = control;
			if (control == null)
				return;
			if (control.LayoutParameters == null)
				control.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			if (control.Parent is ViewGroup parent)
				parent.RemoveView (control);
			AddView (control);
		}
	}

	public class ViewRenderer : ViewRenderer<View, AView> {
		public ViewRenderer (Context context) : base (context) { }
		protected ViewRenderer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public class FormsEditText : AndroidX.AppCompat.Widget.AppCompatEditText {
		public FormsEditText (Context context) : base (context) { }
		protected FormsEditText (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public class FormsTextView : TextView {
		public FormsTextView (Context context) : base (context) { }
		protected FormsTextView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	/// <summary>An Entry's text in an edit text, kept the same both ways.</summary>
	public class EntryRenderer : ViewRenderer<Entry, FormsEditText> {
		public EntryRenderer (Context context) : base (context) { }

		/// <summary>
		/// Only Text and Placeholder reach the edit text in this stub; Xamarin.Forms' Entry
		/// renderer also applies properties such as IsPassword, the keyboard and the text colour.
		/// </summary>
		protected override void OnElementChanged (ElementChangedEventArgs<Entry> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null) {
				var edit = new FormsEditText (Context);
				edit.TextChanged += (s, a) => {
					if (Element != null && Element.Text != edit.Text)
						Element.Text = edit.Text;
				};
				SetNativeControl (edit);
			}
			Control.Text = e.NewElement.Text;
			Control.Hint = e.NewElement.Placeholder;
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (Control == null)
				return;
			if (e.PropertyName == Entry.TextProperty.PropertyName && Control.Text != Element.Text)
				Control.Text = Element.Text;
			else if (e.PropertyName == Entry.PlaceholderProperty.PropertyName)
				Control.Hint = Element.Placeholder;
		}
	}

	public class EditorRenderer : ViewRenderer<Editor, FormsEditText> {
		public EditorRenderer (Context context) : base (context) { }

		protected override void OnElementChanged (ElementChangedEventArgs<Editor> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null) {
				var edit = new FormsEditText (Context);
				edit.TextChanged += (s, a) => {
					if (Element != null && Element.Text != edit.Text)
						Element.Text = edit.Text;
				};
				SetNativeControl (edit);
			}
			Control.Text = e.NewElement.Text;
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (Control != null && e.PropertyName == Editor.TextProperty.PropertyName && Control.Text != Element.Text)
				Control.Text = Element.Text;
		}
	}

	/// <summary>A Picker's chosen item in an edit text; focused (Focus(), or a tap), it opens a dialog of its items to choose one.</summary>
	public class PickerRenderer : ViewRenderer<Picker, EditText> {
		global::Android.App.AlertDialog dialog;

		public PickerRenderer (Context context) : base (context) { }

		IElementController ElementController => Element;

		protected override void OnElementChanged (ElementChangedEventArgs<Picker> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl (new EditText (Context) { Focusable = false });
			Control.Text = e.NewElement.SelectedItem?.ToString () ?? "";
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (Control != null && e.PropertyName == Picker.SelectedIndexProperty.PropertyName)
				Control.Text = Element.SelectedItem?.ToString () ?? "";
		}

		protected override void OnFocusChangeRequested (object sender, VisualElement.FocusRequestArgs e)
		{
			base.OnFocusChangeRequested (sender, e);
			if (e.Focus)
				OnClick ();
			else if (dialog != null) {
				dialog.Hide ();
				ElementController.SetValueFromRenderer (VisualElement.IsFocusedPropertyKey, false);
				dialog = null;
			}
		}

		// The items on a number picker in an alert (Cancel, OK); OK chooses the item shown.
		void OnClick ()
		{
			var model = Element;
			if (dialog != null)
				return;
			var picker = new NumberPicker (Context);
			if (model.Items != null && model.Items.Any ()) {
				picker.MaxValue = model.Items.Count - 1;
				picker.MinValue = 0;
				picker.SetDisplayedValues (model.Items.ToArray ());
				picker.WrapSelectorWheel = false;
				picker.Value = model.SelectedIndex;
			}
			var layout = new LinearLayout (Context) { Orientation = Orientation.Vertical };
			layout.AddView (picker);
			ElementController.SetValueFromRenderer (VisualElement.IsFocusedPropertyKey, true);
			var builder = new global::Android.App.AlertDialog.Builder (Context);
			builder.SetView (layout);
			builder.SetTitle (model.Title ?? "");
			builder.SetNegativeButton (global::Android.Resource.String.Cancel, (s, a) => {
				ElementController.SetValueFromRenderer (VisualElement.IsFocusedPropertyKey, false);
				dialog = null;
			});
			builder.SetPositiveButton (global::Android.Resource.String.Ok, (s, a) => {
				ElementController.SetValueFromRenderer (Picker.SelectedIndexProperty, picker.Value);
				if (Element != null)
					ElementController.SetValueFromRenderer (VisualElement.IsFocusedPropertyKey, false);
				dialog = null;
			});
			dialog = builder.Create ();
			dialog.DismissEvent += (s, a) => {
				ElementController?.SetValueFromRenderer (VisualElement.IsFocusedPropertyKey, false);
				dialog = null;
			};
			dialog.Show ();
		}
	}

	public class SwitchRenderer : ViewRenderer<Switch, AndroidX.AppCompat.Widget.SwitchCompat> {
		public SwitchRenderer (Context context) : base (context) { }

		protected override void OnElementChanged (ElementChangedEventArgs<Switch> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null) {
				var control = new AndroidX.AppCompat.Widget.SwitchCompat (Context);
				control.CheckedChange += (s, a) => {
					if (Element != null)
						Element.IsToggled = a.IsChecked;
				};
				SetNativeControl (control);
			}
			Control.Checked = e.NewElement.IsToggled;
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (Control != null && e.PropertyName == Switch.IsToggledProperty.PropertyName && Control.Checked != Element.IsToggled)
				Control.Checked = Element.IsToggled;
		}
	}

	/// <summary>
	/// The check box takes IsChecked only when the element is set: this stub has no
	/// OnElementPropertyChanged, so later IsChecked changes on the element don't reach the native
	/// check box, unlike Xamarin.Forms, which updates it.
	/// </summary>
	public class CheckBoxRenderer : ViewRenderer<CheckBox, global::Android.Widget.CheckBox> {
		public CheckBoxRenderer (Context context) : base (context) { }

		protected override void OnElementChanged (ElementChangedEventArgs<CheckBox> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null) {
				var control = new global::Android.Widget.CheckBox (Context);
				control.CheckedChange += (s, a) => {
					if (Element != null)
						Element.IsChecked = a.IsChecked;
				};
				SetNativeControl (control);
			}
			Control.Checked = e.NewElement.IsChecked;
		}
	}

	public class LabelRenderer : ViewRenderer<Label, TextView> {
		public LabelRenderer (Context context) : base (context) { }

		/// <summary>
		/// Only the plain Text is shown in this stub; Xamarin.Forms' Label renderer also renders
		/// FormattedText and applies colour, font and alignment.
		/// </summary>
		protected override void OnElementChanged (ElementChangedEventArgs<Label> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl (new FormsTextView (Context));
			Control.Text = e.NewElement.Text;
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (Control != null && e.PropertyName == Label.TextProperty.PropertyName)
				Control.Text = Element.Text;
		}
	}

	/// <summary>A Forms WebView over the device's web view: the element's source is loaded into it.</summary>
	public class WebViewRenderer : ViewRenderer<WebView, AWebView> {
		public WebViewRenderer (Context context) : base (context) { }

		public IWebViewController ElementController => Element;

		protected override void OnElementChanged (ElementChangedEventArgs<WebView> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl (new AWebView (Context));
			Load ();
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == WebView.SourceProperty.PropertyName)
				Load ();
		}

		void Load ()
		{
			switch (Element?.Source) {
			case UrlWebViewSource url when !string.IsNullOrEmpty (url.Url):
				Control.LoadUrl (url.Url);
				break;
			case HtmlWebViewSource html:
				Control.LoadDataWithBaseURL (html.BaseUrl, html.Html, "text/html", "UTF-8", null);
				break;
			}
		}
	}

	/// <summary>The renderers of hosted pages: the app's own (exported) renderers are made for the elements they are registered for.</summary>
	public static class Platform {
		static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer> ();
		static readonly ConditionalWeakTable<Element, object> watched = new ConditionalWeakTable<Element, object> ();

		public static IVisualElementRenderer GetRenderer (VisualElement bindable) => bindable != null && renderers.TryGetValue (bindable, out var r) ? r : null;

		public static void SetRenderer (VisualElement bindable, IVisualElementRenderer value)
		{
			renderers.Remove (bindable);
			if (value != null)
				renderers.Add (bindable, value);
		}

		public static IVisualElementRenderer CreateRendererWithContext (VisualElement element, Context context)
		{
			var type = Registrar.Registered.GetHandlerTypeForObject (element);
			IVisualElementRenderer renderer = null;
			if (type != null && typeof (IVisualElementRenderer).IsAssignableFrom (type))
				renderer = (IVisualElementRenderer) Activator.CreateInstance (type, context);
			renderer ??= new ViewRenderer (context);
			if (!(renderer is ViewRenderer) || element is View)
				renderer.SetElement (element);
			return renderer;
		}

		// Makes the app's renderers for a page's elements, and for elements added later.
		internal static void AttachRenderers (Element root, Context context)
		{
			if (context == null || root == null)
				return;
			foreach (var e in new [] { root }.Concat (root.Descendants ()))
				Attach (e, context);
			if (watched.TryGetValue (root, out _))
				return;
			watched.Add (root, context);
			root.DescendantAdded += (s, a) => {
				foreach (var e in new [] { a.Element }.Concat (a.Element.Descendants ()))
					Attach (e, context);
			};
		}

		static void Attach (Element element, Context context)
		{
			if (!(element is VisualElement visual) || GetRenderer (visual) != null)
				return;
			try {
				var type = Registrar.Registered.GetHandlerTypeForObject (visual);
				if (type == null || type.Assembly == typeof (Platform).Assembly || !typeof (IVisualElementRenderer).IsAssignableFrom (type))
					return;
				var renderer = (IVisualElementRenderer) Activator.CreateInstance (type, context);
				renderer.SetElement (visual);
			} catch (Exception e) {
				System.Diagnostics.Debug.WriteLine ("Renderer for " + element + " failed: " + e);
			}
		}
	}
}
