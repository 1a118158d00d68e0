/*
 * Builds the home screen as a page that serves as its own binding context, exposing bindable
 * properties and commands for the header, the two product columns and the refresh indicators. Feed
 * data flows from FeedService through LoadLeftColumnBannersAsync, which chains into
 * LoadRightColumnBannersAsync; the results are handed to the UI on the main thread, merged into
 * one list on phones and split into two columns on tablets. The two loaders share tempLeftSection
 * and the LoadingHomeFeed flag, so the left method must run first. ReloadHomePage is the common
 * entry point, called from the constructor, the refresh commands and several service events.
 * SetupHeader turns pendingOrdersResponse into header label texts and button modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Models;
using SharedForms.Services;
using System.Xml.Serialization;
using Talvador.Core;
using static Xamarin.Forms.Device;
using Rg.Plugins.Popup.Services;

namespace SharedForms.Views.Home
{
    public partial class HomePage : ContentPage
    {
        #region HomeCommand
        /// <summary>
        /// Backing fields for the command properties below. Each is assigned once in the
        /// constructor.
        /// </summary>
        ICommand singleButton;
        ICommand modifyButton;
        ICommand trackButton;
        ICommand shopPastItemsButton;
        ICommand cartCommand;

        /// <summary>
        /// Each command setter compares with object.Equals, so assigning the same command instance
        /// again raises no PropertyChanged.
        /// </summary>
        public ICommand SingleHeaderButtonCommand
        {
            get { return singleButton; }
            set
            {
                if (object.Equals(singleButton, value)) return;
                singleButton = value;
                OnPropertyChanged(nameof(SingleHeaderButtonCommand));
            }
        }

        public ICommand ModifyOrderCommand
        {
            get { return modifyButton; }
            set
            {
                if (object.Equals(modifyButton, value)) return;
                modifyButton = value;
                OnPropertyChanged(nameof(ModifyOrderCommand));
            }
        }

        public ICommand TrackOrderCommand
        {
            get { return trackButton; }
            set
            {
                if (object.Equals(trackButton, value)) return;
                trackButton = value;
                OnPropertyChanged(nameof(TrackOrderCommand));
            }
        }

        public ICommand ShopPastButtonCommand
        {
            get { return shopPastItemsButton; }
            set
            {
                if (object.Equals(shopPastItemsButton, value)) return;
                shopPastItemsButton = value;
                OnPropertyChanged(nameof(ShopPastButtonCommand));
            }
        }

        public ICommand CartClickCommand
        {
            get { return cartCommand; }
            set
            {
                if (object.Equals(cartCommand, value)) return;
                cartCommand = value;
                OnPropertyChanged(nameof(CartClickCommand));
            }
        }

        /// <summary>
        /// Get-only, so these can only be assigned in the constructor; they run
        /// ExecuteRefreshCommand and ExecuteRefreshRightColumnCommand.
        /// </summary>
        public ICommand RefreshCommand { get; }
        public ICommand RefreshRightColumnCommand { get; }

        #endregion

        public string NavigationBarTitle
        {
            // Fixed title text; it has no setter and raises no change notification.
            get { return "HOME"; }
        }
        /// <summary>
        /// Its cached copy is invalidated in every cache type in the constructor, so a new page
        /// instance fetches the image again.
        /// </summary>
        private string AdBannerUrl = "https://www.grocer.example/media/mobile/mobile_web/images/HomePagePromoImage.jpg";


        public BELLERIA.Data.Order GreetingOrder;
        /// <summary>
        /// Raw feed config from the last "Feed" load. On phones it is later extended with the right
        /// column's config, so after a load it can hold both columns' items.
        /// </summary>
        public List<HomeDetail> leftColumnList;
        public List<HomeDetail> rightColumnList;
        /// <summary>
        /// True from the start of a left-column load until the right-column load finishes or either
        /// load fails; ReloadHomePage and OnAppearing check it before starting a feed load.
        /// </summary>
        bool LoadingHomeFeed = false;
        bool LoadingPendingOrders = false;
        /// <summary>
        /// Read by SetupHeader, which dereferences it without a null check, so it must be set
        /// before SetupHeader runs.
        /// </summary>
        OrderPendingResponse pendingOrdersResponse;

        public string AnalyticsChannel;
        public string AnalyticsLocation;
        public string AnalyticsTitle;

        public Action ShowExpressTooltipAction;
        /// <summary>
        /// The setter raises a change only when a different list instance is assigned. Adding to or
        /// clearing the current list raises nothing, which is why the right-column loader sets it
        /// to null before reassigning it.
        /// </summary>
        private List<HomeProductsSection<HomeSection>> _homeDetailLeftSections = new List<HomeProductsSection<HomeSection>>();
        public List<HomeProductsSection<HomeSection>> HomeDetailLeftSections
        {
            get { return _homeDetailLeftSections; }
            set
            {
                if (object.Equals(_homeDetailLeftSections, value)) return;
                _homeDetailLeftSections = value;
                OnPropertyChanged(nameof(HomeDetailLeftSections));
            }
        }
        private List<HomeProductsSection<HomeSection>> _homeDetailRightSections = new List<HomeProductsSection<HomeSection>>();
        public List<HomeProductsSection<HomeSection>> HomeDetailRightSections
        {
            get { return _homeDetailRightSections; }
            set
            {
                if (object.Equals(_homeDetailRightSections, value)) return;
                _homeDetailRightSections = value;
                OnPropertyChanged(nameof(HomeDetailRightSections));
            }
        }

        bool _isShopPastButtonVisible;
        public bool IsShopPastButtonVisible
        {
            get { return _isShopPastButtonVisible; }
            set
            {
                if (_isShopPastButtonVisible == value) return;
                _isShopPastButtonVisible = value;
                OnPropertyChanged(nameof(IsShopPastButtonVisible));
            }
        }

        bool _isNewUserPromoVisible;
        public bool IsNewUserPromoVisible
        {
            get { return _isNewUserPromoVisible; }
            set
            {
                if (_isNewUserPromoVisible == value) return;
                _isNewUserPromoVisible = value;
                OnPropertyChanged(nameof(IsNewUserPromoVisible));
            }
        }

        string _firstLabelHeaderText;
        public string FirstLabelHeaderText
        {
            get { return _firstLabelHeaderText; }
            set
            {
                // Ordinal comparison, so text that differs only in letter case still counts as a
                // change and is raised.
                if (String.Equals(_firstLabelHeaderText, value, StringComparison.Ordinal)) return;
                _firstLabelHeaderText = value;
                OnPropertyChanged(nameof(FirstLabelHeaderText));
            }
        }

        string _secondLabelHeaderText;
        public string SecondLabelHeaderText
        {
            get { return _secondLabelHeaderText; }
            set
            {
                if (String.Equals(_secondLabelHeaderText, value, StringComparison.Ordinal)) return;
                _secondLabelHeaderText = value;
                OnPropertyChanged(nameof(SecondLabelHeaderText));
            }
        }

        bool _singleButtonHeaderVisibility;
        public bool SingleButtonHeaderVisibility
        {
            get => _singleButtonHeaderVisibility;
            set
            {
                if (_singleButtonHeaderVisibility == value) return;
                _singleButtonHeaderVisibility = value;
                OnPropertyChanged(nameof(SingleButtonHeaderVisibility));
            }
        }

        bool _doubleButtonHeaderVisibility;
        public bool DoubleButtonHeaderVisibility
        {
            get => _doubleButtonHeaderVisibility;
            set
            {
                if (_doubleButtonHeaderVisibility == value) return;
                _doubleButtonHeaderVisibility = value;
                OnPropertyChanged(nameof(DoubleButtonHeaderVisibility));
            }
        }

        string _secondButtonGridHeaderText;
        public string SecondButtonGridHeaderText
        {
            get => _secondButtonGridHeaderText;
            set
            {
                if (String.Equals(_secondButtonGridHeaderText, value, StringComparison.Ordinal)) return;
                _secondButtonGridHeaderText = value;
                OnPropertyChanged(nameof(SecondButtonGridHeaderText));
            }
        }

        string _singleButtonHeaderText;
        public string SingleButtonHeaderText
        {
            get => _singleButtonHeaderText;
            set
            {
                if (String.Equals(_singleButtonHeaderText, value, StringComparison.Ordinal)) return;
                _singleButtonHeaderText = value;
                OnPropertyChanged(nameof(SingleButtonHeaderText));
            }
        }

        Color _singleButtonHeaderBackgroundColor;
        public Color SingleButtonHeaderBackgroundColor
        {
            get => _singleButtonHeaderBackgroundColor;
            set
            {
                if (_singleButtonHeaderBackgroundColor == value) return;
                _singleButtonHeaderBackgroundColor = value;
                OnPropertyChanged(nameof(SingleButtonHeaderBackgroundColor));
            }
        }

        bool _orderHeaderControlVisibility;
        public bool OrderHeaderControlVisibility
        {
            get => _orderHeaderControlVisibility;
            set
            {
                if (_orderHeaderControlVisibility == value) return;
                _orderHeaderControlVisibility = value;
                OnPropertyChanged(nameof(OrderHeaderControlVisibility));
            }
        }

        /// <summary>
        /// Set true for the length of a pull-to-refresh reload and false once it completes.
        /// </summary>
        bool isRefreshing;
        public bool IsRefreshing
        {
            get => isRefreshing;
            set
            {
                if (isRefreshing == value) return;
                isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }
        bool isRefreshingRightColumn;
        public bool IsRefreshingRightColumn
        {
            get => isRefreshingRightColumn;
            set
            {
                if (isRefreshingRightColumn == value) return;
                isRefreshingRightColumn = value;
                OnPropertyChanged(nameof(IsRefreshingRightColumn));
            }
        }

        /// <summary>
        /// Refreshed from the cart's cached detail by both column loaders and by the CartUpdated
        /// handler; it falls back to zero when no cart detail is cached.
        /// </summary>
        decimal _donationAmount;
        public decimal DonationAmount
        {
            get { return _donationAmount; }
            set
            {
                if (decimal.Equals(_donationAmount, value)) return;
                _donationAmount = value;
                OnPropertyChanged(nameof(DonationAmount));
            }
        }

        /// <summary>
        /// Left-column sections waiting to be shown. The left loader refills it on the main thread,
        /// and the right loader's main-thread callback, queued later, appends to it on phones and
        /// binds it. The same instance is bound every time.
        /// </summary>
        List<HomeProductsSection<HomeSection>> tempLeftSection = new List<HomeProductsSection<HomeSection>>();
        /// <summary>
        /// Builds the left-column sections from the "Feed" config, then chains into the right
        /// column. LoadingHomeFeed stays true across both loads and is cleared only by the
        /// right-column method or by a caught exception, so ReloadHomePage and OnAppearing skip
        /// starting a second feed load while one is running.
        /// </summary>
        public async Task LoadLeftColumnBannersAsync(bool forceUpdate = false)
        {
            try
            {
                LoadingHomeFeed = true;
                // Requests the config under the "Feed" key; forceUpdate is passed through, so only
                // refreshes and events request a forced update.
                var homeFeedResponse = await FeedService.Instance.GetHomeDetailsCached("Feed", forceUpdate);
                leftColumnList = homeFeedResponse?.CompleteConfig;
                List<HomeProductsSection<HomeSection>> tempSections = new List<HomeProductsSection<HomeSection>>();
                if (leftColumnList != null)
                {
                    foreach (var leftColumnItem in leftColumnList)
                    {
                        // A type match is case-insensitive through ToLower: any type containing
                        // "shortbanner" (for example "HomeShortBanner") or exactly "donation"
                        // becomes a section with no product groups. Every other item goes down the
                        // product path.
                        if (leftColumnItem != null && leftColumnItem.SectionContainer != null && leftColumnItem.SectionContainer.Type != null && (leftColumnItem.SectionContainer.Type.ToLower().Contains("shortbanner") || leftColumnItem.SectionContainer.Type.ToLower().Equals("donation")))
                        {
                            // Each banner or donation item refreshes the donation amount from the
                            // cached cart, so the bound value matches the cart when the section is
                            // displayed.
                            DonationAmount = CartService.Instance._cachedCartDetail != null ? CartService.Instance._cachedCartDetail.Donation : decimal.Zero;
                            HomeProductsSection<HomeSection> tempSection =
                                new HomeProductsSection<HomeSection>
                                {
                                    HomeDetail = leftColumnItem
                                };
                            tempSections.Add(tempSection);
                        }
                        else
                        {
                            // A null item makes the null-conditional expression null, and the
                            // comparison with 0 is then false, so null items and items with no
                            // products add no section.
                            if (leftColumnItem?.Products.Count > 0)
                            {
                                var homeProducts = leftColumnItem.Products;
                                // Trims the item's own product list in place, not a copy. Phones
                                // keep 2 and tablets keep 3; with 5 products on a phone,
                                // RemoveRange(2, 3) leaves the first 2. Other idioms keep all of
                                // them.
                                if (Device.Idiom == TargetIdiom.Phone)
                                {
                                    if (homeProducts.Count > 2)
                                    {
                                        homeProducts.RemoveRange(2, leftColumnItem.Products.Count - 2);
                                    }
                                }
                                else if (Device.Idiom == TargetIdiom.Tablet)
                                {
                                    if (homeProducts.Count > 3)
                                    {
                                        homeProducts.RemoveRange(3, leftColumnItem.Products.Count - 3);
                                    }
                                }

                                // The trimmed products are wrapped in a single group, and the
                                // section is filled with that one-group list. Each product section
                                // therefore renders as one group headed by its HomeDetail.
                                HomeSection homeProductsGroup = new HomeSection();
                                homeProductsGroup.Products = homeProducts;

                                List<HomeSection> homeProductsGroups = new List<HomeSection>();
                                homeProductsGroups.Add(homeProductsGroup);

                                HomeProductsSection<HomeSection> tempSection =
                               new HomeProductsSection<HomeSection>
                               {
                                   HomeDetail = leftColumnItem
                               };

                                tempSection.AddRange(homeProductsGroups);

                                tempSections.Add(tempSection);
                            }
                        }
                    }
                }
                // Posted to the main thread because tempLeftSection feeds a bound list. The post
                // is not awaited, so the right-column load starts before the swap has run.
                Device.BeginInvokeOnMainThread(() =>
                {
                    tempLeftSection.Clear();
                    tempLeftSection.AddRange(tempSections);
                });
                await LoadRightColumnBannersAsync(forceUpdate);
            }
            catch (Exception e)
            {
                // Clears the flag so a failed load does not block every later reload. The
                // exception is logged as a warning, not rethrown.
                LoadingHomeFeed = false;
                InsightsHelper.Warn(new Exception("Banner Home Error:" + e?.ToString()));
            }
        }

        public async Task LoadRightColumnBannersAsync(bool forceUpdate = false)
        {

            try
            {
                // Same pipeline as the left column, reading the "TodaysPick" config.
                var homeFeedResponse = await FeedService.Instance.GetHomeDetailsCached("TodaysPick", forceUpdate);
                rightColumnList = homeFeedResponse?.CompleteConfig;
                List<HomeProductsSection<HomeSection>> tempSections = new List<HomeProductsSection<HomeSection>>();

                if (rightColumnList != null)
                {
                    foreach (var columnitem in rightColumnList)
                    {
                        // Uses the same case-insensitive banner or donation test as the left
                        // column.
                        if (columnitem != null && columnitem.SectionContainer != null && columnitem.SectionContainer.Type != null && (columnitem.SectionContainer.Type.ToLower().Contains("shortbanner") || columnitem.SectionContainer.Type.ToLower().Equals("donation")))
                        {
                            DonationAmount = CartService.Instance._cachedCartDetail != null ? CartService.Instance._cachedCartDetail.Donation : decimal.Zero;
                            HomeProductsSection<HomeSection> tempSection =
                                new HomeProductsSection<HomeSection>
                                {
                                    HomeDetail = columnitem
                                };
                            tempSections.Add(tempSection);
                        }
                        else
                        {
                            if (columnitem?.Products.Count > 0)
                            {
                                var homeProducts = columnitem.Products;
                                // The right column keeps at most 2 products on every idiom, unlike
                                // the left column's 3 on tablets.
                                if (homeProducts.Count > 2)
                                {
                                    homeProducts.RemoveRange(2, columnitem.Products.Count - 2);
                                }

                                HomeSection homeProductsGroup = new HomeSection();
                                homeProductsGroup.Products = homeProducts;

                                List<HomeSection> homeProductsGroups = new List<HomeSection>();
                                homeProductsGroups.Add(homeProductsGroup);

                                HomeProductsSection<HomeSection> tempSection =
                               new HomeProductsSection<HomeSection>
                               {
                                   HomeDetail = columnitem
                               };

                                tempSection.AddRange(homeProductsGroups);

                                tempSections.Add(tempSection);
                            }
                        }
                    }
                }

                //Reset binding source to reset group indexes
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Nulling both properties first makes the later assignment of the same
                    // tempLeftSection instance pass the setter's equality check and raise
                    // PropertyChanged. This is what rebuilds the grouped lists.
                    HomeDetailLeftSections = null;
                    HomeDetailRightSections = null;

                    // On phones the right sections are appended after the left ones. For example,
                    // 3 left and 2 right sections show as 5 sections in one column, and
                    // HomeDetailRightSections stays null. Idioms other than phone and tablet leave
                    // both properties null.
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        // Keeps leftColumnList in step with the merged sections by concatenating
                        // the right config onto it when both exist.
                        if (rightColumnList != null)
                            leftColumnList = leftColumnList?.Concat(rightColumnList).ToList();
                        tempLeftSection.AddRange(tempSections);
                        HomeDetailLeftSections = tempLeftSection;
                    }
                    else if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        HomeDetailLeftSections = tempLeftSection;
                        HomeDetailRightSections = tempSections;
                    }
                });
                // Cleared after the UI update is queued, not after it runs, so a new load can
                // start while the previous swap is still pending.
                LoadingHomeFeed = false;
            }
            catch (Exception e)
            {
                LoadingHomeFeed = false;
                InsightsHelper.Warn(new Exception("Banner Home Error:" + e?.ToString()));
            }
        }

        /// <summary>
        /// Always starts the express callout check, but adds the feed load only when none is
        /// running. Task.WhenAll lets the two run concurrently and completes when both are done.
        /// </summary>
        public async Task ReloadHomePage(bool forceUpdate = false)
        {
            List<Task> tasks = new List<Task> { LoadExpressCalloutAsync() };

            if (!LoadingHomeFeed)
                tasks.Add(LoadLeftColumnBannersAsync(forceUpdate));

            await Task.WhenAll(tasks);
        }

        /// <summary>
        /// async void because Command takes an Action. Exceptions that escape ReloadHomePage are
        /// not observed by the caller.
        /// </summary>
        async void ExecuteRefreshCommand()
        {
            IsRefreshing = true;
            // The lambda returns ReloadHomePage's task, so Task.Run unwraps it and the await
            // covers the whole reload, not just its start.
            await Task.Run(() => ReloadHomePage(true));
            IsRefreshing = false;
        }

        /// <summary>
        /// Same reload as ExecuteRefreshCommand, but it drives the right column's own refresh
        /// indicator, so each column shows a spinner only for its own pull.
        /// </summary>
        async void ExecuteRefreshRightColumnCommand()
        {
            IsRefreshingRightColumn = true;
            await Task.Run(() => ReloadHomePage(true));
            IsRefreshingRightColumn = false;
        }

        /// <summary>
        /// Wires up the commands, subscribes to service events that trigger reloads, invalidates
        /// the banner image cache, and then starts the first reload. The constructor cannot await,
        /// so that reload runs unawaited while BindingContext is set.
        /// </summary>
        public HomePage()
        {
            InitializeComponent();
            SingleHeaderButtonCommand = new Command(SingleHeaderButtonClicked);
            ModifyOrderCommand = new Command(ModifyOrderClicked);
            TrackOrderCommand = new Command(TrackOrderClicked);
            ShopPastButtonCommand = new Command(ShopPastItems);
            CartClickCommand = new Command<AnimationButtonParams>(AddToCartClick);
            RefreshCommand = new Command(ExecuteRefreshCommand);
            RefreshRightColumnCommand = new Command(ExecuteRefreshRightColumnCommand);

            //Event Registration
            AccountService.Instance.OnLoginAction += async () => { await Task.Run(() => ReloadHomePage(true)); };
            // On logout only the feed is reloaded, with a forced update; the express callout is
            // not rechecked here.
            AccountService.Instance.OnLogoutAction += async () => { await Task.Run(() => LoadLeftColumnBannersAsync(true)); };
            // A timeslot change rechecks orders only and does not reload the feed.
            TimeSlotService.Instance.CurrentTimeSlotChanged += async () =>
            {
                await Task.Run(() => checkForOrders());
            };

            OrderService.Instance.OrderModifyStatusChanged += async (isInModifyMode) =>
            {
                await Task.Run(() => ReloadHomePage(true));
            };

            // An express context change runs the order check and a forced reload together and
            // waits for both. Unlike the other handlers, it does not wrap the work in Task.Run.
            ExpressService.Instance.OnExpressContextUpdated += async (enabled) =>
            {
                List<Task> tasks = new List<Task> { checkForOrders() };
                tasks.Add(ReloadHomePage(true));
                await Task.WhenAll(tasks);
            };

            AddressService.Instance.CurrentAddressChanged += async () =>
            {
                await Task.Run(() => ReloadHomePage(true));
            };

            // Synchronous handler: it recomputes the donation amount from the cached cart, with
            // zero when none is cached.
            CartService.Instance.CartUpdated += () =>
            {
                DonationAmount = CartService.Instance._cachedCartDetail != null ? CartService.Instance._cachedCartDetail.Donation : decimal.Zero;

            };

            // The boolean argument is passed to FFImageLoading's InvalidateCache together with
            // CacheType.All, covering memory and disk entries for this URL.
            FFImageLoading.Forms.CachedImage.InvalidateCache(AdBannerUrl, FFImageLoading.Cache.CacheType.All, true);

            // Not awaited. It runs synchronously up to its first await and then continues in the
            // background, with the LoadingHomeFeed guard preventing duplicate feed loads.
            ReloadHomePage();
            BindingContext = this;

        }

        /// <summary>
        /// Does nothing unless the user is express-eligible. It shows the popup only when the
        /// response asks for it and both the header and body are non-empty, so a response with an
        /// empty body shows nothing.
        /// </summary>
        public async Task LoadExpressCalloutAsync()
        {
            if (ExpressService.Instance.ExpressEligible)
            {
                var response = await AccountService.Instance?.GetExpressCallout();

                if (response != null
                    && response.ShowExpressCallout
                    && !String.IsNullOrEmpty(response.ExpressCalloutHeader)
                    && !String.IsNullOrEmpty(response.ExpressCalloutBody))
                {
                    ExpressCalloutNotificationOverlay expCalloutNotification = new ExpressCalloutNotificationOverlay(response.ExpressCalloutHeader, response.ExpressCalloutBody);
                    await PopupNavigation.Instance.PushAsync(expCalloutNotification, true);
                }
            }
        }

        /// <summary>
        /// Chooses among header layouts: orders plus a reservation, several orders, a single order,
        /// or a reservation alone. With a reservation and 3 orders of which 1 has status
        /// "Delivered", the second label reads "2 Upcoming, 1 Delivered, 1 Reservation". Status
        /// checks are exact, case-sensitive string comparisons.
        /// </summary>
        void SetupHeader()
        {
            // The header is shown when there is a reservation, at least one order, or both. When
            // there are neither, the later branches leave the texts as they were.
            OrderHeaderControlVisibility = pendingOrdersResponse.Reservation != null || pendingOrdersResponse.Orders?.Count > 0;

            if (pendingOrdersResponse.Reservation != null && pendingOrdersResponse.Orders?.Count > 0)
            {
                FirstLabelHeaderText = "Your Deliveries:";
                List<Order> upcomingOrders = pendingOrdersResponse.Orders.FindAll(o => o.Status != "Delivered");

                if(upcomingOrders.Count == pendingOrdersResponse.Orders.Count)
                {
                    SecondLabelHeaderText = upcomingOrders.Count + " Upcoming, 1 Reservation";
                }
                else
                {
                    SecondLabelHeaderText = upcomingOrders.Count + " Upcoming, " + (pendingOrdersResponse.Orders.Count - upcomingOrders.Count) + " Delivered, 1 Reservation";
                }

                SetupSingleButton("View All", Color.FromHex("#f68139"));
            }
            else if (pendingOrdersResponse.Orders?.Count > 0)
            {
                // With more than one order the header counts upcoming and delivered orders, and
                // the "Delivered" part is dropped when none are delivered.
                if (pendingOrdersResponse.Orders?.Count > 1)
                {
                    FirstLabelHeaderText = "Your Deliveries:";

                    List<Order> upcomingOrders = pendingOrdersResponse.Orders.FindAll(o => o.Status != "Delivered");

                    if(upcomingOrders.Count == pendingOrdersResponse.Orders.Count)
                    {
                        SecondLabelHeaderText = upcomingOrders.Count + " Upcoming";
                    }
                    else
                    {
                        SecondLabelHeaderText = upcomingOrders.Count + " Upcoming, " + (pendingOrdersResponse.Orders.Count - upcomingOrders.Count) + " Delivered";
                    }

                    SetupSingleButton("View All", Color.FromHex("#f68139"));
                }
                else
                {
                    // The checks run in this order, so a delivered order gets "Review" even if it
                    // is also modifiable. An order that is both modifiable and trackable gets the
                    // two-button header, and a modifiable-only order gets "Modify".
                    if (pendingOrdersResponse.Orders.FirstOrDefault()?.Status == "Delivered")
                    {
                        FirstLabelHeaderText = "Order Delivered:";
                        SetupSingleButton("Review", Color.FromHex("#408245"));
                    }
                    else if (pendingOrdersResponse.Orders.FirstOrDefault()?.Modifiable == true
                             && pendingOrdersResponse.Orders.FirstOrDefault()?.Trackable == true)
                    {
                        FirstLabelHeaderText = "Your Delivery:";
                        // Switches to the two-button layout directly, which is the only header
                        // case that does not go through SetupSingleButton.
                        SingleButtonHeaderVisibility = false;
                        DoubleButtonHeaderVisibility = true;
                    }
                    else if (pendingOrdersResponse.Orders.FirstOrDefault()?.Modifiable == true)
                    {
                        FirstLabelHeaderText = "Your Delivery:";
                        SetupSingleButton("Modify", Color.FromHex("#f68139"));
                    }
                    else if (pendingOrdersResponse.Orders.FirstOrDefault()?.Status == "In process" ||
                         pendingOrdersResponse.Orders.FirstOrDefault()?.Status == "Submitted")
                    {
                        FirstLabelHeaderText = "Your Delivery:";
                        // "In process" and "Submitted" orders show "Track" only when trackable,
                        // otherwise "Review"; any other status falls to the "In Transit:" branch.
                        SetupSingleButton(pendingOrdersResponse.Orders.FirstOrDefault()?.Trackable == true
                                ? "Track"
                                : "Review", Color.FromHex("#408245"));
                    }
                    else
                    {
                        FirstLabelHeaderText = "In Transit:";
                        SetupSingleButton(pendingOrdersResponse.Orders.FirstOrDefault()?.Trackable == true
                                ? "Track"
                                : "Review", Color.FromHex("#408245"));
                    }

                    // Shows the single order's delivery timeslot, formatted with the ", "
                    // separator and the "ddd" day format (an abbreviated day name in .NET date
                    // formatting).
                    SecondLabelHeaderText = pendingOrdersResponse.Orders.FirstOrDefault().DeliveryTimeslot.FormattedDeliveryWithDate(", ", "ddd");

                    // SecondLabelHeader is the named label from the page's XAML. Underlining is
                    // applied only in the single-order case, and nothing shown here removes it.
                    SecondLabelHeader.TextDecorations = TextDecorations.Underline;
                }
            }
            else if (pendingOrdersResponse.Reservation != null)
            {
                // A reservation without orders shows the current timeslot text and a "Change"
                // button.
                FirstLabelHeaderText = "Your Weekly Reservation:";
                SecondLabelHeaderText = TimeSlotService.Instance.DisplayValueForCTCustomer(false);
                SetupSingleButton("Change", Color.FromHex("#f68139"));
            }
        }

        /// <summary>
        /// Keeps the single-button and double-button header layouts mutually exclusive by setting
        /// both visibility flags together.
        /// </summary>
        void SetupSingleButton(string buttonText, Color buttonBackgroundColor)
        {
            SingleButtonHeaderVisibility = true;
            DoubleButtonHeaderVisibility = false;
            SingleButtonHeaderText = buttonText;
            SingleButtonHeaderBackgroundColor = buttonBackgroundColor;
        }


        /// <summary>
        /// Fetches order history only for a logged-in user; every path sets both flags to false.
        /// async void, so the try/catch is what keeps a failed request from escaping: the exception
        /// is logged as a warning.
        /// </summary>
        async void OrdersStatusUpdatedAsync()
        {
            try
            {
                if (AccountService.Instance.IsLoggedIn)
                {
                    var orderResponse = await OrderService.Instance.GetOrderHistory(false);
                    if (orderResponse != null && orderResponse.Orders != null && orderResponse.Orders.Count > 0)
                    {
                        IsShopPastButtonVisible = false;
                        IsNewUserPromoVisible = false;
                    }
                    else
                    {
                        IsShopPastButtonVisible = false;
                        IsNewUserPromoVisible = false;
                    }
                }
                else
                {
                    IsShopPastButtonVisible = false;
                    IsNewUserPromoVisible = false;
                }
            }
            catch (Exception e)
            {
                InsightsHelper.Warn(new Exception("Order Status Home Error:" + e?.ToString()));
            }
        }

        /// <summary>
        /// Sets the analytics context and logs a page view, then starts background work: the
        /// express callout check, a feed load, and an order check.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            AnalyticsTitle = null;
            AnalyticsChannel = "Home Products";
            AnalyticsLocation = "Home";

            IsBusy = true;

            AnalyticsService.PageView("home", "home");

            List<Task> tasks = new List<Task> { Task.Run(() => LoadExpressCalloutAsync()) };

            // A feed load starts only when nothing is displayed yet and no load is running. When
            // sections are already shown, returning to the page does not refetch the feed.
            if ((HomeDetailLeftSections == null || HomeDetailLeftSections.Count < 1) && !LoadingHomeFeed)
                tasks.Add(Task.Run(() => LoadLeftColumnBannersAsync()));

            // Skips the order check when LoadingPendingOrders marks one as in progress.
            if (!LoadingPendingOrders)
                tasks.Add(Task.Run(() => checkForOrders()));

            Task.WhenAll(tasks);

            IsBusy = false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        void AddToCartClick(AnimationButtonParams buttonParams)
        {
            // Hands the tapped button's parameters straight to the shared add-to-cart helper.
            FormsHelper.AddToCart(buttonParams);
        }

        /// <summary>
        /// The tapped button's binding context is the product section it sits in. Its HomeDetail is
        /// passed on to the shared view-all helper, and nothing happens when the sender is not a
        /// Button or the section has no HomeDetail.
        /// </summary>
        void ViewAllClicked(object sender, EventArgs e)
        {
            var buttonSender = sender as Button;

            if (buttonSender != null)
            {
                var bindingcontext = buttonSender.BindingContext as HomeProductsSection<HomeSection>;

                HomeDetail homeFeed = bindingcontext.HomeDetail;

                if (homeFeed != null)
                    FormsHelper.ViewAllProducts(homeFeed);
            }
        }
    }
}
