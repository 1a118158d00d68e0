/*
 * Shows search results for a search key and acts as its own binding context.
 * UpdateSelectedSortAndFilters sends the key, the selected sort id and a map of selected filter
 * ids to the search service. It then loads the returned products by id, flags the ones that appear
 * as ads, moves unavailable products to the end, and publishes the list, the no-results state and
 * the next level of categories to drill into. Tapping a category opens a new page that carries the
 * selections one level deeper. Refine choices, removing a filter and clearing all filters each
 * change the selection state and rerun the search.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using BELLERIA.Data;
using static BELLERIA.Data.Refine;
using EvdeRio.IOS.Forms;
using SharedForms.Converters;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Models;
using Talvador.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchProductsPage : ContentPage
    {

        /// <summary>
        /// Assigned in the constructor to OnFilterClick, so the bound command parameter must be a
        /// Category.
        /// </summary>
        public ICommand FilterClickCommand
        {
            get => _filterClickCommand;
            set
            {
                // Every setter below returns early on an equal value, so bindings are notified
                // only when the value really changes. Command and list properties compare by
                // Equals, which for these types is reference equality unless they override it.
                if (Equals(_filterClickCommand, value))
                    return;

                _filterClickCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand BackButtonClickCommand
        {
            get => _backButtonClickCommand;
            set
            {
                if (Equals(_backButtonClickCommand, value))
                    return;

                _backButtonClickCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand OpenRefinePageCommand
        {
            get => _openRefinePageCommand;
            set
            {
                if (Equals(_openRefinePageCommand, value))
                    return;

                _openRefinePageCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand ClearAllFiltersCommand
        {
            get => _clearAllFiltersCommand;
            set
            {
                if (Equals(_clearAllFiltersCommand, value))
                    return;

                _clearAllFiltersCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand RemoveFilterCommand
        {
            get => _removeFilterCommand;
            set
            {
                if (Equals(_removeFilterCommand, value))
                    return;

                _removeFilterCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand CartClickCommand
        {
            get => _cartClickCommand;
            set
            {
                if (Equals(_cartClickCommand, value))
                    return;

                _cartClickCommand = value;
                OnPropertyChanged();
            }
        }

        public string SearchKey
        {
            get => _searchKey;
            set
            {
                // Ordinal comparison, so a change of letter case alone still counts as a new value
                // and raises PropertyChanged.
                if (string.Equals(_searchKey, value, StringComparison.Ordinal))
                    return;

                _searchKey = value;
                OnPropertyChanged();
            }
        }
        public ObservableCollection<FilterOption> FilterOptions
        {
            get => _filterOptions;
            set
            {
                if (Equals(_filterOptions, value))
                    return;

                _filterOptions = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Replaced with a new list instance on every search, which is what makes the setter raise
        /// PropertyChanged for the bound list view.
        /// </summary>
        public List<Product> SearchProductsList
        {
            get => _searchProductsList;
            set
            {
                if (Equals(_searchProductsList, value))
                    return;

                _searchProductsList = value;
                OnPropertyChanged();
            }
        }

        public string NoResultsText
        {
            get => _noResultsText;
            set
            {
                if (string.Equals(_noResultsText, value, StringComparison.Ordinal))
                    return;

                _noResultsText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// These are plain fields, not properties, so bindings are not notified when they change.
        /// The five Selected* values are what SetupSelectedFilterIds turns into the search request.
        /// </summary>
        public FilterOption SelectedSortByOption;
        public FilterOption SelectedBrandOption;
        public Category SelectedDepartmentOption;
        public Category SelectedCategoryOption;
        public Category SelectedSubCategoryOption;
        public bool ShouldDisplaySelectedFilters = false;
        public string AnalyticsChannel;
        public string AnalyticsLocation;
        public string AnalyticsTitle;

        /// <summary>
        /// Overwritten with the response's groups and sort options on each search.
        /// </summary>
        public List<FilterGroup> FilterGroups = new List<FilterGroup>();
        public List<SortOption> SortOptions = new List<SortOption>();
        private ICommand _filterClickCommand;
        private ICommand _backButtonClickCommand;
        private ICommand _openRefinePageCommand;

        private ICommand _clearAllFiltersCommand;
        private ICommand _removeFilterCommand;
        private ICommand _cartClickCommand;
        private string _searchKey;
        private ObservableCollection<FilterOption> _filterOptions = new ObservableCollection<FilterOption>();
        private List<Product> _searchProductsList = new List<Product>();
        private string _noResultsText;
        public bool ShouldDisplayFilterDepartments = false;
        public bool ShouldDisplayFilterCategories = false;
        public bool ShouldDisplayFilterSubCategories = false;
        private bool _hasFilterItems;
        private List<Category> _categories;
        private string _filterName;
        /// <summary>
        /// Used only when the search returns nothing and no sort, brand or extra filter is
        /// selected, so the fault can only be the search term itself.
        /// </summary>
        private string NoSearchResultsMessage = "Hmm... Looks like we don't have that. " +
            "Please check your spelling or try a different search term.";
        private string NoProductsForSelectedFiltersMessage = "No products found for selected option(s)";

        /// <summary>
        /// The default back button is hidden because BackButtonClickCommand pops the page instead.
        /// </summary>
        public SearchProductsPage()
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);

            this.FilterClickCommand = new Command<Category>(this.OnFilterClick);
            this.BackButtonClickCommand = new Command(async () => { await Navigation.PopAsync(); });

            this.CartClickCommand = new Command<AnimationButtonParams>(this.AddToCartClick);

            this.ClearAllFiltersCommand = new Command(() => {
                ClearAllSelectedFilters();
            });

            // Set after the commands are created, so bindings that resolve against the page find
            // them already assigned.
            BindingContext = this;
        }

        private void AddToCartClick(AnimationButtonParams buttonParams)
        {
            FormsHelper.AddToCart(buttonParams);
        }

        public bool HasFilterItems
        {
            get
            { return _hasFilterItems; }
            set
            {
                if (_hasFilterItems == value)
                    return;

                _hasFilterItems = value;
                OnPropertyChanged();
            }
        }

        public List<Category> Categories
        {
            get => _categories;
            set
            {
                if (Equals(_categories, value))
                    return;

                _categories = value;
                OnPropertyChanged();
            }
        }

        public string FilterName
        {
            get => _filterName;
            set
            {
                if (string.Equals(_filterName, value, StringComparison.Ordinal))
                    return;

                _filterName = value;
                OnPropertyChanged();
            }
        }

        private bool _hasNoResults;
        public bool NoResults
        {
            get => _hasNoResults;
            private set
            {
                if (_hasNoResults == value)
                    return;

                _hasNoResults = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The page-view name swaps spaces for underscores, so "red shoes" becomes
        /// "search_red_shoes". The search reruns every time the page appears, including on return
        /// from a page pushed on top of it.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            AnalyticsService.PageView("search_" + SearchKey?.Replace(' ', '_'), "search");
            SetupFilterItems();
            // Errors from the load are caught here because an exception that escapes an async void
            // method cannot be observed by any caller.
            try
            {
                await UpdateSelectedSortAndFilters();
            }
            catch (Exception)
            {
            }


        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Empties the shared featured-product set that UpdateSelectedSortAndFilters fills
            // while marking ad products.
            HookLogicHelper.instance.featuredProductSet?.Clear();
        }

        private void SetupFilterItems()
        {
        }

        private void OnFilterItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Drills one level deeper. With no department selected, the tapped category becomes the
        /// new page's department and the filter title becomes "CATEGORIES". With a department but
        /// no category, it becomes the category. Otherwise it becomes the subcategory. Only the
        /// search key and the department chain are copied, so the new page starts without sort,
        /// brand or FilterOptions and loads its own results when it appears.
        /// </summary>
        private async void OnFilterClick(Category category)
        {
            SearchProductsPage searchResultsPage = new SearchProductsPage
            {
                Title = category.Name,
                SearchKey = this.SearchKey
            };
            if (SelectedDepartmentOption == null)
            {
                searchResultsPage.SelectedDepartmentOption = category;
                searchResultsPage.FilterName = "CATEGORIES";
            }
            else if (SelectedCategoryOption == null)
            {
                searchResultsPage.SelectedCategoryOption = category;
                searchResultsPage.SelectedDepartmentOption = this.SelectedDepartmentOption;
            }
            else
            {
                searchResultsPage.SelectedDepartmentOption = this.SelectedDepartmentOption;
                searchResultsPage.SelectedCategoryOption = this.SelectedCategoryOption;
                searchResultsPage.SelectedSubCategoryOption = category;
            }

            FormsHelper.ShowProductsByCategory(searchResultsPage);

        }

        /// <summary>
        /// Maps each filter group id to its selected ids. Example: department "D1", brand "B2" and
        /// FilterOptions holding a brand option plus {GroupId "color", Id "red"} give
        /// departmentFilterGroup:[D1], brandFilterGroup:[B2], color:[red].
        /// </summary>
        public Dictionary<string, List<string>> SetupSelectedFilterIds()
        {
            Dictionary<string, List<string>> selectedFilterIds = new Dictionary<string, List<string>>();
            if (SelectedDepartmentOption != null)
            {
                selectedFilterIds.Add("departmentFilterGroup", new List<string>() { SelectedDepartmentOption.CatId});
            }
            if (SelectedCategoryOption != null)
            {
                selectedFilterIds.Add("categoryFilterGroup", new List<string>() { SelectedCategoryOption.CatId });
            }
            if (SelectedSubCategoryOption != null)
            {
                selectedFilterIds.Add("subCategoryFilterGroup", new List<string>() { SelectedSubCategoryOption.CatId });
            }
            if (SelectedBrandOption != null)
            {
                selectedFilterIds.Add("brandFilterGroup", new List<string>() { SelectedBrandOption.Id });
            }

            
            // Brand entries are skipped because the brand was already added from
            // SelectedBrandOption. SORT entries are skipped because the sort id travels as its own
            // argument to WebSearch. Each other group id may appear only once, because
            // Dictionary.Add throws on a repeated key.
            if (FilterOptions != null)
            {

                foreach (FilterOption item in FilterOptions)
                {
                    if (!item.GroupId.Equals("brandFilterGroup") && !item.GroupId.Equals("SORT"))
                    {
                        List<string> list = new List<string>();
                        list.Add(item.Id);
                        selectedFilterIds.Add(item.GroupId, list);
                    }

                }
            }
            
          

            return selectedFilterIds;
        }

        /// <summary>
        /// Chooses which filter group in the response holds the next level to show. No department
        /// selected means departments, a department means categories, and a department plus a
        /// category means subcategories.
        /// </summary>
        public void SetupTopNavigationItems(SearchWebResponse searchResponse)
        {
            // When a subcategory is also selected, no branch below matches and the id stays empty.
            // Only a group whose Id is the empty string could then match, otherwise Categories
            // ends up empty.
            string filterId = "" ;

            if (SelectedDepartmentOption == null)
            {
                FilterName = "DEPARTMENTS";
                filterId = "departmentFilterGroup";
            }
            else if (SelectedDepartmentOption != null && SelectedCategoryOption == null)
            {
                filterId = "categoryFilterGroup";
            }
            else if (SelectedDepartmentOption != null && SelectedCategoryOption != null && SelectedSubCategoryOption == null)
            {
                filterId = "subCategoryFilterGroup";
            }

            // A null FilterGroups or a missing group leaves filterGroup null, and the loop below
            // is skipped.
            FilterGroup filterGroup = searchResponse.FilterGroups?.Find(obj => obj.Id.Equals(filterId));


             List <Category> categoriesList = new List<Category>();
 




             if (filterGroup?.FilterGroupItems != null)
            {
                foreach (FilterGroupItem item in filterGroup?.FilterGroupItems)
                {
                    Category category = new Category
                    {
                        CatId = item.Id,
                        Name = item.Label,
                        HitCount = item.HitCount
                    };

                    // The "all" item is dropped, so only concrete categories are offered for
                    // drilling down.
                    if (!item.Id.Equals("all"))
                    {
                        categoriesList.Add(category);
                    }
                }

            }

            Categories = categoriesList;

        }
        /// <summary>
        /// The spinner is hidden in finally, so it closes whether the search succeeds or throws.
        /// </summary>
        public async Task UpdateSelectedSortAndFilters()
        {

            IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();
            try
            {

            // The filter map is rebuilt from the current selections on every call, so the caller
            // only has to update the Selected* fields and FilterOptions first.
            SearchWebResponse searchResponse = await SearchService.Instance.WebSearch(SearchKey, SelectedSortByOption?.Id, SetupSelectedFilterIds());

            HookLogicHelper.instance.PostPageBeacon(searchResponse.PageBeacon);

            List<Product> tempProductsList = new List<Product>();

            // The organic result list, in the order of the ids the search returned.
            tempProductsList = await ProductService.Instance.GetProductsByPidListRetainDuplicates(searchResponse.ProductIds, "Search", null);

            FilterGroups = searchResponse.FilterGroups;
            SortOptions = searchResponse.SortOptions;

            if (searchResponse.AdProducts != null)
            {

                List<Product> adProductsList = new List<Product>();

                adProductsList = await ProductService.Instance.GetProductsByPidListRetainDuplicates(searchResponse.AdProducts
                                                                        .Select(item => item.ID).ToList(), "Search", null);


                // A repeated ad id keeps its first entry.
                Dictionary<string, AdProductInfo> adInfoLookup = searchResponse.AdProducts.GroupBy(s => s.ID).ToDictionary(g => g.Key, g => g.First());
                // Ad products are not added to the results. Each one only flags the first organic
                // product with the same ProdId, because Find stops at the first match.
                // ContentBeaconFired is reset so the beacon can fire again for this result set.
                if (adProductsList?.Count > 0)
                {
                    foreach (Product sponsoredProduct in adProductsList)
                    {
                        adInfoLookup.TryGetValue(sponsoredProduct.ProdId, out AdProductInfo adProductInfo);

                        if (adProductInfo == null)
                            continue;

                        Product matchingProduct = tempProductsList.Find(p => p.ProdId == sponsoredProduct.ProdId);

                        if (matchingProduct != null)
                        {
                            matchingProduct.IsFeatured = true;
                            matchingProduct.ImpressionBeacon = adProductInfo.ImpBeacon;
                            matchingProduct.ContentBeacon = adProductInfo.ContentBeacon;
                            matchingProduct.ContentBeaconFired = false;

                            // The set is keyed by ProdId, so a product is stored once even if
                            // several ads point to it.
                            if (HookLogicHelper.instance.featuredProductSet != null && !HookLogicHelper.instance.featuredProductSet.ContainsKey(matchingProduct.ProdId))
                            {
                                HookLogicHelper.instance.featuredProductSet.Add(matchingProduct.ProdId, matchingProduct);
                            }
                        }

                        adProductInfo = null;
                    }
                }
            }
            try
            {
                // If no sort option comes back selected, the first one is marked. An empty or null
                // SortOptions throws here and is swallowed, leaving the options as they were.
                SortOption selectedOption = this.SortOptions.Find(obj => obj.Selected);
                if (selectedOption == null)
                    this.SortOptions[0].Selected = true;
            }
            catch (Exception)
            {

            }
            // Reorders tempProductsList in place, and that same instance becomes the bound list.
            tempProductsList = SortAvailableToBottom(tempProductsList);
            // Empties the old list instance for anything still holding it before the new instance
            // replaces it.
            SearchProductsList.Clear();
            SearchProductsList = tempProductsList;

            // Must run after the new list is assigned, because it reads SearchProductsList.Count.
            UpdateSearchResultsState();
            SetupTopNavigationItems(searchResponse);

            AnalyticsTitle = null;
            // Unlike the page-view name in OnAppearing, spaces become '+' here: "red shoes"
            // becomes "search_red+shoes".
            AnalyticsLocation = "search_" + SearchKey?.Replace(' ', '+');
            AnalyticsChannel = "search";
            AnalyticsService.TrackMultipleProductsImpression(tempProductsList, AnalyticsChannel, AnalyticsLocation, AnalyticsTitle);
            }
            finally
            {
                spinner.HideSpinner();
            }

        }

        /// <summary>
        /// Stable partition that mutates and returns the same list. Example: [A available, B
        /// unavailable, C available] becomes [A, C, B]. Relative order is kept within each half.
        /// </summary>
        public List<Product> SortAvailableToBottom(List<Product> products)
        {
            List<Product> unavailableProducts = products.FindAll(p => !p.Available);
            products.RemoveAll(p => !p.Available);
            products.AddRange(unavailableProducts);
            return products;
        }

        /// <summary>
        /// Moves up to three favourites to the front in their existing order. Example: [a, F1, b,
        /// F2] becomes [F1, F2, a, b]. Remove takes out the first occurrence before Insert places
        /// the item at position i.
        /// </summary>
        public List<Product> SortFav(List<Product> products)
        {
            List<Product> favProducts = products.FindAll(p => p.IsFave);

            int iterations = favProducts.Count > 3 ? 3 : favProducts.Count;

            for (int i = 0; i < iterations; i++)
            {
                products.Remove(favProducts[i]);
                products.Insert(i, favProducts[i]);

            }

            // Featured products are pulled out and reinserted at index k + 4(k+1), where k is the
            // product's position among the featured ones. That gives 4, 9, 14 and so on. An index
            // past the end is clamped to Count, which appends the product. IndexOf returns the
            // first occurrence, so a repeated reference gets the same index each time.
            var sponsoredProducts = products.FindAll(p => p.IsFeatured);
            products.RemoveAll(p => p.IsFeatured);
            foreach (Product sPProduct in sponsoredProducts)
            {
                int index = sponsoredProducts.IndexOf(sPProduct) + 4 * (sponsoredProducts.IndexOf(sPProduct) + 1);
                if (index > products.Count)
                {
                    index = products.Count;
                }
                products.Insert(index, sPProduct);
            }

            return products;
        }

        /// <summary>
        /// Results found means no message and a visible refine button. No results with no refine
        /// selection means the spelling message and a hidden refine button. No results with a
        /// refine selection means the filter message, with refine kept visible so the user can
        /// change it.
        /// </summary>
        public void UpdateSearchResultsState()
        {
            if (SearchProductsList.Count > 0)
            {
                this.NoResults = false;
                SetupRefineButton(false);

            }
            else
            {
                this.NoResults = true;

                // Department, category and subcategory selections are not checked here. A
                // drill-down page with no refine choices and no results still shows the spelling
                // message.
                if (SelectedSortByOption == null && SelectedBrandOption == null && FilterOptions.Count < 1)
                {
                    this.NoResultsText = NoSearchResultsMessage;
                    SetupRefineButton(true);
                }
                else
                {
                    this.NoResultsText = NoProductsForSelectedFiltersMessage;
                    SetupRefineButton(false);
                }
            }
        }

        public void SetupRefineButton(bool isHidden)
        {
            FormsHelper.RefreshRefineButton(isHidden);
        }

        /// <summary>
        /// Rebuilds FilterOptions with the brand first and then the other filters. The sort option
        /// is stored only in SelectedSortByOption and is not added to the list. The reload is
        /// started without being awaited, so this method returns before the new results arrive.
        /// </summary>
        public void SelectRefineOptions(FilterOption sortOption, FilterOption brandOption, List<FilterOption> filterOptions)
        {
            FilterOptions.Clear();

            if (brandOption != null)
            {
                FilterOptions.Add(brandOption);
            }

            if (filterOptions != null)
            {
                foreach (FilterOption item in filterOptions)
                {
                    FilterOptions.Add(item);
                }
            }

            SelectedSortByOption = sortOption;
            SelectedBrandOption = brandOption;

            UpdateSelectedSortAndFilters();
        }

        /// <summary>
        /// Clears the sort or brand selection matching the removed entry before the search reruns.
        /// Otherwise SetupSelectedFilterIds would still send it.
        /// </summary>
        void DeleteSelectedFilter(FilterOption filterOption)
        {
            if (filterOption.GroupId.Equals("SORT"))
            {
                SelectedSortByOption = null;
            }
            else if (filterOption.GroupId.Equals("brandFilterGroup"))
            {
                SelectedBrandOption = null;
            }
            FilterOptions.Remove(filterOption);

            UpdateSelectedSortAndFilters();
        }

        /// <summary>
        /// Clears only the refine choices: filters, sort and brand. The department, category and
        /// subcategory chain stays, so the search reruns within the current drill-down level.
        /// </summary>
        void ClearAllSelectedFilters()
        {
            NoResults = false;
            FilterOptions.Clear();
            SelectedSortByOption = null;
            SelectedBrandOption = null;
            UpdateSelectedSortAndFilters();
        }
    }

}
