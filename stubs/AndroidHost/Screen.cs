// The host's part of Android (not available here): the screen as text: the top activity's views, the Forms elements of hosted pages, dialogs, popups and toasts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidDevice;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using Device = AndroidDevice.Device;
using FView = Xamarin.Forms.View;

namespace AndroidHost
{
	/// <summary>One printed line: what it shows and what a command can reach through it.</summary>
	sealed class Node
	{
		public int Depth;
		public string Name, Type, Text, Flags;
		public object Target;

		public override string ToString()
		{
			var s = new StringBuilder(new string(' ', Depth * 2));
			if (Name != null)
				s.Append(Name).Append(' ');
			s.Append(Type);
			if (Text != null)
				s.Append(" \"").Append(Text.Replace("\n", " ").Trim()).Append('"');
			if (!string.IsNullOrEmpty(Flags))
				s.Append(' ').Append(Flags);
			return s.ToString();
		}
	}

	sealed class Screen
	{
		/// <summary>How long the screen must stay the same, with the loop idle, before it is printed.</summary>
		public static int QuietMillis = 300;
		/// <summary>How long it must stay the same while work is still open (a handler waiting on the user or a slow request).</summary>
		public static int BusyMillis = 5000;
		public static int TimeoutMillis = 60000;

		readonly HashSet<Intent> seenExternal = new HashSet<Intent>();

		/// <summary>The layers on screen, bottom first: the activity, the popups in its window, then dialogs (windows of their own); each a list of nodes.</summary>
		public List<List<Node>> Layers { get; private set; } = new List<List<Node>>();

		/// <summary>How many popups the last render found over the activity on screen.</summary>
		int popups;

		/// <summary>Lets posted work and open requests finish (until the screen stays the same), then prints it.</summary>
		public string Settle()
		{
			var total = System.Diagnostics.Stopwatch.StartNew();
			var stable = System.Diagnostics.Stopwatch.StartNew();
			string last = null;
			while (true)
			{
				var idle = Device.RunUntilIdle(QuietMillis);
				Device.RunFor(QuietMillis);
				idle &= Device.RunUntilIdle(QuietMillis);
				var now = Render();
				if (now != last)
				{
					last = now;
					stable.Restart();
					continue;
				}
				// Open work while a dialog or popup waits for an answer is the app waiting on the user.
				var asking = Device.Dialogs.Count > 0 || popups > 0;
				if (idle || asking || stable.ElapsedMilliseconds >= BusyMillis || total.ElapsedMilliseconds >= TimeoutMillis)
					return last + Events();
			}
		}

		string Events()
		{
			var s = new StringBuilder();
			foreach (var t in Device.TakeToasts())
				s.Append("toast \"").Append(t).Append("\"\n");
			foreach (var i in Device.ExternalIntents.Where(seenExternal.Add))
				s.Append("external ").Append(i.Action).Append(' ').Append(i.Data?.ToString() ?? i.Component?.ClassName ?? "").Append('\n');
			foreach (var e in Device.TakeErrors())
				s.Append("error ").Append(Describe(e)).Append('\n');
			return s.ToString();
		}

		public static string Describe(Exception e)
		{
			while (e is System.Reflection.TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			// The app's frame nearest the throw, as "Class.Method:line".
			var frame = e.StackTrace?.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith("at EvdeRio.") || l.StartsWith("at SharedForms.") || l.StartsWith("at BELLERIA.") || l.StartsWith("at Talvador."));
			if (frame != null)
			{
				var method = frame.Substring(3, frame.IndexOf('(') > 3 ? frame.IndexOf('(') - 3 : frame.Length - 3);
				var parts = method.Split('.');
				method = parts.Length >= 2 ? parts[parts.Length - 2] + "." + parts[parts.Length - 1] : method;
				var line = frame.LastIndexOf(":line ");
				frame = method + (line > 0 ? ":" + frame.Substring(line + 6) : "");
			}
			return e.GetType().Name + ": " + e.Message.Split('\n')[0] + (frame == null ? "" : " at " + frame);
		}

