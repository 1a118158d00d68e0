/*
 * Shows one category inside the subcategory_content container. On phones it shows the department's
 * subcategories page, or a products page for fresh deals; on tablets, or when the "showProducts"
 * extra is true, it shows a products page. The static productsPage and shouldShowRefine decide
 * whether the refine menu item appears. Refine requests come from either a products page or a shop
 * fragment and launch RefineActivity; OnActivityResult sends the result back to whichever asked,
 * using shopFragmentInstance to tell them apart. The activity also retries add-to-cart flows after
 * login and keeps the toolbar title in step with the back stack.
 */
using AndroidX.Fragment.App;
using AndroidX.AppCompat.App;
using System;
using System.Net;
using Android.OS;
using AndroidX.Core.App;
using static AndroidX.Fragment.App.FragmentManager;
using AndroidX.AppCompat.Widget;
using Android.Views;
using System.Collections.Generic;
using SharedForms.Views;
using Xamarin.Forms.Platform.Android;
using Talvador.Droid.Shared;
using Xamarin.Forms;
using Android.Content;
using Talvador.Core;
using Android.Widget;
using Android.Text;
using Android.Graphics;
using Android.Content.PM;
using BELLERIA.Data;
using static EvdeRio.FormsHelperAndroid;
using static SharedForms.Interfaces.FormsHelperMethods;
using Activity = Android.App.Activity;
using Result = Android.App.Result;
using ProgressHelperAndroid = Talvador.Droid.Shared.ProgressHelperAndroid;
using SharedForms.Models;
using Plugin.CurrentActivity;
using static BELLERIA.Data.Refine;

namespace EvdeRio
{
    [Android.App.Activity(Label = "Sub Categories",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Behind,
        ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.ScreenSize,
        Theme = "@style/Theme.Dialog.Large")]
    [Android.App.IntentFilter(new[] { Android.Content.Intent.ActionSearch })]
    public class SubCategoryActivity : BaseActivity, IOnBackStackChangedListener, IOnLoginBtnClicked, FormsHelperAndroid.ICallLoginFromAddToCart, FDShopFragment.IRefineShopProducts
    {

        private AndroidX.AppCompat.Widget.Toolbar toolbar;
        List<Category> departments;
        // Set in OnCreate from the "category" extra or the fresh deals substitute. LoadShop takes
        // department subcategories from this field, and back navigation uses its name for the
        // title.
        public Category currentCategory;
        public Category parentCategory;
        public Category tempCategory;
        public bool shouldDisplayParentDepartments = false;

        /// <summary>
        /// The title of the page, if loading all shops
        /// </summary>
        public const string AllShopsTitle = "All Shops";

        /// <summary>
        /// The title of the page, if loading category products
        /// </summary>
        public const string ShopBy = "Shop By";

        // HTML-decoded section title. It is restored to the toolbar when the back stack empties.
        private string _currentSectionTitle;

        FDRMenuHelper fdrMenuHelper;

        AddToCartProduct cartobj;
        // Non-null means the latest refine request came from a shop fragment, so the refine result
        // goes to it. Null sends the result to productsPage.
        FDShopFragment shopFragmentInstance;

        // Static, so it is shared across instances. Each LoadShop/LoadProducts call that builds a
        // products page replaces it, as does the ProductsPage overload of RefineProductsInShop.
        public static ProductsPage productsPage = null;

        // Static flag read by OnCreateOptionsMenu together with the page's products, filter groups
        // and sort options.
        public static bool shouldShowRefine = false;

        // Stored by CallLoginFromAddToCart and replayed after the add-to-cart login succeeds.
        SharedForms.Models.AnimationButtonParams buttonParams;


        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                // Replaces the manifest's Behind orientation at runtime: any rotation on tablets,
                // portrait only on phones.
                RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ? Android.Content.PM.ScreenOrientation.FullUser : Android.Content.PM.ScreenOrientation.Portrait;

                SetContentView(Resource.Layout.activity_sub_category);

                // Alerts are shown in this layout's container. The same id is used in
                // OnBackPressed to find an open product detail.
                Talvador.Droid.Shared.AlertHelperAndroid.AlertContainerId = Resource.Id.alertContainerSubCategory;

                HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);

                fdrMenuHelper = new FDRMenuHelper(this);

                toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
                SetSupportActionBar(toolbar);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetHomeButtonEnabled(true);
                SupportActionBar.SetDisplayShowTitleEnabled(true);

