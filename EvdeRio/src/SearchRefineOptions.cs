/*
 * Shows either a filter group's items or a list of sort options, lets the user pick one and
 * reports the pick. The filter group takes precedence whenever it has items, both for the toolbar
 * title in OnResume and in the click handler. A click marks the chosen entry as the only selected
 * one and pops this fragment off the back stack. It then raises RefineOptionSelected with the
 * position. OnDestroy restores the action bar title to "Refine".
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.AppCompat.App;
using BELLERIA.Data;

namespace EvdeRio
{
    public class SearchRefineOptions : Fragment
    {
        FilterGroup filterGroup;
        List<SortOption> SortOptions;
        Toolbar toolbar;

        public event EventHandler<int> RefineOptionSelected;

        public SearchRefineOptions()
        {
            SortOptions = new List<SortOption>();
        }
        public SearchRefineOptions(FilterGroup filterGroup, List<SortOption> SortOptions)
        {
            this.filterGroup = filterGroup;
            this.SortOptions = SortOptions;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.refine_options_layout, container, false);
            RecyclerView refineOptionsList = rootView.FindViewById<RecyclerView>(Resource.Id.refineOptionsList);
            SetUpRefineOptionsList(refineOptionsList);
            return rootView;
        }

        public override void OnResume()
        {
            base.OnResume();
            toolbar = Activity.FindViewById<Toolbar>(Resource.Id.searchResultsToolbar);
            // With an empty group and no sort options neither branch runs, and the toolbar keeps
            // its current title.
            if (filterGroup != null && filterGroup.FilterGroupItems.Count > 0)
            {
                toolbar.Title = filterGroup.Name;
            }
           else if(SortOptions.Count>0)
            {
                toolbar.Title = "SORT BY";
            }
        }

        private void SetUpRefineOptionsList(RecyclerView refineOptionsList)
        {
            LinearLayoutManager layoutManager = new LinearLayoutManager(Activity);
            layoutManager.Orientation = RecyclerView.Vertical;
            refineOptionsList.SetLayoutManager(layoutManager);
            SearchRefineOptionsAdapter adapter = new SearchRefineOptionsAdapter(Activity, filterGroup, SortOptions);

            adapter.ItemClick += OnRefineItemClick;
            refineOptionsList.SetAdapter(adapter);
            adapter.NotifyDataSetChanged();
        }

        private void OnRefineItemClick(object sender, int position)
        {
            // A null filterGroup makes the left side null, which compares false, so the sort
            // branch is tried. In either branch position is used directly as an index into the
            // chosen list.
            if (filterGroup?.FilterGroupItems.Count > 0)
            {
                foreach (var item in filterGroup.FilterGroupItems)
                {
                    item.Selected = false;
                }
                filterGroup.FilterGroupItems[position].Selected = true;
            }
            else if(SortOptions.Count>0)
            {
                foreach (var item in SortOptions)
                {
                    item.Selected = false;
                }
                SortOptions[position].Selected = true;
            }
            // The back stack is popped before the event is raised, so handlers run while this
            // fragment is already leaving.
            Activity.SupportFragmentManager.PopBackStack();
            RefineOptionSelected(this, position);
            
        }
        public override void OnDestroy()
        {
            ((AppCompatActivity)Activity).SupportActionBar.Title = "Refine";
            base.OnDestroy();
        }
    }
}
