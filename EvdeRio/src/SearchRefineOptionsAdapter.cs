/*
 * Lists the choices under one refine tier: the items of a filter group when one is given and has
 * items, otherwise the sort options. ItemCount and OnBindViewHolder make the same choice, so a
 * position indexes the same list in both. Each row shows a decoded label and a selection marker
 * when selected. A tap goes from the holder through OnClick to ItemClick as the row's adapter
 * position.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Talvador.Droid.Shared;
using BELLERIA.Data;

namespace EvdeRio
{
    /// <summary>
    /// Sort/filtering options delegate to child tiers off the primary header.
    /// </summary>
    public class SearchRefineOptionsAdapter : RecyclerView.Adapter
    {
        #region Properties

        /// <summary>
        /// Raised with the tapped row's adapter position; subscribers index the same list the
        /// adapter is showing.
        /// </summary>
        public event EventHandler<int> ItemClick;

        Activity context;

        FilterGroup filterGroup;

        List<SortOption> SortOptions;

        public override int ItemCount
        {
            get
            {
                // A filter group with no items falls through to the sort options, so the list then
                // shows sorting choices.
                if (filterGroup != null)
                    if (filterGroup?.FilterGroupItems.Count > 0)
                        return filterGroup.FilterGroupItems.Count;

                if (SortOptions.Count > 0)
                    return SortOptions.Count;

                return 0;
            }
        }

        #endregion

        #region Constructor

        public SearchRefineOptionsAdapter(Activity context, FilterGroup filterGroup, List<SortOption> SortOptions)
        {
            this.context = context;
            this.filterGroup = filterGroup;
            this.SortOptions = SortOptions;            
        }
        
        #endregion

        #region Overrides
        
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = context.LayoutInflater.Inflate(Resource.Layout.searchRefineOptionItem, null);
            // OnClick is handed to the holder, which calls it with its AdapterPosition on each
            // tap.
            RefineOptionsHolder vh = new RefineOptionsHolder(itemView, OnClick);
            itemView.Tag = vh;
            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {            
            RefineOptionsHolder vh = holder as RefineOptionsHolder;
            if (filterGroup != null)
            {
                if (filterGroup?.FilterGroupItems.Count > 0)
                {
                    FilterGroupItem filterGroupItem = filterGroup.FilterGroupItems[position];
                    vh.RefineOptionItem.Text = WebUtility.HtmlDecode(filterGroupItem.Label);
                    if (filterGroupItem.Selected)
                        vh.RefineOptionSelected.Visibility = ViewStates.Visible;
                    else
                        vh.RefineOptionSelected.Visibility = ViewStates.Gone;
                    // Returning here keeps the sort branch from binding over a filter row.
                    return;
                }
            }
            if (SortOptions.Count > 0)
            {
                SortOption filterGroupItem = SortOptions[position];
                vh.RefineOptionItem.Text = WebUtility.HtmlDecode(filterGroupItem.Name);
                if (filterGroupItem.Selected)
                    vh.RefineOptionSelected.Visibility = ViewStates.Visible;
                else
                    vh.RefineOptionSelected.Visibility = ViewStates.Gone;
            }
        }

        #endregion

        #region Private Methods

        void OnClick(int position)
        {
            // Taps are ignored when nothing is subscribed, and the null check avoids calling a
            // null delegate.
            if (ItemClick != null)
                ItemClick(this, position);
        }

        #endregion
    }
    
    public class RefineOptionsHolder : RecyclerView.ViewHolder
    {
        public TextView RefineOptionItem { get; set; }
        public ImageView RefineOptionSelected { get; set; }

        public RefineOptionsHolder(View itemView, Action<int> listener) : base(itemView)
        {
            RefineOptionItem = itemView.FindViewById<TextView>(Resource.Id.refineOptionItem_label);
            RefineOptionSelected = itemView.FindViewById<ImageView>(Resource.Id.refineOptionItem_selected);            
            RefineOptionItem.Typeface = FontHelper.SecondaryTypeface;
            // AdapterPosition is read at tap time rather than captured at creation, so a reused
            // holder reports its current row. RecyclerView gives -1 when the holder has no bound
            // position.
            itemView.Click += (sender, e) => listener(base.AdapterPosition);
        }
    }
}
