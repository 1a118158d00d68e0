/*
 * Builds a two-level expandable list for the refine screen: a sort header that shows the selected
 * sort option and, only when filter groups exist, a filter header with one child row per filter
 * group. Each child row shows that group's selected item. Both lists are held by reference and
 * read when rows are drawn, so each row shows the selection flags as they are at that moment.
 * Every row inflates the same layout fresh, and each header forces itself expanded as it is drawn.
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
using BELLERIA.Data;

namespace EvdeRio
{
    /// <summary>
    /// Sort/filtering adapter for the main refine screen.
    /// </summary>
    public class SearchRefineHeaderAdapter : BaseExpandableListAdapter
    {
        #region Properties

        /// <summary>
        /// Used only for its LayoutInflater, which builds every group and child row.
        /// </summary>
        Activity context;

        /// <summary>
        /// An empty list hides the filter header entirely; otherwise each entry becomes one child
        /// row under it.
        /// </summary>
        List<FilterGroup> FilterGroups;

        List<SortOption> SortOptions;

        #endregion

        #region Constructor

        public SearchRefineHeaderAdapter(Activity context, List<FilterGroup> FilterGroups, List<SortOption> SortOptions)
        {
            this.context = context;
            this.FilterGroups = FilterGroups;
            this.SortOptions = SortOptions;
        }

        #endregion

        #region Overrides
        
        /// <summary>
        /// Group 0 is always the sort header, and group 1 exists only when there is at least one
        /// filter group. For example, three filter groups give two groups, while none gives one.
        /// </summary>
        public override int GroupCount => FilterGroups.Count > 0 ? 2 : 1;

        public override bool HasStableIds => true;

        /// <summary>
        /// No data object is returned; the views read FilterGroups and SortOptions by position
        /// instead, so GetChild and GetGroup both yield null.
        /// </summary>
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            // The sort header has no children, so only group 1 can expand into rows.
            if (groupPosition == 0)
            {
                // sorting count
                return 0;
            }
            else
            {
                // filtering count
                return FilterGroups.Count;
            }
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }        

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            // A new view is inflated on every call and the recycled convertView is discarded, so
            // nothing carries over between rows.
            convertView = context.LayoutInflater.Inflate(Resource.Layout.searchRefinePrimaryHeaderItem, null);

            var headerIcon = convertView.FindViewById<ImageView>(Resource.Id.refinePrimaryHeaderItem_icon);
            var headerTitle = convertView.FindViewById<TextView>(Resource.Id.refinePrimaryHeaderItem_title);
            var headerSubtitle = convertView.FindViewById<TextView>(Resource.Id.refinePrimaryHeaderItem_subTitle);
            var headerArrow = convertView.FindViewById<ImageView>(Resource.Id.refinePrimaryHeaderItem_arrow);
            headerTitle.Typeface = FontHelper.PrimaryTypeface;
            headerSubtitle.Typeface = FontHelper.SecondaryTypeface;

            // Both branches end in ExpandGroup on the parent, which must therefore be an
            // ExpandableListView. This keeps the filter rows shown whenever the header is drawn.
            if (groupPosition == 0)
            {
                headerIcon.SetImageResource(Resource.Drawable.search_sort_menu_icon);
                headerTitle.Text = "SORT BY";
                // Every option is checked, so if several are selected the last one's name stays in
                // the subtitle; if none is, the subtitle keeps its inflated state.
                foreach (SortOption option in SortOptions)
                {
                    if (option.Selected)
                    {
                        // Names arrive HTML-encoded, so an entity such as "&amp;" is decoded to
                        // "&" before display.
                        headerSubtitle.Text = WebUtility.HtmlDecode(option.Name);
                        headerSubtitle.Visibility = ViewStates.Visible;
                    };
                }
                headerArrow.Visibility = ViewStates.Visible;
            }
            else
            {
                convertView.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.grey100, null));
                headerIcon.SetImageResource(Resource.Drawable.refine_order_filter_icon);
                headerTitle.Text = "FILTER BY";
                headerSubtitle.Visibility = ViewStates.Gone;
                headerArrow.Visibility = ViewStates.Gone;
            }

            ((ExpandableListView)parent).ExpandGroup(groupPosition);
            return convertView;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            convertView = context.LayoutInflater.Inflate(Resource.Layout.searchRefinePrimaryHeaderItem, null);

            ImageView headerIcon = convertView.FindViewById<ImageView>(Resource.Id.refinePrimaryHeaderItem_icon);
            TextView headerTitle = convertView.FindViewById<TextView>(Resource.Id.refinePrimaryHeaderItem_title);
            TextView headerSubtitle = convertView.FindViewById<TextView>(Resource.Id.refinePrimaryHeaderItem_subTitle);
            ImageView headerArrow = convertView.FindViewById<ImageView>(Resource.Id.refinePrimaryHeaderItem_arrow);
            headerTitle.Typeface = FontHelper.SecondaryTypeface;
            headerSubtitle.Typeface = FontHelper.SecondaryTypeface;
            headerArrow.Visibility = ViewStates.Visible;

            // childPosition indexes FilterGroups directly, since the filter header is the only
            // group with children.
            FilterGroup filterGroup = FilterGroups[childPosition];
            // As with sort options, the last selected item's label wins.
            foreach (FilterGroupItem filterItem in filterGroup.FilterGroupItems)
            {
                if (filterItem.Selected)
                {
                    headerSubtitle.Text = WebUtility.HtmlDecode(filterItem.Label);
                    headerSubtitle.Visibility = ViewStates.Visible;
                }
            }

            // Invisible keeps the icon's space in the layout, unlike Gone.
            headerIcon.Visibility = ViewStates.Invisible;
            headerTitle.Text = filterGroup.Name;
            return convertView;
        }

        #endregion
    }
}
