/*
 * Code-behind for a search page that shows search-term suggestions and, on tablets, a product
 * list. Changes to the filter text either restore a fixed list of popular terms or request
 * autocomplete terms from the search service, and a shared request counter lets only the newest
 * reply replace SearchSuggestions. Picking a suggestion or pressing search records analytics,
 * opens the results view and sends search events to a tracking provider. On tablets, the product
 * list is loaded on first appearance and reloaded when the express context or the current address
 * changes, with sponsored entries flagged and unavailable products moved to the end.
 */
using BELLERIA.Data;
using Rg.Plugins.Popup.Services;
using SharedForms.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SharedForms.Views
{
    public partial class SearchPage : ContentPage
    {
        /// <summary>
        /// Last vertical scroll offset seen, compared with each new one to detect real movement.
        /// </summary>
        double ScrollPosition;
        public string NavigationBarTitle => "SEARCH";
        public string AnalyticsChannel;
        public string AnalyticsLocation;
        public string AnalyticsTitle;
        private List<SearchAutocompleteItem> _searchSuggestions;
        private List<Product> _productsList;
        private ICommand _cartClickCommand;
        /// <summary>
        /// True when the shown suggestions came from autocomplete, false for the fixed popular
        /// list; only the analytics label in OnItemSelected reads it.
        /// </summary>
        bool IsAutocompleteItem = true;
        /// <summary>
        /// Set by the product load while it runs, so OnAppearing does not start a second load.
        /// </summary>
        bool LoadingProducts = false;
        /// <summary>
        /// Incremented by each suggestion request; a reply is used only if no newer request has
        /// started since.
        /// </summary>
        int _suggestionRequestId;

        public List<SearchAutocompleteItem> SearchSuggestions
        {
            get
            {
                return _searchSuggestions;
            }
            set
            {
                if (Equals(_searchSuggestions, value)) return;
                _searchSuggestions = value;
                OnPropertyChanged(nameof(SearchSuggestions));
            }
        }

        public List<Product> ProductsList
        {
            get
            {
                return _productsList;
            }
            set
            {
                if (Equals(_productsList, value)) return;
                _productsList = value;
                OnPropertyChanged(nameof(ProductsList));
            }

        }

        public string FilterText
        {
            // Null or empty text shows the popular terms; any other text, including whitespace
            // only, goes to PerformSearchAsync.
            set => OnFilterChanged(value);
        }

        public ICommand CartClickCommand
        {
            get => _cartClickCommand;
            set
            {
                if (Equals(_cartClickCommand, value)) return;
                _cartClickCommand = value;
                OnPropertyChanged(nameof(CartClickCommand));
            }
        }

        public SearchPage()
        {
            InitializeComponent();

            // Set before BindingContext so that bindings see the command from the start.
            CartClickCommand = new Command<AnimationButtonParams>(AddToCartClick);

            // Only tablets show the product list, so only they reload it; the load runs on a
            // worker thread and hands the result to the UI thread itself.
            ExpressService.Instance.OnExpressContextUpdated += async expressEnabled =>
            {
                if (Device.Idiom == TargetIdiom.Tablet) {
                    await Task.Run(() => UpdateSelectedSortAndFilters());
                }
            };

            AddressService.Instance.CurrentAddressChanged += async () =>
            {
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    await Task.Run(() => UpdateSelectedSortAndFilters());
                }
            };

            // The page is its own binding source, so XAML bindings resolve to the properties
            // above.
            BindingContext = this;
        }

        private void OnFilterChanged(string value)
        {
            if (string.IsNullOrEmpty(value))
                LoadSearchSuggestionsAsync();
            else
                PerformSearchAsync(value);
        }

        public async void PerformSearchAsync(string searchString)
        {
            // Whitespace-only input reaches here and is trimmed to an empty string before the
            // request.
            searchString = searchString.Trim();
            // The counter is read before the await. If "mi" is request 1 and "mil" is request 2, a
            // late reply to 1 finds 1 != 2 and is dropped.
            var requestId = ++_suggestionRequestId;

            var resp =
                await Task.Run(
                    () => SearchService.Instance.GetSearchAutoCompleteViaAPI(searchString)); //search the text entered
            if (requestId != _suggestionRequestId) return;
            // A missing reply keeps the previous suggestions on screen.
            if (resp == null || resp.Suggestions == null) return;
            var items = new List<SearchAutocompleteItem>();

            foreach (var item in resp.Suggestions)
            {
                var addItem = new SearchAutocompleteItem();
                addItem.AutocompleteTerm = item;
                items.Add(addItem);
            }

            SearchSuggestions = items;
            // Set only after the list is replaced, so the analytics label matches what is shown.
            IsAutocompleteItem = true;
        }

        public async void LoadSearchSuggestionsAsync()
        {
            var requestId = ++_suggestionRequestId;
            // Shares the counter with PerformSearchAsync, so a slow autocomplete reply cannot
            // overwrite the popular terms after the text is cleared, and the reverse.
            var suggestions = await Task.Run(GetSearchSuggestionsAsync);
            if (requestId != _suggestionRequestId) return;
            SearchSuggestions = suggestions;
            IsAutocompleteItem = false;
        }

        public async Task<List<SearchAutocompleteItem>> GetSearchSuggestionsAsync()
        {
            // Returns the same fixed ten terms on every call; the zero delay only makes the method
            // awaitable.
            await Task.Delay(0);
            return new List<SearchAutocompleteItem>()
                {
                    new SearchAutocompleteItem(){AutocompleteTerm = "Eggs"},
                    new SearchAutocompleteItem(){AutocompleteTerm = "Milk"},
                    new SearchAutocompleteItem(){AutocompleteTerm = "Yogurt"},
                    new SearchAutocompleteItem(){AutocompleteTerm = "Bread"},
                    new SearchAutocompleteItem(){AutocompleteTerm = "Chicken"},
                    new SearchAutocompleteItem(){AutocompleteTerm = "Water"},
                    new SearchAutocompleteItem(){AutocompleteTerm = "Almond Milk"},
                    new SearchAutocompleteItem(){AutocompleteTerm = "Butter"},
                    new SearchAutocompleteItem(){AutocompleteTerm = "Carrots"},
                    new SearchAutocompleteItem(){AutocompleteTerm = "Avocado"},
                };
        }
        void OnItemSelected(Object sender, SelectedItemChangedEventArgs args)
        {
            var selectedItem = args.SelectedItem as SearchAutocompleteItem;
            if (selectedItem == null) return;

            if (IsAutocompleteItem)
                AnalyticsService.TrackSearchSuggestionClick("autocomplete", selectedItem.AutocompleteTerm);
            else
                AnalyticsService.TrackSearchSuggestionClick("top item", selectedItem.AutocompleteTerm);
                
            // Clearing the selection lets the same row be tapped again; the selection change this
            // causes arrives with a null item and stops at the check above.
            ItemsListView.SelectedItem = null;
            // Both popular and autocomplete picks go to the provider as "autocomplete".
            DisplaySearchResultsViewIfNeeded(selectedItem.AutocompleteTerm, "autocomplete");
        }

        void SearchButtonPressed(System.Object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(SearchBar.Text)) return;
            AnalyticsService.TrackSearchSuggestionClick("text", SearchBar.Text);
            // Sends the raw SearchBar text, untrimmed.
            DisplaySearchResultsViewIfNeeded(SearchBar.Text, "Search");
        }

        void DisplaySearchResultsViewIfNeeded(string searchKey, string source)
        {
            // An empty key sends nothing and opens no results view.
            if (searchKey.Length <= 0) return;
            Interfaces.FormsHelperMethods.FormsHelper.ShowSearchResults(searchKey);

            var bloomReachProvider = new BloomReachProvider();
            if (source == "autocomplete")
                bloomReachProvider.SuggestEvent(searchKey, searchKey);
            else
                bloomReachProvider.SearchEvent(searchKey);
            bloomReachProvider.SearchPageView(searchKey);
        }

        public async Task UpdateSelectedSortAndFilters()
        {
            LoadingProducts = true;
            try
            {
                // The query term is fixed, so each load fetches the same search.
                SearchWebResponse searchResponse = await SearchService.Instance.WebSearch("Eggs");

                HookLogicHelper.instance.PostPageBeacon(searchResponse.PageBeacon);

                List<Product> tempProductsList = new List<Product>();
                // Organic results in the order of the returned product IDs.
                tempProductsList = await ProductService.Instance.GetProductsByPidListRetainDuplicates(searchResponse.ProductIds, "Search");

                List<FilterGroup> FilterGroups = searchResponse.FilterGroups;
                List<SortOption> SortOptions = searchResponse.SortOptions;

                List<Product> adProductsList = new List<Product>();
                if (searchResponse.AdProducts != null)
                {
                    // Ads without an ID are sent as empty strings so the ID list keeps its length.
                    adProductsList = await ProductService.Instance.GetProductsByPidListRetainDuplicates(searchResponse.AdProducts?.Select(item => item?.ID ?? "")?.ToList(), "Search");

                    // Ads with no ID are skipped, and for duplicate IDs the first ad entry is used.
                    var adInfoLookup = searchResponse.AdProducts?.Where(s => s?.ID != null).GroupBy(s => s.ID).ToDictionary(g => g.Key, g => g.First());

                    if (adProductsList?.Count > 0)
                    {
                        foreach (var sponsoredProduct in adProductsList)
                        {
                            // A product returned for an ad ID that has no ad entry is skipped.
                            adInfoLookup.TryGetValue(sponsoredProduct.ProdId, out var adProductInfo);
                            if (adProductInfo == null)
                                continue;

                            // Ads only mark products that are already in the organic results, and
                            // only the first matching one; ad products not found there are not
                            // added to the list.
                            var product = tempProductsList.Find(p => p.ProdId == sponsoredProduct.ProdId);
                            if (product != null)
                            {
                                product.IsFeatured = true;
                                product.ImpressionBeacon = adProductInfo.ImpBeacon;
                                product.ContentBeacon = adProductInfo.ContentBeacon;
                                product.ContentBeaconFired = false;
                                // The shared featured set keeps the first product registered under
                                // an ID and stays as it is when it is null.
                                if (HookLogicHelper.instance.featuredProductSet != null &&
                                    !HookLogicHelper.instance.featuredProductSet.ContainsKey(product.ProdId))
                                {
                                    HookLogicHelper.instance.featuredProductSet.Add(product.ProdId, product);
                                }
                            }
                        }
                    }
                }

                // With no option marked, the first is; an empty list marks none.
                SortOption selectedOption = SortOptions.Find(obj => obj.Selected);
                if (selectedOption == null && SortOptions.Count > 0)
                    SortOptions[0].Selected = true;

                List<Product> SearchProductsList = new List<Product>();
                // Unavailable products move to the end and the rest keep their order.
                tempProductsList = SortAvailableToBottom(tempProductsList);
                SearchProductsList.AddRange(tempProductsList);
                                

                // ProductsList feeds bindings, so it is set on the UI thread; the load itself may
                // run on a worker thread.
                Device.BeginInvokeOnMainThread(() => ProductsList = SearchProductsList);
                LoadingProducts = false;
            }
            catch (Exception) 
            {
                // Any failure clears the flag so a later appearance can retry, and leaves
                // ProductsList unchanged.
                LoadingProducts = false;
                return;
            }
        }

        /// <summary>
        /// Moves items in place and returns the same list. Given [A available, B unavailable, C
        /// available] it yields [A, C, B], with the unavailable items keeping their relative order.
        /// </summary>
        public List<Product> SortAvailableToBottom(List<Product> products)
        {
            List<Product> temp = products.FindAll(p => !p.Available);
            products.RemoveAll(p => !p.Available);
            products.AddRange(temp);
            return products;
        }

        private void AddToCartClick(AnimationButtonParams buttonParams)
        {
            Interfaces.FormsHelperMethods.FormsHelper.AddToCart(buttonParams);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AnalyticsService.PageView("search", "search tab");
            AnalyticsTitle = null;
            AnalyticsChannel = "Tablet Search";
            AnalyticsLocation = "Search";

            List<Task> tasks = new List<Task>();
           
            SearchBar.Focus();
            // Suggestions load only when none are shown, so typed autocomplete results stay when
            // the page reappears.
            if (SearchSuggestions == null || SearchSuggestions.Count < 1)
            {
                LoadSearchSuggestionsAsync();
            }

            if (Device.Idiom == TargetIdiom.Tablet)
            {
                // Products load only when the list is empty and no load is in progress.
                if ((ProductsList == null || ProductsList.Count < 1 ) && !LoadingProducts)
                {
                    tasks.Add(Task.Run(() => UpdateSelectedSortAndFilters()));
                }
            }
            Task.WhenAll(tasks);
        }

        private void ItemsListView_Scrolled(object sender, ScrolledEventArgs e)
        {
            // Movements under one unit are ignored, so only a real scroll hides the keyboard.
            if (Math.Abs(ScrollPosition - e.ScrollY) >= 1)
                Interfaces.FormsHelperMethods.FormsHelper.HideKeyboard();
            ScrollPosition = e.ScrollY;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            
            // Clears the page's featured-product registrations from the shared set when the page
            // is left.
            HookLogicHelper.instance.featuredProductSet?.Clear();
        }
    }
}
