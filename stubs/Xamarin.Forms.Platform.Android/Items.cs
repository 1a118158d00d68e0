// Stand-in for Xamarin.Forms' Android platform (not available here): the item views a list renderer makes for CollectionView/CarouselView and ListView, so the items are elements that can be read and tapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms.Platform.Android {

	public static class ItemViews {
		/// <summary>How many items are made into views at most.</summary>
		public static int MaxItems = 100;

		sealed class Realized {
			public readonly List<(object item, Element view)> Views = new List<(object, Element)> ();
		}

		static readonly ConditionalWeakTable<ItemsView, Realized> realized = new ConditionalWeakTable<ItemsView, Realized> ();

		/// <summary>The views of a list's items (a CollectionView's item views, a ListView's cells), made from its templates and bound to the items.</summary>
		public static IReadOnlyList<Element> Get (Element list)
		{
			switch (list) {
			case ItemsView items:
				return Realize (items);
			case ListView lv:
				var cells = ((ITemplatedItemsView<Cell>) lv).TemplatedItems;
				return Enumerable.Range (0, Math.Min (cells.Count, MaxItems)).Select (i => (Element) Row (lv, i)).ToList ();
			default:
				return Array.Empty<Element> ();
			}
		}

		static readonly ConditionalWeakTable<ListView, Dictionary<(int, int), Cell>> kept = new ConditionalWeakTable<ListView, Dictionary<(int, int), Cell>> ();

		/// <summary>
		/// A ListView's cell of row n (of a group's rows, or with group -1 of a flat list's). A recycling list (RecycleElement,
		/// whose templated items make a new cell at each ask) keeps the cell of a row on screen, bound anew when the row's item changes.
		/// </summary>
		public static Cell Row (ListView lv, int n, int group = -1)
		{
			var cells = group < 0 ? ((ITemplatedItemsView<Cell>) lv).TemplatedItems : ((ITemplatedItemsView<Cell>) lv).TemplatedItems.GetGroup (group);
			if (lv.CachingStrategy != ListViewCachingStrategy.RecycleElement)
				return cells [n];
			var rows = kept.GetOrCreateValue (lv);
			var item = cells.ListProxy [n];
			if (!rows.TryGetValue ((group, n), out var cell))
				rows [(group, n)] = cell = cells [n];
			else if (!ReferenceEquals (cell.BindingContext, item))
				cell.BindingContext = item;
			return cell;
		}

		/// <summary>A tap on the n-th item, as the list's renderer reports it: a ListView row tap, or selection of a CollectionView item.</summary>
		public static bool Tap (Element list, int index)
		{
			switch (list) {
			case ListView lv: {
				var cells = ((ITemplatedItemsView<Cell>) lv).TemplatedItems;
				if (index < 0 || index >= cells.Count)
					return false;
				((IListViewController) lv).NotifyRowTapped (index, Row (lv, index));
				return true;
			}
			case SelectableItemsView sv: {
				var items = Items (sv.ItemsSource).ToList ();
				if (index < 0 || index >= items.Count)
					return false;
				if (sv.SelectionMode == SelectionMode.Multiple)
					sv.SelectedItems.Add (items [index]);
				else if (sv.SelectionMode == SelectionMode.Single)
					sv.SelectedItem = items [index];
				else
					return false;
				return true;
			}
			default:
				return false;
			}
		}

		static IEnumerable<object> Items (IEnumerable source) => source == null ? Enumerable.Empty<object> () : source.Cast<object> ();

		static IReadOnlyList<Element> Realize (ItemsView view)
		{
			var state = realized.GetValue (view, v => new Realized ());
			// A header or footer given as a view becomes the list's logical child, so it takes the list's binding context.
			if (view is StructuredItemsView structured)
				foreach (var part in new[] { structured.Header, structured.Footer })
					if (part is Element element && element.Parent == null)
						view.AddLogicalChild (element);
			var wanted = new List<object> ();
			foreach (var item in Items (view.ItemsSource)) {
				if (view is GroupableItemsView g && g.IsGrouped && item is IEnumerable group && !(item is string)) {
					wanted.Add (new GroupHeader (item));
					wanted.AddRange (Items (group));
					wanted.Add (new GroupHeader (item, true));
				} else {
					wanted.Add (item);
				}
				if (wanted.Count >= MaxItems)
					break;
			}
			if (wanted.Count > MaxItems)
				wanted.RemoveRange (MaxItems, wanted.Count - MaxItems);

			var old = state.Views.ToList ();
			state.Views.Clear ();
			foreach (var item in wanted) {
				int at = old.FindIndex (o => Equals (o.item, item));
				if (at >= 0) {
					// An equal item that is another object (a reloaded list's) is bound to its view, as a new ItemsSource rebinds.
					if (!ReferenceEquals (old [at].item, item) && !(item is GroupHeader))
						old [at].view.BindingContext = item;
					state.Views.Add ((item, old [at].view));
					old.RemoveAt (at);
					continue;
				}
				var made = Make (view, item);
				if (made != null) {
					view.AddLogicalChild (made);
					state.Views.Add ((item, made));
				}
			}
			foreach (var o in old)
				view.RemoveLogicalChild (o.view);
			return state.Views.Select (v => v.view).ToList ();
		}

		/// <summary>A group's header (or, Footer, its footer) in a grouped list.</summary>
		sealed class GroupHeader {
			public GroupHeader (object group, bool footer = false) { Group = group; Footer = footer; }
			public object Group { get; }
			public bool Footer { get; }
			public override bool Equals (object obj) => obj is GroupHeader h && ReferenceEquals (h.Group, Group) && h.Footer == Footer;
			public override int GetHashCode () => Group.GetHashCode ();
		}

		static Element Make (ItemsView view, object item)
		{
			DataTemplate template;
			object context = item;
			if (item is GroupHeader header) {
				template = header.Footer ? (view as GroupableItemsView)?.GroupFooterTemplate : (view as GroupableItemsView)?.GroupHeaderTemplate;
				context = header.Group;
				if (template == null)
					return null;
			} else {
				template = view.ItemTemplate;
			}
			if (template is DataTemplateSelector selector)
				template = selector.SelectTemplate (context, view);
			var content = template?.CreateContent ();
			if (content is ViewCell cell)
				content = cell.View;
			var element = content as View ?? new Label { Text = context?.ToString () };
			element.BindingContext = context;
			return element;
		}
	}
}