                // Makes this activity the static current activity and progress-spinner target.
                // OnResume repeats this so the activity reclaims both after another screen took
                // them.
                RegisterActivity.CurrentActivity = this;
                ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressContainer);
                bool load_products = Intent.GetBooleanExtra("showProducts", false);
                string categoryId = Intent.GetStringExtra("categoryId");
                currentCategory = JsonHelper.Deserialize<Category>(Intent.GetStringExtra("category"));

                // The "categoryId" extra may be absent. The fresh_deals id replaces any
                // deserialized category with a fixed depth 1 category.
                if ("fresh_deals".Equals(categoryId))
                {
                    Category category = new Category
                    {
                        Name = "Fresh Deals",
                        CatId = "fresh_deals",
                        Depth = 1
                    };

                    currentCategory = category;
                }

                if (currentCategory != null)
                {
                    _currentSectionTitle = WebUtility.HtmlDecode(currentCategory.Name);
                    SupportActionBar.Title = _currentSectionTitle;

                    // The "showProducts" extra forces a products page. Otherwise LoadShop chooses
                    // the page by device idiom and category.
                    if (load_products)
                        LoadProducts(currentCategory);
                    else
                        LoadShop(currentCategory);
                }

                // Lets OnBackStackChanged keep the up arrow and title in step with the fragment
                // stack.
                SupportFragmentManager.AddOnBackStackChangedListener(this);
            }
            catch (Exception e)
            {
                InsightsHelper.Warn(e);
            }

        }


        // Null categories are skipped, so nothing is tracked for them.
        private void TrackCurrentPage(Category category)
        {
            if (category != null)
            {
                AnalyticsService.PageView(category.Name, "SHOP");
                AnalyticsService.LeftNavigationClick(category.Name);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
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
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressContainer);
            // The popup plugin is initialised only when the shared flag says no popup is currently
            // open.
            if (!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this))
            {
                Rg.Plugins.Popup.Popup.Init(this);
            }
            UpdateModifyCounter(false);

        }

        public override void OnBackPressed()
        {
            // Both fragments are captured before any pop. The content fragment is used after
            // base.OnBackPressed to decide whether the title is reset.
            AndroidX.Fragment.App.Fragment detailsFragment = SupportFragmentManager.FindFragmentById(Resource.Id.alertContainerSubCategory);
            AndroidX.Fragment.App.Fragment toFragment = SupportFragmentManager.FindFragmentById(Resource.Id.subcategory_content);
            // Exact type comparison, so a subclass of ProductDetailGroupScaleFragment is not
            // treated as the detail overlay.
            if (detailsFragment != null && detailsFragment.GetType() == typeof(ProductDetailGroupScaleFragment))
            {
                // Closes the detail overlay and stays on this screen instead of navigating back.
                AlertHelperAndroid.RemoveAlertFragment(detailsFragment);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }
            else
            {
                if (currentCategory != null && !string.IsNullOrEmpty(currentCategory.Name))
                    AnalyticsService.PageView(currentCategory.Name, "shop");

                // Both branches run the base back handling with a fade. Only when the stack had
                // entries is the title restored, and only if the content fragment captured before
                // the pop was an FDShopFragment.
                if (SupportFragmentManager.BackStackEntryCount > 0)
                {
                    base.OnBackPressed();

                    OverridePendingTransition(Resource.Animation.anim_fade_in, Resource.Animation.anim_fade_out);

                    //This is a temperory workaround to update toolbar title with stored value.
                    if (toFragment != null && toolbar != null && toFragment.GetType() == typeof(FDShopFragment))
                    {
                        // Uses the raw category name, not the HTML-decoded form, and stores it as
                        // the section title too.
                        toolbar.Title = _currentSectionTitle = currentCategory?.Name;
                    }
                }
                else
                {
                    base.OnBackPressed();
                    OverridePendingTransition(Resource.Animation.anim_fade_in, Resource.Animation.anim_fade_out);

                }


            }


        }


        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_product_detail, menu);

            // The local shadows the static field. Every list must be non-empty: for example, a
            // null productsPage or Products.Count == 0 makes the lifted comparison false, which
            // hides refine.
            bool shouldShowRefine = SubCategoryActivity.shouldShowRefine && productsPage?.Products?.Count > 0 && productsPage?.FilterGroups?.Count > 0 && productsPage?.SortOptions?.Count > 0;
            IMenuItem refineMenuItem = menu.FindItem(Resource.Id.refine_menu_item);

            if (refineMenuItem != null)
            {
                refineMenuItem.SetVisible(shouldShowRefine);
                if (shouldShowRefine)
                {
                    // An item with a custom action view does not route its taps to
                    // OnOptionsItemSelected, so the click is forwarded manually.
                    refineMenuItem.ActionView.Click += delegate (object sender, EventArgs e)
                    {
                        OnOptionsItemSelected(refineMenuItem);
                    };
                }
            }

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The toolbar home button reuses OnBackPressed, so it also closes the detail
                // overlay first.
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
                case Resource.Id.refine_menu_item:
                    // Both lists must be non-null. This goes through the ProductsPage overload,
                    // which clears shopFragmentInstance so the result returns to the page.
                    if (SubCategoryActivity.productsPage?.FilterGroups != null)
                    {
                        if (SubCategoryActivity.productsPage?.SortOptions != null)
                        {
                            RefineProductsInShop(SubCategoryActivity.productsPage, SubCategoryActivity.productsPage.FilterGroups, SubCategoryActivity.productsPage.SortOptions);
                        }
                    }
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }

        // The title and analytics come from the parameter, but department subcategories come from
        // the currentCategory field. On idioms other than phone or tablet, no fragment is created
        // and the content stays unchanged.
        public void LoadShop(Category category)
        {
            TrackCurrentPage(category);
            _currentSectionTitle = WebUtility.HtmlDecode(category.Name);

            AndroidX.Fragment.App.Fragment viewx = null;
            if (Device.Idiom == TargetIdiom.Phone)
            {
                if (category.CatId == "fresh_deals")
                {

                    productsPage = new ProductsPage();
                    productsPage.SelectedCategory = category;

                    viewx = productsPage.CreateSupportFragment(this);
                }
                else
                {

                    departments = currentCategory.GetSubcategoriesForDepartment();

                    viewx = (new DepartmentCategoriesPage()
                    {
                        NavigationBarTitle = category.Name,
                        Subcategories = departments
                    }).CreateSupportFragment(this);
                }
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                productsPage = new ProductsPage();
                productsPage.SelectedCategory = category;

                viewx = productsPage.CreateSupportFragment(this);
            }

            // The transaction is skipped while the app is in the background or the activity is
            // finishing.
            if (isAppInForeGround && !IsFinishing && viewx != null)
            {
                // Replace without AddToBackStack, so back does not return to the previously shown
                // page.
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.subcategory_content, viewx).Commit();
            }
        }

        public void LoadProducts(Category category)
        {
            TrackCurrentPage(category);

            // A null category yields a null title and a products page with no selected category.
            _currentSectionTitle = WebUtility.HtmlDecode(category?.Name);
            productsPage = new ProductsPage();
            productsPage.SelectedCategory = category;

            AndroidX.Fragment.App.Fragment viewx = productsPage.CreateSupportFragment(this);

            if (isAppInForeGround && !IsFinishing && viewx != null)
            {
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.subcategory_content, viewx).Commit();
            }
        }


        protected override async void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // After a login started by OnLoginBtnClicked, the base back handling (bypassing this
            // class's override) runs before the stored cart action is retried with true.
            if (requestCode == FDConstants.START_LOGINACTIVITY_FROM_SHOP && resultCode == Android.App.Result.Ok)
            {
                try
                {
                    base.OnBackPressed();

                    if (cartobj != null)
                    {
                        cartobj.UpdateAddToCart(true);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            else if (requestCode == HelperMethods.Request_Code_Login_From_AddToCart && resultCode == Android.App.Result.Ok)
            {
                try
                {
                    // Acts only if CallLoginFromAddToCart stored button parameters beforehand;
                    // otherwise the login result is ignored.
                    if (buttonParams != null)
                    {
                        base.OnBackPressed();

                        FormsHelper.ShowAddToCart(buttonParams);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            else if (requestCode == FDConstants.START_REFINEACTIVITY && resultCode == Android.App.Result.Ok)
            {
                // 116 is the refine screen result. A shop fragment that started refine receives
                // the selection; otherwise it goes to the products page.
                try
                {
                    // The products page receives the result only when no shop fragment requested
                    // refine. The shop fragment branch wins whenever shopFragmentInstance is set.
                    if (productsPage != null && shopFragmentInstance == null)
                    {
                        // Each selection arrives as a JSON string extra. Sort and filter lists are
                        // replaced first, then the selections are applied to them.
                        FilterOption selectedSortOption = JsonHelper.Deserialize<FilterOption>(data.GetStringExtra("selectedSortOption"));
                        FilterOption selectedBrandOption = JsonHelper.Deserialize<FilterOption>(data.GetStringExtra("selectedBrandOption"));
                        List<FilterOption> selectedFilterOptions = JsonHelper.Deserialize<List<FilterOption>>(data.GetStringExtra("selectedFilterOptions"));

                        List<SortOption> sortOptions = JsonHelper.Deserialize<List<SortOption>>(data.GetStringExtra("SortOptions"));
                        List<FilterGroup> filterOptions = JsonHelper.Deserialize<List<FilterGroup>>(data.GetStringExtra("FilterGroups"));

                        productsPage.SortOptions = sortOptions;
                        productsPage.FilterGroups = filterOptions;

                        productsPage.UpdateSelectedSortAndFilters(selectedSortOption, selectedBrandOption, selectedFilterOptions);
                    }
                    else if (shopFragmentInstance != null)
                    {
                        FilterOption selectedSortOption = JsonHelper.Deserialize<FilterOption>(data.GetStringExtra("selectedSortOption"));
                        FilterOption selectedBrandOption = JsonHelper.Deserialize<FilterOption>(data.GetStringExtra("selectedBrandOption"));
                        List<FilterOption> selectedFilterOptions = JsonHelper.Deserialize<List<FilterOption>>(data.GetStringExtra("selectedFilterOptions"));

                        List<SortOption> sortOptions = JsonHelper.Deserialize<List<SortOption>>(data.GetStringExtra("SortOptions"));
                        List<FilterGroup> filterOptions = JsonHelper.Deserialize<List<FilterGroup>>(data.GetStringExtra("FilterGroups"));

                        shopFragmentInstance.SortOptions = sortOptions;
                        shopFragmentInstance.FilterGroups = filterOptions;

                        shopFragmentInstance.UpdateSelectedSortAndFilters(selectedSortOption, selectedBrandOption, selectedFilterOptions);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        // Keeps the cart object so OnActivityResult can retry the add once login returns OK.
        public void OnLoginBtnClicked(AddToCartProduct cartobj, HelperMethods.AccessMode mode)
        {
            this.cartobj = cartobj;
            Intent intent = new Intent(this, typeof(LoginActivity));
            intent.PutExtra("mode", JsonHelper.Serialize(mode));
            StartActivityForResult(intent, FDConstants.START_LOGINACTIVITY_FROM_SHOP);
            OverridePendingTransition(Resource.Animation.anim_slide_in, Resource.Animation.anim_slide_out);
        }

        // Only stores the parameters. Whatever starts the login must use
        // Request_Code_Login_From_AddToCart for the retry to happen.
        public void CallLoginFromAddToCart(AnimationButtonParams buttonParams, HelperMethods.AccessMode mode)
        {
            this.buttonParams = buttonParams;
        }

        // Returns OK with "load_bag" set to true to the caller and closes this activity.
        void CartItemHolder_Click(object sender, EventArgs e)
        {
            Android.Content.Intent result = new Android.Content.Intent();
            result.PutExtra("load_bag", true);
            this.SetResult(Android.App.Result.Ok, result);
            this.Finish();
        }

        // A non-empty stack shows the up arrow; an empty stack restores the stored section title.
        public void OnBackStackChanged()
        {
            if (SupportFragmentManager.BackStackEntryCount > 0)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }
            else
            {
                toolbar.Title = _currentSectionTitle;
            }
        }

        // Each touch first gives the menu helper a chance to react to touches outside the address
        // locator. Any exception is logged, and the event is reported as not handled.
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            try
            {
                fdrMenuHelper.OnAddressLocatorOutsideTouch(fdrMenuHelper, e, this);
                return base.DispatchTouchEvent(e);
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
                return false;
            }
        }

        public string BloomReachCat = "";

        // Ignores the event arguments and awaits the cancelModifyOrderChanges overload with false.
        async void cancelModifyOrderChanges(object sender, EventArgs e)
        {
            await cancelModifyOrderChanges(false);
        }

        // Remembers the requesting shop fragment so the refine result is routed back to it.
        public void RefineProductsInShop(FDShopFragment shopFragmentInstance, List<FilterGroup> FilterGroups, List<SortOption> SortOptions)
        {
            this.shopFragmentInstance = shopFragmentInstance;
            Intent intent = new Intent(this, typeof(RefineActivity));
            intent.PutExtra("filterGroups", JsonHelper.Serialize(FilterGroups));
            intent.PutExtra("sortOptions", JsonHelper.Serialize(SortOptions));
            StartActivityForResult(intent, FDConstants.START_REFINEACTIVITY);
            OverridePendingTransition(Resource.Animation.right_to_left, Resource.Animation.stay);
        }

        // Sets the static productsPage and clears shopFragmentInstance, so the refine result goes
        // to this page.
        public void RefineProductsInShop(ProductsPage productsPageInstance, List<FilterGroup> FilterGroups, List<SortOption> SortOptions)
        {

            productsPage = productsPageInstance;
            this.shopFragmentInstance = null;
            Intent intent = new Intent(this, typeof(RefineActivity));
            intent.PutExtra("filterGroups", JsonHelper.Serialize(FilterGroups));
            intent.PutExtra("sortOptions", JsonHelper.Serialize(SortOptions));
            StartActivityForResult(intent, FDConstants.START_REFINEACTIVITY);
            OverridePendingTransition(Resource.Animation.right_to_left, Resource.Animation.stay);
        }

    }
}
