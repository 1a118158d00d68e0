/*
 * Shows the refine screen for product lists: the filter groups and sort options come in as
 * serialized extras, and are shown in a RefinePage hosted as a fragment. When the page raises
 * SelectRefineOptions, the chosen sort, brand and filter values, along with the page's current
 * option lists, are serialized into the result intent, and the activity finishes with Ok so the
 * caller can apply them. Leaving by Back or Up returns no result.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using EvdeRio.IOS.Forms;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Views;
using Xamarin.Forms;
using AppCompatTextView = AndroidX.AppCompat.Widget.AppCompatTextView;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Xamarin.Forms.Platform.Android;

namespace EvdeRio
{
    [Activity(Label = "Refine Options", Theme = "@style/Theme.Dialog.Medium", ScreenOrientation = ScreenOrientation.Behind, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class RefineActivity :BaseActivity
    {
        private Toolbar toolbar;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ?
                                            ScreenOrientation.FullUser :
                                            ScreenOrientation.Portrait;
            
            SetContentView(Resource.Layout.Toolbar_fragment);
            toolbar = this.FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            SupportActionBar.SetHomeButtonEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.Title = "Refine";
            
            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);

            // A missing or unreadable extra goes straight to the RefinePage constructor, so how
            // that case is handled depends on Deserialize and on the page.
            List<FilterGroup> filterGroups = Intent.GetStringExtra("filterGroups").Deserialize<List<FilterGroup>>();
            List<SortOption> sortOptions = Intent.GetStringExtra("sortOptions").Deserialize<List<SortOption>>();
            var refinePage = new RefinePage(filterGroups, sortOptions);

            // The handler is attached before the fragment is created, so a selection cannot be
            // raised with nobody listening.
            refinePage.SelectRefineOptions += (sortOption, brandOption, filterOptions) => {
                // Get rid of current page.

                var returnIntent = new Intent();
                returnIntent.PutExtra("selectedSortOption", sortOption.Serialize());
                returnIntent.PutExtra("selectedBrandOption", brandOption.Serialize());
                returnIntent.PutExtra("selectedFilterOptions", filterOptions.Serialize());

                // The page's own lists go back too, so the caller gets the option state as it
                // stands after the user's changes, not only the chosen values.
                returnIntent.PutExtra("SortOptions", refinePage.SortOptions.Serialize());
                returnIntent.PutExtra("FilterGroups", refinePage.FilterGroups.Serialize());
                SetResult(Result.Ok, returnIntent);

                Finish();
                OverridePendingTransition(Resource.Animation.pop_up_show, Resource.Animation.pop_up_hide);
            };

            // The fragment is created and placed only if the activity is not already finishing.
            if (!IsFinishing)
            {
                var fragment = refinePage.CreateSupportFragment(this);
                SupportFragmentManager
                    .BeginTransaction()
                    .Replace(Resource.Id.fragment_container, fragment)
                    .Commit();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The shared activity and spinner hooks are pointed back at this screen when it
            // resumes.
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = this.FindViewById<LinearLayout>(Resource.Id.progressSpinner);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransition(Resource.Animation.pop_up_show, Resource.Animation.pop_up_hide);
        }
    }
}
