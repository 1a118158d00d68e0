/*
 * A popup page that lets the user pick one of the cached pending orders and add either one
 * configured product or a list of products to it. Both constructors bind to the order service's
 * pending-order cache, preselect its first entry, wire the picker and commands, then fill either
 * the single-item details or a count message. Confirming closes the popup, checks the selection,
 * loads the order's details if missing and asks the service to modify that order. The outcome goes
 * to the caller through PendingOrderSelected: true after a successful modify and switch to the Bag
 * tab, false on dismissal, no selection or errors.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BELLERIA.Data;
using Talvador.Core;
using SharedForms.Interfaces;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ModifySelectOrderOverlay : Rg.Plugins.Popup.Pages.PopupPage {
        /// <summary>
        /// Set only by the single-product constructor; it stays null on the multi-product path,
        /// where SingleProduct is never called.
        /// </summary>
        ProductConfiguration _productConfig;
        public ProductConfiguration ProductConfig
        {
            get => _productConfig;
            set
            {
                // Equal values return early, so the binding is not notified again for an unchanged
                // value.
                if (Equals(_productConfig, value)) return;
                _productConfig = value;
                OnPropertyChanged("ProductConfig");
            }
        }

        /// <summary>
        /// Starts at 0 even when the cache is empty; AddItemsToOrder treats -1 as no selection.
        /// </summary>
        int _selectedPendingOrderIndex;
        public int SelectedPendingOrderIndex
        {
            get => _selectedPendingOrderIndex;
            set
            {
                if (_selectedPendingOrderIndex == value) { return; }
                _selectedPendingOrderIndex = value;
                OnPropertyChanged(nameof(SelectedPendingOrderIndex));
            }
        }

        Order _selectedPendingOrder;
        public Order SelectedPendingOrder
        {
            get => _selectedPendingOrder;
            set
            {
                if (Equals(_selectedPendingOrder, value)) return;
                _selectedPendingOrder = value;
                OnPropertyChanged("SelectedPendingOrder");
            }
        }

        List<Order> _pendingOrders;
        public List<Order> PendingOrders
        {
            get => _pendingOrders;
            set
            {
                if (Equals(_pendingOrders, value)) return;
                _pendingOrders = value;
                OnPropertyChanged("PendingOrders");
            }
        }

        /// <summary>
        /// This flag and ShowSingleItemDetails are always set as an opposite pair, so exactly one
        /// of the two layouts shows.
        /// </summary>
        bool _showMultipleItemsCount;
        public bool ShowMultipleItemsCount
        {
            get => _showMultipleItemsCount;
            set
            {
                if (_showMultipleItemsCount == value) { return; }
                _showMultipleItemsCount = value;
                OnPropertyChanged(nameof(ShowMultipleItemsCount));
            }
        }

        bool _showSingleItemDetails;
        public bool ShowSingleItemDetails
        {
            get => _showSingleItemDetails;
            set
            {
                if (_showSingleItemDetails == value) { return; }
                _showSingleItemDetails = value;
                OnPropertyChanged(nameof(ShowSingleItemDetails));
            }
        }

        /// <summary>
        /// Holds either the configuration's own quantity or the priced estimate, chosen in
        /// SingleProduct.
        /// </summary>
        decimal _productQuantity;
        public decimal ProductQuantity
        {
            get => _productQuantity;
            set
            {
                if (decimal.Equals(_productQuantity, value)) { return; }
                _productQuantity = value;
                OnPropertyChanged(nameof(ProductQuantity));
            }
        }

        bool _showProductOptions;
        public bool ShowProductOptions
        {
            get => _showProductOptions;
            set
            {
                if (_showProductOptions == value) { return; }
                _showProductOptions = value;
                OnPropertyChanged(nameof(ShowProductOptions));
            }
        }

        string _productOptions;
        public string ProductOptions
        {
            get => _productOptions;
            set
            {
                if (string.Equals(_productOptions, value, StringComparison.Ordinal)) { return; }
                _productOptions = value;
                OnPropertyChanged(nameof(ProductOptions));
            }
        }

        string _productPrice;
        public string ProductPrice
        {
            get => _productPrice;
            set
            {
                if (string.Equals(_productPrice, value, StringComparison.Ordinal)) { return; }
                _productPrice = value;
                OnPropertyChanged(nameof(ProductPrice));
            }
        }

        /// <summary>
        /// Either empty or " (Est. Price)", appended after the price when an estimated quantity is
        /// in use.
        /// </summary>
        string _productEstPriceText;
        public string ProductEstPriceText
        {
            get => _productEstPriceText;
            set
            {
                if (string.Equals(_productEstPriceText, value, StringComparison.Ordinal)) { return; }
                _productEstPriceText = value;
                OnPropertyChanged(nameof(ProductEstPriceText));
            }
        }

        string _addItemsCount;
        public string AddItemsCount
        {
            get => _addItemsCount;
            set
            {
                if (string.Equals(_addItemsCount, value, StringComparison.Ordinal)) { return; }
                _addItemsCount = value;
                OnPropertyChanged(nameof(AddItemsCount));
            }
        }

        /// <summary>
        /// Display text for the picked order: its delivery start as weekday name and
        /// month/day/year, then the formatted delivery window.
        /// </summary>
        string _selectedOrder;
        public string SelectedOrder
        {
            get => _selectedOrder;
            set
            {
                if (string.Equals(_selectedOrder, value, StringComparison.Ordinal)) { return; }
                _selectedOrder = value;
                OnPropertyChanged(nameof(SelectedOrder));
            }
        }

        /// <summary>
        /// Stored by the list constructor; only its count is shown on the page.
        /// </summary>
        List<ProductConfiguration> MultipleProducts { get; set; }

        /// <summary>
        /// The three command setters are private, and the commands are created once in each
        /// constructor before BindingContext is set.
        /// </summary>
        System.Windows.Input.ICommand _addItemsToOrderCommand;
        public System.Windows.Input.ICommand AddItemsToOrderCommand
        {
            get => _addItemsToOrderCommand;
            private set
            {
                if (Equals(_addItemsToOrderCommand, value)) return;
                _addItemsToOrderCommand = value;
                OnPropertyChanged(nameof(AddItemsToOrderCommand));
            }
        }

        System.Windows.Input.ICommand _dismissOverlayCommand;
        public System.Windows.Input.ICommand DismissOverlayCommand
        {
            get => _dismissOverlayCommand;
            private set
            {
                if (Equals(_dismissOverlayCommand, value)) return;
                _dismissOverlayCommand = value;
                OnPropertyChanged(nameof(DismissOverlayCommand));
            }
        }

        System.Windows.Input.ICommand _showPickerItemsCommand;
        public System.Windows.Input.ICommand ShowPickerItemsCommand
        {
            get => _showPickerItemsCommand;
            private set
            {
                if (Equals(_showPickerItemsCommand, value)) return;
                _showPickerItemsCommand = value;
                OnPropertyChanged(nameof(ShowPickerItemsCommand));
            }
        }

        public ModifySelectOrderOverlay(ProductConfiguration productConfig) {
            InitializeComponent();

            // Must be assigned before SingleProduct runs, since that method reads ProductConfig.
            ProductConfig = productConfig;
            // PendingOrders refers to the service's cache list, so reading Count here needs that
            // cache to be non-null. An empty cache leaves the index at 0 and SelectedPendingOrder
            // null, which AddItemsToOrder treats as no selection.
            PendingOrders = OrderService.Instance.PendingOrderCache;

            if (PendingOrders.Count > 0) {
                SelectedPendingOrderIndex = 0;
                SelectedPendingOrder = PendingOrders[0];
            }

            // A null SelectedItem, such as a cleared picker, leaves the previous SelectedOrder
            // text in place.
            OrdersPicker.SelectedIndexChanged += (s, e) => {
                if (OrdersPicker.SelectedItem != null) {
                    var selectedOrder = (Order)OrdersPicker.SelectedItem;
                    SelectedOrder = selectedOrder?.DeliveryTimeslot.StartDZ.ToString("dddd, MM/dd/yyyy") + " " + selectedOrder?.DeliveryTimeslot.FormattedDelivery();
                }
            };

            ShowPickerItemsCommand = new Command<Picker>((picker) => ShowPickerItems(picker));
            DismissOverlayCommand = new Command(() => DismissOverlay());
            AddItemsToOrderCommand = new Command(() => AddItemsToOrder());

            // SingleProduct is async void and not awaited, so the page binds before prices arrive;
            // each property notifies when its value is later filled in.
            SingleProduct();
            // Binding to the page itself lets the XAML use the properties above directly.
            BindingContext = this;
        }

        /// <summary>
        /// Unlike the single-product constructor, this leaves ProductConfig null and shows only a
        /// count.
        /// </summary>
        public ModifySelectOrderOverlay(List<ProductConfiguration> multipleProducts) {
            InitializeComponent();

            MultipleProducts = multipleProducts;
            PendingOrders = OrderService.Instance.PendingOrderCache;

            if (PendingOrders.Count > 0) {
                SelectedPendingOrderIndex = 0;
                SelectedPendingOrder = PendingOrders[0];
            }
            OrdersPicker.SelectedIndexChanged += (s, e) => {
                if (OrdersPicker.SelectedItem != null) {
                    var selectedOrder = (Order)OrdersPicker.SelectedItem;
                    SelectedOrder = selectedOrder?.DeliveryTimeslot.StartDZ.ToString("dddd, MM/dd/yyyy") + " " + selectedOrder?.DeliveryTimeslot.FormattedDelivery();
                }
            };

            ShowPickerItemsCommand = new Command<Picker>((picker) => ShowPickerItems(picker));
            DismissOverlayCommand = new Command(() => DismissOverlay());
            AddItemsToOrderCommand = new Command(() => AddItemsToOrder());

            // For example, 3 products give "Add 3 items to your order?".
            MultipleProductCount(multipleProducts.Count);
            BindingContext = this;
        }

        public async void SingleProduct() {
            // Option text is fetched only when the configuration has options; otherwise it is
            // empty and the options section stays hidden.
            var options = ProductConfig.Options != null ? await ProductService.Instance.GetOptionsAsString(ProductConfig) : string.Empty;
            ProductOptions = options;
            // The options section shows only when the text has at least one non-whitespace
            // character.
            ShowProductOptions = !string.IsNullOrEmpty(ProductOptions) && !string.IsNullOrWhiteSpace(ProductOptions);

            var itemPrice = await ProductConfig.CalcTotalPrice(true);
            var productPrice = itemPrice?.TotalPrice;
            // A computed total of exactly 0 falls back to the cached product's current price. A
            // null result leaves productPrice null, and null == 0 is false, so ProductPrice stays
            // unset.
            if (productPrice == 0) { productPrice = ProductConfig.CachedProduct.CurrentPrice; }

            if (productPrice != null) {
                // "C" formats as currency in the current culture.
                ProductPrice = productPrice.Value.ToString("C");
            }

            if (itemPrice != null && itemPrice.EstimatedQuantity.HasValue) {
                // An estimate of 0.01 or less counts as no estimate: the configured quantity shows
                // without the suffix. An estimate of 0.5 shows 0.5 with " (Est. Price)". With no
                // estimate at all, ProductQuantity keeps its previous value.
                if (itemPrice.EstimatedQuantity.HasValue && itemPrice.EstimatedQuantity <= 0.01M) {
                    ProductEstPriceText = "";
                    ProductQuantity = ProductConfig.Quantity;
                }
                else {
                    ProductEstPriceText = " (Est. Price)";
                    ProductQuantity = itemPrice.EstimatedQuantity.Value;
                }
            }

            // The details are revealed only after both awaits complete.
            ShowSingleItemDetails = true;
            ShowMultipleItemsCount = false;
        }

        void MultipleProductCount(int count) {
            AddItemsCount = "Add " + count + " items to your order?";
            ShowSingleItemDetails = false;
            ShowMultipleItemsCount = true;
        }

        void ShowPickerItems(Picker ordersPicker) {
            // Focusing a Picker opens its selection list; an already focused picker is left alone.
            if (!ordersPicker.IsFocused) ordersPicker.Focus();
        }

        async void AddItemsToOrder() {
            // The popup is closed before validation, so the alert and any later tab switch appear
            // over the underlying page.
            await PopupNavigation.Instance.PopAsync();

            if (SelectedPendingOrderIndex == -1 || SelectedPendingOrder == null) {
                AlertHelper.ShowAlert("Please select a pending order to add to.");
                // PendingOrderSelected is invoked without a null check on every path, so callers
                // must assign it before the user can confirm or dismiss.
                PendingOrderSelected.Invoke(false);
                return;
            }

            if (SelectedPendingOrder.OrderDetails == null) {
                // Details are loaded lazily and stored on the cached order, so a later call for
                // the same order reuses them.
                SelectedPendingOrder.OrderDetails = await OrderService.Instance.GetOrderDetails(SelectedPendingOrder.Id, false);
            }

            await ModifyPendingOrder(SelectedPendingOrder.OrderDetails.OrderNumber);
        }

        /// <summary>
        /// On errors it reports false and leaves the current tab. On success it switches to the Bag
        /// tab first, then reports true.
        /// </summary>
        async Task ModifyPendingOrder(long orderNumber) {
            var modifyResponse = await OrderService.Instance.OrderModify(orderNumber);
            if (modifyResponse.HasErrors) {
                PendingOrderSelected.Invoke(false);
                return;
            }

            FormsHelperMethods.FormsHelper.SwitchToTab(GlobalTabSection.Bag, null);
            PendingOrderSelected.Invoke(true);
        }

        async void DismissOverlay() {
            // The caller is notified before the popup is removed.
            PendingOrderSelected.Invoke(false);
            await PopupNavigation.Instance.PopAsync();
        }

        /// <summary>
        /// Receives true only after a successful modify in ModifyPendingOrder; every other exit
        /// passes false.
        /// </summary>
        public Action<bool> PendingOrderSelected;

        protected override void OnAppearing() {
            base.OnAppearing();

            // Together with OnDisappearing, this marks a popup as open only while this page is
            // visible.
            FormsHelperMethods.FormsHelper.MarkRgPopupOpen(true);
        }

        protected override void OnDisappearing() {
            // The mark is cleared before the base handler runs, the reverse of the order in
            // OnAppearing.
            FormsHelperMethods.FormsHelper.MarkRgPopupOpen(false);

            base.OnDisappearing();
        }
    }
}
