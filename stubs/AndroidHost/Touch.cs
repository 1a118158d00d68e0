// The host's part of Android (not available here): touch as text: a command reaches a view, a Forms element, a menu item or a dialog button as a finger would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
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
	sealed class Touch
	{
		readonly Screen screen;

		public Touch(Screen screen)
		{
			this.screen = screen;
		}

		/// <summary>Runs one command; returns a note to print above the screen, or null.</summary>
		public string Run(string command)
		{
			var space = command.IndexOf(' ');
			var verb = space < 0 ? command : command.Substring(0, space);
			var rest = space < 0 ? "" : command.Substring(space + 1).Trim();
			screen.Render();
			switch (verb)
			{
				case "screen":
					return null;
				case "wait":
					Device.RunFor(int.TryParse(rest, out var ms) ? ms : 1000);
					return null;
				case "back":
					Device.Back();
					return null;
				case "tap":
					return Tap(Find(rest));
				case "hold":
					return Hold(Find(rest));
				case "type":
					return Type(rest);
				case "item":
					return Item(rest);
				case "menu":
					return Menu(rest);
				case "alert":
					return Device.PressDialogButton(Unquote(rest)) ? null : "! no dialog button \"" + Unquote(rest) + "\"";
				case "link":
					// A link tapped outside the app, or a notification's: the system delivers it.
					Device.OpenLink(Unquote(rest));
					return null;
				case "broadcast":
				{
					// A system broadcast (e.g. com.android.vending.INSTALL_REFERRER referrer=...): action, then name=value extras.
					var words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					if (words.Length == 0)
						return "! usage: broadcast <action> [name=value ...]";
					var intent = new Android.Content.Intent(words[0]);
					foreach (var w in words.Skip(1))
						intent.PutExtra(w.Split('=')[0], w.Substring(w.IndexOf('=') + 1));
					Device.SendBroadcast(intent);
					return null;
				}
				case "sdk":
				{
					// An outside SDK's callback to the app (chat session started, in-app messages retrieved...): its Java method,
					// then the SDK objects it hands over, one a word as getter=value pairs (title=Sale,id=m1).
					var words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					if (words.Length == 0)
						return "! usage: sdk <javaMethod> [getter=value,... ...]";
					var objects = words.Skip(1).Select(w => (IDictionary<string, string>)w.Split(',').Where(kv => kv.Contains('='))
						.ToDictionary(kv => "get" + char.ToUpperInvariant(kv[0]) + kv.Substring(1, kv.IndexOf('=') - 1), kv => kv.Substring(kv.IndexOf('=') + 1))).ToList();
					return Device.SdkCallback(words[0], objects) ? null : "! sdk: the app handed no listener of " + words[0];
				}
				case "invoke":
				{
					// A UI test's back door (Xamarin.UITest's app.Invoke): the current activity's exported method, its answer printed.
					var (method, argument) = Split(rest);
					if (method.Length == 0)
						return "! usage: invoke <method> <argument>";
					if (!Device.Invoke(method, Unquote(argument), out var answer))
						return "! invoke: " + Device.CurrentActivity?.GetType().Name + " exports no " + method;
					return "answer " + (answer == null ? "null" : "\"" + answer + "\"");
				}
				default:
					return "! unknown command: " + verb + " (screen | tap | hold | type | item | back | menu | alert | link | broadcast | sdk | invoke | wait | quit)";
			}
		}

		static string Unquote(string s) => s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;

		// The first word (or "quoted words") and the rest.
		static (string first, string rest) Split(string s)
		{
			s = s.Trim();
			if (s.StartsWith("\""))
			{
				var end = s.IndexOf('"', 1);
				if (end > 0)
					return (s.Substring(1, end - 1), s.Substring(end + 1).Trim());
			}
			var space = s.IndexOf(' ');
			return space < 0 ? (s, "") : (s.Substring(0, space), s.Substring(space + 1).Trim());
		}

		/// <summary>
		/// A target on screen, topmost layer first: a view's id name or a Forms element's x:Name, else the text it shows
		/// (exact, then any case, then its description); "target#2" is the second match.
		/// </summary>
		Node Find(string target)
		{
			target = Unquote(target.Trim());
			var found = Matches(target);
			if (found.Count == 0)
			{
				var hash = target.LastIndexOf('#');
				if (hash > 0 && int.TryParse(target.Substring(hash + 1), out var n) && n >= 1)
				{
					found = Matches(target.Substring(0, hash));
					if (found.Count >= n)
						return found[n - 1];
				}
				throw new ArgumentException("nothing on screen named or showing \"" + target + "\"");
			}
			return found[0];
		}

		List<Node> Matches(string target)
		{
			// A dialog or popup on top takes the touches: only what it shows can be reached.
			var nodes = (screen.Layers.Count > 1 ? screen.Layers.Skip(screen.Layers.Count - 1) : screen.Layers).SelectMany(l => l).ToList();
			var tests = new Func<Node, bool>[] {
				n => n.Name == target,
				n => n.Text == target,
				n => string.Equals(n.Text?.Trim(), target, StringComparison.OrdinalIgnoreCase),
				n => n.Flags != null && n.Flags.Contains("[" + target + "]", StringComparison.OrdinalIgnoreCase),
				// A control with neither name nor text (a list row's switch): by its type, as printed.
				n => n.Name == null && string.IsNullOrEmpty(n.Text) && n.Type == target,
			};
			foreach (var test in tests)
			{
				var found = nodes.Where(test).ToList();
				if (found.Count > 0)
					return found;
			}
			return new List<Node>();
		}

		// Tap

		string Tap(Node node)
		{
			switch (node.Target)
			{
				case NumberPicker wheel when node.Type == "value":
					// A finger on a value the wheel shows turns the wheel to it.
					return Device.ChooseItem(wheel, Array.IndexOf(wheel.GetDisplayedValues(), node.Text)) ? null : "! tap: nothing";
				case AView view:
					return TapView(view) ? null : "! tap: " + node.Type + " did nothing";
				case Element element:
					return TapElement(element) ? null : "! tap: " + node.Type + " did nothing";
				case Dialog dialog:
					return Device.PressDialogButton(node.Text) ? null : "! tap: nothing";
				case Android.Webkit.WebView.FormButton button:
					button.Press();
					return null;
				default:
					return "! tap: nothing to tap";
			}
		}

		// A finger on a view: the first view under it (itself, then its parents) that takes clicks, or a list row.
		static bool TapView(AView view)
		{
			for (var v = view; v != null; v = v.Parent as AView)
			{
				if (v.Parent is AdapterView || v.HasOnClickListeners || v is CompoundButton)
					return Device.Tap(v);
				if (v.Parent is AndroidX.RecyclerView.Widget.RecyclerView)
					return v.PerformClick();
			}
			return view.PerformClick();
		}

		static bool TapElement(Element element)
		{
			switch (element)
			{
				case Xamarin.Forms.Button button:
					if (!button.IsEnabled)
						return false;
					button.SendClicked();
					return true;
				case Xamarin.Forms.ImageButton image:
					if (!image.IsEnabled)
						return false;
					image.SendClicked();
					return true;
				case Xamarin.Forms.Switch toggle:
					toggle.IsToggled = !toggle.IsToggled;
					return true;
				case Xamarin.Forms.CheckBox check:
					check.IsChecked = !check.IsChecked;
					return true;
				case Xamarin.Forms.RadioButton radio:
					radio.IsChecked = true;
					return true;
				case MenuItem item:
					// A swipe item or toolbar item: swiped open (or shown), then tapped.
					if (!item.IsEnabled)
						return false;
					((IMenuItemController)item).Activate();
					return true;
			}
			// The tap goes to the nearest element that takes it: a tap gesture, a list's row or item.
			for (Element e = element, child = null; e != null; child = e, e = e.Parent)
			{
				// An input-transparent layer lets the finger through to what lies under it in its grid cell.
				if (e is VisualElement layer && layer.InputTransparent && e.Parent is Grid grid
					&& grid.Children.TakeWhile(c => c != e).LastOrDefault(c => Grid.GetRow(c) == Grid.GetRow(layer) && Grid.GetColumn(c) == Grid.GetColumn(layer)) is Element under)
					return TapElement(under);
				if (e is FView view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer tap)
				{
					if (!view.IsEnabled)
						return false;
					tap.SendTapped(view);
					return true;
				}
				if (e is Xamarin.Forms.ListView grouped && grouped.IsGroupingEnabled && child is Cell cell)
				{
					// A list recycling its cells (CachingStrategy RecycleElement) binds a row's cell anew when its item changes: the row showing the same item.
					var row = Screen.Rows(grouped).FirstOrDefault(r => r.cell == cell || cell.BindingContext != null && ReferenceEquals(r.cell.BindingContext, cell.BindingContext));
					if (row.cell == null || row.inGroup < 0)
						return false;
					((IListViewController)grouped).NotifyRowTapped(row.group, row.inGroup, cell);
					return true;
				}
				if ((e is ItemsView || e is Xamarin.Forms.ListView) && child != null)
				{
					var views = ItemViews.Get(e).ToList();
					// A recycling ListView's row, as above: the one showing the same item.
					var index = e is Xamarin.Forms.ListView && child.BindingContext != null ? views.FindIndex(v => v == child || ReferenceEquals(v.BindingContext, child.BindingContext)) : views.IndexOf(child);
					if (index >= 0)
						return ItemViews.Tap(e, index);
				}
			}
			return false;
		}

		// Hold (a long click)

		static string Hold(Node node)
		{
			if (node.Target is AView view)
			{
				for (var v = view; v != null; v = v.Parent as AView)
				{
					if (v.Parent is AdapterView list)
					{
						var position = list.IndexOfChild(v);
						return list.PerformItemLongClick(v, position, list.GetItemIdAtPosition(position)) ? null : "! hold: nothing";
					}
					if (v.PerformLongClick())
						return null;
				}
				return "! hold: " + node.Type + " did nothing";
			}
			return "! hold: " + node.Type + " takes no long click";
		}

		// Type: "type <target> <text>"; a text ending in \n is submitted (the keyboard's action key).

		string Type(string args)
		{
			var (target, text) = Split(args);
			var submit = text.EndsWith("\\n");
			if (submit)
				text = text.Substring(0, text.Length - 2);
			text = Unquote(text);
			var node = Find(target);
			// A field's container (a named control holding an entry) passes the text to the field in it.
			var into = node.Target switch
			{
				Element e when !(e is InputView || e is SearchBar) => Descendants(e).FirstOrDefault(d => d is InputView || d is SearchBar) ?? e,
				ViewGroup g when !(g is AndroidX.AppCompat.Widget.SearchView) => Find(g, v => v is EditText || v is AndroidX.AppCompat.Widget.SearchView) ?? g,
				var t => t,
			};
			switch (into)
			{
				case Android.Webkit.WebView.FormField webField:
					webField.Value = text;
					return null;
				case AndroidX.AppCompat.Widget.SearchView search:
					search.SetQuery(text, submit);
					return null;
				case TextView field:
					Device.Type(field, text);
					if (submit)
						field.OnEditorAction(field.ImeOptions == 0 ? Android.Views.InputMethods.ImeAction.Done : field.ImeOptions);
					return null;
				case Entry entry:
					FocusField(entry);
					entry.Text = text;
					if (submit)
						entry.SendCompleted();
					return null;
				case Editor editor:
					FocusField(editor);
					editor.Text = text;
					if (submit)
						editor.SendCompleted();
					return null;
				case SearchBar bar:
					bar.Text = text;
					if (submit)
						bar.OnSearchButtonPressed();
					return null;
				default:
					return "! type: " + node.Type + " takes no text";
			}
		}

		// A finger on a Forms field focuses it, as its renderer would (Focused raised); the field focused before loses focus.
		static VisualElement focused;
		static void FocusField(VisualElement field)
		{
			if (focused != null && focused != field && focused.IsFocused)
				((IVisualElementController)focused).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
			if (!field.IsFocused)
				((IVisualElementController)field).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
			focused = field;
		}

		// Item: "item <target> <n>", n counted from 0.

		string Item(string args)
		{
			args = args.Trim();
			var space = args.LastIndexOf(' ');
			if (space < 0 || !int.TryParse(args.Substring(space + 1), out var n))
				return "! usage: item <target> <n>";
			var node = Find(args.Substring(0, space));
			switch (node.Target)
			{
				case AndroidX.RecyclerView.Widget.RecyclerView recycler:
					var row = recycler.GetChildAt(n);
					return row != null && TapView(row) ? null : "! item: no item " + n;
				case AView view:
					return Device.ChooseItem(view, n) ? null : "! item: no item " + n;
				case Picker picker:
					if (n < 0 || n >= picker.Items.Count)
						return "! item: no item " + n;
					FocusField(picker);
					picker.SelectedIndex = n;
					return null;
				case Xamarin.Forms.ListView grouped when grouped.IsGroupingEnabled:
					var rows = Screen.Rows(grouped).Where(r => r.inGroup >= 0).ToList();
					return n >= 0 && n < rows.Count && TapElement(rows[n].cell) ? null : "! item: no item " + n;
				case Element list when list is ItemsView || list is Xamarin.Forms.ListView:
					return ItemViews.Tap(list, n) ? null : "! item: no item " + n;
				default:
					return "! item: " + node.Type + " has no items";
			}
		}

		// Menu: a Forms toolbar item of a page shown, a bottom-navigation item, or the activity's options menu
		// (by id name or title; "home" is the up button).

		string Menu(string target)
		{
			target = Unquote(target.Trim());
			foreach (var page in screen.Layers.SelectMany(l => l).Select(n => n.Target).OfType<Page>())
			{
				var toolbarItem = page.ToolbarItems.FirstOrDefault(t => t.StyleId == target || string.Equals(t.Text, target, StringComparison.OrdinalIgnoreCase));
				if (toolbarItem != null)
				{
					((IMenuItemController)toolbarItem).Activate();
					return null;
				}
			}
			foreach (var bar in screen.Layers.SelectMany(l => l).Select(n => n.Target).OfType<Google.Android.Material.Navigation.NavigationBarView>())
			{
				var item = Items(bar.Menu).FirstOrDefault(i => Matches(i, target));
				if (item != null)
				{
					bar.SelectedItemId = item.ItemId;
					return null;
				}
			}
			var activity = Device.CurrentActivity;
			if (activity == null)
				return "! menu: no activity";
			var menu = new DeviceMenu(activity);
			activity.OnCreateOptionsMenu(menu);
			activity.OnPrepareOptionsMenu(menu);
			var chosen = Items(menu).FirstOrDefault(i => i.IsVisible && Matches(i, target));
			if (chosen == null && (target == "home" || target == "up"))
			{
				// The toolbar's own navigation handler if the app set one, else the activity's Home item.
				var toolbar = Find(activity.Window.DecorView, v => v is AndroidX.AppCompat.Widget.Toolbar) as AndroidX.AppCompat.Widget.Toolbar;
				if (toolbar != null && typeof(AndroidX.AppCompat.Widget.Toolbar).GetField("NavigationClick", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(toolbar) != null)
				{
					toolbar.PerformNavigationClick();
					return null;
				}
				chosen = new DeviceMenuItem(menu, 0, Android.Resource.Id.Home, 0, "home");
			}
			if (chosen == null)
				return "! menu: no item \"" + target + "\" (menu: " + string.Join(" | ", Items(menu).Where(i => i.IsVisible).Select(Title)) + ")";
			activity.OnOptionsItemSelected(chosen);
			return null;
		}

		static IEnumerable<Element> Descendants(Element element) =>
			Screen.Children(element).SelectMany(c => new[] { c }.Concat(Descendants(c)));

		static IEnumerable<IMenuItem> Items(IMenu menu) => Enumerable.Range(0, menu.Size()).Select(menu.GetItem);

		static string Title(IMenuItem item) => item.TitleFormatted ?? Device.IdName(item.ItemId);

		static bool Matches(IMenuItem item, string target) =>
			Device.IdName(item.ItemId) == target || string.Equals(item.TitleFormatted?.Trim(), target, StringComparison.OrdinalIgnoreCase);

		static AView Find(AView view, Func<AView, bool> test)
		{
			if (view == null)
				return null;
			if (test(view))
				return view;
			if (view is ViewGroup group)
				for (var i = 0; i < group.ChildCount; i++)
					if (Find(group.GetChildAt(i), test) is AView found)
						return found;
			return null;
		}
	}
}
