/*
 * Shows either a shop category or a buy-it-again list. OnActivityCreated picks a loader from
 * filterType and whether a Category was given. Each loader fills ProductsList and CategoryList
 * from services, and LoadData turns those lists and two display flags into visible views, placing
 * a ProductListFragment in the shop container. Sort options and filter groups are loaded only on
 * the department path. The refine menu item appears once products, groups and options all exist,
 * and it passes them to the host activity through IRefineShopProducts. New sort and filter
 * choices, chip removal and Clear All all rerun SetupSelectedSortAndFilters, which refetches the
 * products and redraws the views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Talvador.Core;
using BELLERIA.Data;
using static BELLERIA.Data.Refine;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace EvdeRio
{
    public class FDShopFragment : Fragment
    {
        #region Local Variables
        private RelativeLayout selectedRefineOptionsView, no_product_list, noProductsForFilter;
        /// <summary>
        /// Backing list for the product grid. It is cleared and refilled in place by every loader,
        /// and the same instance is handed to each new ProductListFragment.
        /// </summary>
        private List<Product> ProductsList = new List<Product>();
        /// <summary>
        /// Subcategories shown in the horizontal carousel. It is indexed by position from
        /// CategoryAdapter clicks, so it must stay in the order given to the adapter.
        /// </summary>
        private List<Category> CategoryList = new List<Category>();
        /// <summary>
        /// Filled only by LoadDepartmentsAsync. The item Selected flags on these groups are reset
        /// by ClearAllSelectedFilters and RemoveSelectedFilter, so they stay consistent with
        /// SelectedFilterOptions.
        /// </summary>
        public List<FilterGroup> FilterGroups;
        public List<SortOption> SortOptions;
        /// <summary>
        /// Filters currently applied. They are drawn as removable chips, and their Ids are sent to
        /// GetProductsEX.
        /// </summary>
        public List<Refine.FilterOption> SelectedFilterOptions = new List<Refine.FilterOption>();
        /// <summary>
        /// Starts as the first entry of SortOptions. If it is null when filters are reapplied,
        /// SetupSelectedSortAndFilters falls back to SortOptions[0].
        /// </summary>
        public SortOption SelectedSortByOption;
        private TextView clearAll;
        private RelativeLayout liveChatLayout;
        private Category Category;
        RecyclerView categoryRecyclerView, selectedRefineOptions;
        /// <summary>
        /// Flags that LoadData reads to decide whether the chip row and the subcategory carousel
        /// are visible.
        /// </summary>
        private bool ShouldDisplaySelectedFilters, ShouldDisplaySubcategories;
        /// <summary>
        /// Holds this fragment so it can be passed to the refine listener from inside handlers.
        /// </summary>
        FDShopFragment shopFragmentInstance;
        /// <summary>
        /// Set only in OnAttach for the shop-with-category case, so it is null on the buy-it-again
        /// path.
        /// </summary>
        IRefineShopProducts refineShopProductsListener;
        /// <summary>
        /// Assigned in OnPrepareOptionsMenu and forwarded by RefineActionView_Click.
        /// </summary>
        IMenuItem refineMenuItem;
        FilterType filterType;
        #endregion
        public FDShopFragment(Category category, FilterType filterType)
        {
            // A null category together with FilterType.MYSTORE selects the past-items list in
            // OnActivityCreated.
            Category = category;
            this.filterType = filterType;
            shopFragmentInstance = this;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Without this, OnCreateOptionsMenu and OnPrepareOptionsMenu are never called, and the
            // refine item never appears.
            HasOptionsMenu = true;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            if (Category != null && filterType == FilterType.SHOP)
            {
                // The host activity must implement IRefineShopProducts in this case, otherwise the
                // cast throws InvalidCastException during attach.
                refineShopProductsListener = (IRefineShopProducts)context;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_shop, container, false);
            selectedRefineOptionsView = view.FindViewById<RelativeLayout>(Resource.Id.selectedRefineOptionsView);
            selectedRefineOptions = view.FindViewById<RecyclerView>(Resource.Id.selectedRefineOptions);
            clearAll = view.FindViewById<TextView>(Resource.Id.clearAll);
            categoryRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.categoryRecyclerView);
            no_product_list = view.FindViewById<RelativeLayout>(Resource.Id.no_product_list);
            Button shopButton = view.FindViewById<Button>(Resource.Id.shopButton);
            noProductsForFilter = view.FindViewById<RelativeLayout>(Resource.Id.noProductsForFilter);
            liveChatLayout = view.FindViewById<RelativeLayout>(Resource.Id.liveChatLayout);

            // The live chat and shop buttons are wired once per view creation. The shop button
            // sends the user to the Home tab when there is nothing to show.
            liveChatLayout.Click += Live_chat_Click;
            shopButton.Click += (sender, e) =>
            {
                FormsHelper.SwitchToTab(GlobalTabSection.Home);
            };

            return view;
        }

        public override async void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Only three cases load anything: SHOP with a category, MYSTORE with a category, and
            // MYSTORE without one. Any other combination leaves the views as inflated.
            if (Category != null && filterType == FilterType.SHOP) // Shop Case
            {
                ((AppCompatActivity)Activity).SupportActionBar.Title = System.Net.WebUtility.HtmlDecode(Category.Name);
                await LoadDepartmentsAsync(Category);
            }
            else if (filterType == FilterType.MYSTORE) // Buy It Again Case
            {
                if (Category != null) //Buy It Again Departments
                {
                    await GetProductsForDepartmentAsync(Category);
                }
                else
                {
                    await LoadPastItemsAsync(); //Buy It Again List Items
                }
            }

        }

        /// <summary>
        /// Loads the buy-it-again list once a session exists. Items fill ProductsList, and
        /// departments fill CategoryList and turn the carousel on. If the response is null, the
        /// lists are left untouched and only the spinner is hidden.
        /// </summary>
        async Task LoadPastItemsAsync()
        {
            IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();
            // Waits until the account session is ready, because the items request is made on the
            // user's behalf.
            await AccountService.Instance.sessionEstablished.Task;
            MyItemsWithCategoriesResponse response = await MyItemsService.GetItemsWithCategories();
            if (response != null)
            {
                List<Product> myItems = await response.GetItems();
                List<Category> departments = response.GetDepartments();
                ProductsList.Clear();
                CategoryList.Clear();
                // Impressions are tracked only when at least one item came back.
                if (myItems != null && myItems.Count > 0)
                {
                    ProductsList.AddRange(myItems);
                    string empty = null;
                    string keyWord = "reorder";
                    string position = "top_items";
                    AnalyticsService.TrackMultipleProductsImpression(ProductsList, keyWord, position, empty);
                }
                if (departments != null && departments.Count > 0)
                {
                    CategoryList.AddRange(departments);
                    ShouldDisplaySubcategories = true;
                }
                LoadData();
            }
            spinner.HideSpinner();
        }

        /// <summary>
        /// Fetches this user's product entries for one department, collects their ProductIds, and
        /// resolves them into full products labelled with the category name. ProductsList is
        /// replaced only when at least one product resolves.
        /// </summary>
        async Task GetProductsForDepartmentAsync(Category category)
        {
            IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();
            List<MyProductsForDepartment> products = (await MyItemsService.GetMyProductsForDepartment(category.CatId)).Products;
            List<string> productIDs = new List<string>();
            if (products != null)
            {
                foreach (MyProductsForDepartment item in products)
                {
                    productIDs.Add(item.ProductId);
                }
                List<Product> myProducts = await ProductService.Instance.GetProductsFromProductIdList(productIDs, category.Name);
                if (myProducts != null && myProducts.Count > 0)
                {
                    ProductsList.Clear();
                    ProductsList.AddRange(myProducts);
                    string empty = null;
                    string keyWord = "reorder";
                    string position = "top_items";
                    AnalyticsService.TrackMultipleProductsImpression(ProductsList, keyWord, position, empty);
                }
                LoadData();
            }
            spinner.HideSpinner();
        }

        /// <summary>
        /// Loads a shop category. With subcategories, it sets up sort and filter groups and shows
        /// the carousel plus the sorted products. Without them, CatId decides the source: a
        /// "_for_you_today" suffix uses smartstore carousels, a "_past_purchases" suffix uses
        /// purchase history, "fresh_deals" uses the fresh deals feed, and anything else uses sort
        /// and filter browsing. category must not be null, because CatId is read unconditionally.
        /// </summary>
        public async Task LoadDepartmentsAsync(Category category)
        {
            IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();

            // Local product lookups through GetProductById rely on the catalog, so this waits
            // until the initial catalog is in place.
            await BELLERIA.Data.DatabaseService.HasInitialCatalog.Task;  //make sure the catalog has been brought down
            List<Category> subcategories = category?.GetSubcategoriesToDisplay()?.ToList();
            List<Product> products = new List<Product>();
            if (subcategories != null && subcategories.Count > 0)
            {
                ShouldDisplaySubcategories = true;
                // The first sort option is selected and marked Selected, so the refine screen
                // shows it as chosen.
                Tuple<List<SortOption>, List<FilterGroup>> tuple = await BrowseService.Instance.SetupSortAndFilterGroups(category.CatId);
                SortOptions = tuple.Item1;
                FilterGroups = tuple.Item2;
                //to start we want to sort by most popular
                if (SortOptions != null && SortOptions.Count > 0)
                {
                    SelectedSortByOption = SortOptions[0];
                    SelectedSortByOption.Selected = true;
                }
                GetProductsEXResponse productPageResponse;
                // SelectedSortByOption may still be null here if no sort options came back; its Id
                // is then passed as null.
                productPageResponse = await BrowseService.Instance.GetProductsEX(category.CatId, SelectedSortByOption?.Id);
                if(productPageResponse?.ProductIds != null && productPageResponse.ProductIds.Any())
                {
                    // Outside the express context, IDs are resolved from the local catalog and
                    // unknown IDs are dropped. Inside it, the products are built from the
                    // multi-product API instead.
                    if (!ExpressService.Instance.ExpressContextEnabled)
                    {
                        products = productPageResponse.ProductIds.Select(ProductService.Instance.GetProductById).Where(p => p != null).ToList();
                    }
                    else
                    {
                        products = await ProductService.CreateProductFromMultiProductApi(productPageResponse.ProductIds.ToArray());
                    }
                }
                
            }
            else
            {
                ShouldDisplaySubcategories = false;
                // The department ID is the CatId with the suffix removed. For example,
                // "bakery_for_you_today" requests carousels for "bakery".
                if (category.CatId.EndsWith("_for_you_today"))
                {
                    SmartstoreCarouselResponse smartstore;

                    smartstore = await ProductService.Instance.GetSmartstoreDepartmentCarousel(category.CatId.Replace("_for_you_today", ""));
                    List<string> productIdList = new List<string>();
                    if (smartstore?.Products != null && smartstore.Products.Any())
                    {
                        productIdList = smartstore.Products.Select(p => p?.id).ToList();
                    }
                    // If the department carousel yields no IDs, the general smartstore carousel
                    // for the same ID is tried next.
                    if (!productIdList.Any())
                    {
                        smartstore = await ProductService.Instance.GetSmartstoreCarousel(category.CatId.Replace("_for_you_today", ""));
                        if (smartstore?.Products != null && smartstore.Products.Any())
                        {
                            productIdList = smartstore.Products.Select(p => p?.id).ToList();
                        }
                    }
                    products = await ProductService.Instance.GetProductsFromProductIdList(productIdList, "Shop Department");
                }
                else if (category.CatId.EndsWith("_past_purchases"))
                {
                    PastPurchasesResponse pastPurchasesResponse;
                    // Same suffix stripping as above. For example, "dairy_past_purchases" asks for
                    // past purchases of "dairy".
                    pastPurchasesResponse = await MyItemsService.GetPastPurchases(category.CatId.Replace("_past_purchases", ""));
                    if (pastPurchasesResponse?.Products != null && pastPurchasesResponse.Products.Any())
                    {
                        List<string> pastPurchasedProducts = pastPurchasesResponse.Products.Select(p => p?.Product?.id).ToList();
                        products = await ProductService.Instance.GetProductsFromProductIdList(pastPurchasedProducts, "Shop Past Purchases");
                    }
                }
                else if (category.CatId == "fresh_deals")
                {
                    FreshDealsResponse freshDealsResponse;
                    freshDealsResponse = await ProductService.Instance.GetFreshDeals();
                    if (freshDealsResponse?.Products != null && freshDealsResponse.Products.Any())
                    {
                        List<string> freshDealsProducts = freshDealsResponse.Products.Select(p => p?.id).ToList();
                        products = await ProductService.Instance.GetProductsFromProductIdList(freshDealsProducts, "Shop Fresh Deals");
                    }
                }
                else 
                {
                    Tuple<List<SortOption>, List<FilterGroup>> tuple = await BrowseService.Instance.SetupSortAndFilterGroups(category.CatId);
                    SortOptions = tuple.Item1;
                    FilterGroups = tuple.Item2;
                    //to start we want to sort by most popular
                    if (SortOptions != null && SortOptions.Count > 0)
                    {
                        SelectedSortByOption = SortOptions[0];
                        SelectedSortByOption.Selected = true;
                    }
                    // With no sort option there is no sorted browse call, so every product in the
                    // category is fetched instead.
                    if (SelectedSortByOption != null)
                    {
                        GetProductsEXResponse productPageResponse;
                        productPageResponse = await BrowseService.Instance.GetProductsEX(category.CatId, SelectedSortByOption?.Id);
                        if (productPageResponse?.ProductIds != null && productPageResponse.ProductIds.Any())
                        {
                            if (!ExpressService.Instance.ExpressContextEnabled)
                            {
                                products = productPageResponse.ProductIds.Select(ProductService.Instance.GetProductById).Where(p => p != null).ToList();
                            }
                            else
                            {
                                products = await ProductService.CreateProductFromMultiProductApi(productPageResponse.ProductIds.ToArray());
                            }
                        }
                    }
                    else
                    {
                        products = await ProductService.Instance.GetAllProducts(category.CatId);
                    }
                }


            }

            //clear out products
            if (products != null && products.Any())
            {
                // Keeps only products whose SkuInfo.Available code is 0 or 3. It then drops items
                // that are unavailable and limited in quantity; unavailable items without a
                // limited quantity are kept.
                products = products.Where(p => p.SkuInfo.Available == 0 || p.SkuInfo.Available == 3).ToList();
                products = products.Where(p => p.Available || !p.SkuInfo.LimitedQuantity).ToList();
                // Order matters: unavailable items go to the bottom first, and then featured items
                // are moved to their fixed slots.
                products = SortAvailableToBottom(products);
                products = SortAdProducts(products);
            }
            ProductsList.Clear();
            CategoryList.Clear();
            string categoryAnalytics = null;
            // The position label is built from the category, so CatId "produce" gives
            // "cat_produce". Impressions are tracked even when products is empty.
            string position = "cat_" + category.CatId;
            string keyword = "browse";
            AnalyticsService.TrackMultipleProductsImpression(products, keyword, position, categoryAnalytics);
            if (products != null && products.Any())
            {
                ProductsList.AddRange(products);
            }
            if (subcategories != null && subcategories.Any())
            {
                CategoryList.AddRange(subcategories);
            }

            LoadData();

            spinner.HideSpinner();
        }

        /// <summary>
        /// Stable partition that moves products with Available false to the end while keeping
        /// relative order. For example, [A ok, B out, C ok] becomes [A, C, B]. The passed list is
        /// changed in place and returned.
        /// </summary>
        public List<Product> SortAvailableToBottom(List<Product> products)
        {
            // Create a new list to hold the unavailable products
            List<Product> unavailableProducts = products.FindAll(p => p.Available == false);

            // Remove the unavailable products from the main list
            products.RemoveAll(p => p.Available == false);

            // Add the unavailable products to the end of the main list
            products.AddRange(unavailableProducts);

            return products;
        }

        /// <summary>
        /// Moves featured products to the slots listed in HookLogicHelper.instance.featuredIndices,
        /// consuming one index from that shared list per placement. It iterates over a snapshot, so
        /// moving items does not skip any. For example, with [A, B, C*, D*] and indices [0, 2], C
        /// goes to 0 giving [C, A, B, D], then D goes to 2 giving [C, A, D, B].
        /// </summary>
        public List<Product> SortAdProducts(List<Product> products)
        {
            List<int> featuredIndices = HookLogicHelper.instance.featuredIndices;
            List<Product> allProducts = new List<Product>(products);
            for (int i = 0; i < products.Count; i++)
            {
                // Placement stops once the indices run out, or when the next index is not smaller
                // than the list count.
                if (allProducts[i].IsFeatured && featuredIndices.Count!=0 && featuredIndices.First()<products.Count)
                {
                    Product tempHolder = allProducts[i];
                    products.Remove(tempHolder);
                    products.Insert(featuredIndices.First(), tempHolder);
                    featuredIndices.RemoveAt(0);
                }
            }

            return products;
        }

        /// <summary>
        /// Redraws everything from the current lists and flags, and can be called repeatedly. It
        /// does nothing if the activity is gone or finishing, so loaders that complete after the
        /// user leaves do not touch the views.
        /// </summary>
        private void LoadData()
        {
            if (Activity != null && !Activity.IsFinishing)
            {
                if (Category != null)
                {
                    ((AppCompatActivity)Activity).SupportActionBar.Title = System.Net.WebUtility.HtmlDecode(Category?.Name);
                }
                // Makes the menu be rebuilt, so refine visibility reflects the newly loaded
                // products, groups and options.
                Activity.InvalidateOptionsMenu();

                if (ShouldDisplaySelectedFilters)
                {
                    selectedRefineOptionsView.Visibility = ViewStates.Visible;
                    // The chip adapter is rebuilt on each call, and a chip's removal reports its
                    // position to RemoveSelectedFilter.
                    var adapter = new SelectedFilterOptionsAdapter(Activity, SelectedFilterOptions);
                    adapter.RemoveFilter += RemoveSelectedFilter;
                    var layoutManager = new LinearLayoutManager(Activity) { Orientation = LinearLayoutManager.Horizontal };
                    selectedRefineOptions.SetLayoutManager(layoutManager);
                    selectedRefineOptions.SetAdapter(adapter);
                    // Unsubscribing before subscribing keeps a single Clear All handler across
                    // repeated LoadData calls.
                    clearAll.Click -= ClearAll_Click;
                    clearAll.Click += ClearAll_Click;
                }
                else
                {
                    selectedRefineOptionsView.Visibility = ViewStates.Gone;
                }


                //if there are subcategories display them instead of products
                if (ShouldDisplaySubcategories)
                {
                    //display subcategories
                    categoryRecyclerView.Visibility = ViewStates.Visible;
                    var adapter = new CategoryAdapter((AppCompatActivity)Activity, CategoryList);
                    adapter.ItemClick += (sender, e) =>
                    {
                        // e is the clicked position and indexes CategoryList directly.
                        FormsHelper.ShowProductsByCategory(CategoryList[e]);
                    };
                    var layoutManager = new LinearLayoutManager(Activity) { Orientation = LinearLayoutManager.Horizontal };
                    categoryRecyclerView.SetLayoutManager(layoutManager);
                    categoryRecyclerView.SetAdapter(adapter);
                }
                else
                {
                    categoryRecyclerView.Visibility = ViewStates.Gone;
                }

                //if no subcategories display products
                if (ProductsList != null && ProductsList.Count > 0)
                {
                    noProductsForFilter.Visibility = ViewStates.Gone;
                    Fragment fragment;
                    // The child list is told which mode it is in: SHOP only when a category was
                    // given, MYSTORE otherwise.
                    if (Category != null && filterType == FilterType.SHOP)
                    {
                        fragment = new ProductListFragment(true, ProductsList, false, null, FilterType.SHOP);
                    }

                    else
                    {
                        fragment = new ProductListFragment(true, ProductsList, false, null, FilterType.MYSTORE);
                    }
                    if (IsAdded)
                    {
                        // The replace is skipped after the activity's state is saved, because
                        // committing a fragment transaction at that point throws.
                        if (!((BaseActivity)Activity).isSavedInstanceStateDone())
                        {
                            Activity.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.shopFragmentControl, fragment).Commit();
                        }
                    }



                }
                else
                {
                    // The two empty states differ: shop shows the no-match-for-filter panel, and
                    // buy-it-again shows the empty list panel.
                    if (filterType == FilterType.SHOP) //handles no products found in shop case
                    {
                        noProductsForFilter.Visibility = ViewStates.Visible;
                        no_product_list.Visibility = ViewStates.Gone;
                    }
                    else if (filterType == FilterType.MYSTORE) //handles no products found in my stores case.
                    {
                        no_product_list.Visibility = ViewStates.Visible;
                        noProductsForFilter.Visibility = ViewStates.Gone;
                    }
                }
            }
        }

        private void ClearAll_Click(object sender, EventArgs e)
        {
            ClearAllSelectedFilters();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.refine_menu, menu);
            // Refine is offered only when there are products, filter groups and sort options. The
            // local refineMenuItem here is separate from the field of the same name.
            bool shouldDisplayRefineOption = ProductsList?.Count > 0 && FilterGroups?.Count > 0 && SortOptions?.Count > 0;
            IMenuItem refineMenuItem = menu.FindItem(Resource.Id.action_refine);
            if (refineMenuItem != null)
            {
                refineMenuItem.SetVisible(shouldDisplayRefineOption);
            }

            base.OnCreateOptionsMenu(menu, inflater);
        }
        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            refineMenuItem = menu.FindItem(Resource.Id.action_refine);
            if (refineMenuItem != null)
            {
                // The menu may be prepared many times, so unsubscribing first keeps a single
                // handler and one tap opens refine once.
                ((LinearLayout)refineMenuItem.ActionView).Click -= RefineActionView_Click;
                ((LinearLayout)refineMenuItem.ActionView).Click += RefineActionView_Click;
            }
            base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// A menu item with a custom action view does not route taps to OnOptionsItemSelected, so
        /// the tap is forwarded by hand.
        /// </summary>
        private void RefineActionView_Click(object sender, EventArgs e)
        {
            OnOptionsItemSelected(refineMenuItem);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.action_refine:
                    {
                        // Both lists exist only after LoadDepartmentsAsync ran. That is also the
                        // only path where the listener is set.
                        if (FilterGroups != null && SortOptions != null)
                        {
                            refineShopProductsListener.RefineProductsInShop(shopFragmentInstance, FilterGroups, SortOptions);
                        }
                    }
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Applies choices from the refine screen. sortOption is matched to SortOptions by Id, and
        /// a null match falls back to the first option later. brandOption is inserted at index 0 of
        /// the caller's filterOptions list itself, so brand shows as the first chip. The reload
        /// task is not awaited, so this returns while products are still loading.
        /// </summary>
        public void UpdateSelectedSortAndFilters(Refine.FilterOption sortOption, Refine.FilterOption brandOption, List<Refine.FilterOption> filterOptions)
        { 
            SelectedFilterOptions.Clear();

            if (sortOption != null)
            {
                SelectedSortByOption = SortOptions.Find(obj => obj.Id == sortOption.Id);
            }
            if (brandOption != null)
            {
                filterOptions.Insert(0, brandOption);
            }
            foreach (var item in filterOptions)
            {
                SelectedFilterOptions.Add(item);
            }
            SetupSelectedSortAndFilters();
        }

        /// <summary>
        /// Refetches products for the current sort and filter Ids, then reorders them with the two
        /// sort helpers and redraws. Unlike LoadDepartmentsAsync, it does not apply the SkuInfo
        /// availability filters. SortOptions must be non-empty if no sort is selected.
        /// </summary>
        public async Task SetupSelectedSortAndFilters()
        {
            IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();
            ProductsList.Clear();
            if (SelectedSortByOption == null)
            {
                SelectedSortByOption = SortOptions[0];
            }
            // get the selected filter IDs
            List<string> selectedOptionIds = new List<string>();
            foreach (var item in SelectedFilterOptions)
            {
                selectedOptionIds.Add(item.Id);
            }

            // With any filter chosen, chips replace the subcategory carousel. With none, the
            // carousel is shown again.
            if (SelectedFilterOptions.Count > 0)
            {
                ShouldDisplaySelectedFilters = true;
                ShouldDisplaySubcategories = false;
            }
            else
            {
                ShouldDisplaySelectedFilters = false;
                ShouldDisplaySubcategories = true;
            }

            GetProductsEXResponse productPageResponse = await BrowseService.Instance.GetProductsEX(Category?.CatId, SelectedSortByOption.Id, selectedOptionIds);
            List<Product> products = new List<Product>();
            // If the response has no ProductIds, products stays empty, and the grid falls back to
            // its empty state.
            if(productPageResponse?.ProductIds != null && !ExpressService.Instance.ExpressContextEnabled)
            { 
                products = productPageResponse.ProductIds
                .Select(ProductService.Instance.GetProductById)
                .Where(p => p != null).ToList();
            }
            else if (productPageResponse?.ProductIds != null)
            {
                products = await ProductService.CreateProductFromMultiProductApi(productPageResponse.ProductIds.ToArray());
            }
            products = SortAvailableToBottom(products);
            products = SortAdProducts(products);
            ProductsList.Clear();
            ProductsList.AddRange(products);
            LoadData();
            spinner.HideSpinner();
        }

        /// <summary>
        /// Deselects every item in every filter group so the refine screen opens clean, then
        /// reloads with no filters. FilterGroups must be non-null.
        /// </summary>
        public void ClearAllSelectedFilters()
        {
            SelectedFilterOptions.Clear();
            foreach (var item in FilterGroups)
            {
                foreach (var filterGroupItem in item.FilterGroupItems)
                {
                    filterGroupItem.Selected = false;
                }
            }
            SetupSelectedSortAndFilters();
        }

        /// <summary>
        /// filterPosition is the chip's index in SelectedFilterOptions. Every group item with the
        /// same Id is deselected, and then products are reloaded.
        /// </summary>
        public void RemoveSelectedFilter(int filterPosition)
        {
            Refine.FilterOption filterOption = SelectedFilterOptions[filterPosition];
            SelectedFilterOptions.Remove(filterOption);
            foreach (var item in FilterGroups)
            {
                foreach (var filterGroupItem in item.FilterGroupItems)
                {
                    if (filterGroupItem.Id == filterOption.Id)
                    {
                        filterGroupItem.Selected = false;
                    }
                }
            }
            SetupSelectedSortAndFilters();
        }

        private void Live_chat_Click(object sender, EventArgs e)
        {
            HelperMethods.Live_chat_call(Activity, 0);
        }

        /// <summary>
        /// Implemented by the host activity when showing a shop category. It receives this fragment
        /// with its current filter groups and sort options when refine is tapped.
        /// </summary>
        public interface IRefineShopProducts
        {
            void RefineProductsInShop(FDShopFragment shopFragmentInstance, List<FilterGroup> FilterGroups, List<SortOption> SortOptions);
        }
    }
}
