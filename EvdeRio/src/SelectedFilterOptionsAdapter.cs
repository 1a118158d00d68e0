/*
 * Shows the chosen filter options as a horizontal list, each entry with an HTML-decoded name and a
 * remove icon. Tapping a remove icon raises RemoveFilter with that entry's index. The index comes
 * from the view type, which equals the position, so each holder carries the index of the row it
 * was created for. The adapter never changes FilterOptions itself.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Talvador.Droid.Shared;
using static BELLERIA.Data.Refine;

namespace EvdeRio
{
    /// <summary>
    /// Horizontal adapter for the selected filter list.
    /// </summary>
    public class SelectedFilterOptionsAdapter : RecyclerView.Adapter
    {
        #region Properties

        /// <summary>
        /// Handlers receive the row index reported by the remove icon. Changing FilterOptions and
        /// refreshing the list are left to them.
        /// </summary>
        public delegate void OnFilterSelectedDelegate(int filterPosition);
        public event OnFilterSelectedDelegate RemoveFilter;

        List<FilterOption> FilterOptions;
        Activity context;
        public override int ItemCount => FilterOptions.Count;

        #endregion

        #region Constructors

        public SelectedFilterOptionsAdapter(Activity context, List<FilterOption> FilterOptions)
        {
            this.context = context;
            this.FilterOptions = FilterOptions;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Each position gets its own view type. This hands OnCreateViewHolder the position as
        /// viewType and keeps holders from being reused at other positions.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = context.LayoutInflater.Inflate(Resource.Layout.selectedFilterItem, null);
            SelectedFilterOptionsHolder vh = new SelectedFilterOptionsHolder(itemView, null);
            itemView.Tag = vh;

            // The handler captures viewType, the row index, once at creation rather than reading
            // the holder's position on each tap.
            vh.RemoveFilterOption.Click += (sender, e) =>
            {
                RemoveFilter?.Invoke(viewType);
            };

            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            SelectedFilterOptionsHolder vh = holder as SelectedFilterOptionsHolder;
            // Names are HTML-decoded for display, so an entity such as "&amp;" appears as "&".
            vh.SelectedFilterOptionTitle.Text = WebUtility.HtmlDecode(FilterOptions[position].Name);
        }

        #endregion
    }

    /// <summary>
    /// Horizontal adapter holder for the selected filter list item.
    /// </summary>
    public class SelectedFilterOptionsHolder : RecyclerView.ViewHolder
    {
        #region Properties

        public TextView SelectedFilterOptionTitle { get; set; }
        public ImageView RemoveFilterOption { get; set; }

        #endregion

        #region Constructor

        public SelectedFilterOptionsHolder(View itemView, Action<int> listener) : base(itemView)
        {
            SelectedFilterOptionTitle = itemView.FindViewById<TextView>(Resource.Id.selectedFilterItem_title);
            RemoveFilterOption = itemView.FindViewById<ImageView>(Resource.Id.selectedFilterItem_remove);
            SelectedFilterOptionTitle.Typeface = FontHelper.SecondaryTypeface;
        }

        #endregion
    }
}
