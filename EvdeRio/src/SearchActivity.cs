/*
 * Hosts search results for the term passed in the "SearchTerm" extra, shown in a Xamarin.Forms
 * SearchProductsPage embedded as a support fragment. The refine menu item appears only when the
 * static shouldShowRefine flag is set. Tapping it opens RefineActivity through one of two
 * RefineProductsInSearch overloads, and each overload records whether the results go to the Forms
 * page or to a SearchFragment. OnActivityResult deserializes the selected options and applies them
 * to that target. It also replays an add-to-cart after a successful login and forwards product
 * detail results to this activity's caller. Back first closes a product detail group-scale alert,
 * then pops the fragment back stack, and finally cancels cts and finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using AlertHelperAndroid = Talvador.Droid.Shared.AlertHelperAndroid;
using Fragment = AndroidX.Fragment.App.Fragment;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using static EvdeRio.FormsHelperAndroid;
using static BELLERIA.Data.Refine;
using BELLERIA.Data;
using SharedForms.Models;
using SharedForms.Views;

namespace EvdeRio
{
    /// <summary>
    /// The listed configuration changes are handled by the activity itself, so rotation does not
    /// recreate it. The Behind orientation is replaced in OnCreate.
    /// </summary>
    [Activity(Label = "Search", Theme = "@style/Theme.Dialog.Large", ScreenOrientation = Android.Content.PM.ScreenOrientation.Behind, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.KeyboardHidden)]
    public class SearchActivity : BaseActivity, IOnLoginBtnClicked, SearchFragment.IRefineSearchProducts, FragmentManager.IOnBackStackChangedListener, ICallLoginFromAddToCart
    {
        /// <summary>
        /// Saved by OnLoginBtnClicked so the add-to-cart can be updated once the login result comes
        /// back.
        /// </summary>
        AddToCartProduct cartobj;
        string searchTerm;

        /// <summary>
        /// Checked at each step of OnBackPressed; it is cancelled and disposed just before the
        /// activity finishes.
        /// </summary>
        private CancellationTokenSource cts;
        /// <summary>
        /// Chooses where refine results go: non-null sends them to this SearchFragment, and null
        /// sends them to searchProductsPage.
        /// </summary>
        private SearchFragment searchFragmentInstance;

        /// <summary>
        /// Static, so it is shared by every instance of this activity and outlives any single one.
        /// </summary>
        public static SearchProductsPage searchProductsPage;
        /// <summary>
        /// Read each time the options menu is built.
        /// </summary>
        public static bool shouldShowRefine;

        /// <summary>
        /// Stored by CallLoginFromAddToCart and replayed after a successful login.
        /// </summary>
        private AnimationButtonParams buttonParams;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Tablets may rotate freely, while phones are fixed to portrait.
            RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ? Android.Content.PM.ScreenOrientation.FullUser : Android.Content.PM.ScreenOrientation.Portrait;
            SetContentView(Resource.Layout.ActivitySearch);
            // Points the shared alert helper at this activity's container, so alerts such as the
            // group-scale fragment open here.
            AlertHelperAndroid.AlertContainerId = Resource.Id.PDPAlertContainerLayout;
            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);
            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
           
            SetSupportActionBar(toolbar);
            SupportActionBar.SetHomeButtonEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            cts = new CancellationTokenSource();
            // Null when the intent has no extras; the title, the analytics call and the page's
            // SearchKey then all receive null.
            searchTerm = Intent.Extras?.GetString("SearchTerm");
            SupportActionBar.Title = searchTerm;

            BloomReachProvider bloomReachData = new BloomReachProvider();
            bloomReachData.SearchPageView(searchTerm);
            searchProductsPage = new SearchProductsPage();
            searchProductsPage.SearchKey = searchTerm;
            searchProductsPage.ShouldDisplayFilterDepartments = true;

            // Wraps the Forms page in an AndroidX fragment so it can be placed in content_layout.
            var fragment = Xamarin.Forms.Platform.Android.PageExtensions.CreateSupportFragment(searchProductsPage, this);
            // The transaction is skipped when the activity is already finishing.
            if (!IsFinishing)
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_layout, fragment).Commit();
            // Registers this activity so OnBackStackChanged runs whenever fragments are pushed or
            // popped.
            SupportFragmentManager.AddOnBackStackChangedListener(this);
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnResume()
        {
            base.OnResume();
            Talvador.Droid.Shared.RegisterActivity.CurrentActivity = this;
            // The shared spinner reference is reset on every resume so it points at this
            // activity's layout and not at the previous screen's.
            Talvador.Droid.Shared.ProgressHelperAndroid.ProgressSpinner = (LinearLayout)FindViewById(Resource.Id.spinner_layout);
            // Popup.Init runs only while the "isRgPopupOpen" preference is false.
            if (!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this))
            {
               Rg.Plugins.Popup.Popup.Init(this);
            }
            UpdateModifyCounter(false);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.refine_products_menu, menu);
            // The static flag is read once per menu build, so a later change takes effect only
            // when the menu is recreated.
            var shouldShowInfo = shouldShowRefine;
            var refineMenuItem = menu.FindItem(Resource.Id.refine_menu_item);
            if (refineMenuItem != null)
            {
                refineMenuItem.SetVisible(shouldShowInfo);
                if (shouldShowInfo)
                {
                    (refineMenuItem.ActionView as LinearLayout).Click += (sender, e) =>
                    {
                        // A menu item with a custom action view does not route its clicks to
                        // OnOptionsItemSelected, so the click is forwarded by hand.
                        this.OnOptionsItemSelected(refineMenuItem);
                    };
                }
            }

            // Returning true makes the menu show.
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    break;

                case Resource.Id.refine_menu_item:
                    // Refine opens only once the page has both filter groups and sort options;
                    // otherwise the tap does nothing.
                    if (searchProductsPage?.FilterGroups != null && searchProductsPage?.SortOptions != null)
                    {
                        RefineProductsInSearch(searchProductsPage, searchProductsPage.FilterGroups, searchProductsPage.SortOptions);
                    }
                    break;

                default:

                    break;
            }
            // The base call runs for every item, including after Home has already handled back.
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            try
            {
                // After finishing, the token source is cancelled and then disposed, so a later
                // back press throws here and is caught below, which turns it into a no-op.
                cts.Token.ThrowIfCancellationRequested();

                IList<Fragment> fragments = SupportFragmentManager.Fragments.ToList();
                cts.Token.ThrowIfCancellationRequested();

                cts.Token.ThrowIfCancellationRequested();

                Fragment alertFragment = SupportFragmentManager.FindFragmentById(Resource.Id.PDPAlertContainerLayout);
                cts.Token.ThrowIfCancellationRequested();

                // A group-scale product detail alert is closed first and consumes this back press;
                // the up arrow is shown again afterwards.
                if (alertFragment != null && alertFragment.GetType() == typeof(ProductDetailGroupScaleFragment))
                {
                    cts.Token.ThrowIfCancellationRequested();

                    AlertHelperAndroid.RemoveAlertFragment(alertFragment);
                    SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                }
                else
                {

                    cts.Token.ThrowIfCancellationRequested();
                    // With fragments on the back stack, the base call pops one; with none left,
                    // the activity cancels its token and closes.
                    if (SupportFragmentManager.BackStackEntryCount > 0)
                    {
                        base.OnBackPressed();
                    }
                    else
                    {
                        cts?.Cancel();
                        cts?.Dispose();
                        this.Finish();
                        // Plays a slide-down exit animation instead of the default transition.
                        this.OverridePendingTransition(Resource.Animation.fadein, Resource.Animation.slide_to_bottom);
                    }
                }
            }
            catch (OperationCanceledException ocex)
            {
                System.Console.WriteLine(ocex.Message);
            }
            catch (ObjectDisposedException ododex)
            {
                System.Console.WriteLine(ododex.Message);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// A non-empty stack keeps the up arrow; returning to the root restores the search term as
        /// the title and logs a search page view.
        /// </summary>
        public void OnBackStackChanged()
        {
            if (SupportFragmentManager.BackStackEntryCount > 0)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }
            else
            {
                SupportActionBar.Title = searchTerm;
                AnalyticsService.PageView("Search", "Standard");
            }
        }

        public void OnLoginBtnClicked(AddToCartProduct cartobj, HelperMethods.AccessMode mode)
        {
            // Kept so the add-to-cart can be completed when the login result arrives.
            this.cartobj = cartobj;
            Intent intent = new Intent(this, typeof(LoginActivity));
            // The access mode is passed to LoginActivity as a JSON string under "mode".
            intent.PutExtra("mode", Talvador.Core.JsonHelper.Serialize(mode));
            StartActivityForResult(intent, FDConstants.START_LOGINACTIVITY_FROM_SEARCH);
            OverridePendingTransition(Resource.Animation.Enter, Resource.Animation.Exit);
        }

        /// <summary>
        /// Only stores the parameters; the Request_Code_Login_From_AddToCart branch of
        /// OnActivityResult replays them after a successful login.
        /// </summary>
        public void CallLoginFromAddToCart(AnimationButtonParams buttonParams, HelperMethods.AccessMode mode)
        {
            this.buttonParams = buttonParams;
        }

        /// <summary>
        /// Dispatches on request code; each branch acts only when the result is Ok.
        /// </summary>
        protected override async void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == FDConstants.START_LOGINACTIVITY_FROM_SEARCH && resultCode == Result.Ok)
            {
                try
                {
                    // Calls the base back handling directly, skipping this class's alert check and
                    // token logic, before the saved cart object is updated.
                    base.OnBackPressed();

                    if (cartobj != null)
                    {
                        cartobj.UpdateAddToCart(true);
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex);
                }
            }
            else if (requestCode == HelperMethods.Request_Code_Login_From_AddToCart && resultCode == Result.Ok)
            {
                try
                {
                    // With no stored parameters this branch does nothing, even after a successful
                    // login.
                    if (buttonParams != null)
                    {
                        base.OnBackPressed();
                        SharedForms.Interfaces.FormsHelperMethods.FormsHelper.ShowAddToCart(buttonParams);
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex);
                }
            }
            else if (requestCode == FDConstants.START_PRODUCTDETAILACTIVITY && resultCode == Result.Ok)
            {
                if (!IsFinishing)
                {
                    // Hands the product detail result to whoever started this activity.
                    SetResult(Result.Ok, data);
                }
            }
            else if (requestCode == FDConstants.START_REFINEACTIVITY && resultCode == Result.Ok)
            {
                try
                {
                    // The target follows the overload last called: searchFragmentInstance null
                    // with a page present sends results to the Forms page, and a non-null fragment
                    // receives them instead.
                    if (searchFragmentInstance == null && searchProductsPage != null)
                    {
                        // Each extra is a JSON string, and the two branches read the same keys.
                        var selectedSortOption = Talvador.Core.JsonHelper.Deserialize<FilterOption>(data.GetStringExtra("selectedSortOption"));
                        var selectedBrandOption = Talvador.Core.JsonHelper.Deserialize<FilterOption>(data.GetStringExtra("selectedBrandOption"));
                        var selectedFilterOptions = Talvador.Core.JsonHelper.Deserialize<List<FilterOption>>(data.GetStringExtra("selectedFilterOptions"));
                        var sortOptions = Talvador.Core.JsonHelper.Deserialize<List<SortOption>>(data.GetStringExtra("SortOptions"));
                        var filterGroups = Talvador.Core.JsonHelper.Deserialize<List<FilterGroup>>(data.GetStringExtra("FilterGroups"));
                        searchProductsPage.SortOptions = sortOptions;
                        searchProductsPage.FilterGroups = filterGroups;
                        searchProductsPage.SelectRefineOptions(selectedSortOption, selectedBrandOption, selectedFilterOptions);
                    }
                    else if(searchFragmentInstance != null)
                    {
                        var selectedSortOption = Talvador.Core.JsonHelper.Deserialize<FilterOption>(data.GetStringExtra("selectedSortOption"));
                        var selectedBrandOption = Talvador.Core.JsonHelper.Deserialize<FilterOption>(data.GetStringExtra("selectedBrandOption"));
                        var selectedFilterOptions = Talvador.Core.JsonHelper.Deserialize<List<FilterOption>>(data.GetStringExtra("selectedFilterOptions"));
                        var sortOptions = Talvador.Core.JsonHelper.Deserialize<List<SortOption>>(data.GetStringExtra("SortOptions"));
                        var filterGroups = Talvador.Core.JsonHelper.Deserialize<List<FilterGroup>>(data.GetStringExtra("FilterGroups"));
                        searchFragmentInstance.SortOptions = sortOptions;
                        searchFragmentInstance.FilterGroups = filterGroups;
                        searchFragmentInstance.UpdateSelectedSortAndFilters(selectedSortOption, selectedBrandOption, selectedFilterOptions);
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Event-handler form that passes false to the awaitable cancelModifyOrderChanges overload.
        /// </summary>
        private async void cancelModifyOrderChanges(object sender, EventArgs e)
        {
            await cancelModifyOrderChanges(false);
        }

        /// <summary>
        /// Records the SearchFragment as the refine target, then opens RefineActivity with the
        /// filter groups and sort options serialized as JSON.
        /// </summary>
        public void RefineProductsInSearch(SearchFragment searchFragmentInstance, List<FilterGroup> FilterGroups, List<SortOption> SortOptions)
        {
            this.searchFragmentInstance = searchFragmentInstance;
            Intent intent = new Intent(this, typeof(RefineActivity));
            intent.PutExtra("filterGroups", Talvador.Core.JsonHelper.Serialize(FilterGroups));
            intent.PutExtra("sortOptions", Talvador.Core.JsonHelper.Serialize(SortOptions));
            StartActivityForResult(intent, FDConstants.START_REFINEACTIVITY);
            OverridePendingTransition(Resource.Animation.fade_in,Resource.Animation.fade_out);
        }

        /// <summary>
        /// Makes the Forms page the refine target and clears any stored fragment, so
        /// OnActivityResult applies the selections to the page.
        /// </summary>
        public void RefineProductsInSearch(SearchProductsPage searchFragmentInstance, List<FilterGroup> FilterGroups, List<SortOption> SortOptions)
        {
            searchProductsPage = searchFragmentInstance;
            this.searchFragmentInstance = null;
            Intent intent = new Intent(this, typeof(RefineActivity));
            intent.PutExtra("filterGroups", Talvador.Core.JsonHelper.Serialize(FilterGroups));
            intent.PutExtra("sortOptions", Talvador.Core.JsonHelper.Serialize(SortOptions));
            StartActivityForResult(intent, FDConstants.START_REFINEACTIVITY);
            OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
        }
    }
}