		/// <summary>The screen now: the top activity, then each popup, then each dialog.</summary>
		public string Render()
		{
			Layers = new List<List<Node>>();
			var s = new StringBuilder();
			var activity = Device.CurrentActivity;
			var top = new List<Node>();
			if (activity != null)
			{
				try
				{
					Walk(activity.Window.DecorView, 0, top);
				}
				catch (Exception e)
				{
					top.Add(new Node { Type = "error", Text = Describe(e) });
				}
				s.Append("== ").Append(activity.GetType().Name).Append('\n');
			}
			else
			{
				s.Append("== (no activity)\n");
			}
			Layers.Add(top);
			foreach (var n in top)
				s.Append(n).Append('\n');

			// The popups in the activity's window, in the order they went in.
			var shown = activity == null ? new List<PageHostView>() : Children((ViewGroup)activity.Window.DecorView).OfType<PageHostView>().Where(Popup).ToList();
			popups = shown.Count;
			foreach (var popup in shown.Select(h => h.Navigation.Root))
			{
				var layer = new List<Node> { new Node { Type = "popup " + popup.GetType().Name, Target = popup } };
				WalkForms(popup, 1, layer, skipSelf: true);
				Layers.Add(layer);
				foreach (var n in layer)
					s.Append(n).Append('\n');
			}

			foreach (var d in Device.Dialogs)
			{
				var layer = new List<Node>();
				var head = new Node { Type = "dialog " + d.GetType().Name, Target = d };
				if (!string.IsNullOrEmpty(d.DeviceTitle))
					head.Text = d.DeviceTitle;
				if (!string.IsNullOrEmpty(d.DeviceMessage))
					head.Flags = "\"" + d.DeviceMessage.Replace("\n", " ") + "\"";
				layer.Add(head);
				Walk(d.Window.DecorView, 1, layer);
				foreach (var item in d.DeviceItems)
					layer.Add(new Node { Depth = 1, Type = "item", Text = item.Key, Target = d });
				foreach (var button in d.DeviceButtons)
					layer.Add(new Node { Depth = 1, Type = "button", Text = button.Key, Target = d });
				Layers.Add(layer);
				foreach (var n in layer)
					s.Append(n).Append('\n');
			}

			return s.ToString();
		}

		// Android views: a view is printed if it shows something (text, an image with an id), takes input, or holds
		// printed views under an id of the app's; other groups are transparent.
		static void Walk(AView view, int depth, List<Node> into)
		{
			if (view == null || view.Visibility != ViewStates.Visible)
				return;
			var id = view.Id > 0 ? Device.IdName(view.Id) : null;
			if (id != null && id.StartsWith("android:"))
				id = null;
			var node = new Node { Depth = depth, Name = id, Type = view.GetType().Name, Target = view };
			var clickable = view.HasOnClickListeners || view.Parent is AdapterView;

			if (view is PageHostView host)
			{
				if (Popup(host))
					return;
				var page = host.Page;
				node.Type = page == null ? "PageHostView" : page.GetType().Name;
				node.Flags = "(forms)";
				into.Add(node);
				if (page != null)
					WalkForms(page, depth + 1, into, skipSelf: true);
				return;
			}

			switch (view)
			{
				case EditText edit:
					node.Text = edit.Text;
					if (!string.IsNullOrEmpty(edit.Hint))
						node.Flags = "hint \"" + edit.Hint + "\"";
					break;
				case CompoundButton check:
					node.Text = check.Text;
					node.Flags = check.Checked ? "on" : "off";
					break;
				case TextView text:
					node.Text = string.IsNullOrEmpty(text.Text) ? null : text.Text;
					if (view.Selected)
						node.Flags = "selected";
					break;
				case AndroidX.AppCompat.Widget.SearchView search:
					node.Text = search.Query;
					break;
				case Android.Webkit.WebView web:
					// What the page shows: its loaded HTML's text, or the address loaded.
					node.Text = (web.Data ?? web.Html) is string html ? PageText(html) : web.Url;
					break;
			}
			if (node.Text == null && !string.IsNullOrEmpty(view.ContentDescription))
				node.Flags = "[" + view.ContentDescription + "]";
			if (!view.Enabled)
				node.Flags = (node.Flags + " disabled").Trim();

			var children = new List<Node>();
			if (view is ViewGroup group)
				for (var i = 0; i < group.ChildCount; i++)
					Walk(group.GetChildAt(i), depth + 1, children);
			// A number picker: each value it turns to, the one it shows selected.
			if (view is NumberPicker wheel && wheel.GetDisplayedValues() is string[] values)
				children.AddRange(values.Select((v, i) => new Node { Depth = depth + 1, Type = "value", Text = v, Target = wheel, Flags = i == wheel.Value - wheel.MinValue ? "selected" : null }));

			var shows = node.Text != null || node.Flags != null || clickable || view is EditText || view is CompoundButton || view is NumberPicker
				|| (id != null && (view is ImageView || view is AdapterView || view is AndroidX.RecyclerView.Widget.RecyclerView));
			Add(into, node, children, shows || (id != null && children.Count > 0));
		}

