/*
 * Shows a grouped list of departments and, on tablets, a side panel with either a product list or
 * a subcategory list grouped by section. OnAppearing starts loading departments, and on tablets it
 * also loads top items (when signed in) or fresh deals (when signed out), each on a background
 * task. It subscribes to express-context and address changes, which rerun the same loads, and
 * OnDisappearing removes those handlers and clears the shared featured-product set. The product
 * loaders fetch ad products and an ad-info lookup keyed by id, and SortAdProducts flags matching
 * products as featured before ProductsList is set on the main thread. Selecting a row routes by
 * name or id to reorder options, fresh deals or subcategories, and on phones most choices hand off
 * to FormsHelper navigation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Models;
using Xamarin.Forms;


namespace SharedForms.Views
{
    public partial class ShopPage : ContentPage
    {
        public string NavigationBarTitle => "SHOP";

        /// <summary>
        /// Reset on every OnAppearing; AnalyticsTitle is cleared to null each time.
        /// </summary>
        public string AnalyticsChannel;
        public string AnalyticsLocation;
        public string AnalyticsTitle;

        /// <summary>
        /// Written by FreshDealsProducts or SetupYourTopItemsAsync and read by SortAdProducts; a
        /// load that returns no ad ids leaves the previous values in place.
        /// </summary>
        List<Product> AdProducts;
        Dictionary<string, AdProductInfo> adInfoLookup;

        /// <summary>
        /// Sections bound to the department list: an optional REORDER section built from Titles and
        /// a DEPARTMENTS section; each LoadDepartmentsAsync replaces it with a new collection.
        /// </summary>
        ObservableCollection<SharedForms.Models.Grouping<string, Department>> _groups;
        public ObservableCollection<SharedForms.Models.Grouping<string, Department>> Groups
        {
            get { return _groups; }
            set
            {
                // List and ObservableCollection compare by reference here, so assigning the same
                // instance after changing it in place raises no change notification.
                if (Equals(_groups, value)) return;

                _groups = value;
                OnPropertyChanged(nameof(Groups));
            }
        }

        List<Department> _departments;
        public List<Department> Departments
        {
            get { return _departments; }
            set
            {
                if (Equals(_departments, value)) return;

                _departments = value;
                OnPropertyChanged(nameof(Departments));
            }
        }

        /// <summary>
        /// The three fixed reorder entries, cleared and refilled on every department load;
        /// OnItemSelected matches them by Name, so the strings there must stay identical.
        /// </summary>
        private List<Department> Titles = new List<Department>();

        List<Product> _productsList;
        public List<Product> ProductsList
        {
            get { return _productsList; }
            set
            {
                if (Equals(_productsList, value)) return;

                _productsList = value;
                OnPropertyChanged(nameof(ProductsList));
            }
        }

        List<Category> _subcategories;
        public List<Category> Subcategories
        {
            get => _subcategories;
            set
            {
                if (Equals(_subcategories, value)) return;

                _subcategories = value;
                OnPropertyChanged(nameof(Subcategories));
            }
        }

        List<GroupedCategoriesModel> _groupedCategories;
        public List<GroupedCategoriesModel> GroupedCategories
        {
            get => _groupedCategories;
            set
            {
                if (Equals(_groupedCategories, value)) return;

                _groupedCategories = value;
                OnPropertyChanged(nameof(GroupedCategories));
            }
        }
        private bool LoadingDepartments = false;
        private bool LoadingProducts = false;

        bool _hasItems;
        public bool HasItems
        {
            get { return _hasItems; }
            set
            {
                if (_hasItems == value)
                    return;

                _hasItems = value;
                OnPropertyChanged(nameof(HasItems));
            }
        }

        /// <summary>
        /// Hidden from the debugger's variable view; the public property is what the view binds to.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ICommand _cartClickCommand;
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

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ICommand _startShoppingCommand;
        public ICommand StartShoppingCommand
        {
            get => _startShoppingCommand;
            set
            {
                if (Equals(_startShoppingCommand, value)) return;

                _startShoppingCommand = value;
                OnPropertyChanged(nameof(StartShoppingCommand));
            }
        }

        public ShopPage()
        {
            InitializeComponent();
            // The cart command is typed, so the bound command parameter must be an
            // AnimationButtonParams; the start-shopping command just switches to the Home tab.
            CartClickCommand = new Command<AnimationButtonParams>(AddToCartClick);
            StartShoppingCommand = new Command(() => {
                FormsHelper.SwitchToTab(GlobalTabSection.Home, null);
            });
            // The page is its own binding source, so the XAML binds directly to the properties
            // above.
            BindingContext = this;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AnalyticsService.PageView("Shop", "Browse departments/products");
            AnalyticsTitle = null;
            AnalyticsChannel = "Tablet Shop";
            AnalyticsLocation = "Shop";

            List<Task> ls = new List<Task>();

            // Departments always load; the tablet panel's source is chosen by login state at the
            // moment the page appears.
            ls.Add(Task.Run(() => LoadDepartmentsAsync()));

            // Set before any load finishes, so the list is treated as non-empty until
            // SetupYourTopItemsAsync recomputes it from ProductsList.
            HasItems = true;

            if (Device.Idiom == TargetIdiom.Tablet)
            {
                if (AccountService.Instance.IsLoggedIn)
                {
                    ls.Add(Task.Run(() => SetupYourTopItemsAsync()));
                }
                else
                {
                    ls.Add(Task.Run(() => FreshDealsProducts()));
                }
            }
            Task.WhenAll(ls);
            // These handlers are removed in OnDisappearing; keeping the pair balanced stops
            // handlers from stacking up across repeated visits.
            ExpressService.Instance.OnExpressContextUpdated += OnExpressUpdated;
AddressService.Instance.CurrentAddressChanged += OnAddressChanged;
        }

        protected override void OnDisappearing()
        {
            // Emptying the shared set lets SortAdProducts record featured products again on the
            // next load.
            HookLogicHelper.instance.featuredProductSet?.Clear();
            ExpressService.Instance.OnExpressContextUpdated -= OnExpressUpdated;
AddressService.Instance.CurrentAddressChanged -= OnAddressChanged;
            base.OnDisappearing();
        }
/// <summary>
/// On tablets an address change always reloads fresh deals, even for a signed-in user, and switches
/// the panel to products before the departments reload.
/// </summary>
private async void OnAddressChanged() {
            if (Device.Idiom == TargetIdiom.Tablet) {
                await Task.Run(() => FreshDealsProducts());
                Device.BeginInvokeOnMainThread(() => {
                    ProductsView.IsVisible = true;
                    CategoryView.IsVisible = false;
                });
            }
            await Task.Run(() => LoadDepartmentsAsync());
        }

        /// <summary>
        /// Reloads departments first and then repeats the tablet branch from OnAppearing.
        /// </summary>
        private async void OnExpressUpdated(bool enabled)
        {
            await Task.Run(() => LoadDepartmentsAsync());

            if (Device.Idiom == TargetIdiom.Tablet)
            {
                if (AccountService.Instance.IsLoggedIn)
                {
                    await Task.Run(() => SetupYourTopItemsAsync());
                }
                else
                {
                    await Task.Run(() => FreshDealsProducts());
                }
            }
        }

        public async Task LoadDepartmentsAsync()
        {
            LoadingDepartments = true;

            GetDepartmentsResponse DepartmentsResponse = await DepartmentService.Instance.GetDepartmentsAsync();

            // Fresh Deals is added only on FDR when express is off or its delivery text lacks
            // "Alcohol"; with express on and the text null, `null != true` is true, so the entry
            // is still added.
            if (BusinessPlatform.IsFDR &&
                (!ExpressService.Instance.ExpressContextEnabled || ExpressService.Instance.ExpressDeliveryText?.Contains("Alcohol") != true))
            {
                // Inserted at index 0 so it appears first; OnItemSelected recognises it by the
                // "fresh_deals" id, not by name.
                DepartmentsResponse.Departments.Insert(0, new Department { Name = "Fresh Deals", Id = "fresh_deals", Icon = new BELLERIA.Data.Image { Source = "MenuIcons/fresh_deals_icon" } });
            }

            Departments = DepartmentsResponse.Departments;
            LoadingDepartments = false;

            // Groups is bound to the UI, so it is rebuilt on the main thread; REORDER appears only
            // for signed-in users.
            MainThreadHelper.InvokeOnMainThreadIfRequired(() => {
                Groups = new ObservableCollection<Grouping<string, Department>>();

                Titles.Clear();
                Titles.Add(new Department() { Name = "Your Top Items" });
                Titles.Add(new Department() { Name = "Shop Past Orders"});
                Titles.Add(new Department() { Name = "Shopping Lists" });

                if (AccountService.Instance.IsLoggedIn)
                    Groups.Add(new Grouping<string, Department>("REORDER", Titles));

                Groups.Add(new Grouping<string, Department>("DEPARTMENTS", Departments));
            });
        }


        /// <summary>
        /// Items that are not a Department are ignored. Reorder titles are matched by Name before
        /// any Id check, so a department with one of those names would be routed as that title.
        /// </summary>
        private async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var item = args.SelectedItem as Department;
            if (item == null)
                return;

            var name = item.Name;

            switch (name)
            {
                case "Your Top Items":
                    // On phones the selection is cleared so the same row can be tapped again; the
                    // ItemSelected event that the reset raises carries a null item and stops at
                    // the check above.
                    if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        ProductsView.IsVisible = true;
                        CategoryView.IsVisible = false;
                        await Task.Run(() => SetupYourTopItemsAsync());
                    }
                    else
                    {
                        HasItems = true;
                        DepartmentView.SelectedItem = null;
                        FormsHelper.SelectMyStoreOption(item.Name);
                    }
                    break;
                case "Shop Past Orders":
                    HasItems = true;
                    DepartmentView.SelectedItem = null;
                    FormsHelper.SelectMyStoreOption(item.Name);
                    break;
                case "Shopping Lists":
                    HasItems = true;
                    DepartmentView.SelectedItem = null;
                    FormsHelper.SelectMyStoreOption(item.Name);
                    break;

                default:
                    // On a tablet, Fresh Deals fills the product panel. On a phone it opens the
                    // subcategory screen with CatId "fresh_deals". On any other idiom only
                    // HasItems changes.
                    if (item.Id == "fresh_deals")
                    {
                        HasItems = true;
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            ProductsView.IsVisible = true;
                            CategoryView.IsVisible = false;
                            await Task.Run(() => FreshDealsProducts());
                        }
                        else if (Device.Idiom == TargetIdiom.Phone)
                        {
                            DepartmentView.SelectedItem = null;
                            FormsHelper.StartSubCategoryActivity(new Category {CatId = item.Id, Name = item.Name});
                        }

                    }
                    else
                    {
                        LoadSubCategories(item);
                    }
                    break;
            }
        }

        /// <summary>
        /// Fetches subcategories on a background thread. On tablets it groups them into headed
        /// sections for CategoryView; on phones it navigates to the subcategory screen instead.
        /// </summary>
        async void LoadSubCategories(Department item)
        {
            var categ = new Category() { CatId = item.Id, Name = item.Name };

            Subcategories = await Task.Run(() => categ.GetSubcategoriesForDepartment().ToList());

            HasItems = true;

            if (Device.Idiom == TargetIdiom.Tablet)
            {

                ProductsView.IsVisible = false;
                CategoryView.IsVisible = true;

                // crate subcategory headings and add subcategorioes under relespective heading
                List<GroupedCategoriesModel> groupedFilters = new List<GroupedCategoriesModel>();

                // Distinct keeps the order of first appearance: section names A, B, A give
                // headings A then B, and A holds the first and third subcategories.
                List<string> sectionNames = Subcategories.Select(c => c.SectionName).Distinct().ToList();

                foreach (string sectionName in sectionNames)
                {
                    var groupedFilter = new GroupedCategoriesModel();
                    groupedFilter.Heading = sectionName;
                    groupedFilter.AddRange(Subcategories.Where(c => c.SectionName == sectionName));
                    groupedFilters.Add(groupedFilter);
                }
                GroupedCategories = groupedFilters;
            }
            else if (Device.Idiom == TargetIdiom.Phone)
            {
                DepartmentView.SelectedItem = null;
                FormsHelper.StartSubCategoryActivity(categ);
            }
        }

        /// <summary>
        /// Handles taps in the tablet subcategory list; the selection is cleared first so the same
        /// row stays tappable.
        /// </summary>
        void OnDepartmentSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as Category;
            if (item == null)
                return;

            CategoryItemListView.SelectedItem = null;
            FormsHelper.StartSubCategoryActivity(item);
        }

        /// <summary>
        /// Posts the response's page beacon, then turns the deal and ad ids into full products and
        /// builds adInfoLookup before flagging featured items.
        /// </summary>
        async Task FreshDealsProducts()
        {
            LoadingProducts = true;

            var freshDealsResponse = await ProductService.Instance.GetFreshDeals();
            HookLogicHelper.instance.PostPageBeacon(freshDealsResponse.PageBeacon);
            List<Product> tempProductsList = null;
            // If the response has no products, tempProductsList stays null and the current
            // ProductsList is flagged again instead.
            if (freshDealsResponse.Products != null && freshDealsResponse.Products.Any())
            {
                tempProductsList = await ProductService.Instance.GetProductsFromProductIdList(freshDealsResponse.Products.Select(p => p.id).ToList(), "Shop Fresh Deals");
            }
            if (freshDealsResponse.AdProducts != null && freshDealsResponse.AdProducts.Any())
            {
                AdProducts = await ProductService.Instance.GetProductsFromProductIdList(freshDealsResponse.AdProducts.Select(p => p.ID).ToList(), "Shop Fresh Deals");
                // A repeated ad id keeps its first entry.
                adInfoLookup = freshDealsResponse.AdProducts.GroupBy(s => s.ID).ToDictionary(g => g.Key, g => g.First());
            }

            // SortAdProducts marks products in place and returns the same list; when no new list
            // was fetched, the property setter ignores the same instance.
            Device.BeginInvokeOnMainThread(() =>
            {
                var products = tempProductsList ?? ProductsList;
                if (products != null)
                    ProductsList = SortAdProducts(products);
            });

            LoadingProducts = false;
        }

        /// <summary>
        /// On tablets this fetches top items and ad products and flags them. On every idiom it then
        /// sets HasItems from the ProductsList count on the main thread.
        /// </summary>
        public async void SetupYourTopItemsAsync()
        {
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                var items = await MyItemsService.GetItemsWithCategories();
                var tempProdList = await items.GetItems();

                if (items.AdProducts != null) {
                    // Duplicate ids are kept in the ad product list, while the lookup keeps only
                    // the first info entry for each id.
                    AdProducts = await ProductService.Instance.GetProductsByPidListRetainDuplicates(items.AdProducts.Select(item => item.ID).ToList(), "Top Items");
                    adInfoLookup = items.AdProducts.GroupBy(s => s.ID).ToDictionary(g => g.Key, g => g.First());
                }
                // Flagged before being posted to the main thread, so the UI receives the list
                // already marked.
                tempProdList = SortAdProducts(tempProdList);
                Device.BeginInvokeOnMainThread(() => ProductsList = tempProdList);
            }
            Device.BeginInvokeOnMainThread(() => HasItems = ProductsList.Count > 0);
        }

        void AddToCartClick(AnimationButtonParams buttonParams)
        {
            FormsHelper.AddToCart(buttonParams);
        }

          /// <summary>
          /// Leaves the order of the list unchanged and returns it. For each ad product that has
          /// lookup info, the first product with the same ProdId is flagged. Example: with
          /// AdProducts [P1, P9], lookup info only for P1 and products [P3, P1], only P1 is flagged
          /// and P9 is skipped.
          /// </summary>
          public List<Product> SortAdProducts(List<Product> products)
        {

            AdProductInfo adInfo;
            Product matchingProduct;

            if (AdProducts?.Count > 0)
            {

                foreach (var sponsoredProduct in AdProducts)
                {
                    // TryGetValue sets adInfo to null when the id is missing, which the next check
                    // uses to skip ads without info.
                    adInfoLookup.TryGetValue(sponsoredProduct.ProdId, out adInfo);
                    if (adInfo == null)
                        continue;
                    matchingProduct = products.Find(p => p.ProdId == sponsoredProduct.ProdId);
                    if (matchingProduct != null)
                    {
                        matchingProduct.IsFeatured = true;
                        matchingProduct.ImpressionBeacon = adInfo.ImpBeacon;
                        matchingProduct.ContentBeacon = adInfo.ContentBeacon;
                        // Reset so the content beacon can fire again for this newly flagged
                        // listing.
                        matchingProduct.ContentBeaconFired = false;
                        // The shared set is keyed by ProdId and keeps the first product added for
                        // each id; when the set is null nothing is recorded.
                        if (HookLogicHelper.instance.featuredProductSet != null && !HookLogicHelper.instance.featuredProductSet.ContainsKey(matchingProduct.ProdId)) //Add only if not present
                        {
                            HookLogicHelper.instance.featuredProductSet.Add(matchingProduct.ProdId, matchingProduct);
                        }
                    }
                }
            }
            return products;
        }
    }
}
