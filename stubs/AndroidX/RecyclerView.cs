// Stand-in for AndroidX RecyclerView (Xamarin.AndroidX.RecyclerView; no device here): the adapter's items are created and bound as child views (up to MaxItems), so they are on screen and can be tapped.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget {

	[Register ("androidx/recyclerview/widget/RecyclerView", DoNotGenerateAcw = true)]
	public partial class RecyclerView : ViewGroup {
		public const int Horizontal = 0;
		public const int Vertical = 1;
		public const int NoPosition = -1;

		/// <summary>How many items are made into views at most.</summary>
		public static int MaxItems = 100;

		Adapter adapter;
		readonly List<ViewHolder> holders = new List<ViewHolder> ();
		readonly List<ItemDecoration> decorations = new List<ItemDecoration> ();

		protected RecyclerView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public RecyclerView (Context context) : base (context) { }
		public RecyclerView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public RecyclerView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) { }

		public virtual Adapter GetAdapter () => adapter;

		public virtual void SetAdapter (Adapter adapter)
		{
			// Unlike AndroidX, no OnDetachedFromRecyclerView or OnAttachedToRecyclerView call goes
			// to the old or the new adapter here.
			this.adapter?.observers.Remove (this);
			this.adapter = adapter;
			adapter?.observers.Add (this);
			Rebuild ();
		}

		/// <summary>
		/// The flag is ignored and every view is rebuilt, while AndroidX keeps the existing views
		/// for reuse when it is false.
		/// </summary>
		public virtual void SwapAdapter (Adapter adapter, bool removeAndRecycleExistingViews) => SetAdapter (adapter);

		public LayoutManager GetLayoutManager () => layoutManager;
		LayoutManager layoutManager;
		/// <summary>
		/// The layout manager is only stored: items show without one here, while AndroidX lays out
		/// nothing until one is set.
		/// </summary>
		public virtual void SetLayoutManager (LayoutManager layout) => layoutManager = layout;

		public ItemAnimator GetItemAnimator () => itemAnimator;
		ItemAnimator itemAnimator;
		public void SetItemAnimator (ItemAnimator animator) => itemAnimator = animator;

		/// <summary>
		/// Decorations are kept but never asked for offsets or drawn, unlike AndroidX, which
		/// applies them on layout and drawing.
		/// </summary>
		public void AddItemDecoration (ItemDecoration decor) => decorations.Add (decor);
		public void RemoveItemDecoration (ItemDecoration decor) => decorations.Remove (decor);
		public int ItemDecorationCount => decorations.Count;

		public bool HasFixedSize { get; private set; }
		public void SetHasFixedSize (bool hasFixedSize) => HasFixedSize = hasFixedSize;
		public void SetItemViewCacheSize (int size) { }

		/// <summary>
		/// Scrolling does nothing in this stub, while AndroidX scrolls the list.
		/// </summary>
		public virtual void ScrollToPosition (int position) { }
		public virtual void SmoothScrollToPosition (int position) { }
		public virtual void ScrollBy (int x, int y) { }
		public virtual void SmoothScrollBy (int dx, int dy) { }

		public ViewHolder FindViewHolderForAdapterPosition (int position) => holders.FirstOrDefault (h => h.position == position);
		public ViewHolder FindViewHolderForLayoutPosition (int position) => FindViewHolderForAdapterPosition (position);
		public ViewHolder GetChildViewHolder (View child) => holders.FirstOrDefault (h => h.ItemView == child);
		public int GetChildAdapterPosition (View child) => GetChildViewHolder (child)?.position ?? NoPosition;
		public int GetChildLayoutPosition (View child) => GetChildAdapterPosition (child);

		// Every item (up to MaxItems) gets a view holder of its type, bound at its position, as a child view.
		internal void Rebuild ()
		{
			foreach (var h in holders) {
				h.owner = null;
				if (h.ItemView?.Parent == this)
					RemoveView (h.ItemView);
			}
			holders.Clear ();
			if (adapter == null)
				return;
			int count = Math.Min (adapter.ItemCount, MaxItems);
			for (int i = 0; i < count; i++) {
				var holder = adapter.CreateViewHolder (this, adapter.GetItemViewType (i));
				holder.owner = this;
				holder.position = i;
				adapter.BindViewHolder (holder, i);
				holders.Add (holder);
				// A view that already has a parent is moved here, while AndroidX throws when a
				// view from OnCreateViewHolder is already attached.
				if (holder.ItemView.Parent is ViewGroup parent)
					parent.RemoveView (holder.ItemView);
				AddView (holder.ItemView);
			}
		}

		internal void Rebind (int start, int count)
		{
			if (adapter == null)
				return;
			foreach (var h in holders.Where (h => h.position >= start && h.position < start + count).ToList ())
				adapter.BindViewHolder (h, h.position);
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$Adapter", DoNotGenerateAcw = true)]
		public abstract partial class Adapter : Java.Lang.Object {
			internal readonly List<RecyclerView> observers = new List<RecyclerView> ();

			protected Adapter () { }
			protected Adapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

			public abstract int ItemCount { get; }
			public abstract ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType);
			public abstract void OnBindViewHolder (ViewHolder holder, int position);
			public virtual void OnBindViewHolder (ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder (holder, position);
			public virtual int GetItemViewType (int position) => 0;
			public virtual long GetItemId (int position) => NoPosition;
			public virtual void OnViewRecycled (ViewHolder holder) { }
			public virtual void OnAttachedToRecyclerView (RecyclerView recyclerView) { }
			public virtual void OnDetachedFromRecyclerView (RecyclerView recyclerView) { }

			public bool HasStableIds { get; set; }

			public ViewHolder CreateViewHolder (ViewGroup parent, int viewType)
			{
				var holder = OnCreateViewHolder (parent, viewType);
				holder.ItemViewType = viewType;
				return holder;
			}

			public void BindViewHolder (ViewHolder holder, int position)
			{
				holder.position = position;
				// This is always the two-argument overload, so payloads and any override of the
				// payload overload go unused; AndroidX calls the payload overload, whose default
				// forwards to this one.
				OnBindViewHolder (holder, position);
			}

			void Changed () { foreach (var r in observers.ToList ()) r.Rebuild (); }

			public void NotifyDataSetChanged () => Changed ();
			public void NotifyItemChanged (int position) { foreach (var r in observers.ToList ()) r.Rebind (position, 1); }
			public void NotifyItemChanged (int position, Java.Lang.Object payload) => NotifyItemChanged (position);
			public void NotifyItemRangeChanged (int positionStart, int itemCount) { foreach (var r in observers.ToList ()) r.Rebind (positionStart, itemCount); }
			/// <summary>
			/// Inserts, removes and moves rebuild all views, with none of the item animation or
			/// OnViewRecycled calls AndroidX makes.
			/// </summary>
			public void NotifyItemInserted (int position) => Changed ();
			public void NotifyItemRangeInserted (int positionStart, int itemCount) => Changed ();
			public void NotifyItemRemoved (int position) => Changed ();
			public void NotifyItemRangeRemoved (int positionStart, int itemCount) => Changed ();
			public void NotifyItemMoved (int fromPosition, int toPosition) => Changed ();
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$ViewHolder", DoNotGenerateAcw = true)]
		public abstract partial class ViewHolder : Java.Lang.Object {
			internal RecyclerView owner;
			internal int position = NoPosition;

			protected ViewHolder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public ViewHolder (View itemView)
			{
				ItemView = itemView ?? throw new ArgumentNullException (nameof (itemView), "itemView may not be null");
			}

			public View ItemView { get; set; }
			public int AdapterPosition => owner == null ? NoPosition : position;
			public int BindingAdapterPosition => AdapterPosition;
			public int AbsoluteAdapterPosition => AdapterPosition;
			public int LayoutPosition => position;
			public int Position => position;
			public int ItemViewType { get; internal set; }
			public long ItemId => owner?.adapter?.GetItemId (position) ?? NoPosition;
			public bool IsRecyclable { get; private set; } = true;
			public void SetIsRecyclable (bool recyclable) => IsRecyclable = recyclable;
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$LayoutManager", DoNotGenerateAcw = true)]
		public abstract partial class LayoutManager : Java.Lang.Object {
			protected LayoutManager () { }
			protected LayoutManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

			public virtual void ScrollToPosition (int position) { }
			public virtual bool CanScrollHorizontally () => false;
			public virtual bool CanScrollVertically () => false;
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$ItemDecoration", DoNotGenerateAcw = true)]
		public abstract partial class ItemDecoration : Java.Lang.Object {
			protected ItemDecoration () { }
			protected ItemDecoration (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

			public virtual void GetItemOffsets (Rect outRect, View view, RecyclerView parent, State state) { }
			public virtual void OnDraw (Canvas c, RecyclerView parent, State state) { }
			public virtual void OnDrawOver (Canvas c, RecyclerView parent, State state) { }
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$ItemAnimator", DoNotGenerateAcw = true)]
		public abstract partial class ItemAnimator : Java.Lang.Object {
			protected ItemAnimator () { }
			protected ItemAnimator (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$State", DoNotGenerateAcw = true)]
		public partial class State : Java.Lang.Object {
			public State () { }
			public int ItemCount { get; internal set; }
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$LayoutParams", DoNotGenerateAcw = true)]
		public new partial class LayoutParams : ViewGroup.MarginLayoutParams {
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
		}
	}

	[Register ("androidx/recyclerview/widget/LinearLayoutManager", DoNotGenerateAcw = true)]
	public partial class LinearLayoutManager : RecyclerView.LayoutManager {
		public const int Horizontal = 0;
		public const int Vertical = 1;

		protected LinearLayoutManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public LinearLayoutManager (Context context) : this (context, Vertical, false) { }
		public LinearLayoutManager (Context context, int orientation, bool reverseLayout)
		{
			Orientation = orientation;
			ReverseLayout = reverseLayout;
		}

		public virtual int Orientation { get; set; }
		public virtual bool ReverseLayout { get; set; }
		public virtual bool StackFromEnd { get; set; }

		public override bool CanScrollHorizontally () => Orientation == Horizontal;
		public override bool CanScrollVertically () => Orientation == Vertical;
		public virtual void ScrollToPositionWithOffset (int position, int offset) { }
		/// <summary>
		/// This is always 0, even with no items, while AndroidX returns the real position, or
		/// NoPosition when nothing is shown.
		/// </summary>
		public virtual int FindFirstVisibleItemPosition () => 0;
		public virtual int FindFirstCompletelyVisibleItemPosition () => 0;
		public virtual int FindLastVisibleItemPosition () => 0;
		public virtual int FindLastCompletelyVisibleItemPosition () => 0;
	}

	[Register ("androidx/recyclerview/widget/GridLayoutManager", DoNotGenerateAcw = true)]
	public partial class GridLayoutManager : LinearLayoutManager {
		protected GridLayoutManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public GridLayoutManager (Context context, int spanCount) : base (context) { SpanCount = spanCount; }
		public GridLayoutManager (Context context, int spanCount, int orientation, bool reverseLayout) : base (context, orientation, reverseLayout) { SpanCount = spanCount; }

		public virtual int SpanCount { get; set; }
	}

	[Register ("androidx/recyclerview/widget/DefaultItemAnimator", DoNotGenerateAcw = true)]
	public partial class DefaultItemAnimator : RecyclerView.ItemAnimator {
		public DefaultItemAnimator () { }
		protected DefaultItemAnimator (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("androidx/recyclerview/widget/DividerItemDecoration", DoNotGenerateAcw = true)]
	public partial class DividerItemDecoration : RecyclerView.ItemDecoration {
		public const int Horizontal = 0;
		public const int Vertical = 1;

		/// <summary>
		/// Both arguments are ignored and nothing is drawn, unlike AndroidX, which draws a divider
		/// between items.
		/// </summary>
		public DividerItemDecoration (Context context, int orientation) { }
		protected DividerItemDecoration (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