		// Forms elements: printed if named (x:Name), showing text, or taking input or taps; layouts are transparent.
		public static void WalkForms(Element element, int depth, List<Node> into, bool skipSelf = false)
		{
			if (element is VisualElement visual && !visual.IsVisible)
				return;
			if (element is Page shown)
				FormsAlerts.Shown(shown);
			var node = new Node { Depth = depth, Name = element.StyleId, Type = element.GetType().Name, Target = element };
			var flags = new List<string>();
			var shows = true;
			switch (element)
			{
				case Label label:
					node.Text = label.FormattedText?.ToString() ?? label.Text;
					break;
				case Xamarin.Forms.Button button:
					node.Text = button.Text ?? "";
					// A button showing an image (and maybe no text): the image's name, as on an image button.
					if (button.ImageSource is FileImageSource buttonImage)
						flags.Add("[" + buttonImage.File + "]");
					break;
				case Entry entry:
					node.Text = entry.Text ?? "";
					if (!string.IsNullOrEmpty(entry.Placeholder))
						flags.Add("hint \"" + entry.Placeholder + "\"");
					break;
				case Editor editor:
					node.Text = editor.Text ?? "";
					if (!string.IsNullOrEmpty(editor.Placeholder))
						flags.Add("hint \"" + editor.Placeholder + "\"");
					break;
				case SearchBar bar:
					node.Text = bar.Text ?? "";
					if (!string.IsNullOrEmpty(bar.Placeholder))
						flags.Add("hint \"" + bar.Placeholder + "\"");
					break;
				case Picker picker:
					node.Text = picker.SelectedItem == null ? null : picker.ItemDisplayBinding == null ? picker.SelectedItem.ToString() : picker.Items.ElementAtOrDefault(picker.SelectedIndex);
					if (!string.IsNullOrEmpty(picker.Title))
						flags.Add("title \"" + picker.Title + "\"");
					flags.Add(picker.Items.Count + " items");
					break;
				case Xamarin.Forms.Switch toggle:
					flags.Add(toggle.IsToggled ? "on" : "off");
					break;
				case Xamarin.Forms.CheckBox check:
					flags.Add(check.IsChecked ? "on" : "off");
					break;
				case Xamarin.Forms.RadioButton radio:
					node.Text = radio.Content?.ToString();
					flags.Add(radio.IsChecked ? "on" : "off");
					break;
				case TextCell cell:
					node.Text = cell.Text;
					if (!string.IsNullOrEmpty(cell.Detail))
						flags.Add("\"" + cell.Detail + "\"");
					break;
				case Xamarin.Forms.ImageButton image when image.Source is FileImageSource file:
					// What the user sees on an image button is its image: the file's name.
					flags.Add("[" + file.File + "]");
					break;
				case MenuItem item:
					node.Text = item.Text;
					break;
				case Xamarin.Forms.WebView shownWeb:
					// What the page shows: an HTML source's text, or the address loaded.
					node.Text = shownWeb.Source is HtmlWebViewSource html ? PageText(html.Html ?? "") : (shownWeb.Source as UrlWebViewSource)?.Url;
					break;
				case Span _:
					return;
				default:
					shows = element.StyleId != null || element is Xamarin.Forms.ImageButton || element is ItemsView || element is Xamarin.Forms.ListView || Tappable(element);
					break;
			}
			if (node.Text != null && node.Text.Length == 0 && element is Label)
				node.Text = null;
			if (Tappable(element))
				flags.Add("tap");
			if (element is VisualElement v && !v.IsEnabled)
				flags.Add("disabled");
			node.Flags = string.Join(" ", flags);
			if (element is Label && node.Text == null && element.StyleId == null && !Tappable(element))
				shows = false;

			var children = new List<Node>();
			try
			{
				foreach (var child in Children(element))
					WalkForms(child, depth + 1, children);
			}
			catch (Exception e)
			{
				// The app's code that makes the list's rows failed (a renderer would crash the app here): shown, not fatal.
				children.Add(new Node { Depth = depth + 1, Type = "error", Text = Describe(e) });
			}
			// A web page's form, as its native web view holds it: the fields to type into, the buttons to tap.
			if (element is Xamarin.Forms.WebView web && Xamarin.Forms.Platform.Android.Platform.GetRenderer(web)?.View is Android.Views.ViewGroup rendered && FindWebView(rendered) is Android.Webkit.WebView page)
			{
				children.AddRange(page.FormFields.Select(f => new Node { Depth = depth + 1, Name = f.Name, Type = "input", Text = f.Value ?? "", Target = f, Flags = "" }));
				children.AddRange(page.FormButtons.Select(b => new Node { Depth = depth + 1, Type = "button", Text = b.Text, Target = b, Flags = "" }));
			}

			Add(into, node, children, !skipSelf && (shows || (element.StyleId != null && children.Count > 0)));
		}

