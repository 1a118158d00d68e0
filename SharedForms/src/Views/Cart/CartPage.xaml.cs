/*
 * Shows the shopping cart, with the page itself as its binding context. Every visible value is a
 * change-notifying property that is refilled from the cart service's cart detail. LoadData fetches
 * the detail off the UI thread, groups line items into headed sections, and derives the item
 * count, subtotal and visibility flags. It runs when the page appears and whenever the cart, the
 * order's modify status or the current address changes, or when the static RefreshCart delegate is
 * called. LoadCartPage waits on a TaskCompletionSource that the next load completes, then decides
 * whether to show the unapplied-coupons alert. An express-context change re-splits the cached
 * items into express and non-express lists without fetching again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views.Cart
{
    public partial class CartPage : ContentPage
    {
        /// <summary>
        /// Set in the constructor, so it runs LoadData on whichever CartPage instance was
        /// constructed last; the bool is passed on as the reload flag.
        /// </summary>
        public static Action<bool> RefreshCart;
        /// <summary>
        /// Vertical offset from the previous scroll event, used to tell a real scroll from a
        /// repeated event at the same position.
        /// </summary>
        private double ScrollPosition;
        /// <summary>
        /// The swipe view most recently started, kept so that starting another one closes it and
        /// only one row stays swiped open.
        /// </summary>
        private SwipeView openSwipeView;

        /// <summary>
        /// Non-null only while LoadCartPage is waiting; LoadData completes it and LoadCartPage
        /// clears it afterwards, so loads at other times skip that step.
        /// </summary>
        private TaskCompletionSource<CartDetail> LoadCartDetails;
        /// <summary>
        /// Raised at the end of every LoadData pass, after all bound properties have been updated.
        /// </summary>
        public Action CartDetailsLoaded;

        /// <summary>
        /// Each property setter below compares against the stored value and returns early on a
        /// match, so OnPropertyChanged fires only on a real change.
        /// </summary>
        private ICommand _emptyCartCommand;
        public ICommand EmptyCartCommand
        {
            get => _emptyCartCommand;
            set
            {
                if (Equals(_emptyCartCommand, value))
                {
                    return;
                }

                _emptyCartCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _cancelChangesCommand;
        public ICommand CancelChangesCommand
        {
            get => _cancelChangesCommand;
            set
            {
                if (Equals(_cancelChangesCommand, value))
                {
                    return;
                }

                _cancelChangesCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _reviewChangesCommand;
        public ICommand ReviewChangesCommand
        {
            get => _reviewChangesCommand;
            set
            {
                if (Equals(_reviewChangesCommand, value))
                {
                    return;
                }

                _reviewChangesCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _checkoutCommand;
        public ICommand CheckoutCommand
        {
            get => _checkoutCommand;
            set
            {
                if (Equals(_checkoutCommand, value))
                {
                    return;
                }

                _checkoutCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _deleteItemCommand;
        public ICommand DeleteItemCommand
        {
            get => _deleteItemCommand;
            set
            {
                if (Equals(_deleteItemCommand, value))
                {
                    return;
                }

                _deleteItemCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _startShoppingCommand;
        public ICommand StartShoppingCommand
        {
            get => _startShoppingCommand;
            set
            {
                if (Equals(_startShoppingCommand, value))
                {
                    return;
                }

                _startShoppingCommand = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Mirrors OrderService.Instance.InModifyMode as of the last LoadData.
        /// </summary>
        private bool _inModifyMode;
        public bool InModifyMode
        {
            get => _inModifyMode;
            set
            {
                if (_inModifyMode == value)
                {
                    return;
                }

                _inModifyMode = value;
                OnPropertyChanged();
            }
        }
        private CartSummaryViewModel _cartSummaryVM;
        public CartSummaryViewModel CartSummaryVM
        {
            get => _cartSummaryVM;
            set
            {
                if (Equals(_cartSummaryVM, value))
                {
                    return;
                }

                _cartSummaryVM = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// In LoadData this holds every line item; after an express update it holds only the
        /// express items.
        /// </summary>
        private List<LineItem> _cartItems;
        public List<LineItem> CartItems
        {
            get => _cartItems;
            set
            {
                if (Equals(_cartItems, value))
                {
                    return;
                }

                _cartItems = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Items outside the express set. IsCartNotEmpty uses it, so the cart counts as non-empty
        /// even when CartItems is empty.
        /// </summary>
        private List<LineItem> _nonExpressCartItems;
        public List<LineItem> NonExpressCartItems
        {
            get => _nonExpressCartItems;
            set
            {
                if (Equals(_nonExpressCartItems, value))
                {
                    return;
                }

                _nonExpressCartItems = value;
                OnPropertyChanged();
            }
        }

        private List<CartSection<LineItem>> _cartSections;
        public List<CartSection<LineItem>> CartSections
        {
            get => _cartSections;
            set
            {
                if (Equals(_cartSections, value))
                {
                    return;
                }

                _cartSections = value;
                OnPropertyChanged();
            }
        }

        private bool _isCartNotEmpty;
        public bool IsCartNotEmpty
        {
            get => _isCartNotEmpty;
            set
            {
                if (_isCartNotEmpty == value)
                {
                    return;
                }

                _isCartNotEmpty = value;
                OnPropertyChanged();
            }
        }

        private bool _hasItems;

        public bool HasItems
        {
            get => _hasItems;
            set
            {
                if (_hasItems == value)
                {
                    return;
                }

                _hasItems = value;
                OnPropertyChanged();
            }
        }

        private bool _showItemsCountLabel;
        public bool ShowItemsCountLabel
        {
            get => _showItemsCountLabel;
            set
            {
                if (_showItemsCountLabel == value)
                {
                    return;
                }

                _showItemsCountLabel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Display text such as "3 items", built from the summed quantities.
        /// </summary>
        private string _totalCount;
        public string TotalCount
        {
            get => _totalCount;
            set
            {
                if (string.Equals(_totalCount, value, StringComparison.Ordinal))
                {
                    return;
                }

                _totalCount = value;
                OnPropertyChanged();
            }
        }

        private decimal _subtotal;
        public decimal Subtotal
        {
            get => _subtotal;
            set
            {
                if (decimal.Equals(_subtotal, value))
                {
                    return;
                }

                _subtotal = value;
                OnPropertyChanged();
            }
        }

        private bool _isDonationVisible;
        public bool IsDonationVisible
        {
            get => _isDonationVisible;
            set
            {
                if (_isDonationVisible == value)
                {
                    return;
                }

                _isDonationVisible = value;
                OnPropertyChanged();
            }
        }

        private bool _isReplaceLinkVisible;
        public bool IsReplaceLinkVisible
        {
            get => _isReplaceLinkVisible;
            set
            {
                if (_isReplaceLinkVisible == value)
                {
                    return;
                }

                _isReplaceLinkVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Commands are created before BindingContext is set, so the bindings see them the first
        /// time they are evaluated.
        /// </summary>
        public CartPage()
        {
            InitializeComponent();
            EmptyCartCommand = new Command(EmptyCart);
            DeleteItemCommand = new Command<LineItem>(DeleteItem);
            CancelChangesCommand = new Command(CancelChanges);
            ReviewChangesCommand = new Command(ReviewChanges);
            StartShoppingCommand = new Command(StartShopping);
            CheckoutCommand = new Command(Checkout);
            // Cart, address and order-modify events all trigger a cached load (reload false). Only
            // the order-modify handler moves the work to the main thread, and it ignores its
            // isEndingModifyMode argument.
            CartService.Instance.CartUpdated += () =>
            {
                LoadData(false);
            };
            ExpressService.Instance.OnExpressContextUpdated += OnExpressUpdated;
            OrderService.Instance.OrderModifyStatusChanged += (isEndingModifyMode) => MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
            {
                LoadData(false);
            });
            AddressService.Instance.CurrentAddressChanged += () =>
            {
                LoadData(false);
            };
            RefreshCart = (reload) =>
            {
                LoadData(reload);
            };
            BindingContext = this;
        }

        /// <summary>
        /// Only a "Confirm" result empties the cart; "Cancel" or any other returned value leaves it
        /// unchanged.
        /// </summary>
        private async void EmptyCart()
        {
            var handle = AlertHelper.ShowAlert("Remove All", "Are you sure you want to remove all items?", new[] { "Confirm", "Cancel" });
            var choice = await handle.ClickedButtonTask;
            switch (choice)
            {
                case "Confirm":
                    var spinner = ProgressHelper.ShowGlobalProgressSpinner();
                    await CartService.Instance.RemoveAll();
                    // LoadData is async void, so it returns at its first await. The spinner is
                    // hidden while the refreshed data is still being applied.
                    LoadData(false);
                    spinner.HideSpinner();
                    break;
            }
        }

        /// <summary>
        /// Removes one line by its CartLineId behind a global spinner, then refreshes from the
        /// cache.
        /// </summary>
        private async void DeleteItem(LineItem item)
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            
            await CartService.Instance.Remove(item.CartLineId);
            LoadData(false);
            spinner.HideSpinner();
        }

        private void CancelChanges()
        {
            FormsHelper.CancelModifyOrder();
        }

        private void ReviewChanges()
        {
            FormsHelper.SaveModifyOrder();
        }

        private void StartShopping()
        {
            FormsHelper.SwitchToTab(GlobalTabSection.Shop);
        }

        private void Checkout()
        {
            FormsHelper.Checkout();
        }
        
        /// <summary>
        /// Each appearance logs a page view and starts a forced reload through LoadCartPage.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            AnalyticsService.PageView("Cart", "Shopping Cart");
            LoadCartPage();
        }
        
        protected override void OnDisappearing()
        {
            //dismiss alert dialog if it was showing before navigating away
            FormsHelper.HideUnappliedCouponsAlert();
            base.OnDisappearing();
        }

        /// <summary>
        /// Awaits the result of the load it starts, then shows the unapplied-coupons alert if that
        /// cart detail has unapplied coupons.
        /// </summary>
        public async void LoadCartPage()
        {
            // LoadData is started before the completion source exists. It awaits its background
            // fetch before it reaches the completion check, so the source is normally in place by
            // then.
            LoadData(true);
            LoadCartDetails = new TaskCompletionSource<CartDetail>();
            CartDetail cartDetail = await LoadCartDetails?.Task;
            // Cleared so later loads from events or RefreshCart do not complete it again.
            LoadCartDetails = null;
            if (cartDetail != null && cartDetail.HasUnappliedCoupons())
            {
                FormsHelper.ShowUnappliedCouponsAlert();
            }
        }
        
        /// <summary>
        /// The reload flag is passed straight to GetCartDetailCached. Everything after the await
        /// runs back on the calling context and writes bound properties.
        /// </summary>
        private async void LoadData(bool reload) 
        {
            var cartDetail = await Task.Run(() => CartService.Instance.GetCartDetailCached(reload));

            IsDonationVisible = cartDetail.DonationRowEnabled;
            IsReplaceLinkVisible = cartDetail.ExpressReplacementsEnabled;

            // Only the summary view model is kept from CartViewModel; the section list is built
            // separately below.
            var CartVM = new CartViewModel(cartDetail, false, false);
            CartSummaryVM = CartVM.CartSummaryViewModel;

            var tempSections = new List<CartSection<LineItem>>();
            CartItems = cartDetail.GetAllLineItems();
            // The remaining line items become the non-express list, while CartItems holds all
            // items.
            NonExpressCartItems = cartDetail.RemainingLineItems.LineItems;
            // Sections keep the order in which group names first appear in CartItems. One specific
            // group name gets an extended heading; every other name is used as it stands.
            var groups = CartItems.GroupBy(i => i.GroupName);
            foreach (var g in groups)
            {
                var tempSection = new CartSection<LineItem>
            	{
            		Heading = g.Key.Equals("BELLERIA WINES") ? "BELLERIA WINES & SPIRITS" : g.Key
            	};
                var lineItems = g.ToList();
                tempSection.AddRange(lineItems);
            	tempSections.Add(tempSection);
                Console.WriteLine(lineItems.Count);
                
            }
          
            CartSections = tempSections;
            // HasItems looks only at CartItems. IsCartNotEmpty is also true when only non-express
            // items exist, for example 0 express and 2 remaining.
            HasItems = CartItems != null && CartItems.Count > 0;
            IsCartNotEmpty = CartItems != null && (CartItems.Count > 0 || NonExpressCartItems.Count > 0);
            // The count label shows when items exist and either express is off or an order is
            // being modified.
            ShowItemsCountLabel =
                (!ExpressService.Instance.ExpressContextEnabled || OrderService.Instance.InModifyMode) && HasItems;
            // The count comes from the service's cached cart detail rather than the local
            // variable, and sums quantities rather than lines. Quantities 2 and 1 give 3, so "3
            // items"; a single quantity of 1 gives "1 item".
            var totalCount = (int) CartService.Instance._cachedCartDetail.GetAllLineItems()
                .Sum(i => i.ProductConfiguration.Quantity);
            TotalCount = $"{totalCount} {(totalCount > 1 ? "items" : "item")}";
            Subtotal = CartService.Instance._cachedCartDetail.Subtotal;
            InModifyMode = OrderService.Instance.InModifyMode;

            // Only the first load after LoadCartPage completes the source: a second, even one
            // finishing at the same time on another thread, leaves it as it is.
            if (LoadCartDetails != null && LoadCartDetails.Task != null && !LoadCartDetails.Task.IsCompleted)
            {
                LoadCartDetails.TrySetResult(cartDetail);
            }

            // Closes an alert that is already showing once the refreshed cart no longer has
            // unapplied coupons.
            if (FormsHelper.IsUnappliedCouponsAlertShown() && cartDetail != null && !cartDetail.HasUnappliedCoupons())
            {
                FormsHelper.HideUnappliedCouponsAlert();
            }
            CartDetailsLoaded?.Invoke();
        }

        /// <summary>
        /// Any movement of at least one unit hides the extra controls of the quantity control
        /// currently being edited. Smaller changes, such as 0.4, leave them open.
        /// </summary>
        private void CartItems_CV_Scrolled(object sender, ScrolledEventArgs e)
        {
            if (Math.Abs(ScrollPosition - e.ScrollY) >= 1)
                Controls.CartItemQuantityButtonControl.EditingControl?.HideAdditionalControls();

            ScrollPosition = e.ScrollY;
        }

        /// <summary>
        /// Starting a swipe on a different row closes the previously opened one; swiping the same
        /// row again leaves it as it is.
        /// </summary>
        private void SwipeView_SwipeStarted(object sender, SwipeStartedEventArgs e)
        {
            var swipeView = sender as SwipeView;
            if (swipeView != openSwipeView)
                openSwipeView?.Close();
            openSwipeView = swipeView;
        }

        /// <summary>
        /// Runs only when express is turned on and a cached cart detail exists; turning express off
        /// leaves the lists as they are until the next LoadData.
        /// </summary>
        private void OnExpressUpdated(bool expressEnabled)
        {
            var cartDetail = CartService.Instance._cachedCartDetail;
            if (cartDetail == null || !expressEnabled) return;
            var tempSections = new List<CartSection<LineItem>>();
            var expressCartItems = new List<LineItem>();
            var nonExpressCartItems = new List<LineItem>();
            // Each item is classified by its cached product's ProdId through ExpressService, so
            // this depends on every line having a cached product.
            var allCartItems = cartDetail.GetAllLineItems();
            foreach (var c in allCartItems)
            {
                if (ExpressService.Instance.CheckIfExpressItem(c.ProductConfiguration.CachedProduct.ProdId))
                {
                    expressCartItems.Add(c);
                }
                else
                {
                    nonExpressCartItems.Add(c);
                }
            }
            CartItems = expressCartItems;
            NonExpressCartItems = nonExpressCartItems;
            // Sections are built from express items only, with the same heading rule as LoadData.
            var groups = CartItems.GroupBy(i => i.GroupName);
            foreach (var g in groups)
            {
                var tempSection = new CartSection<LineItem>
                {
                    Heading = g.Key.Equals("BELLERIA WINES") ? "BELLERIA WINES & SPIRITS" : g.Key
                };
                var lineItems = g.ToList();
                tempSection.AddRange(lineItems);
                tempSections.Add(tempSection);
            }

            // Subtotal, the summary view model, modify mode and the donation and replace-link
            // flags are not touched here; they keep the values from the last LoadData.
            CartSections = tempSections;
            HasItems = CartItems != null && CartItems.Count > 0;
            IsCartNotEmpty = CartItems != null && (CartItems.Count > 0 || NonExpressCartItems.Count > 0);
            ShowItemsCountLabel =
                (!ExpressService.Instance.ExpressContextEnabled || OrderService.Instance.InModifyMode) && HasItems;
            // Unlike LoadData, this sums quantities over the express items only.
            var totalCount = (int) CartItems.Sum(i => i.ProductConfiguration.Quantity);
            TotalCount = $"{totalCount} {(totalCount > 1 ? "items" : "item")}";
        }
    }
}
