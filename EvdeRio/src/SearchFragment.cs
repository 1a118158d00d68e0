/*
 * Runs a web search for one term with the current sort, brand, filter and navigation selections,
 * fetches product details for the ids it returns, puts ad products into featured slots, and shows
 * the list in a ProductListFragment inside the listFragment container. LoadSearch is the central
 * path. It runs when the view is created, after every sort or filter change that goes through
 * UpdateSelectedSortAndFilters (including removing one chip or clearing all), and on an express
 * context update. It fills FilterGroups and SortOptions, which the refine menu item hands to the
 * host activity through IRefineSearchProducts. Moving down through departments, categories and
 * subcategories replaces this fragment with a new instance that carries the chosen option and the
 * flag for the next level. Selections survive recreation as JSON strings in the saved-state
 * bundle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Talvador.Core;
using BELLERIA.Data;
using AndroidX.RecyclerView.Widget;
using Activity = Android.App.Activity;
using Android.App;
using AndroidX.AppCompat.Widget;
using Talvador.Droid.Shared;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using static BELLERIA.Data.Refine;
using System.Net.Security;

namespace EvdeRio
{
    public class SearchFragment : AndroidX.Fragment.App.Fragment
    {
        /// <summary>
        /// Sent unchanged to WebSearch, and copied into the product list fragment and into each
        /// child navigation instance.
        /// </summary>
        private string searchTerm;
        private Android.Widget.RelativeLayout no_product_list;
        private Android.Widget.RelativeLayout noProductsForFilter;
        private TextView no_content_label;
        private TextView noProductsText;

        /// <summary>
        /// Search results with ad products swapped in at featured slots. It stays null until the
        /// first load succeeds, and while it is null or empty OnCreateOptionsMenu hides refine.
        /// </summary>
        private List<Product> productList;

        private TextView navText;
        private TextView clearAll;

        LinearLayoutManager NavigationLayoutManager;
        RecyclerView navView;
        RecyclerView selectedRefineOptions;

        List<Category> departments;
        CategoryNavAdapter navAdapter;

        /// <summary>
        /// The chips shown in the selected-options bar. Each one's GroupId decides where its id
        /// goes in SetupSelectedFilterIds. Entries grouped as "SORT" or "brandFilterGroup" are
        /// skipped there and reach the search through their own fields.
        /// </summary>
        public List<FilterOption> FilterOptions = new List<FilterOption>();
        public List<FilterGroup> FilterGroups;
        public List<SortOption> SortOptions;

        /// <summary>
        /// Its Id is the sort argument of WebSearch. When it is null, a null sort id is sent.
        /// </summary>
        public FilterOption SelectedSortByOption = null; 
        public FilterOption SelectedBrandOption = null;

        /// <summary>
        /// The parent instance sets these three in DeptAdapter_ItemClick before committing this
        /// fragment. Each non-null one becomes a single-id entry in the search filter map.
        /// </summary>
        public FilterOption SelectedDepartmentOption = null;
        public FilterOption SelectedCategoryOption = null;
        public FilterOption SelectedSubCategoryOption = null;

        /// <summary>
        /// The flags choose which level's list feeds the top navigation bar. LoadSearch checks them
        /// in the order departments, categories, subcategories, and only the first true one is
        /// used. The lists themselves are not saved; they are rebuilt from every response.
        /// </summary>
        public List<FilterOption> FilterDepartments = new List<FilterOption>();
        public bool ShouldDisplayFilterDepartments = false;

        public List<FilterOption> FilterCategories = new List<FilterOption>();
        public bool ShouldDisplayFilterCategories = false;

        public List<FilterOption> FilterSubCategories = new List<FilterOption>();
        public bool ShouldDisplayFilterSubCategories = false;

        private RelativeLayout selectedRefineOptionsView;

        private ProgressBar progressBar;

        Toolbar toolbar;

        private ExpressToggleView expressToggleView;

        /// <summary>
        /// Holds this same instance; it is what OnOptionsItemSelected passes to the host listener.
        /// </summary>
        private SearchFragment searchFragmentInstance;
        /// <summary>
        /// The host activity, captured in OnAttach.
        /// </summary>
        private IRefineSearchProducts refineSearchProductsListener;
        /// <summary>
        /// Set in OnPrepareOptionsMenu so that a tap on the action view can pass the menu item to
        /// OnOptionsItemSelected.
        /// </summary>
        private IMenuItem refineMenuItem;

        /// <summary>
        /// The parameterless form exists for the framework to recreate the fragment; OnCreate then
        /// takes the term and the selections back from the saved state.
        /// </summary>
        public SearchFragment() : this("")
        {
        }

        /// <summary>
        /// Leaves every selection empty. Callers that navigate set the public selection fields
        /// after construction and before the fragment is committed, and OnCreate reads them only
        /// when no saved state exists.
        /// </summary>
        public SearchFragment(string searchTerm)
        {
            this.searchTerm = searchTerm;
            searchFragmentInstance = this;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The host must implement IRefineSearchProducts; any other host makes this cast throw
            // InvalidCastException at attach time.
            refineSearchProductsListener = (IRefineSearchProducts)context;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Without this flag the framework never calls the menu callbacks below, and the refine
            // item would not appear.
            HasOptionsMenu = true;

            // On first creation the bundle is null, so values set by the constructor or by the
            // navigating parent stay. On recreation the saved values replace them, and the keys
            // must match those written in OnSaveInstanceState.
            if (savedInstanceState != null)
            {
                searchTerm = savedInstanceState.GetString("searchTerm");
                SelectedSortByOption = JsonHelper.Deserialize<FilterOption>(savedInstanceState.GetString("selectedSortByOption"));
                SelectedBrandOption = JsonHelper.Deserialize<FilterOption>(savedInstanceState.GetString("selectedBrandOption"));
                SelectedDepartmentOption = JsonHelper.Deserialize<FilterOption>(savedInstanceState.GetString("selectedDepartmentOption"));
                SelectedCategoryOption = JsonHelper.Deserialize<FilterOption>(savedInstanceState.GetString("selectedCategoryOption"));
                SelectedSubCategoryOption = JsonHelper.Deserialize<FilterOption>(savedInstanceState.GetString("selectedSubCategoryOption"));
                FilterOptions = JsonHelper.Deserialize<List<FilterOption>>(savedInstanceState.GetString("filterOptions"));
                ShouldDisplayFilterDepartments = savedInstanceState.GetBoolean("shouldDisplayFilterDepartments");
                ShouldDisplayFilterCategories = savedInstanceState.GetBoolean("shouldDisplayFilterCategories");
                ShouldDisplayFilterSubCategories = savedInstanceState.GetBoolean("shouldDisplayFilterSubCategories");
            }
        }

        /// <summary>
        /// Keeps the term, the selections and the navigation level for OnCreate when the framework
        /// recreates the fragment (a rotation or a process restore).
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("searchTerm", searchTerm);
            outState.PutString("selectedSortByOption", JsonHelper.Serialize(SelectedSortByOption));
            outState.PutString("selectedBrandOption", JsonHelper.Serialize(SelectedBrandOption));
            outState.PutString("selectedDepartmentOption", JsonHelper.Serialize(SelectedDepartmentOption));
            outState.PutString("selectedCategoryOption", JsonHelper.Serialize(SelectedCategoryOption));
            outState.PutString("selectedSubCategoryOption", JsonHelper.Serialize(SelectedSubCategoryOption));
            outState.PutString("filterOptions", JsonHelper.Serialize(FilterOptions));
            outState.PutBoolean("shouldDisplayFilterDepartments", ShouldDisplayFilterDepartments);
            outState.PutBoolean("shouldDisplayFilterCategories", ShouldDisplayFilterCategories);
            outState.PutBoolean("shouldDisplayFilterSubCategories", ShouldDisplayFilterSubCategories);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_search, container, false);

            no_product_list = view.FindViewById<RelativeLayout>(Resource.Id.no_product_list);
            no_content_label = view.FindViewById<TextView>(Resource.Id.no_content_label);
            noProductsForFilter = view.FindViewById<Android.Widget.RelativeLayout>(Resource.Id.noProductsForFilter);
            noProductsText = view.FindViewById<Android.Widget.TextView>(Resource.Id.noProductsText);
            navView = view.FindViewById<RecyclerView>(Resource.Id.departmentList);
            navText = view.FindViewById<TextView>(Resource.Id.departmentText);
            selectedRefineOptionsView = view.FindViewById<RelativeLayout>(Resource.Id.selectedRefineOptionsView);
            selectedRefineOptions = view.FindViewById<RecyclerView>(Resource.Id.selectedRefineOptionsRecyclerView);
            clearAll = view.FindViewById<TextView>(Resource.Id.clearAllTextView);
            // The toolbar belongs to the activity, not to this view. Setting its title in
            // LoadSearch changes the shared app bar.
            toolbar = Activity.FindViewById<Toolbar>(Resource.Id.toolbar);
            progressBar = view.FindViewById<Android.Widget.ProgressBar>(Resource.Id.progressBar);
            expressToggleView = view.FindViewById<ExpressToggleView>(Resource.Id.expressToggleLayout);

            // LoadSearch is async void, so this method returns the view before the search
            // completes. The progress bar shows until the load finishes or fails.
            LoadSearch();

            // OnCreateView runs again whenever the view is recreated, for example on returning
            // from the back stack. Each time, the search reloads and one more page view is logged.
            AnalyticsService.PageView("Search", "Standard");
            return view;
        }

        void SetUpExpressHeader()
        {
            // Hides the express toggle whatever the express state is.
            expressToggleView.Visibility = ViewStates.Gone;
        }

        void OnExpressContextUpdated(bool enabled)
        {
            // The callback may arrive off the UI thread, and the work touches views, so it is
            // marshalled to the main thread first.
            MainThreadHelper.InvokeOnMainThreadIfRequired(() => 
            {
                LoadSearch();
                SetUpExpressHeader();
                expressToggleView?.SetUpToggleState();
            });
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.NavigationMenu, menu);

            // Lifted comparisons on null counts give false, so a null or empty result list, filter
            // group list or sort list hides refine. For example, productList null gives null > 0,
            // which is false.
            var showRefine = productList?.Count > 0 && FilterGroups?.Count > 0 && SortOptions?.Count > 0;
            var refineMenuItem = menu.FindItem(Resource.Id.action_navigation_refine);
            // LoadSearch invalidates the menu after each load, so this runs again with the new
            // lists.
            refineMenuItem?.SetVisible(showRefine);
            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            // The field is assigned here, not in OnCreateOptionsMenu, whose local of the same name
            // leaves the field untouched.
            refineMenuItem = menu.FindItem(Resource.Id.action_navigation_refine);

            // A custom action view does not route taps to OnOptionsItemSelected by itself, so the
            // click is forwarded. The menu may be prepared many times, so unsubscribing first
            // keeps a single handler and one tap opens refine once.
            if (refineMenuItem != null)
            {
                ((LinearLayout)refineMenuItem.ActionView).Click -= RefineActionView_Click;
                ((LinearLayout)refineMenuItem.ActionView).Click += RefineActionView_Click;
            }

            base.OnPrepareOptionsMenu(menu);
        }

        private void RefineActionView_Click(object sender, EventArgs e)
        {
            // Routes action-view taps through the same handler as ordinary menu selection.
            OnOptionsItemSelected(refineMenuItem);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Refine opens only after a load has filled both lists. Before the first search
            // completes, a tap only reaches base.
            if (item.ItemId == Resource.Id.action_navigation_refine &&
                FilterGroups != null && SortOptions != null)
            {
                // Passes this instance together with the groups and sort options from the latest
                // response; what the host shows is up to it.
                refineSearchProductsListener.RefineProductsInSearch(searchFragmentInstance, FilterGroups, SortOptions);
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Builds the new chip list: the brand first, then each given filter not already present by
        /// FilterOption's equality. It then stores sort and brand and reloads. Example: brand B and
        /// filters [B, X] give [B, X]. The result is always a fresh list, so callers can pass
        /// FilterOptions itself without the loop writing into the list it reads. The sort option is
        /// stored but never added as a chip.
        /// </summary>
        public void UpdateSelectedSortAndFilters(FilterOption sortOption, FilterOption brandOption, List<FilterOption> filterOptions)
        {
            List<FilterOption> filters = new List<FilterOption>();

            if (brandOption != null)
            {
                filters.Add(brandOption);
            }

            if (filterOptions != null)
            {
                foreach (var filter in filterOptions)
                {
                    if (!filters.Contains(filter))
                    {
                        filters.Add(filter);
                    }
                }
            }

            SelectedSortByOption = sortOption;
            SelectedBrandOption = brandOption;
            FilterOptions = filters;
            LoadSearch();
        }


        /// <summary>
        /// Rebuilds the whole screen from one search response: the product list with ads, the
        /// navigation bar for the current level, the chip bar, the empty states and the menu.
        /// Because the method is async void, every exception has to be handled here.
        /// </summary>
        private async void LoadSearch()
        {
            try 
            {
                progressBar.Visibility = ViewStates.Visible;
                // The filter map is built from the selections as they stand when this call starts.
                var searchResponse = await SearchService.Instance.WebSearch(searchTerm, SelectedSortByOption?.Id, SetupSelectedFilterIds());

                HookLogicHelper.instance.PostPageBeacon(searchResponse.PageBeacon);

                // The featured indices below are positions in this list, and each slot's ProdId is
                // matched against the ad ids.
                productList = await ProductService.Instance.GetProductsByPidListRetainDuplicates(searchResponse.ProductIds, "Search", null);
                FilterGroups = searchResponse.FilterGroups;
                SortOptions = searchResponse.SortOptions;

                // Captured before any changes so the defaulting step further down can tell whether
                // the response marked a sort option.
                var selectedOption = SortOptions?.Find(obj => obj.Selected);

                List<Product> srchProducts = new List<Product>();
                // A null AdProducts becomes an empty id list, so the fetch and the dictionary
                // below still work with no ads.
                srchProducts = await ProductService.Instance.GetProductsByPidListRetainDuplicates ((searchResponse.AdProducts ?? Enumerable.Empty<AdProductInfo>()).Select(item => item.ID).ToList(),"Search", null);
                // A repeated ad id keeps its first entry.
                Dictionary<string, AdProductInfo> SearchResponseDictionary = (searchResponse.AdProducts ?? Enumerable.Empty<AdProductInfo>()).GroupBy(s => s.ID).ToDictionary(g => g.Key, g => g.First());

                // Each featured index inside the list whose product id is an ad id gets the
                // separately fetched ad product. Example: with indices [0, 4], three products, and
                // productList[0].ProdId "A" listed as an ad, slot 0 receives ad product "A"
                // flagged featured and index 4 is skipped.
                if (SearchResponseDictionary.Count > 0)
                {
                   foreach (var count in HookLogicHelper.instance.featuredIndices)
                   {
                        // Skips indices past the end, such as index 4 when there are three
                        // products.
                        if (count < productList.Count)
                        {
                          Product product = productList[count];
                          if (product !=null)
                          {
                                AdProductInfo adProduct;
                                // TryGetValue leaves adProduct null for ordinary products, so
                                // those slots stay as they are.
                                SearchResponseDictionary.TryGetValue(product.ProdId, out adProduct);
                                if (adProduct!=null)
                                {
                                    // Ad products are looked up by id in the separately fetched ad
                                    // list; a slot whose ad that list lacks keeps its search result.
                                    Product prod = srchProducts.Where(a => a.ProdId == adProduct.ID).FirstOrDefault();
                                    if (prod == null)
                                    {
                                        continue;
                                    }
                                            //Remove from position retrieved from search api
                                            productList.RemoveAt(count);
                                            //Place the Featured /Ad product in position
                                            productList.Insert(count, prod);
                                            // Set featured indicator to true and update product with  HookLogic ad details returned from search api
                                            prod.IsFeatured = true;
                                            prod.ImpressionBeacon = adProduct.ImpBeacon;
                                            prod.ContentBeacon = adProduct.ContentBeacon;
                                            prod.ContentBeaconFired = false;
                                    }
                            }
                        }
                    }
                }       

                // When the response marks no sort option, the first one is marked, so at least one
                // is always flagged for later readers of SortOptions.
                if (selectedOption == null && SortOptions?.Count > 0)
                {
                    SortOptions[0].Selected = true;
                }

                // Must run before the level branches, so the level lists hold this response's
                // items.
                SetupTopNavigationItems(searchResponse);

                navText.Typeface = FontHelper.PrimaryTypeface;

                departments = ProductService.Instance.GetAllDepartments();

                // The title shows the parent level's label; at the category level, for example, it
                // shows the selected department. With no flag set, the adapter is not rebuilt and
                // the title comes from SelectedSubCategoryOption.
                if (ShouldDisplayFilterDepartments)
                {
                    navAdapter = new CategoryNavAdapter(Activity, FilterDepartments);
                    navText.Text = "DEPARTMENTS";
                }
                else if (ShouldDisplayFilterCategories)
                {
                    navAdapter = new CategoryNavAdapter(Activity, FilterCategories);
                    navText.Text = "CATEGORIES";
                    toolbar.Title = SelectedDepartmentOption?.Label;
                }
                else if (ShouldDisplayFilterSubCategories)
                {
                    navAdapter = new CategoryNavAdapter(Activity, FilterSubCategories);
                    navText.Text = "SUBCATEGORIES";
                    toolbar.Title = SelectedCategoryOption?.Label;
                }
                else
                {
                    toolbar.Title = SelectedSubCategoryOption?.Label;
                }

                // Checks the flags in the same order as the branches above. The adapter is
                // therefore built in the branch for the first flag that is set.
                if (ShouldDisplayTopNavigation())
                {
                    navView.Visibility = navText.Visibility = ViewStates.Visible;

                    // Each load creates a new adapter, so this subscribes one handler per adapter
                    // instance.
                    navAdapter.ItemClick += DeptAdapter_ItemClick;
                    NavigationLayoutManager = new LinearLayoutManager(Activity);
                    NavigationLayoutManager.Orientation = LinearLayoutManager.Horizontal;
                    navView.SetLayoutManager(NavigationLayoutManager);
                    navView.SetAdapter(navAdapter);
                }
                else
                {
                    navView.Visibility = navText.Visibility = ViewStates.Gone;
                }

                SetupSelectedRefineOptions();

                // There are three outcomes. Results replace the list fragment. No results and no
                // refinements show the full no-products panel. No results with refinements hide
                // the navigation bar and show the filter-specific message, while the chip bar
                // stays so filters can be removed. Navigation selections do not count as
                // refinements here.
                if (productList != null && productList.Count > 0)
                {
                    noProductsForFilter.Visibility = ViewStates.Gone;
                    var productListFragment = new ProductListFragment(true, productList, false, null, FilterType.SEARCH, null, false, false, false);
                    productListFragment.isFromSearch = true;
                    productListFragment.searchTerm = this.searchTerm;
                    // The awaits can finish after the fragment has been removed, so the
                    // transaction is committed only while it is still attached.
                    if (this.IsAdded)
                    {
                        Activity.SupportFragmentManager
                            .BeginTransaction()
                            .Replace(Resource.Id.listFragment, productListFragment)
                            .Commit();
                    }

                    AnalyticsService.SearchResults(searchTerm, productList.Count.ToString());

                    if (productList?.Count > 0)
                    {
                        AnalyticsService.TrackMultipleProductsImpression(productList, null, null, null);
                    }
                }
                else if (SelectedSortByOption == null && SelectedBrandOption == null && FilterOptions.Count < 1)
                {
                    no_product_list.Visibility = ViewStates.Visible;
                    no_product_list.SetBackgroundColor(Color.DarkGray);
                    no_content_label.SetTextColor(Color.White);
                    no_content_label.TextSize = 35f;
                    no_content_label.SetTypeface(FontHelper.PrimaryTypeface, TypefaceStyle.Bold);
                    no_content_label.Text = Resources.GetString(Resource.String.NO_PRODUCT_LIST); ;
                }
                else
                {
                    navView.Visibility = ViewStates.Gone;
                    navText.Visibility = ViewStates.Gone;
                    noProductsForFilter.Visibility = ViewStates.Visible;
                    noProductsText.Typeface = FontHelper.NewslabMedium;
                }

                // Asks the activity to rebuild its options menu, so OnCreateOptionsMenu
                // re-evaluates refine visibility with the new lists.
                Activity.FragmentManager.InvalidateOptionsMenu();

                progressBar.Visibility = ViewStates.Gone;
            }
            catch (Exception ex)
            {
                // Any exception from the awaited calls or the view updates lands here. It is
                // logged as a warning and only the progress bar is reset, so views already updated
                // in this pass keep their new state.
                InsightsHelper.Warn(ex);
                progressBar.Visibility = ViewStates.Gone;
            }
        }

        void SetupSelectedRefineOptions()
        {
            // A null or empty FilterOptions hides the whole chip bar.
            if (FilterOptions != null && FilterOptions.Count > 0)
            {
                selectedRefineOptionsView.Visibility = ViewStates.Visible;
                clearAll.Typeface = FontHelper.SecondaryTypeface;

                // The adapter is bound to the FilterOptions list object itself, so the position it
                // reports to RemoveSelectedFilter indexes that same list.
                var adapter = new SelectedFilterOptionsAdapter(Activity, FilterOptions);
                adapter.RemoveFilter += new SelectedFilterOptionsAdapter.OnFilterSelectedDelegate(RemoveSelectedFilter);

                LinearLayoutManager layoutManager = new LinearLayoutManager(Activity);
                layoutManager.Orientation = LinearLayoutManager.Horizontal;
                selectedRefineOptions.SetLayoutManager(layoutManager);
                selectedRefineOptions.SetAdapter(adapter);

                // This runs on every load with active filters, so unsubscribing first keeps a
                // single handler and one tap runs one reload.
                clearAll.Click -= ClearAllSelectedFilters;
                clearAll.Click += ClearAllSelectedFilters;
            }
            else
            {
                selectedRefineOptionsView.Visibility = ViewStates.Gone;
            }
        }

        private void RemoveSelectedFilter(int filterPosition)
        {
            // Sort and brand chips also clear their own fields, so they are not sent again.
            // Example: chips [brand B, color red]; removing position 0 nulls SelectedBrandOption
            // and leaves [red].
            var option = FilterOptions[filterPosition];
            if (option.GroupId.Equals("SORT"))
            {
                SelectedSortByOption = null;
            }
            else if(option.GroupId.Equals("brandFilterGroup"))
            {
                SelectedBrandOption = null;
            }

            FilterOptions.RemoveAt(filterPosition);

            // Passes FilterOptions itself; UpdateSelectedSortAndFilters copies it into a new list
            // before reloading.
            UpdateSelectedSortAndFilters(SelectedSortByOption, SelectedBrandOption, FilterOptions);
        }

        private void ClearAllSelectedFilters(object sender, EventArgs e)
        {
            // Navigation selections are not in FilterOptions, so they survive clearing and still
            // narrow the reload.
            no_product_list.Visibility = ViewStates.Gone;
            FilterOptions.Clear();
            SelectedSortByOption = null;
            SelectedBrandOption = null;
            UpdateSelectedSortAndFilters(SelectedSortByOption, SelectedBrandOption, FilterOptions);
        }

        public void SetupTopNavigationItems(SearchWebResponse searchResponse)
        {
            // Set Departments
            FilterGroup departments = searchResponse.FilterGroups?.Find(obj => obj.Id.Equals("departmentFilterGroup"));

            // Each list is cleared first so it reflects only this response. A missing group leaves
            // its list empty, and the "all" item is dropped. Example: department items [all, D1,
            // D2] give [D1, D2].
            FilterDepartments.Clear();
            if (departments?.FilterGroupItems != null)
            {
                foreach (FilterGroupItem item in departments?.FilterGroupItems)
                {
                    FilterOption filterOption = new FilterOption
                    {
                        Id = item.Id,
                        Label = item.Label,
                        HitCount = item.HitCount
                    };

                    if (!item.Id.Equals("all"))
                    {
                        FilterDepartments.Add(filterOption);
                    }
                }
            }

            // Set Categories
            var categories = searchResponse.FilterGroups?.Find(obj => obj.Id.Equals("categoryFilterGroup"));

            FilterCategories.Clear();
            if (categories != null)
            {
                if (categories?.FilterGroupItems != null)
                {
                    foreach (FilterGroupItem item in categories?.FilterGroupItems)
                    {
                        FilterOption filterOption = new FilterOption
                        {
                            Id = item.Id,
                            Label = item.Label,
                            HitCount = item.HitCount
                        };

                        if (!item.Id.Equals("all"))
                        {
                            FilterCategories.Add(filterOption);
                        }
                    }
                }
            }

            // Set SubCategories
            var subCategories = searchResponse.FilterGroups?.Find(obj => obj.Id.Equals("subCategoryFilterGroup"));

            FilterSubCategories.Clear();
            if (subCategories != null)
            {
                if (subCategories?.FilterGroupItems != null)
                {
                    foreach (FilterGroupItem item in subCategories?.FilterGroupItems)
                    {
                        FilterOption filterOption = new FilterOption
                        {
                            Id = item.Id,
                            Label = item.Label,
                            HitCount = item.HitCount
                        };

                        if (!item.Id.Equals("all"))
                        {
                            FilterSubCategories.Add(filterOption);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The position e indexes the list of the first level whose flag is set, the same list
        /// LoadSearch built the adapter from. The new instance goes one level deeper: department to
        /// categories, category to subcategories. A subcategory sets no flag, so the child shows no
        /// navigation bar. GroupId is written onto the chosen option object in this instance's
        /// list.
        /// </summary>
        private void DeptAdapter_ItemClick(object sender, int e)
        {
            var searchFragment = new SearchFragment(searchTerm);
            if(ShouldDisplayFilterDepartments)
            {
                FilterOption departmentFilterOption = FilterDepartments[e];
                departmentFilterOption.GroupId = "departmentFilterGroup";

                searchFragment.SelectedDepartmentOption = departmentFilterOption;
                searchFragment.ShouldDisplayFilterCategories = true;
            }
            else if(ShouldDisplayFilterCategories)
            {
                FilterOption categoryFilterOption = FilterCategories[e];
                categoryFilterOption.GroupId = "categoryFilterGroup";

                searchFragment.SelectedDepartmentOption = SelectedDepartmentOption;
                searchFragment.SelectedCategoryOption = categoryFilterOption;
                searchFragment.ShouldDisplayFilterSubCategories = true;
            }
            else if(ShouldDisplayFilterSubCategories)
            {
                FilterOption subCategoryFilterOption = FilterSubCategories[e];
                subCategoryFilterOption.GroupId = "subCategoryFilterGroup";

                searchFragment.SelectedDepartmentOption = SelectedDepartmentOption;
                searchFragment.SelectedCategoryOption = SelectedCategoryOption;
                searchFragment.SelectedSubCategoryOption = subCategoryFilterOption;
            }

            // The child gets the same FilterOptions list object, so any in-place change it makes,
            // such as Clear or RemoveAt, is visible here too. The sort option is not passed, so
            // the child's search sends no sort id.
            searchFragment.FilterOptions = FilterOptions;
            searchFragment.SelectedBrandOption = SelectedBrandOption;
            
            Activity.SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.listFragment, searchFragment)
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// Builds the group-to-ids map for the web search. Sort is sent separately, and brand comes
        /// from SelectedBrandOption, so those groups are skipped in the loop. Options that share a
        /// group id, or repeat a navigation group, go into that group's one list.
        /// </summary>
        public Dictionary<string, List<string>> SetupSelectedFilterIds()
        {
            Dictionary<string, List<string>> selectedFilterIds = new Dictionary<string, List<string>>();

            // Navigation selections are added first. A FilterOptions entry with the same group
            // then appends to that list, for example {departmentFilterGroup: [D1], color: [red,
            // blue]}.
            if (SelectedDepartmentOption != null)
            {
                selectedFilterIds.Add("departmentFilterGroup", new List<string>() { SelectedDepartmentOption.Id });
            }

            if (SelectedCategoryOption != null)
            {
                selectedFilterIds.Add("categoryFilterGroup", new List<string>() { SelectedCategoryOption.Id });
            }

            if (SelectedSubCategoryOption != null)
            {
                selectedFilterIds.Add("subCategoryFilterGroup", new List<string>() { SelectedSubCategoryOption.Id });
            }

            if (SelectedBrandOption != null)
            {
                selectedFilterIds.Add("brandFilterGroup", new List<string>() { SelectedBrandOption.Id });
            }

            if (FilterOptions != null)
            {
                foreach (var filterOption in FilterOptions)
                {
                    if (!filterOption.GroupId.Equals("brandFilterGroup") && !filterOption.GroupId.Equals("SORT"))
                    {
                        List<string> ids;
                        if (!selectedFilterIds.TryGetValue(filterOption.GroupId, out ids))
                        {
                            ids = new List<string>();
                            selectedFilterIds.Add(filterOption.GroupId, ids);
                        }
                        ids.Add(filterOption.Id);
                    }
                }
            }

            return selectedFilterIds;
        }

        /// <summary>
        /// A level is shown only when its flag is set and its list is non-empty. The flags are
        /// tested in the same order as LoadSearch's branches.
        /// </summary>
        public bool ShouldDisplayTopNavigation()
        {
            if (ShouldDisplayFilterDepartments == true && FilterDepartments.Count > 0)
                return true;
            if (ShouldDisplayFilterCategories == true && FilterCategories.Count > 0)
                return true;
            if (ShouldDisplayFilterSubCategories == true && FilterSubCategories.Count > 0)
                return true;

            return false;
        }

        /// <summary>
        /// The host activity's contract, called with the current groups and sort options when
        /// refine is chosen.
        /// </summary>
        public interface IRefineSearchProducts
        {
            void RefineProductsInSearch(SearchFragment searchFragmentInstance, List<FilterGroup> FilterGroups, List<SortOption> SortOptions);
        }
    }
}