		/// <summary>The text a web page shows: its HTML without styles, scripts and tags, its entities read, its spaces run together.</summary>
		static string PageText(string html)
		{
			var shown = Regex.Replace(html, "<style.*?</style>|<script.*?</script>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			return Regex.Replace(System.Net.WebUtility.HtmlDecode(Regex.Replace(shown, "<[^>]*>", " ")), "\\s+", " ").Trim();
		}

		/// <summary>The node and its children, or, a node that shows nothing, its children a level up.</summary>
		static void Add(List<Node> into, Node node, List<Node> children, bool keep)
		{
			if (keep)
				into.Add(node);
			else
				foreach (var c in children)
					c.Depth--;
			into.AddRange(children);
		}

		static Android.Webkit.WebView FindWebView(Android.Views.View view)
		{
			if (view is Android.Webkit.WebView web)
				return web;
			if (view is Android.Views.ViewGroup group)
				for (var i = 0; i < group.ChildCount; i++)
					if (FindWebView(group.GetChildAt(i)) is Android.Webkit.WebView found)
						return found;
			return null;
		}

		/// <summary>A grouped list's rows: each group's header cell (inGroup -1), then its item cells.</summary>
		public static IEnumerable<(Cell cell, int group, int inGroup)> Rows(Xamarin.Forms.ListView list)
		{
			var groups = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
			for (var g = 0; g < groups.Count; g++)
			{
				yield return (groups[g], g, -1);
				var items = groups.GetGroup(g);
				for (var i = 0; i < items.Count && i < ItemViews.MaxItems; i++)
					yield return (ItemViews.Row(list, i, g), g, i);
			}
		}

		static bool Popup(PageHostView host) => host.Navigation.Root is Rg.Plugins.Popup.Pages.PopupPage;

		static IEnumerable<AView> Children(ViewGroup group) => Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt);

		public static bool Tappable(Element element) =>
			element is FView view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

		public static IEnumerable<Element> Children(Element element)
		{
			switch (element)
			{
				case Xamarin.Forms.ListView list:
					// The list's header, its rows, then its footer, as the list shows them.
					var rows = list.IsGroupingEnabled ? Rows(list).Select(r => (Element)r.cell) : ItemViews.Get(element);
					return new[] { list.HeaderElement }.Concat(rows).Append(list.FooterElement).Where(e => e != null);
				case StructuredItemsView items:
					// Its header view, its items, then its footer view, as the list shows them.
					return new[] { items.Header as Element }.Concat(ItemViews.Get(element)).Append(items.Footer as Element).Where(e => e != null);
				case ItemsView _:
					return ItemViews.Get(element);
				case ViewCell cell:
					return cell.View == null ? Enumerable.Empty<Element>() : new Element[] { cell.View };
				case TableView table:
					// Its sections' cells, in order.
					return table.Root == null ? Enumerable.Empty<Element>() : table.Root.SelectMany(section => section).Cast<Element>();
				case SwipeView swipe:
					// What a swipe shows beside its content: the items (left, then right), then the content.
					return swipe.LeftItems.Concat(swipe.RightItems).OfType<Element>().Concat(((IElementController)swipe).LogicalChildren.Where(c => !(c is SwipeItem)));
				case Page page when !(page is ContentPage):
					return page is NavigationPage nav ? new Element[] { nav.CurrentPage } : ((IElementController)page).LogicalChildren;
				default:
					return ((IElementController)element).LogicalChildren;
			}
		}
	}
}
