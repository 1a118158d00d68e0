// Stand-in for the Android platform (device not available here): Android.Widget adapter views and adapters; the item views are built through the adapter and kept as children so they can be shown and tapped.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Interop;

namespace Android.Widget {

	public interface IAdapter : IJavaObject, IJavaPeerable {
		int Count { get; }
		Java.Lang.Object GetItem (int position);
		long GetItemId (int position);
		int GetItemViewType (int position);
		View GetView (int position, View convertView, ViewGroup parent);
		bool HasStableIds { get; }
		bool IsEmpty { get; }
		int ViewTypeCount { get; }
		void RegisterDataSetObserver (DataSetObserver observer);
		void UnregisterDataSetObserver (DataSetObserver observer);
	}

	public interface IListAdapter : IAdapter {
		bool AreAllItemsEnabled ();
		bool IsEnabled (int position);
	}

	public interface ISpinnerAdapter : IAdapter {
		View GetDropDownView (int position, View convertView, ViewGroup parent);
	}

	public interface IFilterable : IJavaObject, IJavaPeerable {
		Filter Filter { get; }
	}

	[Register ("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
	public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter {
		readonly List<DataSetObserver> observers = new List<DataSetObserver> ();

		protected BaseAdapter () { }
		protected BaseAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem (int position);
		public abstract long GetItemId (int position);
		public abstract View GetView (int position, View convertView, ViewGroup parent);
		public virtual View GetDropDownView (int position, View convertView, ViewGroup parent) => GetView (position, convertView, parent);
		public virtual int GetItemViewType (int position) => 0;
		public virtual bool HasStableIds => false;
		public virtual bool IsEmpty => Count == 0;
		public virtual int ViewTypeCount => 1;
		public virtual bool AreAllItemsEnabled () => true;
		public virtual bool IsEnabled (int position) => true;
		public virtual void RegisterDataSetObserver (DataSetObserver observer) { if (observer != null && !observers.Contains (observer)) observers.Add (observer); }
		public virtual void UnregisterDataSetObserver (DataSetObserver observer) => observers.Remove (observer);
		public virtual void NotifyDataSetChanged () { foreach (var o in observers.ToList ()) o.OnChanged (); }
		public virtual void NotifyDataSetInvalidated () { foreach (var o in observers.ToList ()) o.OnInvalidated (); }
	}

	public abstract partial class BaseAdapter<T> : BaseAdapter {
		protected BaseAdapter () { }
		protected BaseAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract T this [int position] { get; }
		public override Java.Lang.Object GetItem (int position) => this [position] as Java.Lang.Object;
	}

	/// <summary>An array adapter: items shown as text (ToString) in the given row layout's TextView.</summary>
	[Register ("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
	public partial class ArrayAdapter : BaseAdapter, IFilterable {
		protected ArrayAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected ArrayAdapter () { }

		public override int Count => 0;
		public override Java.Lang.Object GetItem (int position) => null;
		public override long GetItemId (int position) => position;
		public override View GetView (int position, View convertView, ViewGroup parent) => null;
		public virtual Filter Filter => null;

		public static ArrayAdapter<Java.Lang.ICharSequence> CreateFromResource (Context context, int textArrayResId, int textViewResId) =>
			new ArrayAdapter<Java.Lang.ICharSequence> (context, textViewResId, context.Resources.GetStringArray (textArrayResId).Select (s => (Java.Lang.ICharSequence) new Java.Lang.String (s)).ToList ());
	}

	[Register ("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
	public partial class ArrayAdapter<T> : ArrayAdapter {
		readonly List<T> items;
		List<T> original;
		readonly int resource;
		readonly int textViewId;
		int dropDownResource;
		Filter filter;

		public ArrayAdapter (Context context, int textViewResourceId) : this (context, textViewResourceId, 0, new List<T> ()) { }
		public ArrayAdapter (Context context, int textViewResourceId, IList<T> objects) : this (context, textViewResourceId, 0, objects) { }
		public ArrayAdapter (Context context, int textViewResourceId, T [] objects) : this (context, textViewResourceId, 0, objects) { }
		public ArrayAdapter (Context context, int resource, int textViewResourceId) : this (context, resource, textViewResourceId, new List<T> ()) { }
		public ArrayAdapter (Context context, int resource, int textViewResourceId, T [] objects) : this (context, resource, textViewResourceId, (IList<T>) objects) { }
		public ArrayAdapter (Context context, int resource, int textViewResourceId, IList<T> objects)
		{
			Context = context;
			this.resource = resource;
			textViewId = textViewResourceId;
			dropDownResource = resource;
			items = objects?.ToList () ?? new List<T> ();
		}

		public Context Context { get; }
		public override int Count => items.Count;
		public new T GetItem (int position) => items [position];
		public override long GetItemId (int position) => position;
		public int GetPosition (T item) => items.IndexOf (item);
		/// <summary>
		/// After a filter has run, Android's ArrayAdapter adds new items only to the unfiltered
		/// list, so they do not show until the next filter. This stub adds them to the shown items
		/// and to the unfiltered copy at once.
		/// </summary>
		public void Add (T @object) { items.Add (@object); original?.Add (@object); NotifyDataSetChanged (); }
		public void AddAll (ICollection<T> collection) { items.AddRange (collection); original?.AddRange (collection); NotifyDataSetChanged (); }
		public void AddAll (params T [] items) => AddAll ((ICollection<T>) items);
		/// <summary>
		/// Android inserts into the unfiltered list when a filter has run. This stub inserts only
		/// into the shown items, so the unfiltered copy misses the item. It still notifies even
		/// when NotifyOnChange is false.
		/// </summary>
		public void Insert (T @object, int index) { items.Insert (index, @object); NotifyDataSetChanged (); }
		public void Remove (T @object) { items.Remove (@object); original?.Remove (@object); NotifyDataSetChanged (); }
		public void Clear () { items.Clear (); original?.Clear (); NotifyDataSetChanged (); }
		public void SetDropDownViewResource (int resource) => dropDownResource = resource;
		/// <summary>
		/// This stub stores NotifyOnChange but never reads it, so Add, AddAll, Insert, Remove and
		/// Clear always notify observers. In Android, setting it to false stops those calls from
		/// notifying until NotifyDataSetChanged is called.
		/// </summary>
		public bool NotifyOnChange { get; set; } = true;

		Java.Lang.Object IAdapterItem (int position) => items [position] is Java.Lang.Object o ? o : new Java.Lang.String (items [position]?.ToString ());

		public override View GetView (int position, View convertView, ViewGroup parent) => Row (position, convertView, parent, resource);
		public override View GetDropDownView (int position, View convertView, ViewGroup parent) => Row (position, convertView, parent, dropDownResource);

		View Row (int position, View convertView, ViewGroup parent, int layout)
		{
			var view = convertView ?? (Android.Content.Res.Resources.Device.NameOf (layout)?.type?.StartsWith ("android:") != false
				? new TextView (Context)
				: LayoutInflater.From (Context).Inflate (layout, parent, false));
			var text = textViewId != 0 ? view.FindViewById<TextView> (textViewId) : view as TextView ?? FirstText (view);
			if (text != null)
				text.Text = items [position]?.ToString () ?? "";
			return view;
		}

		static TextView FirstText (View v)
		{
			if (v is TextView t)
				return t;
			if (v is ViewGroup g)
				for (var i = 0; i < g.ChildCount; i++)
					if (FirstText (g.GetChildAt (i)) is TextView f)
						return f;
			return null;
		}

		/// <summary>Keeps the items whose text starts with (or has a word starting with) the typed text.</summary>
		public override Filter Filter => filter ??= new ArrayFilter (this);

		sealed class ArrayFilter : Filter {
			readonly ArrayAdapter<T> adapter;
			public ArrayFilter (ArrayAdapter<T> adapter) { this.adapter = adapter; }

			protected override FilterResults PerformFiltering (Java.Lang.ICharSequence constraint)
			{
				var all = adapter.original ?? adapter.items;
				var prefix = constraint?.ToString ()?.ToLowerInvariant () ?? "";
				var kept = prefix.Length == 0 ? all.ToList () : all.Where (i => {
					var s = i?.ToString ()?.ToLowerInvariant () ?? "";
					return s.StartsWith (prefix) || s.Split (' ').Any (w => w.StartsWith (prefix));
				}).ToList ();
				return new FilterResults { Count = kept.Count, Values = new JavaHolder (kept) };
			}

			protected override void PublishResults (Java.Lang.ICharSequence constraint, FilterResults results)
			{
				adapter.original ??= adapter.items.ToList ();
				adapter.items.Clear ();
				adapter.items.AddRange ((List<T>) ((JavaHolder) results.Values).Value);
				adapter.NotifyDataSetChanged ();
			}
		}
	}

	/// <summary>A managed value carried where a Java object is wanted.</summary>
	sealed class JavaHolder : Java.Lang.Object {
		internal JavaHolder (object value) { Value = value; }
		internal object Value { get; }
	}

	/// <summary>A filter: filtering runs off the UI thread, results are published on it.</summary>
	[Register ("android/widget/Filter", DoNotGenerateAcw = true)]
	public abstract partial class Filter : Java.Lang.Object {
		protected Filter () { }
		protected Filter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		protected abstract FilterResults PerformFiltering (Java.Lang.ICharSequence constraint);
		protected abstract void PublishResults (Java.Lang.ICharSequence constraint, FilterResults results);
		public virtual Java.Lang.ICharSequence ConvertResultToStringFormatted (Java.Lang.Object resultValue) => resultValue == null ? new Java.Lang.String ("") : new Java.Lang.String (resultValue.ToString ());
		public string ConvertResultToString (Java.Lang.Object resultValue) => ConvertResultToStringFormatted (resultValue)?.ToString ();

		public void InvokeFilter (string constraint) => InvokeFilter (constraint == null ? null : new Java.Lang.String (constraint), null);
		public void InvokeFilter (Java.Lang.ICharSequence constraint) => InvokeFilter (constraint, null);

		public void InvokeFilter (Java.Lang.ICharSequence constraint, IFilterListener listener)
		{
			var task = Task.Run (() => PerformFiltering (constraint));
			UiLoop.Track (task.ContinueWith (t => UiLoop.Post (() => {
				var results = t.Status == TaskStatus.RanToCompletion ? t.Result : new FilterResults ();
				PublishResults (constraint, results);
				listener?.OnFilterComplete (results?.Count ?? 0);
			}, 0), TaskScheduler.Default));
		}

		public interface IFilterListener : IJavaObject, IJavaPeerable {
			void OnFilterComplete (int count);
		}

		[Register ("android/widget/Filter$FilterResults", DoNotGenerateAcw = true)]
		public partial class FilterResults : Java.Lang.Object {
			public int Count { get; set; }
			public Java.Lang.Object Values { get; set; }
		}
	}

	/// <summary>An adapter view: its children are the item views its adapter builds; taps on items raise ItemClick.</summary>
	[Register ("android/widget/AdapterView", DoNotGenerateAcw = true)]
	public abstract partial class AdapterView : ViewGroup {
		public const int InvalidPosition = -1;
		public const long InvalidRowId = long.MinValue;
		IOnItemClickListener itemClickListener;
		IOnItemLongClickListener itemLongClickListener;
		IOnItemSelectedListener itemSelectedListener;
		int selected = InvalidPosition;

		protected AdapterView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected AdapterView (Context context) : base (context) { }
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected AdapterView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }

		internal abstract IAdapter RawAdapter { get; }

		public int Count => RawAdapter?.Count ?? 0;
		public View EmptyView { get; set; }
		/// <summary>
		/// These are fixed here: 0 and Count - 1, as if every row were on screen. Android reports
		/// the range that is actually visible after scrolling.
		/// </summary>
		public int FirstVisiblePosition => 0;
		public int LastVisiblePosition => Count - 1;
		public int SelectedItemPosition => selected;
		public long SelectedItemId => selected >= 0 ? RawAdapter?.GetItemId (selected) ?? InvalidRowId : InvalidRowId;
		public Java.Lang.Object SelectedItem => selected >= 0 && selected < Count ? RawAdapter.GetItem (selected) : null;
		public virtual View SelectedView => null;
		public Java.Lang.Object GetItemAtPosition (int position) => RawAdapter?.GetItem (position);
		public long GetItemIdAtPosition (int position) => RawAdapter?.GetItemId (position) ?? InvalidRowId;
		public int GetPositionForView (View view)
		{
			for (var v = view; v != null; v = v.Parent as View)
				if (v.Parent == this)
					return IndexOfChild (v);
			return InvalidPosition;
		}

		public virtual void SetSelection (int position)
		{
			var changed = position != selected;
			selected = position;
			if (changed)
				UiLoop.Post (FireSelected, 0);
		}

		internal void FireSelected ()
		{
			var position = selected;
			if (position >= 0 && position < Count) {
				var view = SelectedView;
				var id = RawAdapter.GetItemId (position);
				itemSelectedListener?.OnItemSelected (this, view, position, id);
				ItemSelected?.Invoke (this, new ItemSelectedEventArgs (this, view, position, id));
			} else {
				itemSelectedListener?.OnNothingSelected (this);
				NothingSelected?.Invoke (this, new NothingSelectedEventArgs (this));
			}
		}

		/// <summary>A tap on an item: ItemClick handlers and the item click listener run.</summary>
		public virtual bool PerformItemClick (View view, int position, long id)
		{
			var handled = false;
			if (itemClickListener != null) {
				itemClickListener.OnItemClick (this, view, position, id);
				handled = true;
			}
			if (ItemClick != null) {
				ItemClick (this, new ItemClickEventArgs (this, view, position, id));
				handled = true;
			}
			return handled;
		}

		/// <summary>A long press on an item.</summary>
		public bool PerformItemLongClick (View view, int position, long id)
		{
			var handled = itemLongClickListener?.OnItemLongClick (this, view, position, id) ?? false;
			if (ItemLongClick != null) {
				var e = new ItemLongClickEventArgs (true, this, view, position, id);
				ItemLongClick (this, e);
				handled |= e.Handled;
			}
			return handled;
		}

		public IOnItemClickListener OnItemClickListener { get => itemClickListener; set => itemClickListener = value; }
		public IOnItemLongClickListener OnItemLongClickListener { get => itemLongClickListener; set => itemLongClickListener = value; }
		public IOnItemSelectedListener OnItemSelectedListener { get => itemSelectedListener; set => itemSelectedListener = value; }
		public void SetOnItemClickListener (IOnItemClickListener listener) => itemClickListener = listener;
		public void SetOnItemLongClickListener (IOnItemLongClickListener listener) => itemLongClickListener = listener;
		public void SetOnItemSelectedListener (IOnItemSelectedListener listener) => itemSelectedListener = listener;

		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
		public event EventHandler<ItemSelectedEventArgs> ItemSelected;
		public event EventHandler<NothingSelectedEventArgs> NothingSelected;

		public interface IOnItemClickListener : IJavaObject, IJavaPeerable {
			void OnItemClick (AdapterView parent, View view, int position, long id);
		}

		public interface IOnItemLongClickListener : IJavaObject, IJavaPeerable {
			bool OnItemLongClick (AdapterView parent, View view, int position, long id);
		}

		public interface IOnItemSelectedListener : IJavaObject, IJavaPeerable {
			void OnItemSelected (AdapterView parent, View view, int position, long id);
			void OnNothingSelected (AdapterView parent);
		}

		public partial class ItemClickEventArgs : EventArgs {
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public partial class ItemLongClickEventArgs : EventArgs {
			public ItemLongClickEventArgs (bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
			public bool Handled { get; set; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public partial class ItemSelectedEventArgs : EventArgs {
			public ItemSelectedEventArgs (AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public partial class NothingSelectedEventArgs : EventArgs {
			public NothingSelectedEventArgs (AdapterView parent) { Parent = parent; }
			public AdapterView Parent { get; }
		}

		/// <summary>Builds the item views again from the adapter (on set and on every data change).</summary>
		internal virtual void Rebuild ()
		{
			// Every row is built on every rebuild, with a null convertView, and kept as a child.
			// Android builds only the visible rows and passes recycled views back as convertView,
			// so adapters that rely on reuse are not exercised here.
			RemoveAllViews ();
			var adapter = RawAdapter;
			if (adapter == null)
				return;
			for (var i = 0; i < adapter.Count; i++) {
				var v = adapter.GetView (i, null, this);
				if (v == null)
					continue;
				if (v.Parent is ViewGroup old)
					old.RemoveView (v);
				AddView (v);
			}
			if (EmptyView != null)
				EmptyView.Visibility = adapter.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
		}

		internal sealed class Observer : DataSetObserver {
			readonly AdapterView view;
			public Observer (AdapterView view) { this.view = view; }
			public override void OnChanged () => view.Rebuild ();
			public override void OnInvalidated () => view.Rebuild ();
		}
	}

	[Register ("android/widget/AdapterView", DoNotGenerateAcw = true)]
	public abstract partial class AdapterView<T> : AdapterView where T : class, IAdapter {
		T adapter;
		Observer observer;

		protected AdapterView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected AdapterView (Context context) : base (context) { }
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected AdapterView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }

		internal override IAdapter RawAdapter => adapter;

		public virtual T Adapter {
			get => adapter;
			set {
				if (adapter != null && observer != null)
					adapter.UnregisterDataSetObserver (observer);
				adapter = value;
				if (adapter != null)
					adapter.RegisterDataSetObserver (observer ??= new Observer (this));
				Rebuild ();
			}
		}
	}

	[Register ("android/widget/AbsListView", DoNotGenerateAcw = true)]
	public abstract partial class AbsListView : AdapterView<IListAdapter> {
		protected AbsListView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected AbsListView (Context context) : base (context) { }
		protected AbsListView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected AbsListView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }

		public ChoiceMode ChoiceMode { get; set; }
		public int CheckedItemPosition { get; private set; } = InvalidPosition;
		/// <summary>
		/// Android ignores SetItemChecked when ChoiceMode is None and keeps a set of checked
		/// positions in the Multiple modes. This stub always applies the call and keeps only one
		/// checked position, so checking a second row unchecks the first whatever the mode.
		/// </summary>
		public void SetItemChecked (int position, bool value) { if (value) CheckedItemPosition = position; else if (CheckedItemPosition == position) CheckedItemPosition = InvalidPosition; }
		public bool IsItemChecked (int position) => CheckedItemPosition == position;
		public void ClearChoices () => CheckedItemPosition = InvalidPosition;
		public bool FastScrollEnabled { get; set; }
		public bool ScrollingCacheEnabled { get; set; }
		public bool StackFromBottom { get; set; }
		public bool SmoothScrollbarEnabled { get; set; }
		public Android.Graphics.Drawables.Drawable Selector { get; set; }
		/// <summary>
		/// SetSelector, SmoothScrollToPosition and SmoothScrollToPositionFromTop do nothing here.
		/// Android applies the selector drawable and scrolls the list.
		/// </summary>
		public void SetSelector (int resID) { }
		public TranscriptMode TranscriptMode { get; set; }
		public void SmoothScrollToPosition (int position) { }
		public void SmoothScrollToPositionFromTop (int position, int offset) { }
		/// <summary>
		/// The scroll listener is dropped and Scroll and ScrollStateChanged are never raised in
		/// this stub. Android calls both as the list scrolls.
		/// </summary>
		public void SetOnScrollListener (IOnScrollListener l) { }
		public event EventHandler<ScrollEventArgs> Scroll;
		public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

		public override bool PerformItemClick (View view, int position, long id)
		{
			if (ChoiceMode == ChoiceMode.Single)
				CheckedItemPosition = position;
			return base.PerformItemClick (view, position, id);
		}

		public interface IOnScrollListener : IJavaObject, IJavaPeerable {
			void OnScroll (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
			void OnScrollStateChanged (AbsListView view, [GeneratedEnum] ScrollState scrollState);
		}

		public partial class ScrollEventArgs : EventArgs {
			public ScrollEventArgs (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount) { View = view; FirstVisibleItem = firstVisibleItem; VisibleItemCount = visibleItemCount; TotalItemCount = totalItemCount; }
			public AbsListView View { get; }
			public int FirstVisibleItem { get; }
			public int VisibleItemCount { get; }
			public int TotalItemCount { get; }
		}

		public partial class ScrollStateChangedEventArgs : EventArgs {
			public ScrollStateChangedEventArgs (AbsListView view, ScrollState scrollState) { View = view; ScrollState = scrollState; }
			public AbsListView View { get; }
			public ScrollState ScrollState { get; }
		}

		public new partial class LayoutParams : ViewGroup.LayoutParams {
			public LayoutParams (int w, int h) : base (w, h) { }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs) { }
		}
	}

	public enum ChoiceMode { None = 0, Single = 1, Multiple = 2, MultipleModal = 3 }
	public enum ScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }
	public enum TranscriptMode { Disabled = 0, Normal = 1, AlwaysScroll = 2 }

	[Register ("android/widget/ListView", DoNotGenerateAcw = true)]
	public partial class ListView : AbsListView {
		readonly List<View> headers = new List<View> ();
		readonly List<View> footers = new List<View> ();

		protected ListView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public ListView (Context context) : base (context) { }
		public ListView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ListView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }

		public Android.Graphics.Drawables.Drawable Divider { get; set; }
		public int DividerHeight { get; set; }
		public bool ItemsCanFocus { get; set; }
		public int HeaderViewsCount => headers.Count;
		public int FooterViewsCount => footers.Count;
		public void AddHeaderView (View v) { headers.Add (v); Rebuild (); }
		/// <summary>
		/// The data and isSelectable arguments are ignored here, so a header added as not
		/// selectable can still be tapped. In Android it would not be clickable.
		/// </summary>
		public void AddHeaderView (View v, Java.Lang.Object data, bool isSelectable) => AddHeaderView (v);
		public void AddFooterView (View v) { footers.Add (v); Rebuild (); }
		public void AddFooterView (View v, Java.Lang.Object data, bool isSelectable) => AddFooterView (v);
		public bool RemoveHeaderView (View v) { var r = headers.Remove (v); Rebuild (); return r; }
		public bool RemoveFooterView (View v) { var r = footers.Remove (v); Rebuild (); return r; }
		public void SetSelectionFromTop (int position, int y) => SetSelection (position);

		internal override void Rebuild ()
		{
			base.Rebuild ();
			for (var i = 0; i < headers.Count; i++) {
				(headers [i].Parent as ViewGroup)?.RemoveView (headers [i]);
				AddView (headers [i], i);
			}
			foreach (var f in footers) {
				(f.Parent as ViewGroup)?.RemoveView (f);
				AddView (f);
			}
		}
	}

	[Register ("android/widget/GridView", DoNotGenerateAcw = true)]
	public partial class GridView : AbsListView {
		protected GridView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public GridView (Context context) : base (context) { }
		public GridView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public int NumColumns { get; set; } = 1;
		public void SetNumColumns (int numColumns) => NumColumns = numColumns;
		public int HorizontalSpacing { get; set; }
		public int VerticalSpacing { get; set; }
		public void SetHorizontalSpacing (int horizontalSpacing) => HorizontalSpacing = horizontalSpacing;
		public void SetVerticalSpacing (int verticalSpacing) => VerticalSpacing = verticalSpacing;
		public StretchMode StretchMode { get; set; }
	}

	public enum StretchMode { NoStretch = 0, StretchSpacing = 1, StretchColumnWidth = 2, StretchSpacingUniform = 3 }

	[Register ("android/widget/AbsSpinner", DoNotGenerateAcw = true)]
	public abstract partial class AbsSpinner : AdapterView<ISpinnerAdapter> {
		protected AbsSpinner (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected AbsSpinner (Context context) : base (context) { }
		protected AbsSpinner (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected AbsSpinner (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }

		public override ISpinnerAdapter Adapter {
			get => base.Adapter;
			set {
				base.Adapter = value;
				if (value != null && value.Count > 0 && SelectedItemPosition < 0)
					SetSelection (0);
			}
		}

		public override View SelectedView => ChildCount > 0 ? GetChildAt (0) : null;

		/// <summary>The spinner shows the selected item's view; the dropdown rows are made on demand (DropDownViews).</summary>
		internal override void Rebuild ()
		{
			RemoveAllViews ();
			var adapter = RawAdapter;
			var position = SelectedItemPosition;
			if (adapter == null || adapter.Count == 0)
				return;
			if (position < 0 || position >= adapter.Count)
				position = 0;
			var v = adapter.GetView (position, null, this);
			if (v != null) {
				(v.Parent as ViewGroup)?.RemoveView (v);
				AddView (v);
			}
		}

		public override void SetSelection (int position)
		{
			base.SetSelection (position);
			Rebuild ();
		}

		public void SetSelection (int position, bool animate) => SetSelection (position);

		/// <summary>The rows of the open dropdown, built through the adapter's GetDropDownView.</summary>
		internal IList<View> DropDownViews ()
		{
			var list = new List<View> ();
			if (Adapter is ISpinnerAdapter a)
				for (var i = 0; i < a.Count; i++)
					list.Add (a.GetDropDownView (i, null, this));
			return list;
		}
	}

	[Register ("android/widget/Spinner", DoNotGenerateAcw = true)]
	public partial class Spinner : AbsSpinner {
		protected Spinner (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Spinner (Context context) : base (context) { }
		public Spinner (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public Spinner (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }

		public string Prompt { get; set; }
		public int DropDownWidth { get; set; }
		public int DropDownVerticalOffset { get; set; }
		public void SetPopupBackgroundResource (int resId) { }
		public void SetPopupBackgroundDrawable (Android.Graphics.Drawables.Drawable background) { }
		public override bool PerformClick () => base.PerformClick () || true;
	}

	public interface IExpandableListAdapter : IJavaObject, IJavaPeerable {
		int GroupCount { get; }
		int GetChildrenCount (int groupPosition);
		Java.Lang.Object GetGroup (int groupPosition);
		Java.Lang.Object GetChild (int groupPosition, int childPosition);
		long GetGroupId (int groupPosition);
		long GetChildId (int groupPosition, int childPosition);
		bool HasStableIds { get; }
		View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
		bool IsChildSelectable (int groupPosition, int childPosition);
		bool IsEmpty { get; }
		void RegisterDataSetObserver (DataSetObserver observer);
		void UnregisterDataSetObserver (DataSetObserver observer);
		void OnGroupExpanded (int groupPosition);
		void OnGroupCollapsed (int groupPosition);
	}

	[Register ("android/widget/BaseExpandableListAdapter", DoNotGenerateAcw = true)]
	public abstract partial class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter {
		readonly List<DataSetObserver> observers = new List<DataSetObserver> ();

		protected BaseExpandableListAdapter () { }
		protected BaseExpandableListAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract int GroupCount { get; }
		public abstract int GetChildrenCount (int groupPosition);
		public abstract Java.Lang.Object GetGroup (int groupPosition);
		public abstract Java.Lang.Object GetChild (int groupPosition, int childPosition);
		public abstract long GetGroupId (int groupPosition);
		public abstract long GetChildId (int groupPosition, int childPosition);
		public abstract bool HasStableIds { get; }
		public abstract View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		public abstract View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
		public abstract bool IsChildSelectable (int groupPosition, int childPosition);
		public virtual bool IsEmpty => GroupCount == 0;
		public virtual int GroupTypeCount => 1;
		public virtual int GetGroupType (int groupPosition) => 0;
		public virtual int ChildTypeCount => 1;
		public virtual int GetChildType (int groupPosition, int childPosition) => 0;
		public virtual bool AreAllItemsEnabled () => true;
		public virtual void OnGroupExpanded (int groupPosition) { }
		public virtual void OnGroupCollapsed (int groupPosition) { }
		public virtual void RegisterDataSetObserver (DataSetObserver observer) { if (observer != null && !observers.Contains (observer)) observers.Add (observer); }
		public virtual void UnregisterDataSetObserver (DataSetObserver observer) => observers.Remove (observer);
		public virtual void NotifyDataSetChanged () { foreach (var o in observers.ToList ()) o.OnChanged (); }
		public virtual void NotifyDataSetInvalidated () { foreach (var o in observers.ToList ()) o.OnInvalidated (); }
	}

	/// <summary>An expandable list: group rows, and the child rows of expanded groups, built through the adapter.</summary>
	[Register ("android/widget/ExpandableListView", DoNotGenerateAcw = true)]
	public partial class ExpandableListView : ListView {
		IExpandableListAdapter expandable;
		readonly HashSet<int> expanded = new HashSet<int> ();
		readonly Dictionary<View, (int group, int child)> positions = new Dictionary<View, (int, int)> ();
		Observer observer;

		protected ExpandableListView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public ExpandableListView (Context context) : base (context) { }
		public ExpandableListView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ExpandableListView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }

		public IExpandableListAdapter ExpandableListAdapter => expandable;

		public void SetAdapter (IExpandableListAdapter adapter)
		{
			if (expandable != null && observer != null)
				expandable.UnregisterDataSetObserver (observer);
			expandable = adapter;
			adapter?.RegisterDataSetObserver (observer ??= new Observer (this));
			Rebuild ();
		}

		/// <summary>
		/// The group indicator, child indicator and child divider drawables are ignored in this
		/// stub. Android draws them beside or between rows.
		/// </summary>
		public void SetGroupIndicator (Android.Graphics.Drawables.Drawable groupIndicator) { }
		public void SetChildIndicator (Android.Graphics.Drawables.Drawable childIndicator) { }
		public void SetChildDivider (Android.Graphics.Drawables.Drawable childDivider) { }
		public bool IsGroupExpanded (int groupPosition) => expanded.Contains (groupPosition);

		public bool ExpandGroup (int groupPosition) => ExpandGroup (groupPosition, false);
		public bool ExpandGroup (int groupPosition, bool animate)
		{
			if (!expanded.Add (groupPosition))
				return false;
			expandable?.OnGroupExpanded (groupPosition);
			GroupExpand?.Invoke (this, new GroupExpandEventArgs (groupPosition));
			Rebuild ();
			return true;
		}

		public bool CollapseGroup (int groupPosition)
		{
			if (!expanded.Remove (groupPosition))
				return false;
			expandable?.OnGroupCollapsed (groupPosition);
			GroupCollapse?.Invoke (this, new GroupCollapseEventArgs (groupPosition));
			Rebuild ();
			return true;
		}

		internal override void Rebuild ()
		{
			if (expandable == null) {
				base.Rebuild ();
				return;
			}
			RemoveAllViews ();
			positions.Clear ();
			for (var g = 0; g < expandable.GroupCount; g++) {
				var isExpanded = expanded.Contains (g);
				var gv = expandable.GetGroupView (g, isExpanded, null, this);
				if (gv != null) {
					(gv.Parent as ViewGroup)?.RemoveView (gv);
					positions [gv] = (g, -1);
					AddView (gv);
				}
				if (!isExpanded)
					continue;
				var n = expandable.GetChildrenCount (g);
				for (var c = 0; c < n; c++) {
					var cv = expandable.GetChildView (g, c, c == n - 1, null, this);
					if (cv == null)
						continue;
					(cv.Parent as ViewGroup)?.RemoveView (cv);
					positions [cv] = (g, c);
					AddView (cv);
				}
			}
		}

		/// <summary>A tap on the row at this index (a group toggles, a child raises ChildClick).</summary>
		public override bool PerformItemClick (View view, int position, long id)
		{
			if (expandable == null)
				return base.PerformItemClick (view, position, id);
			view ??= GetChildAt (position);
			if (view == null || !positions.TryGetValue (view, out var p))
				return false;
			if (p.child < 0) {
				var args = new GroupClickEventArgs (this, view, p.group, expandable.GetGroupId (p.group));
				groupClickListener?.OnGroupClick (this, view, p.group, args.Id);
				GroupClick?.Invoke (this, args);
				// In Android, a group click listener that returns true stops the expand or
				// collapse. Here the listener's return value is ignored, so the group still
				// toggles unless a GroupClick handler sets Handled. The child click listener's
				// result is likewise unused.
				if (!args.Handled || GroupClick == null && groupClickListener == null) {
					if (IsGroupExpanded (p.group))
						CollapseGroup (p.group);
					else
						ExpandGroup (p.group);
				}
				return true;
			}
			var ce = new ChildClickEventArgs (this, view, p.group, p.child, expandable.GetChildId (p.group, p.child));
			childClickListener?.OnChildClick (this, view, p.group, p.child, ce.Id);
			ChildClick?.Invoke (this, ce);
			return true;
		}

		IOnChildClickListener childClickListener;
		IOnGroupClickListener groupClickListener;
		public void SetOnChildClickListener (IOnChildClickListener l) => childClickListener = l;
		public void SetOnGroupClickListener (IOnGroupClickListener l) => groupClickListener = l;

		public event EventHandler<ChildClickEventArgs> ChildClick;
		public event EventHandler<GroupClickEventArgs> GroupClick;
		public event EventHandler<GroupExpandEventArgs> GroupExpand;
		public event EventHandler<GroupCollapseEventArgs> GroupCollapse;

		public interface IOnChildClickListener : IJavaObject, IJavaPeerable {
			bool OnChildClick (ExpandableListView parent, View v, int groupPosition, int childPosition, long id);
		}

		public interface IOnGroupClickListener : IJavaObject, IJavaPeerable {
			bool OnGroupClick (ExpandableListView parent, View v, int groupPosition, long id);
		}

		public partial class ChildClickEventArgs : EventArgs {
			public ChildClickEventArgs (ExpandableListView parent, View v, int groupPosition, int childPosition, long id) { Parent = parent; ClickedView = v; GroupPosition = groupPosition; ChildPosition = childPosition; Id = id; Handled = true; }
			public bool Handled { get; set; }
			public ExpandableListView Parent { get; }
			public View ClickedView { get; }
			public int GroupPosition { get; }
			public int ChildPosition { get; }
			public long Id { get; }
		}

		public partial class GroupClickEventArgs : EventArgs {
			public GroupClickEventArgs (ExpandableListView parent, View v, int groupPosition, long id) { Parent = parent; ClickedView = v; GroupPosition = groupPosition; Id = id; Handled = false; }
			public bool Handled { get; set; }
			public ExpandableListView Parent { get; }
			public View ClickedView { get; }
			public int GroupPosition { get; }
			public long Id { get; }
		}

		public partial class GroupExpandEventArgs : EventArgs {
			public GroupExpandEventArgs (int groupPosition) { GroupPosition = groupPosition; }
			public int GroupPosition { get; }
		}

		public partial class GroupCollapseEventArgs : EventArgs {
			public GroupCollapseEventArgs (int groupPosition) { GroupPosition = groupPosition; }
			public int GroupPosition { get; }
		}
	}

	/// <summary>A text field with suggestions: typing filters the adapter; its rows are the dropdown (DropDownViews).</summary>
	[Register ("android/widget/AutoCompleteTextView", DoNotGenerateAcw = true)]
	public partial class AutoCompleteTextView : EditText, Filter.IFilterListener {
		IListAdapter adapter;
		bool replacing;
		AdapterView.IOnItemClickListener itemClickListener;

		protected AutoCompleteTextView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public AutoCompleteTextView (Context context) : base (context) { }
		public AutoCompleteTextView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public AutoCompleteTextView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }

		public IListAdapter Adapter { get => adapter; set => adapter = value; }
		public void SetAdapter<T> (T adapter) where T : IListAdapter, IFilterable => this.adapter = adapter;
		public int Threshold { get; set; } = 2;
		public bool IsPopupShowing { get; private set; }
		public int DropDownWidth { get; set; }
		public int DropDownHeight { get; set; }
		public int DropDownHorizontalOffset { get; set; }
		public int DropDownVerticalOffset { get; set; }
		public int DropDownAnchor { get; set; }
		public int ListSelection { get; set; }
		public void SetDropDownBackgroundResource (int id) { }
		public void SetDropDownBackgroundDrawable (Android.Graphics.Drawables.Drawable d) { }
		public void SetOnItemClickListener (AdapterView.IOnItemClickListener l) => itemClickListener = l;
		public AdapterView.IOnItemClickListener OnItemClickListener { get => itemClickListener; set => itemClickListener = value; }
		public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
		public event EventHandler DismissEvent;

		public virtual bool EnoughToFilter () => Text.Length >= Threshold;
		protected virtual void PerformFiltering (Java.Lang.ICharSequence text, int keyCode) => (adapter as IFilterable)?.Filter?.InvokeFilter (text, this);
		protected virtual void ReplaceText (Java.Lang.ICharSequence text) { replacing = true; try { TextFormatted = text; } finally { replacing = false; } }
		protected virtual Java.Lang.ICharSequence ConvertSelectionToStringFormatted (Java.Lang.Object selectedItem) =>
			(adapter as IFilterable)?.Filter?.ConvertResultToStringFormatted (selectedItem) ?? new Java.Lang.String (selectedItem?.ToString () ?? "");

		protected override void OnTextChanged (Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter)
		{
			base.OnTextChanged (text, start, lengthBefore, lengthAfter);
			if (replacing || adapter == null)
				return;
			if (EnoughToFilter ())
				PerformFiltering (text, 0);
			else
				DismissDropDown ();
		}

		public void OnFilterComplete (int count)
		{
			if (count > 0 && EnoughToFilter ())
				ShowDropDown ();
			else
				DismissDropDown ();
		}

		/// <summary>
		/// Only the flag is set; no popup is shown. The rows exist only through DropDownViews.
		/// Android opens a dropdown list window here.
		/// </summary>
		public void ShowDropDown () => IsPopupShowing = true;
		public void DismissDropDown () { if (IsPopupShowing) { IsPopupShowing = false; DismissEvent?.Invoke (this, EventArgs.Empty); } }
		/// <summary>
		/// ClearListSelection and PerformCompletion do nothing here. In Android, PerformCompletion
		/// picks the highlighted dropdown row and ClearListSelection clears that highlight.
		/// </summary>
		public void ClearListSelection () { }
		public void PerformCompletion () { }

		/// <summary>The rows of the dropdown, built through the adapter's GetView.</summary>
		internal IList<View> DropDownViews ()
		{
			var list = new List<View> ();
			if (adapter != null && IsPopupShowing)
				for (var i = 0; i < adapter.Count; i++)
					list.Add (adapter.GetView (i, null, null));
			return list;
		}

		/// <summary>A tap on a dropdown row: the field takes the item's text, then ItemClick.</summary>
		internal void ChooseItem (int position)
		{
			if (adapter == null || position < 0 || position >= adapter.Count)
				return;
			var item = adapter.GetItem (position);
			ReplaceText (ConvertSelectionToStringFormatted (item));
			var view = adapter.GetView (position, null, null);
			var id = adapter.GetItemId (position);
			// The parent passed to the listener and to ItemClick is null here. Android passes the
			// dropdown's list view.
			itemClickListener?.OnItemClick (null, view, position, id);
			ItemClick?.Invoke (this, new AdapterView.ItemClickEventArgs (null, view, position, id));
			DismissDropDown ();
		}
	}
}

namespace Android.Database {

	[Register ("android/database/DataSetObserver", DoNotGenerateAcw = true)]
	public abstract partial class DataSetObserver : Java.Lang.Object {
		protected DataSetObserver () { }
		protected DataSetObserver (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public virtual void OnChanged () { }
		public virtual void OnInvalidated () { }
	}
}
