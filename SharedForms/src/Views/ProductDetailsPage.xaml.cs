/*
 * Shows one product and lets the user set its quantity, sales unit and variation options before
 * adding it to the cart or changing its cart line. The page is its own binding context, so every
 * property below raises PropertyChanged for the XAML bindings. OnAppearing loads the product
 * detail and warnings, then reads the cached cart and, if the product is already a line item,
 * switches to a clone of that line's configuration. The quantity buttons and pickers change
 * ProductConfig, and each change ends with RefreshCanExecutes and GetProductPrice, which recompute
 * the button states and the subtotal text. AddToCartClick checks the address, quantity and
 * variation choices, may wait on a confirmation overlay, then sends the configuration through
 * CartService and navigates back on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

using SharedForms.Controls;
using SharedForms.Interfaces;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Models;


using Xamarin.Essentials;
using Shared.Forms.Interfaces;
using Talvador.Core;
using BELLERIA.Data;
using System.Dynamic;

namespace SharedForms.Views
{
    public partial class ProductDetailsPage : ContentPage
    {
        /// <summary>
        /// Each bindable property here returns early when the value is unchanged, so bindings only
        /// refresh on a real change.
        /// </summary>
        public ICommand PlusButtonClickCommand
        {
            get => _plusButtonClickCommand;
            set
            {
                if (Equals(_plusButtonClickCommand, value))
                    return;
                _plusButtonClickCommand = value;
                OnPropertyChanged(nameof(PlusButtonClickCommand));
            }
        }

        public ICommand MinusButtonClickCommand
        {
            get => _minusButtonClickCommand;
            set
            {
                if (Equals(_minusButtonClickCommand, value))
                    return;
                _minusButtonClickCommand = value;
                OnPropertyChanged(nameof(MinusButtonClickCommand));
            }
        }

        public ICommand UpdateCartCommand
        {
            get => _updateCartCommand;
            set
            {
                if (Equals(_updateCartCommand, value))
                    return;
                _updateCartCommand = value;
                OnPropertyChanged(nameof(UpdateCartCommand));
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
                OnPropertyChanged(nameof(BackButtonClickCommand));
            }
        }

        public ICommand DailyRatingCommand
        {
            get => _dailyRatingCommand;
            set
            {
                if (Equals(_dailyRatingCommand, value))
                    return;
                _dailyRatingCommand = value;
                OnPropertyChanged(nameof(DailyRatingCommand));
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
                OnPropertyChanged(nameof(CartClickCommand));
            }
        }
        
        public Product Product
        {
            get => _product;
            set
            {
                if (Equals(_product, value))
                    return;
                _product = value;
                OnPropertyChanged(nameof(Product));
            }
        }

        public ProductConfiguration ProductConfig
        {
            get => _productConfig;
            set
            {
                if (Equals(_productConfig, value))
                    return;
                _productConfig = value;
                OnPropertyChanged(nameof(ProductConfig));
                OnPropertyChanged(nameof(ProductConfiguration));
            }
        }

        public ProductDetail ProductDetail
        {
            get => _productDetail;
            set
            {
                if (Equals(_productDetail, value))
                    return;
                _productDetail = value;
                OnPropertyChanged(nameof(ProductDetail));
            }
        }

        public LineItem ExistingLineItem
        {
            get => _existingLineItem;
            set
            {
                if (Equals(_existingLineItem, value))
                    return;
                _existingLineItem = value;
                OnPropertyChanged(nameof(ExistingLineItem));
            }
        }

        /// <summary>
        /// Built by GetProductWarningMsg as newline-separated notices. It is an empty string rather
        /// than null when no notice applies.
        /// </summary>
        public string ProductWarningMessage
        {
            get => _productWarningMessage;
            set
            {
                if (string.Equals(_productWarningMessage, value, StringComparison.Ordinal))
                    return;
                _productWarningMessage = value;
                OnPropertyChanged(nameof(ProductWarningMessage));
            }
        }

        /// <summary>
        /// Visible subtotal text, written by GetProductPrice, or by OnAppearing when the product is
        /// unavailable. ProductSubtotalAccessibility holds the matching spoken form.
        /// </summary>
        public string ProductSubtotal
        {
            get => _productSubtotal;
            set
            {
                if (string.Equals(_productSubtotal, value, StringComparison.Ordinal))
                    return;
                
                _productSubtotal = value;
                OnPropertyChanged(nameof(ProductSubtotal));
            }
        }

        public string ProductSubtotalAccessibility
        {
            get => _productSubtotalAccessibility;
            set
            {
                if (string.Equals(_productSubtotalAccessibility, value, StringComparison.Ordinal))
                    return;

                _productSubtotalAccessibility = value;
                OnPropertyChanged(nameof(ProductSubtotalAccessibility));
            }
        }

        public Color AddToCartButtonBackgroundColor
        {
            get => _addToCartButtonBackgroundColor;
            set
            {
                if (_addToCartButtonBackgroundColor == value)
                    return;
                _addToCartButtonBackgroundColor = value;
                OnPropertyChanged(nameof(AddToCartButtonBackgroundColor));
            }
        }

        /// <summary>
        /// True while AddToCartClick is running. RefreshCanExecutes folds it into
        /// IsAddToCartEnabled so the add button cannot be pressed twice during one request.
        /// </summary>
        public bool IsAddingToCart
        {
            get => _isAddingToCart;
            set
            {
                if (_isAddingToCart == value)
                    return;
                _isAddingToCart = value;
                OnPropertyChanged(nameof(IsAddingToCart));
            }
        }

        public bool IsAddToCartEnabled
        {
            get => _isAddToCartEnabled;
            set
            {
                if (_isAddToCartEnabled == value)
                    return;
                _isAddToCartEnabled = value;
                OnPropertyChanged(nameof(IsAddToCartEnabled));
            }
        }

        public bool IsDecrementEnabled
        {
            get => _isDecrementEnabled;
            set
            {
                if (_isDecrementEnabled == value)
                    return;
                _isDecrementEnabled = value;
                OnPropertyChanged(nameof(IsDecrementEnabled));
            }
        }

        public bool IsIncrementEnabled
        {
            get => _isIncrementEnabled;
            set
            {
                if (_isIncrementEnabled == value)
                    return;
                _isIncrementEnabled = value;
                OnPropertyChanged(nameof(IsIncrementEnabled));
            }
        }

        /// <summary>
        /// Copied once from the order service in the constructor. RefreshCanExecutes uses it only
        /// to choose the add button's color.
        /// </summary>
        public bool InModifyMode
        {
            get => _inModifyMode;
            set
            {
                if (_inModifyMode == value)
                    return;
                _inModifyMode = value;
                OnPropertyChanged(nameof(InModifyMode));
            }
        }
        public List<Product> FinalProducts
        {
            get => _finalproducts;
            set
            {
                if (Equals(_finalproducts, value))
                    return;
                _finalproducts = value;
                OnPropertyChanged(nameof(FinalProducts));
            }
        }
        /// <summary>
        /// Static, so one delegate is shared by every instance of this page. OnDisappearing invokes
        /// it only when that instance's ReloadOverlayAfterDismiss is true.
        /// </summary>
        public static Action ShowOverlay;

        public bool ReloadOverlayAfterDismiss = false;

        private ICommand _plusButtonClickCommand;
        private ICommand _minusButtonClickCommand;
        private ICommand _updateCartCommand;
        private ICommand _backButtonClickCommand;
        private ICommand _dailyRatingCommand;
        private ICommand _cartClickCommand;
        private Product _product;
        private ProductConfiguration _productConfig;
        private ProductDetail _productDetail;
        private LineItem _existingLineItem;
        private string _productWarningMessage;
        private string _productSubtotal;
        private string _productSubtotalAccessibility;
        private Color _addToCartButtonBackgroundColor;
        private bool _isAddingToCart;
        private bool _isAddToCartEnabled;
        private bool _isDecrementEnabled;
        private bool _isIncrementEnabled;
        private bool _inModifyMode;
        private List<BELLERIA.Data.Product> _finalproducts;

        /// <summary>
        /// Builds the page around the configuration it is given. Properties and commands are set
        /// before BindingContext, so the first binding pass already sees them.
        /// </summary>
        public ProductDetailsPage(ProductConfiguration productConfiguration)
        {
            InitializeComponent();
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            
            // The page edits the object returned by Clone, not the configuration the caller passed
            // in.
            ProductConfig = productConfiguration?.Clone();
            Product = ProductConfig?.CachedProduct;

            // Starting quantity is the product minimum, or 1 without a product. CartCheck later
            // overwrites it with the cart's quantity or the minimum.
            ProductConfig.Quantity = Product?.QuantityMinimumOrDefault ?? 1;
            // The page title depends only on the product's IsAlcohol flag.
            Title = Product?.IsAlcohol == true ? "EVDERIO WINES & SPIRITS" : "SHOP";
            InModifyMode = BELLERIA.Data.OrderService.Instance.InModifyMode;
            
            BackButtonClickCommand = new Command(() => BackAsync());
            PlusButtonClickCommand = new Command(PlusButtonClick);
            MinusButtonClickCommand = new Command(MinusButtonClick);
            // The lambda calls AddToCartClick with isLoggingIn false, so a button press always
            // goes through the address check.
            UpdateCartCommand = new Command(() => AddToCartClick());
            DailyRatingCommand = new Command(DailyRatingClick);
            // A typed command, so the AnimationButtonParams from the binding reaches the handler.
            CartClickCommand = new Command<AnimationButtonParams>(AddToCartSponsoredClick);
            // Analytics is given the product of the configuration that was passed in, not the
            // clone.
            BELLERIA.Data.AnalyticsService.ProductView(productConfiguration?.CachedProduct);
            
            BindingContext = this;
        }

        /// <summary>
        /// Raises the quantity by one increment. At the maximum it only shows an alert and leaves
        /// the quantity unchanged.
        /// </summary>
        private async void PlusButtonClick()
        {
            if (ProductConfig == null || ProductConfig.CachedProduct == null)
                return;

            if (ProductConfig.Quantity == ProductConfig.CachedProduct.QuantityMaximumOrDefault)
            {
                await DisplayAlert("", "Sorry, you can't stock up on this! The max limit is "+ProductConfig.CachedProduct.QuantityMaximumOrDefault.ToString()+" per order.", "OK");
                return;
            }
            
            // After the step the quantity is clamped into the minimum–maximum range. Example:
            // minimum 2, increment 1, quantity 0 gives 1, which is raised to 2. Maximum 5,
            // increment 2, quantity 4 gives 6, which is cut to 5.
            ProductConfig.Quantity += ProductConfig.CachedProduct.QuantityIncrementOrDefault;
            

            if (ProductConfig.Quantity < ProductConfig.CachedProduct.QuantityMinimumOrDefault)
                ProductConfig.Quantity = ProductConfig.CachedProduct.QuantityMinimumOrDefault;

            if (ProductConfig.Quantity > ProductConfig.CachedProduct.QuantityMaximumOrDefault) 
                ProductConfig.Quantity = ProductConfig.CachedProduct.QuantityMaximumOrDefault;
            
            RefreshCanExecutes();
            GetProductPrice();
        }

        /// <summary>
        /// Lowers the quantity by one increment. Unlike PlusButtonClick, going below the minimum
        /// drops the quantity to 0 instead of clamping. Example: minimum 2, increment 1, quantity 2
        /// gives 1, which becomes 0.
        /// </summary>
        private void MinusButtonClick()
        {
            if (ProductConfig == null || ProductConfig.CachedProduct == null)
                return;
            
            ProductConfig.Quantity -= ProductConfig.CachedProduct.QuantityIncrementOrDefault;
            if (ProductConfig.Quantity < ProductConfig.CachedProduct.QuantityMinimumOrDefault)
                ProductConfig.Quantity = 0;
            
            RefreshCanExecutes();
            GetProductPrice();
        }

        /// <summary>
        /// Public so that other code can pass isLoggingIn true and skip the address check. Every
        /// early return resets IsAddingToCart and calls RefreshCanExecutes, so the add button is
        /// enabled again.
        /// </summary>
        public async void AddToCartClick(bool isLoggingIn = false)
        {
            IsAddingToCart = true;
            RefreshCanExecutes();

            // Without a current address the address locator popup is shown and nothing is sent to
            // the cart.
            if (AddressService.Instance.CurrentAddress == null && !isLoggingIn)
            {
                FormsHelper.ShowAddressLocatorPopup(this);
                IsAddingToCart = false;
                RefreshCanExecutes();
                return;
            }

            // Zero is refused only for a product not yet in the cart. With an existing line item,
            // zero goes on to ApplyChangesToCart.
            if (ExistingLineItem == null && ProductConfig.Quantity == 0)
            {
                AlertHelper.ShowAlert("Please set the count of " + Product.CleanName + "!");
                IsAddingToCart = false;
                RefreshCanExecutes();
                return;
            }

            var optionsChanged = true;

            // Variations are loaded before CheckVariationSelectionValid runs. The true assigned
            // just above is always replaced by that check.
            await ProductConfig.GetProductVariations();
            
            optionsChanged = ProductConfig.CheckVariationSelectionValid();
            
            // An incomplete variation selection blocks only new items. Changes to an existing line
            // item go ahead.
            if (!optionsChanged && ExistingLineItem == null)
            {
                AlertHelper.ShowAlert("Please select the product configuration");
                IsAddingToCart = false;
                RefreshCanExecutes();
                return;
            }


            // The confirmation overlay runs only when ShouldShow reports true, the selection is
            // valid and the quantity is positive.
            if (await ModifyAddToOrderOverlay.ShouldShow() && optionsChanged && ProductConfig.Quantity > 0)
            {
                // The TaskCompletionSource turns the overlay's UpdateCart callback into an
                // awaitable result. The method stays suspended until the overlay passes true to
                // continue or false to abort.
                var updateCartTask = new TaskCompletionSource<bool>();
                var addToOrderOverlay = new ModifyAddToOrderOverlay(ProductConfig);
                addToOrderOverlay.UpdateCart = updateCartTask.SetResult;
                
                await PopupNavigation.Instance.PushAsync(addToOrderOverlay);
                var shouldContinue = await updateCartTask.Task;

                if (!shouldContinue)
                {
                    IsAddingToCart = false;
                    RefreshCanExecutes();
                    return;
                }
            }

            // UpdateCart returns null when the call threw. The page navigates back only on a
            // non-null response with no errors; otherwise it stays open with the buttons
            // re-enabled.
            var response = await UpdateCart();

            if (response != null)
            {
                if (!response.HasErrors)
                {
                    FormsHelper.NavigateBack();
                }
            }

            IsAddingToCart = false;
            RefreshCanExecutes();
        }

        /// <summary>
        /// The picker's BindingContext is the Variation, and the chosen index selects the option
        /// name. The resulting (variation name, option name) pair is tracked in CheckVariations
        /// only when the variation has more than one option.
        /// </summary>
        private void VariationOptionSelected(object sender, EventArgs e)
        {
            var picker = sender as BorderlessPicker;
            var variation = picker.BindingContext as Variation;
            var varDep = new Tuple<string, string>(variation.VariationName, variation.VariationOptions[picker.SelectedIndex].Name);
            UpdateConfigurableData(variation.VariationName, varDep, (variation.VariationOptions.Count > 1));
        }

        /// <summary>
        /// Sales units use the fixed key "SalesUnits", which UpdateConfigurableData also uses to
        /// set ProductConfig.SalesUnit.
        /// </summary>
        private void SalesUnitsSelected(object sender, EventArgs e)
        {
            var salesUnitsData = new Tuple<string, string>("SalesUnits", ProductDetail.SalesUnits[SalesUnitsPicker.SelectedIndex].Name);
            UpdateConfigurableData("SalesUnits", salesUnitsData, (ProductDetail.SalesUnits.Count > 1));
        }

        /// <summary>
        /// Records a selection and reprices. Options always takes the newest value. CheckVariations
        /// keeps only the first value for each key. Example: choosing "Small" and then "Large" for
        /// one variation leaves Options at "Large" and CheckVariations at "Small".
        /// </summary>
        public void UpdateConfigurableData(string rowId, Tuple<string, string> data, bool updateConfigOptions = false)
        {
            if (rowId == "SalesUnits")
                ProductConfig.SalesUnit = new ProductConfiguration.SalesUnitId { Name = data.Item2 };

            UpdateOptions(data);
            if (updateConfigOptions)
                UpdateCheckOptions(data);
            GetProductPrice();
        }

        /// <summary>
        /// Creates the dictionary on first use and adds a key only if it is absent, so later
        /// choices never overwrite the first one.
        /// </summary>
        public void UpdateCheckOptions(Tuple<string, string> options)
        {
            if (ProductConfig.CheckVariations == null)
                ProductConfig.CheckVariations = new Dictionary<string, string>();
            if (!ProductConfig.CheckVariations.ContainsKey(options.Item1))
            {
                ProductConfig.CheckVariations.Add(options.Item1, options.Item2);
            }
        }

        /// <summary>
        /// Creates the dictionary on first use. An existing key is overwritten, so the latest
        /// choice wins.
        /// </summary>
        public void UpdateOptions(Tuple<string, string> options)
        {
            if (ProductConfig.Options == null)
                ProductConfig.Options = new Dictionary<string, string>();
            if (ProductConfig.Options.ContainsKey(options.Item1))
                ProductConfig.Options[options.Item1] = options.Item2;
            else
                ProductConfig.Options.Add(options.Item1, options.Item2);
        }

        /// <summary>
        /// async void, so callers do not wait for it. It asks ProductConfig for the total, writes
        /// the subtotal text, announces it for accessibility, and slides the Subtotal view.
        /// </summary>
        private async void GetProductPrice()
        {
            var priceWeight = await ProductConfig.CalcTotalPrice(true);
            var totalPrice = priceWeight?.TotalPrice;

            var estimatedWeight = priceWeight?.EstimatedQuantity;

            if (totalPrice != null)
            {
                // "C" formats as currency in the current culture. Example: 12.5 in an en-US
                // culture gives "$12.50 TOTAL".
                ProductSubtotal = (totalPrice.Value.ToString("C") + " TOTAL");
                ProductSubtotalAccessibility = "TOTAL: " + totalPrice.Value.ToString("C");

                if (estimatedWeight != null && estimatedWeight.Value != 0)
                {
                    // With a non-zero estimated weight, the text switches to an estimate. The
                    // custom format keeps its words as literals, so 1.25 renders as "  EST WEIGHT:
                    // 1.25", followed by the SKU's sales unit.
                    ProductSubtotal = (" EST TOTAL: " + totalPrice.Value.ToString("C") +  estimatedWeight.Value.ToString("  EST WEIGHT: 0.00") + ProductConfig.CachedProduct?.SkuInfo?.SalesUnit);
                    ProductSubtotalAccessibility = ("Estimated Total: " + totalPrice.Value.ToString("C") + "Estimated Weight: " + estimatedWeight.Value + ProductConfig.CachedProduct?.SkuInfo?.SalesUnit);
                }

                DependencyService.Get<IAccessibilityManager>().sendAccessibility(ProductSubtotalAccessibility);

                // The subtotal is moved up 22 units when the quantity is above the product
                // minimum, and back to 0 at or below the minimum or when no price came back.
                if (ProductConfig.Quantity <= Product.QuantityMinimumOrDefault)
                {
                    await Subtotal.TranslateTo(0,0, 100u, Easing.Linear);
                }
                else
                {
                    await Subtotal.TranslateTo(0, -22, 100u, Easing.Linear);
                }

            }
            else
            {
                await Subtotal.TranslateTo(0,0, 100u, Easing.Linear);
            }
        }

        /// <summary>
        /// A new configurable product goes through AddToCart. Everything else, including any change
        /// to an existing line, goes through ApplyChangesToCart with the added-to-cart alert as its
        /// callback. Exceptions are logged as warnings and turn into a null result.
        /// </summary>
        private async Task<FdResponse> UpdateCart()
        {
            FdResponse response = null;
            try
            {
                if (ExistingLineItem == null && await ProductConfig.IsConfigurableProduct())
                {
                    response = await CartService.Instance.AddToCart(ProductConfig);
                }
                else
                {
                    response = await CartService.Instance.ApplyChangesToCart(ProductConfig, null, null, FormsHelper.ShowAddedToCartAlert);
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }

            return response;
        }

        /// <summary>
        /// Loads the product's details and warnings, then takes the quantity and options from the
        /// cart when the product is already in it.
        /// </summary>
        private async Task LoadProduct()
        {
            ProductDetail = await Product.GetDetail();
            ProductWarningMessage = GetProductWarningMsg(ProductDetail);
            // CartCheck runs last because it may replace ProductConfig, and it then recomputes the
            // button states and the price for the final configuration.
            await CartCheck();
        }

        /// <summary>
        /// Looks up the product by configuration Id in the cached cart. When the product is found,
        /// the page edits a clone of that line's configuration, with its quantity copied across.
        /// Otherwise the quantity is reset to the product minimum.
        /// </summary>
        private async Task CartCheck()
        {
            var cartDetail = await CartService.Instance.GetCartDetailCached();
            ExistingLineItem = cartDetail.FindItem(ProductConfig.Id);

            if (ExistingLineItem != null)
            {
                ProductConfig = ExistingLineItem.ProductConfiguration.Clone();
                ProductConfig.Quantity = ExistingLineItem.ProductConfiguration.Quantity;
            }
            else
            {
                ProductConfig.Quantity = Product.QuantityMinimumOrDefault;
            }

            RefreshCanExecutes();
            GetProductPrice();
        }

        /// <summary>
        /// Joins up to four notice types in a fixed order, separated by newlines. Only the first
        /// message of each type is used, and empty descriptions are skipped. A null detail or null
        /// message list gives an empty string. Example: a delivery note "A" and an availability
        /// notice "B" give "A\nEarliest Delivery: B".
        /// </summary>
        public string GetProductWarningMsg(ProductDetail detail)
        {
            var warningMsg = "";
            if (detail != null)
            {
                var Cutoff = detail.ProductWarningMessages?.Find(wm => wm.Type == "PLATTER_CUTOFF_NOTICE")?.Description;
                if (!string.IsNullOrEmpty(Cutoff))
                {
                    warningMsg += (Cutoff);
                }

                var Delivery = detail.ProductWarningMessages?.Find(wm => wm.Type == "DELIVERY_NOTE")?.Description;
                if (!string.IsNullOrEmpty(Delivery))
                {
                    if (!string.IsNullOrEmpty(warningMsg)) warningMsg += "\n";
                    warningMsg += Delivery;
                }

                var Day = detail.ProductWarningMessages?.Find(wm => wm.Type == "DAY_OF_THE_WEEK_NOTICE")?.Description;
                if (!string.IsNullOrEmpty(Day))
                {
                    if (!string.IsNullOrEmpty(warningMsg)) warningMsg += "\n";
                    warningMsg += Day;
                }

                var Availability = detail.ProductWarningMessages?.Find(wm => wm.Type == "EARLIEST_AVAILABILITY_NOTICE")?.Description;
                if (!string.IsNullOrEmpty(Availability))
                {
                    if (!string.IsNullOrEmpty(warningMsg)) warningMsg += "\n";
                    string availabilityMsg = "Earliest Delivery: " + Availability;
                    warningMsg += availabilityMsg;
                }
            }

            return warningMsg;
        }

        /// <summary>
        /// Opens the freshness guarantee page in a web view popup with a fixed header.
        /// </summary>
        private async void GuaranteedFreshTapped(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PushAsync(new WebViewWithHeader() {WebViewHeader = "FRESHNESS GUARANTEE", BaseURL = "https://www.evderio.example/shared/brandpop.jsp?brandId=bd_fd_fresh_guarantee"});
        }

        /// <summary>
        /// The replacement overlay's open state is passed before that overlay is dismissed, so the
        /// group sale overlay knows whether it replaced it.
        /// </summary>
        private void GroupSaleTapped(object sender, EventArgs e)
        {
            FormsHelper.ShowGroupSaleOverlay(Product, UnavailableProductReplacementOverlay.IsOverlayOpen);
            UnavailableProductReplacementOverlay.DismissOverlay?.Invoke();
        }
        // Product Detail Additional Content Drop Downs
        
        private void CouponSectionTapped(object sender, EventArgs e)
        {
            // Toggles the coupon body. The expand icon is shown exactly when the body was visible
            // before the tap, and the collapse icon follows the new body state. Example: hidden
            // body becomes visible, collapse shows, expand hides.
            CouponExpand.IsVisible = ProductCouponBody.IsVisible;
            ProductCouponBody.IsVisible = CouponCollapse.IsVisible = !ProductCouponBody.IsVisible;
        }

        private void SponsoredSectionTapped(object sender, EventArgs e)
        {
            SponsoredExpand.IsVisible = SponsoredBody.IsVisible;
            // Same toggle as the coupon section, applied to the sponsored section.
            SponsoredBody.IsVisible = SponsoredCollapse.IsVisible = !SponsoredBody.IsVisible;
        }

        /// <summary>
        /// Recomputes the enabled states that the buttons bind to. Each state requires the product
        /// to be available.
        /// </summary>
        private void RefreshCanExecutes()
        {
            IsIncrementEnabled = Product.Available && ProductConfig.Quantity < Product.QuantityMaximumOrDefault;
            // Decrement is allowed above the minimum or, for a product already in the cart, above
            // zero, so the quantity can reach 0 on a cart line.
            IsDecrementEnabled = Product.Available &&
                (ExistingLineItem != null && ProductConfig.Quantity > 0 ||
                 ProductConfig.Quantity > Product.QuantityMinimumOrDefault);
            // Add is enabled only when the quantity differs from the cart line's quantity and no
            // add is running. Example: cart quantity 3 with config 3 is disabled, and 4 is
            // enabled. With no line item the comparison is against null, so it is always unequal.
            IsAddToCartEnabled =
                Product.Available && Product.Sku != null && ProductConfig.Quantity != ExistingLineItem?.ProductConfiguration?.Quantity && !IsAddingToCart;
            // The button color depends only on InModifyMode.
            AddToCartButtonBackgroundColor = InModifyMode ? Color.FromHex("#F68139") : Color.FromHex("#408245");
        }

        /// <summary>
        /// Waits for LoadProduct first. For an unavailable product, the subtotal is then replaced
        /// by an unavailability message, announced, and moved up.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            
            await LoadProduct();
            
            if (!Product.Available)
            {
                ProductSubtotal = ("Product Temporarily Unavailable");
                ProductSubtotalAccessibility = ("Product Temporarily Unavailable");
                
                DependencyService.Get<IAccessibilityManager>().sendAccessibility(ProductSubtotalAccessibility);
                
                await Subtotal.TranslateTo(0,-22, 100u, Easing.Linear);
            }
        }

        /// <summary>
        /// Clears the shared featured product set on every disappearance. The static ShowOverlay is
        /// re-run only when this page's flag asks for it.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            
            HookLogicHelper.instance.featuredProductSet?.Clear();

            if (ReloadOverlayAfterDismiss)
            {
                ShowOverlay?.Invoke();
            }
        }

        /// <summary>
        /// Synchronous despite its name. It navigates back through FormsHelper and is bound through
        /// BackButtonClickCommand.
        /// </summary>
        private void BackAsync()
        {
            FormsHelper.NavigateBack();
        }

        /// <summary>
        /// Opens the rating details page as a popup on top of this page.
        /// </summary>
        private async void DailyRatingClick()
        {
            await PopupNavigation.Instance.PushAsync(new ProductRatingDetailsPage());
        }
    }
}
