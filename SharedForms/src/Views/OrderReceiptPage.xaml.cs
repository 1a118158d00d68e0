/*
 * Shows the receipt for one order. The constructor wires the cancel and hide commands, stores the
 * order id and starts LoadOrderDetails, which fetches the order from OrderService.Instance and
 * fills the bindable properties. The page is its own BindingContext, and each property setter
 * raises OnPropertyChanged only when the value changes, using ordinal comparison for strings and
 * object equality for everything else. DisplayPaymentMethod picks the payment label, icon and
 * details. The cart list height is summed from group and item counts, and cancelling ends any
 * modify session for this order before the cancel request is sent.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderReceiptPage : ContentPage
    {
        OrderDetail _orderDetail;
        /// <summary>
        /// Null until LoadOrderDetails succeeds; the cancel command checks for null, so it does
        /// nothing before then.
        /// </summary>
        public OrderDetail orderDetail
        {
            get => _orderDetail;
            set
            {
                if (Equals(_orderDetail, value)) return;
                _orderDetail = value;
                OnPropertyChanged(nameof(orderDetail));
            }
        }

        /// <summary>
        /// Plain field with no change notification; LoadOrderDetails and the cancel command both
        /// read it.
        /// </summary>
        public long OrderID;

        string _deliveryTime;
        string _deliveryDate;

        public string DeliveryTime
        {
            get => _deliveryTime;
            set
            {
                if (string.Equals(_deliveryTime, value, StringComparison.Ordinal)) return;
                _deliveryTime = value;
                OnPropertyChanged(nameof(DeliveryTime));
            }
        }

        /// <summary>
        /// Filled from the reservation date as the full weekday, full month name, two-digit day and
        /// four-digit year, followed by a trailing space.
        /// </summary>
        public string DeliveryDate
        {
            get => _deliveryDate;
            set
            {
                if (string.Equals(_deliveryDate, value, StringComparison.Ordinal)) return;
                _deliveryDate = value;
                OnPropertyChanged(nameof(DeliveryDate));
            }
        }

        CartSummaryViewModel _cartSummary;

        public CartSummaryViewModel CartSummary
        {
            get => _cartSummary;
            set
            {
                if (Equals(_cartSummary, value)) return;
                _cartSummary = value;
                OnPropertyChanged(nameof(CartSummary));
            }
        }

        CartViewModel _cart;

        public CartViewModel Cart
        {
            get => _cart;
            set
            {
                if (Equals(_cart, value)) return;
                _cart = value;
                OnPropertyChanged(nameof(Cart));
            }
        }

        string _paymentMethodDetails;

        public string PaymentMethodDetails
        {
            get => _paymentMethodDetails;
            set
            {
                if (String.Equals(_paymentMethodDetails, value, StringComparison.Ordinal)) return;
                _paymentMethodDetails = value;
                OnPropertyChanged(nameof(PaymentMethodDetails));
            }
        }

        string _paymentMethodImage;

        public string PaymentMethodImage
        {
            get => _paymentMethodImage;
            set
            {
                if (String.Equals(_paymentMethodImage, value, StringComparison.Ordinal)) return;
                _paymentMethodImage = value;
                OnPropertyChanged(nameof(PaymentMethodImage));
            }
        }

        string _paymentMethodName;

        /// <summary>
        /// Set only inside DisplayPaymentMethod; it holds the account email in the IsPayPal and
        /// IsVenmo branches and the formatted card type in the others.
        /// </summary>
        public string PaymentMethodName
        {
            get => _paymentMethodName;
            private set
            {
                if (String.Equals(_paymentMethodName, value, StringComparison.Ordinal)) return;
                _paymentMethodName = value;
                OnPropertyChanged(nameof(PaymentMethodName));
            }
        }

        ObservableCollection<CartItemGroup<string, LineItem>> cartItemsGroup;

        public ObservableCollection<CartItemGroup<string, LineItem>> CartItemsGroup
        {
            get => cartItemsGroup;
            set
            {
                if (Equals(cartItemsGroup, value)) return;
                cartItemsGroup = value;
                OnPropertyChanged(nameof(CartItemsGroup));
            }
        }

        /// <summary>
        /// Sum of 25 per department header and 70 per line item, added up in LoadOrderDetails and
        /// then applied to the list's HeightRequest.
        /// </summary>
        double _listHeight = 0;
        public double CartListHeight
        {
            get => _listHeight;
            set
            {
                if (_listHeight == value) return;
                _listHeight = value;
                OnPropertyChanged(nameof(CartListHeight));
            }
        }
        
        bool _isNonDeliveryPassReceipt;
        /// <summary>
        /// True when the cart is not made up only of a delivery pass; LoadOrderDetails also uses it
        /// to choose ReceiptHeader.
        /// </summary>
        public bool IsNonDeliveryPassReceipt
        {
            get => _isNonDeliveryPassReceipt;
            set
            {
                if (_isNonDeliveryPassReceipt == value) return;
                _isNonDeliveryPassReceipt = value;
                OnPropertyChanged(nameof(IsNonDeliveryPassReceipt));
            }
        }

        string _receiptHeader;
        public string ReceiptHeader
        {
            get => _receiptHeader;
            set
            {
                if (String.Equals(_receiptHeader, value, StringComparison.Ordinal)) return;
                _receiptHeader = value;
                OnPropertyChanged(nameof(ReceiptHeader));
            }
        }

        ICommand _cancelOrderCommand;
        public ICommand CancelOrderCommand
        {
            get => _cancelOrderCommand;
            private set
            {
                if (Equals(_cancelOrderCommand, value)) return;
                _cancelOrderCommand = value;
                OnPropertyChanged(nameof(CancelOrderCommand));
            }
        }

        /// <summary>
        /// Only the IsVenmo branch of DisplayPaymentMethod sets this to true; every other branch
        /// clears it.
        /// </summary>
        bool _shouldShowVenmoText;
        public bool ShouldShowVenmoText {
            get => _shouldShowVenmoText;
            set
            {
                if (_shouldShowVenmoText == value) return;
                _shouldShowVenmoText = value;
                OnPropertyChanged(nameof(ShouldShowVenmoText));
            }
        }

        ICommand _hideClickCommand;

        public ICommand HideClickCommand
        {
            get => _hideClickCommand;
            set
            {
                if (Equals(_hideClickCommand, value)) return;
                _hideClickCommand = value;
                OnPropertyChanged(nameof(HideClickCommand));
            }
        }
        
        public CartSummaryViewModel CartSummaryVM
        {
            get => _cartSummaryVM;
            set
            {
                if (Equals(_cartSummaryVM, value)) return;
                _cartSummaryVM = value;
                OnPropertyChanged(nameof(CartSummaryVM));
            }
        }

        private CartSummaryViewModel _cartSummaryVM;


        public OrderReceiptPage(long orderId, bool showCancelOrder = true)
        {
            // Must run first, because the named XAML elements CancelOrderContainer and
            // CartListView are not available until the component is initialized.
            InitializeComponent();
            CancelOrderContainer.IsVisible = showCancelOrder;
            Title = "RECEIPT";
            HideClickCommand = new Command(async () => await BackAsync());
            CancelOrderCommand = new Command(async () =>
            {
                // Null while details are still loading or after the load failed, and in either
                // case there is no order number to cancel.
                if (orderDetail == null)
                    return;
                var clicked = await DisplayAlert("You're canceling?", "It's OK--stuff comes up.", "Cancel Order", "Nevermind");
                
                if (clicked)
                {
                    var spinner = ProgressHelper.ShowGlobalProgressSpinner();
                    
                    // When this order is the one being modified, the modify session is ended and
                    // the flag cleared before the cancel request, so the service is not left in
                    // modify mode for a canceled order.
                    if (OrderService.Instance.InModifyMode && OrderService.Instance.CurrentModifyingOrderId == OrderID)
                    {
                        await OrderService.Instance.OrderModifyCancel();
                        OrderService.Instance.InModifyMode = false;
                    }
                    
                    var response = await OrderService.Instance.CancelOrder(orderDetail.OrderNumber);
                    
                    // The spinner is hidden before any alert so it does not cover the message; the
                    // null-conditional allows ShowGlobalProgressSpinner to return null.
                    spinner?.HideSpinner();
                    
                    if (response.HasErrors)
                    {
                        AlertHelper.ShowAlert("Your order can't be canceled because it's still making its way to us through the interwebs", "If you realllllly need to cancel, check back again in a few moments or chat with our sidekicks.");
                    }
                    else
                    {
                        AlertHelper.ShowAlert("Your order has been canceled. Sad face.");
                        AnalyticsService.OrderCancelled(orderDetail);
                    }
                    // Navigation back happens after both a successful and a failed cancel request.
                    FormsHelper.NavigateBack(false, false, true, null);
                }
            });
            // Assigned before LoadOrderDetails because that method reads OrderID; the cancel
            // command reads it only later, when invoked.
            OrderID = orderId;
            // Not awaited: the async void method returns at its first await, so the constructor
            // goes on to hook events and set BindingContext while the request is pending, and the
            // later property changes update the bindings.
            LoadOrderDetails();

            CartListView.ItemTapped += async (sender, e) =>
            {
                // Clearing SelectedItem after a tap removes the selection highlight, so rows act
                // as display-only rows; taps with no item are ignored.
                if (e.Item == null)
                    return;
                ((ListView)sender).SelectedItem = null;
            };
            
            BindingContext = this;
        }

        public async void LoadOrderDetails()
        {
            var orderDetailResponse = await OrderService.Instance.GetOrderDetails(OrderID, false);

            // On a null response only an alert is shown; every bound property keeps its earlier
            // value and orderDetail stays null.
            if (orderDetailResponse == null)
            {
                await DisplayAlert("Oops", "Something went wrong gathering your info for this order.", "OK");
                return;
            }

            orderDetail = orderDetailResponse;

            IsNonDeliveryPassReceipt = !orderDetail.CartDetail.DeliveryPassCartOnly;
            ReceiptHeader = IsNonDeliveryPassReceipt ? "DELIVERY" : "DeliveryPass";
            DeliveryDate = orderDetail.ReservationDateTime.ToString("dddd, MMMM dd, yyyy ");
            DeliveryTime = orderDetail.ReservationTimeRange;
            // The summary comes from one CartViewModel and the grouped list from a second one,
            // built from the same CartDetail with the same arguments.
            CartViewModel CartVM = new CartViewModel(orderDetail.CartDetail, false, false);
            CartSummaryVM = CartVM.CartSummaryViewModel;
            DisplayPaymentMethod(orderDetail.PaymentMethod);

            Cart = new CartViewModel(orderDetail.CartDetail, false, false);

            CartItemsGroup = new ObservableCollection<CartItemGroup<string, LineItem>>();

            // Builds one group per department, keyed by DepartmentName and holding each entry's
            // Item. For example, two departments with 3 and 1 items give 2 × 25 + 4 × 70 = 330 on
            // a fresh page.
            for (var i = 0; i < Cart.CartItems.Count; i++)
            {
                var productGroup = new ObservableCollection<LineItem>();
                CartListHeight += 25;
                for (var j = 0; j < Cart.CartItems[i].Count; j++)
                {
                    var cartItems = Cart.CartItems[i][j];
                    var item = cartItems.Item;
                    productGroup.Add(item);
                    CartListHeight += 70;
                }

                CartItemsGroup.Add(new CartItemGroup<string, LineItem>(Cart.CartItems[i].DepartmentName, productGroup));
            }

            // HeightRequest is set directly because the total is only known after the loop.
            CartListView.HeightRequest = CartListHeight;
        }

        private async Task BackAsync()
        {
            // Pops the top page of the application main page's modal stack rather than its
            // navigation stack.
            await Application.Current.MainPage.Navigation.PopModalAsync();
        }

        private void DisplayPaymentMethod(Payment payment)
        {
            // A null payment leaves all payment properties unchanged.
            if (payment != null)
            {
                // The checks run in this order, so a payment with several flags set takes the
                // first matching branch.
                if (payment.IsPayPal)
                {
                    PaymentMethodImage = "PayPalYellow";
                    ShouldShowVenmoText = false;
                    PaymentMethodName = payment.EmailId;
                    PaymentMethodDetails = $"{payment.FormattedActnum} {payment.FormattedExp}";
                }
                else if (payment.IsVenmo)
                {
                    PaymentMethodImage = "VenmoIcon"; 
                    ShouldShowVenmoText = true;
                    PaymentMethodName = payment.EmailId;
                    PaymentMethodDetails = $"{payment.FormattedActnum} {payment.FormattedExp}";
                }
                else if (payment.IsMasterPass)
                {
                    // This branch and the final one do not set PaymentMethodImage, so it keeps
                    // whatever value it had, which is null on a fresh page.
                    ShouldShowVenmoText = false;
                    PaymentMethodName = payment.CardTypeFormatted;
                    // Unlike the other branches, the details come from the single combined
                    // FormattedActnumExpDate value rather than the number and expiry joined by a
                    // space.
                    PaymentMethodDetails = payment.FormattedActnumExpDate;
                }
                else
                {
                    ShouldShowVenmoText = false;
                    PaymentMethodName = payment.CardTypeFormatted;
                    PaymentMethodDetails = $"{payment.FormattedActnum} {payment.FormattedExp}";
                }
            }
        }
    }
}
