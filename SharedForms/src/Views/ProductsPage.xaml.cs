/*
 * Code-behind for a Xamarin.Forms page that lists the products of one category and binds to
 * itself, so the XAML reads the properties and commands declared here. OnAppearing attaches
 * display-orientation and express-context handlers and calls LoadProductsAsync. That method picks
 * a data source from the category id, then filters the products, marks sponsored ones and moves
 * unavailable ones to the end before setting FinalProducts and switching between the list and the
 * empty view. When sort or filter choices change, UpdateSelectedSortAndFilters,
 * ClearAllSelectedFilters and DeleteSelectedFilter rewrite SelectedFilterOptions and call
 * SetupSelectedSortAndFilters to request the products again. AdProducts and adInfoLookup are
 * filled by each load and read by SortAdProducts, so they must be set before it runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using BELLERIA.Data;
using static BELLERIA.Data.Refine;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.ViewModels;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Xamarin.Forms;
using Talvador.Core;
using SharedForms.Models;
using System.ComponentModel;

namespace SharedForms.Views
{
    public partial class ProductsPage
    {
        /// <summary>
        /// Filters currently applied. Their ids are sent to GetProductsEX, and a non-empty
        /// collection switches the page from showing subcategories to showing the selected filters.
        /// </summary>
        public ObservableCollection<FilterOption> SelectedFilterOptions { get; set; } = new ObservableCollection<FilterOption>();
        public List<FilterGroup> FilterGroups;
        public List<SortOption> SortOptions;
        public Category SelectedCategory;
        public SortOption SelectedSortByOption;
        public ICommand FilterClickCommand { get; set; }
        public ICommand BackButtonClickCommand { get; set; }
        public ICommand CartClickCommand { get; set; }
        public bool ShouldDisplaySubcategories = false;
        public bool ShouldDisplaySelectedFilters = false;
        public string AnalyticsChannel;
        public string AnalyticsLocation;
        public string AnalyticsTitle;
        /// <summary>
        /// Sponsored products from the latest response. A load resets this to null before its
        /// requests, so sponsored items from an earlier response are not applied to new results.
        /// </summary>
        private List<Product> AdProducts;
        /// <summary>
        /// Maps a product id to its ad beacons. It is built from the first entry for each id, and
        /// SortAdProducts reads it only when AdProducts has entries.
        /// </summary>
        private Dictionary<string, AdProductInfo> adInfoLookup;

        public List<FilterGroup> FilterItems
        {
            get => _filterItems;
            set
            {
                // List does not override Equals, so this is a reference comparison. Assigning the
                // same instance raises no notification, and an in-place edit of the current list
                // does not refresh bindings.
                if (Equals(_filterItems, value))
                    return;
                _filterItems = value;
                OnPropertyChanged(nameof(FilterItems));
            }
        }
        private List<FilterGroup> _filterItems;

        public List<Category> Categories
        {
            get => _categories;
            set
            {
                if (Equals(_categories, value))
                    return;
                _categories = value;
                OnPropertyChanged(nameof(Categories));
            }
        }
        private List<Category> _categories;

        public List<Product> Products
        {
            get => _products;
            set
            {
                if (Equals(_products, value))
                    return;
                _products = value;
                OnPropertyChanged(nameof(Products));
                // ShowProducts is computed from Products, so its binding is told to re-read as
                // well.
                OnPropertyChanged(nameof(ShowProducts));
            }
        }
        private List<Product> _products;

        public List<Product> FinalProducts
        {
            get => _finalproducts;
            set
            {
                if (Equals(_finalproducts, value))
                    return;
                _finalproducts = value;
                OnPropertyChanged(nameof(FinalProducts));
                OnPropertyChanged(nameof(ShowProducts));
            }
        }
        private List<Product> _finalproducts;

        /// <summary>
        /// True when Products holds at least one item. It reads Products.Count, so Products must be
        /// non-null whenever this is evaluated.
        /// </summary>
        public bool ShowProducts => Products.Count > 0;

        public string FilterName
        {
            get => _filterName;
            set
            {
                // The comparison is ordinal, so values that differ only in case count as a change.
                if (string.Equals(_filterName, value, StringComparison.Ordinal))
                    return;
                _filterName = value;
                OnPropertyChanged(nameof(FilterName));
            }
        }
        string _filterName;

        public int RowCount
        {
            get => _rowCount;
            set
            {
                if (_rowCount == value)
                    return;
                _rowCount = value;
                OnPropertyChanged(nameof(RowCount));
            }
        }
        int _rowCount;

        public ProductsPage()
        {
            InitializeComponent();
            // Back navigation goes through BackButtonClickCommand instead of the system back
            // button.
            NavigationPage.SetHasBackButton(this, false);

            FilterClickCommand = new Command<Category>(OnFilterClick);

            BackButtonClickCommand = new Command(async () =>
            {
                await Navigation.PopAsync();
            });

            CartClickCommand = new Command<AnimationButtonParams>(AddToCartClick);

            // Sets the initial column count before any orientation event arrives. Null sender and
            // args are fine because SetRowCount ignores them.
            SetRowCount(null, null);

            // Starts with an empty list so ShowProducts can be evaluated before the first load
            // completes.
            Products = new List<Product>();
            BindingContext = this;
        }

        private void AddToCartClick(AnimationButtonParams buttonParams)
        {
            FormsHelper.AddToCart(buttonParams);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Uses null-conditional access, so a page without a category reports nulls for the
            // name and id.
            AnalyticsService.PageView(SelectedCategory?.Name, SelectedCategory?.CatId);

            // Subscribed here and removed in OnDisappearing, so the display-change and express
            // handlers are only attached while the page is visible.
            DeviceDisplay.MainDisplayInfoChanged += SetRowCount;
            ExpressService.Instance.OnExpressContextUpdated += OnExpressUpdated;

            //Added to stop blinking on initial load
            var spinnerHandle = ProgressHelper.ShowGlobalProgressSpinner();
            await LoadProductsAsync();
            // The handle may be null, hence the conditional call. LoadProductsAsync catches its
            // own exceptions, so this line is reached even when loading fails.
            spinnerHandle?.HideSpinner();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Clears the shared set of featured products that SortAdProducts fills, so the next
            // page starts with no featured ids recorded.
            HookLogicHelper.instance.featuredProductSet?.Clear();
            DeviceDisplay.MainDisplayInfoChanged -= SetRowCount;
            ExpressService.Instance.OnExpressContextUpdated -= OnExpressUpdated;
            // Hides the refine button when leaving. Only a load that has products, filter groups
            // and sort options shows it again.
            SetupRefineButton(true);
        }

        async void OnExpressUpdated(bool updated)
        {
            // Every express-context change, whatever its flag, reloads the whole product list for
            // the current category.
            await LoadProductsAsync();
        }

        async void OnFilterClick(Category category)
        {
            // Each subcategory opens a fresh page whose own OnAppearing does the load. Only the
            // title and category are passed, so this page's sort and filter choices are not
            // carried over.
            var p = new ProductsPage()
            {
                Title = category.Name,
                SelectedCategory = category               
            };

            FormsHelper.LoadFormsPageAsFragment(p);
        }

        /// <summary>
        /// Picks the grid column count from device type and orientation: tablet landscape 5, tablet
        /// portrait 3, phone landscape 3, phone portrait 2, and 2 for any other orientation value.
        /// </summary>
        void SetRowCount(object sender, DisplayInfoChangedEventArgs e)
        {
            bool tab = DeviceInfo.Idiom == DeviceIdiom.Tablet;
            switch (DeviceDisplay.MainDisplayInfo.Orientation)
            {
                case DisplayOrientation.Landscape:
                    RowCount = tab ? 5 : 3;
                    break;
                case DisplayOrientation.Portrait:
                    RowCount = tab ? 3 : 2;
                    break;
                default:
                    RowCount = 2;
                    break;
            }
        }

        /// <summary>
        /// Stable partition done in place on the passed list. Available items keep their order and
        /// unavailable ones follow in their own order, e.g. A(available), B(unavailable),
        /// C(available) becomes A, C, B. The same list instance is returned.
        /// </summary>
        public List<Product> SortAvailableToBottom(List<Product> products)
        {
            List<Product> unavailable = products.FindAll(p => p.Available == false);
            products.RemoveAll(p => p.Available == false);
            products.AddRange(unavailable);

            return products;
        }

        /// <summary>
        /// Marks products that also appear in AdProducts as featured. It copies their impression
        /// and content beacons from adInfoLookup and resets ContentBeaconFired so the content
        /// beacon can fire again. The list order is left unchanged, and ads with no lookup entry or
        /// no matching product are skipped.
        /// </summary>
        public List<Product> SortAdProducts(List<Product> products)
        {
            if (AdProducts?.Count > 0)
            {
                foreach (var sponsoredProduct in AdProducts)
                {
                    adInfoLookup.TryGetValue(sponsoredProduct.ProdId, out AdProductInfo adInfo);
                    if (adInfo == null)
                        continue;

                    var product = products.Find(p => p.ProdId == sponsoredProduct.ProdId);
                    if (product != null)
                    {
                        product.IsFeatured = true;
                        product.ImpressionBeacon = adInfo.ImpBeacon;
                        product.ContentBeacon = adInfo.ContentBeacon;
                        product.ContentBeaconFired = false;

                        // Records each featured product once, keyed by product id. When the shared
                        // set is null, nothing is recorded.
                        if (HookLogicHelper.instance.featuredProductSet != null && !HookLogicHelper.instance.featuredProductSet.ContainsKey(product.ProdId))
                        {
                            HookLogicHelper.instance.featuredProductSet.Add(product.ProdId, product);
                        }
                    }
                }
            }

            return products;
        }

        /// <summary>
        /// Chooses the source by category id. Ids ending in _for_you_today use the carousel
        /// endpoints, ids ending in _past_purchases use past purchases, fresh_deals uses the
        /// fresh-deals endpoint, and any other id uses the browse service with sort and filters.
        /// Any exception is logged and swallowed, so callers never see a failure.
        /// </summary>
        public async Task LoadProductsAsync()
        {
            try
            {
                AdProducts = null;
                // Null when no category is set.
                Categories = SelectedCategory?.GetSubcategoriesToDisplay();
                if (SelectedCategory.CatId.EndsWith("_for_you_today"))
                {
                    // Every occurrence of the suffix is removed to get the department id, e.g.
                    // "bakery_for_you_today" becomes "bakery".
                    var response = await ProductService.Instance.GetSmartstoreDepartmentCarousel(SelectedCategory.CatId.Replace("_for_you_today", ""));

                    List<string> productIdList = new List<string>();
                    if (response.Products != null)
                        productIdList = response.Products.Select(p => p.id).ToList();

                    // If the department carousel returns no ids, the general carousel for the same
                    // id is tried once as a fallback.
                    if (!productIdList.Any())
                    {
                        response = await ProductService.Instance.GetSmartstoreCarousel(SelectedCategory.CatId.Replace("_for_you_today", ""));
                        if (response.Products != null)
                            productIdList = response.Products.Select(p => p.id).ToList();
                    }

                    Products = await ProductService.Instance.GetProductsFromProductIdList(productIdList, "Shop Department");
                }
                else if (SelectedCategory.CatId.EndsWith("_past_purchases"))
                {
                    var response = await MyItemsService.GetPastPurchases(SelectedCategory.CatId.Replace("_past_purchases", ""));
                    // When this response has no products, Products keeps its previous value.
                    if (response.Products != null && response.Products.Any())
                    {
                        Products = await ProductService.Instance.GetProductsFromProductIdList(response.Products.Select(p => p.Product.id).ToList(), "Shop Past Purchases");
                    }
                }
                else if (SelectedCategory.CatId == "fresh_deals")
                {
                    var response = await ProductService.Instance.GetFreshDeals();
                    // The page beacon is posted before checking whether any products came back.
                    HookLogicHelper.instance.PostPageBeacon(response.PageBeacon);
                    if (response.Products != null && response.Products.Any())
                    {
                        Products = await ProductService.Instance.GetProductsFromProductIdList(response.Products.Select(p => p.id).ToList(), "Shop Fresh Deals");
                    }
                    if (response.AdProducts != null && response.AdProducts.Any())
                    {
                        AdProducts = await ProductService.Instance.GetProductsFromProductIdList(response.AdProducts.Select(p => p.ID).ToList(), "Shop Fresh Deals");
                        // ToLookup followed by First keeps one entry per id, so duplicate ids in
                        // the response do not throw as ToDictionary alone would.
                        adInfoLookup = response.AdProducts.ToLookup(s => s.ID).ToDictionary(s => s.Key, s => s.First());
                    }
                }
                else
                {
                    // Item1 holds the sort options and Item2 the filter groups. A null result
                    // leaves SortOptions, FilterGroups and FilterItems null.
                    var filterAndSortTuple = await BrowseService.Instance.SetupSortAndFilterGroups(SelectedCategory.CatId);
                    SortOptions = filterAndSortTuple?.Item1;
                    FilterGroups = filterAndSortTuple?.Item2;
                    FilterItems = filterAndSortTuple?.Item2;


                    // Only the regular browse path sets sort options. The server's first option
                    // becomes the default unless a sort was already chosen; the chosen sort and any
                    // selected filters are sent with the product request.
                    if (SortOptions?.Count > 0)
                        SelectedSortByOption = SortOptions.Find(obj => obj.Id == SelectedSortByOption?.Id) ?? SortOptions[0];

                    if (SelectedSortByOption != null)
                    {
                        SelectedSortByOption.Selected = true;
                        // Filter ids are sent only when at least one filter is selected; otherwise
                        // null is passed.
                        var productsResponse = await BrowseService.Instance.GetProductsEX(SelectedCategory.CatId, SelectedSortByOption?.Id, SelectedFilterOptions.Count > 0 ? SelectedFilterOptions.Select(f => f.Id).ToList() : null);

                        HookLogicHelper.instance.PostPageBeacon(productsResponse.PageBeacon);

                        if (productsResponse.ProductIds != null && productsResponse.ProductIds.Any())
                            Products = productsResponse.ProductIds.Select(ProductService.Instance.GetProductById).Where(p => p != null).ToList();

                        if (productsResponse.AdProducts != null && productsResponse.AdProducts.Any())
                        {
                            AdProducts = await ProductService.Instance.GetProductsFromProductIdList(productsResponse.AdProducts.Select(p => p.ID).ToList(), "Shop Products");
                            adInfoLookup = productsResponse.AdProducts.ToLookup(s => s.ID).ToDictionary(s => s.Key, s => s.First());
                        }
                    }
                    else
                    {
                        // With no sort option available, the category's products come from
                        // GetAllProducts instead of the browse request.
                        Products = await ProductService.Instance.GetAllProducts(SelectedCategory.CatId, 0);
                    }
                }

                // When the load produces no products, the filtering and analytics below are
                // skipped, the refine button is hidden and the empty message is shown.
                if (Products?.Count > 0)
                {
                    // Keeps only items whose SkuInfo.Available is 0 or 3. The next line then drops
                    // unavailable items with a limited quantity; unavailable items without a
                    // limited quantity stay and are moved to the end below.
                    Products = Products.Where(p => p.SkuInfo.Available == 0 || p.SkuInfo.Available == 3).ToList();
                    Products = Products.Where(p => p.Available || !p.SkuInfo.LimitedQuantity).ToList();
                    // Here ads are marked before sorting, which is the reverse of
                    // SetupSelectedSortAndFilters. SortAdProducts does not reorder, so the final
                    // order is the same either way.
                    Products = SortAdProducts(Products);
                    Products = SortAvailableToBottom(Products);

                    FinalProducts = Products;

                    AnalyticsTitle = null;
                    // Impressions are reported with channel "browse" and location "cat_" plus the
                    // category id, e.g. "cat_123" for id 123.
                    AnalyticsLocation = "cat_" + SelectedCategory.CatId;
                    AnalyticsChannel = "browse";
                    AnalyticsService.TrackMultipleProductsImpression(Products, AnalyticsChannel, AnalyticsLocation, AnalyticsTitle);

                    // The refine button is shown only when there are products, filter groups and
                    // sort options. Only the regular browse path can supply all three.
                    if(FinalProducts?.Count > 0 && FilterGroups?.Count > 0 && SortOptions?.Count > 0)
                    {
                        SetupRefineButton(false);
                    }
                    else
                    {
                        SetupRefineButton(true);
                    }

                    if (FinalProducts?.Count > 0)
                    {
                        ProductsList.IsVisible = true;
                        NoProducts.IsVisible = false;
                    }
                    else
                    {
                        ProductsList.IsVisible = false;
                        NoProducts.IsVisible = true;
                    }
                }
                else
                {
                    SetupRefineButton(true);
                    ProductsList.IsVisible = false;
                    NoProducts.IsVisible = true;
                }
            }
            catch (Exception e)
            {
                // Failures are only logged as warnings. The list and empty views keep whatever
                // state they already had.
                InsightsHelper.Warn(e);
            }
        }

        private void SetupRefineButton(bool isHidden)
        {
            FormsHelper.RefreshRefineButton(isHidden);
        }


        /// <summary>
        /// Applies a refine selection by looking up the sort by id, putting any brand option first
        /// and then reloading. The brand insert changes the caller's list in place, so
        /// filterOptions must not be null. A sort id missing from SortOptions sets the sort to
        /// null, and the reload then falls back to the first option.
        /// </summary>
        public void UpdateSelectedSortAndFilters(FilterOption sortOption, FilterOption brandOption, List<FilterOption> filterOptions)
        {
            SelectedFilterOptions.Clear();
            if (sortOption != null)
            {
                //Save sort option
                SelectedSortByOption = SortOptions.Find(obj => obj.Id == sortOption.Id);
            }

            if (brandOption != null) filterOptions.Insert(0, brandOption);
            foreach (var filter in filterOptions)
            {
                SelectedFilterOptions.Add(filter);
            }

            // This call is not awaited, so the method returns while the reload runs. Errors are
            // logged inside the reload.
            SetupSelectedSortAndFilters();
        }

        /// <summary>
        /// Reloads with the current sort and filters, defaulting to the first sort option when none
        /// is chosen. Product ids are resolved locally, or through the multi-product API when the
        /// express context is on. Unlike LoadProductsAsync, it applies no SkuInfo filtering and
        /// leaves the refine button unchanged.
        /// </summary>
        public async Task SetupSelectedSortAndFilters()
        {
            var activityIndicator = ProgressHelper.ShowGlobalProgressSpinner();
            try
            {
                // Empties the current list in place. Bindings are not notified because the
                // instance stays the same.
                Products.Clear();
                if (SelectedSortByOption == null)
                {
                    // When no sort has been chosen, SortOptions must hold at least one entry.
                    SelectedSortByOption = SortOptions[0];
                }

                List<string> selectedFilterOptionIds = new List<string>();
                foreach (var item in SelectedFilterOptions)
                {
                    selectedFilterOptionIds.Add(item.Id);
                }

                if (SelectedFilterOptions.Count > 0)
                {
                    // These flags are plain fields and raise no change notification.
                    ShouldDisplaySelectedFilters = true;
                    ShouldDisplaySubcategories = false;
                }
                else
                {
                    ShouldDisplaySelectedFilters = false;
                    ShouldDisplaySubcategories = true;
                }
                var response = await BrowseService.Instance.GetProductsEX(SelectedCategory.CatId, SelectedSortByOption.Id, selectedFilterOptionIds);
                HookLogicHelper.instance.PostPageBeacon(response.PageBeacon);

                var products = new List<Product>();

                if (!ExpressService.Instance.ExpressContextEnabled)
                {
                    products = response.ProductIds.Select(ProductService.Instance.GetProductById).Where(p => p != null).ToList();
                }
                else
                {
                    products = await ProductService.CreateProductFromMultiProductApi(response.ProductIds.ToArray());
                }

                AdProducts = null;
                if (response.AdProducts != null && response.AdProducts.Any())
                {
                    AdProducts = await ProductService.Instance.GetProductsFromProductIdList(response.AdProducts.Select(p => p.ID).ToList(), "Shop Products");
                    adInfoLookup = response.AdProducts.ToLookup(s => s.ID).ToDictionary(s => s.Key, s => s.First());
                }

                products = SortAvailableToBottom(products);
                products = SortAdProducts(products);

                // Empties the previous list instance and then replaces it. The new instance raises
                // notifications for Products and ShowProducts.
                Products.Clear();
                Products = products;
                FinalProducts = Products;
                // The spinner is hidden here on success and in the catch block on failure.
                activityIndicator.HideSpinner();

                if (Products?.Count > 0)
                {
                    ProductsList.IsVisible = true;
                    NoProducts.IsVisible = false;
                }
                else
                {
                    ProductsList.IsVisible = false;
                    NoProducts.IsVisible = true;
                }
            }
            catch (Exception e)
            {
                InsightsHelper.Warn(e);
                activityIndicator?.HideSpinner();
            }
        }

        /// <summary>
        /// Removes every applied filter and unselects every item in every filter group so the
        /// filter UI matches, then reloads.
        /// </summary>
        void ClearAllSelectedFilters()
        {
            SelectedFilterOptions.Clear();
            foreach (var item in FilterGroups)
            {
                foreach (FilterGroupItem childItem in item.FilterGroupItems)
                {
                    childItem.Selected = false;
                }
            }
            SetupSelectedSortAndFilters();
        }

        /// <summary>
        /// Removes one applied filter and unselects every group item with the same id, in any
        /// group, then reloads.
        /// </summary>
        void DeleteSelectedFilter(FilterOption filterOption)
        {
            SelectedFilterOptions.Remove(filterOption);
            foreach (var group in FilterGroups)
            {
                foreach (FilterGroupItem item in group.FilterGroupItems)
                {
                    if (item.Id == filterOption.Id)
                        item.Selected = false;
                }
            }

            SetupSelectedSortAndFilters();
        }
    }
}
