/*
 * Hosts the content of a cart page and of one of two checkout pages in this page's Cart and
 * Checkout layouts, and mirrors the cart's item count, visibility flag and subtotal into bindable
 * properties. OnAppearing loads the cart and runs the checkout helper in parallel on background
 * threads. It then builds the checkout view on the main thread and only afterwards subscribes to
 * cart and express updates. A cart update whose DeliveryPassCartOnly flag differs from the last
 * fetched detail rebuilds the checkout view, choosing DPCheckoutPage or CheckoutPage.
 * OnDisappearing unsubscribes everything and drops both checkout pages.
 */
using BELLERIA.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    public partial class CartWithCheckoutPage : ContentPage
    {
        private CheckoutPage checkout;
        private DPCheckoutPage dpCheckout;
        /// <summary>
        /// Cleared by OnDisappearing, so the awaited OnAppearing can tell that the page left while
        /// it was loading.
        /// </summary>
        private bool isAppearing;

        private bool _showItemsCountLabel;
        public bool ShowItemsCountLabel
        {
            get
            {
                return _showItemsCountLabel;
            }

            set
            {
                if (_showItemsCountLabel == value) return;
                _showItemsCountLabel = value;
                OnPropertyChanged(nameof(ShowItemsCountLabel));
            }
        }


        private string _totalCount;
        public string TotalCount
        {
            get
            {
                return _totalCount;
            }

            set
            {
                // Ordinal comparison, so only a real text change raises PropertyChanged.
                if (string.Equals(_totalCount, value, StringComparison.Ordinal)) return;
                _totalCount = value;
                OnPropertyChanged(nameof(TotalCount));
            }
        }

        private decimal _subtotal;
        public decimal Subtotal
        {
            get
            {
                return _subtotal;
            }

            set
            {
                // decimal.Equals compares values, so 1.0m to 1.00m raises no notification.
                if (_subtotal.Equals(value)) return;
                _subtotal = value;
                OnPropertyChanged(nameof(Subtotal));
            }
        }

        /// <summary>
        /// Only this page's Content and BindingContext are used, grafted into the Cart layout.
        /// </summary>
        private Cart.CartPage cart = new Cart.CartPage();
        private BELLERIA.Data.CartDetail cartDetail = new BELLERIA.Data.CartDetail();
        public CartWithCheckoutPage()
        {
            InitializeComponent();
            // The cart page's content is moved into this page, and its binding context goes with
            // it so its bindings still resolve against the cart page's data.
            Cart.Children.Add(cart.Content);
            Cart.Children[0].VerticalOptions = LayoutOptions.FillAndExpand;

            Cart.BindingContext = cart.BindingContext;
            // Invoked by the cart page after it loads details, keeping the mirrored summary values
            // current.
            cart.CartDetailsLoaded = () =>
            {
                ShowItemsCountLabel = cart.ShowItemsCountLabel;
                TotalCount = cart.TotalCount;
                Subtotal = cart.Subtotal;
            };

            // Cart keeps its explicitly set context; everything else binds to this page's
            // properties.
            BindingContext = this;
        }

        private void OnExpressUpdated(bool expressEnabled)
        {
            ShowItemsCountLabel = cart.ShowItemsCountLabel;
            TotalCount = cart.TotalCount;
        }

        private void OnCartUpdated()
        {
            // If cartDetail is null the lifted comparison is unequal, so the checkout view is
            // rebuilt.
            if (cartDetail?.DeliveryPassCartOnly != BELLERIA.Data.CartService.Instance._cachedCartDetail.DeliveryPassCartOnly)
            {
                Talvador.Core.MainThreadHelper.InvokeOnMainThreadIfRequired(()=>
                {
                    InitCheckoutPage(true);
                });
            }

            ShowItemsCountLabel = cart.ShowItemsCountLabel;
            TotalCount = cart.TotalCount;
            Subtotal = cart.Subtotal;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            isAppearing = true;

            List<Task> loadingTasks = new List<Task>();
            loadingTasks.Add(Task.Run(() => { cart.LoadCartPage(); }));
            loadingTasks.Add(Task.Run(() => { Interfaces.FormsHelperMethods.FormsHelper.Checkout();}));
            // Both loads must finish before the checkout view is built from the cached cart
            // detail.
            await Task.WhenAll(loadingTasks);

            Talvador.Core.MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
            {
                InitCheckoutPage(true);
            });

            ShowItemsCountLabel = cart.ShowItemsCountLabel;
            TotalCount = cart.TotalCount;
            Subtotal = cart.Subtotal;

            // Skips subscribing if OnDisappearing ran during the awaits, since it has already
            // removed these handlers.
            if (!isAppearing) return;
            // Removing before adding keeps one handler each when the page appears repeatedly.
            BELLERIA.Data.CartService.Instance.CartUpdated -= OnCartUpdated;
            BELLERIA.Data.ExpressService.Instance.OnExpressContextUpdated -= OnExpressUpdated;
            BELLERIA.Data.CartService.Instance.CartUpdated += OnCartUpdated;
            BELLERIA.Data.ExpressService.Instance.OnExpressContextUpdated += OnExpressUpdated;
        }

        protected override void OnDisappearing()
        {
            isAppearing = false;
            checkout?.UnsubscribeCartUpdated();
            checkout?.UnsubscribeAddressChanged();
            Interfaces.FormsHelperMethods.FormsHelper.HideUnappliedCouponsAlert();
            // Cleared here so that no refresh callback is left pointing at the discarded checkout
            // page.
            CheckoutPage.RefreshCheckout = null;

            checkout = null;
            dpCheckout = null;
            Checkout.Children.Clear();

            BELLERIA.Data.CartService.Instance.CartUpdated -= OnCartUpdated;
            BELLERIA.Data.ExpressService.Instance.OnExpressContextUpdated -= OnExpressUpdated;
            base.OnDisappearing();
        }

        private async void InitCheckoutPage(bool forceUpdate = false)
        {
            // Clearing again after the await removes content that another overlapping call added
            // in the meantime, so only one checkout view remains.
            Checkout.Children.Clear();
            cartDetail = await CartService.Instance.GetCartDetailCached(false);

            if (cartDetail != null && cartDetail.DeliveryPassCartOnly)
            {
                dpCheckout = new DPCheckoutPage { IsCancelButtonVisible = false };
                Checkout.Children.Clear();
                Checkout.Children.Add(dpCheckout.Content);
                Checkout.BindingContext = dpCheckout.BindingContext;
            }
            else
            {
                checkout = new CheckoutPage();
                Checkout.Children.Clear();
                Checkout.Children.Add(checkout.Content);
                Checkout.BindingContext = checkout.BindingContext;
            }
            // forceUpdate is passed through to whichever checkout page was just created.
            InitCheckoutDetails(forceUpdate);
        }
        private void InitCheckoutDetails(bool forceUpdate = false)
        {

            if(cartDetail!=null &&  cartDetail.DeliveryPassCartOnly)
            {
                dpCheckout?.LoadCheckoutPage(forceUpdate);
            }
            else
            {
                checkout?.LoadCheckoutPage(forceUpdate);
            }
        }
    }
}
