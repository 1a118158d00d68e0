/*
 * Shows the search refine screen: an expandable list, built by SearchRefineHeaderAdapter, of the
 * sort group and the non-navigation filter groups. Tapping the sort header or a filter row pushes
 * a SearchRefineOptions picker over the list. A pick marks one item Selected in that group or in
 * the sort list and rebuilds the adapter, which also recomputes the selected sort, brand and
 * filter options from those flags. The Selected flags on the FilterGroup and SortOption objects
 * are the shared state, and the private selection fields are always derived from them. Clear All
 * resets the flags to the first sort option. Apply serializes the derived selections and both
 * lists into an intent result and finishes the host activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Talvador.Core;
using AndroidX.AppCompat.Widget;
using BELLERIA.Data;
using Talvador.Droid.Shared;
using static BELLERIA.Data.Refine;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace EvdeRio
{
    public class SearchRefineFragment : AndroidX.Fragment.App.Fragment
    {
        public List<FilterGroup> FilterGroups;
        public List<SortOption> SortOptions;

        private ExpandableListView refineHeaderList;

        /// <summary>
        /// The lowercase field is the FilterOption form of the sort, with GroupId "SORT", that
        /// Apply sends. The uppercase field holds the SortOption itself. Both change only when some
        /// sort option is marked, so otherwise they keep their previous values.
        /// </summary>
        private FilterOption selectedSortOption;
        private FilterOption selectedBrandOption;
        private SortOption SelectedSortOption;
        /// <summary>
        /// Rebuilt from the Selected flags on every SetupSelectedOptionsState call; brand items
        /// never go in here.
        /// </summary>
        private List<FilterOption> SelectedFilterOptions = new List<FilterOption>();
        private Toolbar toolbar;

        public event OnRefineOptionsSelectedDelegate SelectRefineOptions;

        public delegate void OnRefineOptionsSelectedDelegate(FilterOption sortOption, FilterOption brandOption, List<FilterOption> filterOptions);

        /// <summary>
        /// Starts with empty lists so OnCreateView and SetupSelectedOptionsState can iterate them
        /// without null checks.
        /// </summary>
        public SearchRefineFragment()
        {
            FilterGroups = new List<FilterGroup>();
            SortOptions = new List<SortOption>();
        }
        /// <summary>
        /// Keeps the caller's list objects, so the Selected flags set on this screen change those
        /// objects in place.
        /// </summary>
        public SearchRefineFragment(List<FilterGroup> FilterGroups, List<SortOption> SortOptions)
        {
            this.FilterGroups = FilterGroups;
            this.SortOptions = SortOptions;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HasOptionsMenu = true;
        }
        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);
            // Removes every item so the search screen's refine item does not show over this
            // screen.
            menu.Clear();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.refine_fragment, container, false);

            refineHeaderList = view.FindViewById<ExpandableListView>(Resource.Id.refineHeaderList);

            LinearLayout bottomButtons = view.FindViewById<LinearLayout>(Resource.Id.buttonLayout);

            var includedItems = new List<FilterGroup>();

            // Navigation groups are left out because SearchFragment handles them in its top bar.
            // FilterGroups is replaced by this shorter list, so ChildPosition and Apply's
            // FilterGroups extra both refer to it.
            foreach (FilterGroup fg in FilterGroups)
            {
                if (!fg.Id.Equals("departmentFilterGroup") && !fg.Id.Equals("categoryFilterGroup") && !fg.Id.Equals("subCategoryFilterGroup"))
                {
                    includedItems.Add(fg);
                }
            }

            FilterGroups = includedItems;

            SetUpRefineHeaderList(refineHeaderList);
            SetUpBottomButtons(bottomButtons);

            refineHeaderList.GroupClick += RefineHeaderGroupClick;
            refineHeaderList.ChildClick += RefineHeaderChildClick;

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Fetched on each resume, so the shared toolbar title is reset whenever this screen
            // comes back to the front.
            toolbar = Activity.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.Title = "Refine";
        }

        private void SetUpBottomButtons(View bottomButtons)
        {
            TextView clearAll = bottomButtons.FindViewById<TextView>(Resource.Id.clear);
            TextView apply = bottomButtons.FindViewById<TextView>(Resource.Id.apply);

            clearAll.Text = "Clear All";
            clearAll.SetTextSize(ComplexUnitType.Dip, 18);
            clearAll.SetTextColor(HelperMethods.GetColor(Resource.Color.charcoalGray, null));
            clearAll.SetBackgroundResource(Resource.Drawable.refine_button_background_color_lightgray);
            clearAll.Typeface = FontHelper.PrimaryTypeface;

            // The buttons come from a freshly inflated view, so each view creation attaches one
            // handler per button.
            clearAll.Click += OnClearAllButtonClick;

            apply.Text = "Apply";
            apply.SetTextSize(ComplexUnitType.Dip, 18);
            apply.SetTextColor(HelperMethods.GetColor(Android.Resource.Color.White, null));
            apply.SetBackgroundResource(Resource.Drawable.refine_button_background_color_fdpurple);
            apply.Typeface = FontHelper.PrimaryTypeface;

            apply.Click += OnApplyButtonClick;
        }

        private void SetUpRefineHeaderList(ExpandableListView refineGroupList)
        {
            var refineGroupListAdapter = new SearchRefineHeaderAdapter(Activity, FilterGroups, SortOptions);

            // Recomputes the derived selections at every rebuild, so they match the flags the new
            // adapter shows.
            SetupSelectedOptionsState();

            refineGroupList.SetAdapter(refineGroupListAdapter);
        }

        public void SetupSelectedOptionsState()
        {
            SelectedFilterOptions.Clear();
            // Brand and filters are reset, but the sort fields are not; they are only overwritten
            // when a marked sort option is found.
            selectedBrandOption = null;

            // If several sort options, or several brand items, are marked, the last one in list
            // order wins.
            foreach (SortOption so in SortOptions)
            {
                if (so.Selected)
                {
                    FilterOption option = new FilterOption();
                    option.Id = so.Id;
                    option.Name = so.Name;
                    option.GroupId = "SORT";
                    option.isSelected = true;
                    selectedSortOption = option;
                    SelectedSortOption = so;
                }
            }

            foreach (FilterGroup fg in FilterGroups)
            {
                if (fg.Id.Equals("brandFilterGroup"))
                {
                    foreach (FilterGroupItem fgi in fg.FilterGroupItems)
                    {
                        if (fgi.Selected)
                        {
                            FilterOption option = new FilterOption();
                            option.Id = fgi.Id;
                            option.Name = fgi.Label;
                            option.GroupId = fg.Id;
                            option.isSelected = true;
                            selectedBrandOption = option;
                        }
                    }
                }
                else
                {
                    foreach (FilterGroupItem fgi in fg.FilterGroupItems)
                    {
                        if (fgi.Selected)
                        {
                            FilterOption option = new FilterOption();
                            option.Id = fgi.Id;
                            option.Name = fgi.Label;
                            option.GroupId = fg.Id;
                            option.isSelected = true;

                            // Duplicates are detected by whatever equality FilterOption defines.
                            if (!SelectedFilterOptions.Contains(option))
                            {
                                SelectedFilterOptions.Add(option);
                            }
                        }
                    }
                }
            }
        }

        private void RefineHeaderGroupClick(object sender, ExpandableListView.GroupClickEventArgs e)
        {
            // Only group 0, the sort header, opens a picker from a group tap.
            if (e.GroupPosition == 0)
            {
                var searchRefineOptions = new SearchRefineOptions(null, SortOptions);

                // sortItemPosition indexes SortOptions. Picking position 2, for example, unmarks
                // all options and marks SortOptions[2].
                searchRefineOptions.RefineOptionSelected += (sender1, sortItemPosition) =>
                {
                    foreach (SortOption sortOption in SortOptions)
                    {
                        sortOption.Selected = false;
                    }

                    SortOptions[sortItemPosition].Selected = true;

                    SetUpRefineHeaderList(refineHeaderList);
                };

                Activity.SupportFragmentManager.BeginTransaction()
                   .SetCustomAnimations(Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_out_bottom, Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_out_bottom)
                    .Add(Resource.Id.listFragment, searchRefineOptions)
                    .AddToBackStack(null)
                    .Commit();
            }
        }

        private void RefineHeaderChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            // The child position is used directly as an index into the filtered FilterGroups. The
            // lambda captures e, so the pick applies to the group that was tapped.
            var searchRefineOptions = new SearchRefineOptions(FilterGroups[e.ChildPosition], SortOptions);

            searchRefineOptions.RefineOptionSelected += (sender1, filterItemPosition) =>
            {
                foreach (FilterGroupItem fgi in FilterGroups[e.ChildPosition].FilterGroupItems)
                {
                    fgi.Selected = false;
                }

                FilterGroups[e.ChildPosition].FilterGroupItems[filterItemPosition].Selected = true;

                SetUpRefineHeaderList(refineHeaderList);
            };

            Activity.SupportFragmentManager.BeginTransaction()
               .SetCustomAnimations(Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_out_bottom, Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_out_bottom)
                .Add(Resource.Id.listFragment, searchRefineOptions)
                .AddToBackStack(null)
                .Commit();
        }


        private void OnClearAllButtonClick(object sender, EventArgs e)
        {
            foreach (FilterGroup fg in FilterGroups)
            {
                foreach (FilterGroupItem fgi in fg.FilterGroupItems)
                {
                    fgi.Selected = false;
                }
            }

            foreach (SortOption so in SortOptions)
            {
                so.Selected = false;
            }

            // The first sort option becomes the default after clearing; SortOptions must hold at
            // least one item here.
            SortOptions[0].Selected = true;

            // Rebuilding recomputes the derived selections, so Apply then sends the cleared state.
            SetUpRefineHeaderList(refineHeaderList);
        }

        private void OnApplyButtonClick(object sender, EventArgs e)
        {
            Intent returnIntent = new Intent();
            // Apply reads the derived fields from the last rebuild; selectedBrandOption is null
            // when no brand item was marked.
            returnIntent.PutExtra("selectedSortOption", JsonHelper.Serialize(selectedSortOption));
            returnIntent.PutExtra("selectedBrandOption", JsonHelper.Serialize(selectedBrandOption));
            returnIntent.PutExtra("selectedFilterOptions", JsonHelper.Serialize(SelectedFilterOptions));
            returnIntent.PutExtra("SortOptions", JsonHelper.Serialize(SortOptions));
            returnIntent.PutExtra("FilterGroups", JsonHelper.Serialize(FilterGroups));

            // SetResult comes before Finish so the result is attached when the activity closes.
            Activity?.SetResult(Result.Ok, returnIntent);

            Activity?.Finish();
            Activity?.OverridePendingTransition(Resource.Animation.fragment_slide_left_exit,Resource.Animation.fragment_slide_right_enter);
        }
    }
}
