/*
 * A popup page that shows the signed-in user's name and email, lets the user pick an order through
 * a second popup, and then opens the credit request flow for that order. The current choice lives
 * in CreditRequestSingletonService: OrderValue holds its display text and OrderCR the order
 * object. A PropertyChanged handler enables or disables Continue from OrderValue; it is attached
 * in OnAppearing and detached in OnDisappearing, which also resets the choice. Continue loads the
 * order's details from SelfCreditService and closes the popup only if that response has no errors.
 */
using System;
using System.Collections.Generic;

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Models;
using SharedForms.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views.CreditRequest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreditRequestOverlayPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        ObservableCollection<string> Orders
        {
            get { return _orders; }
            set
            {
                if (Equals(_orders, value))
                {
                    return;
                }

                _orders = value;
                OnPropertyChanged();
            }
        }
        ObservableCollection<string> _orders = new ObservableCollection<string>();
        SelfCreditGetOrderHistoryResponse orderHistoryResponse;
        
        public Action<SelfCreditOrder, List<SelfCreditOrderLine>> Navigate;

        public object SelectedItemValue
        {
            get { return _selectedItemValue; }
            set
            {
                if (Equals(_selectedItemValue, value))
                {
                    return;
                }

                _selectedItemValue = value;
                OnPropertyChanged();
            }
        }
        
        public ICommand HideClickCommand
        {
            get { return _hideClickCommand; }
            set
            {
                if (Equals(_hideClickCommand, value))
                {
                    return;
                }

                _hideClickCommand = value;
                OnPropertyChanged();
            }
        }
        
        
        public ICommand ContinueButtonCommand
        {
            get { return _continueButtonCommand; }
            set
            {
                if (Equals(_continueButtonCommand, value))
                {
                    return;
                }

                _continueButtonCommand = value;
                OnPropertyChanged();
            }
        }
        public ICommand PickerCommand
        {
            get { return _pickerCommand; }
            set
            {
                if (Equals(_pickerCommand, value))
                {
                    return;
                }

                _pickerCommand = value;
                OnPropertyChanged();
            }
        }

        object _selectedItemValue;        
        ICommand _hideClickCommand;
        ICommand _continueButtonCommand;
        ICommand _pickerCommand;
        /// <summary>
        /// Kept in a field so that OnDisappearing removes the same delegate instance that
        /// OnAppearing added; a new lambda would not match on -=.
        /// </summary>
        PropertyChangedEventHandler orderValueChanged;
        /// <summary>
        /// Stays false until the first OnAppearing finishes, so only later appearances sync the
        /// button by hand.
        /// </summary>
        bool hasAppeared;
        
        public CreditRequestOverlayPage()
        {
            
            InitializeComponent();
            
            // The name is first and last name joined by one space; if either is null, the
            // concatenation treats it as empty.
            NameValue.Text = AccountService.Instance.CurrentFirstName + " " +  AccountService.Instance.CurrentLastName;
            EmailValue.Text = AccountService.Instance.CurrentUserName;
            
            // Only the orderValueChanged handler enables the button again. It is not run on first
            // appearance, so the button starts disabled even if the singleton already holds an
            // order.
            ContinueButton.IsEnabled = false;
            
            // The handler is attached to the singleton while the popup is shown and removed when
            // it goes away; on reappearing the button is brought in line with the current value. The
            // string "Select An Order" must match the reset value in OnDisappearing exactly, or
            // Continue stays enabled after a reset.
            orderValueChanged = (sender, e) => {
                // Changes to any other property of the singleton are ignored.
                if (e.PropertyName == "OrderValue")
                {
                    if (CreditRequestSingletonService.Instance.OrderValue != "Select An Order")
                    {
                        // Active styling for the enabled state; the else branch applies the
                        // matching greyed-out style together with IsEnabled false.
                        ContinueButton.BackgroundColor = Color.FromHex("#408245");
                        ContinueButton.TextColor = Color.White;
                        ContinueButton.IsEnabled = true;
                    }
                    else
                    {
                        ContinueButton.BackgroundColor = Color.FromHex("#E8E8EA");
                        ContinueButton.TextColor = Color.FromHex("#858585");
                        ContinueButton.IsEnabled = false;
                    }
                }
            };
            HideClickCommand = new Command(async () => await BackAsync());
            ContinueButtonCommand = new Command(async () => await ContinueButtonActionAsync());
            
            // Seeds the bound order text from the singleton at construction.
            RequestedOrder = CreditRequestSingletonService.Instance.OrderValue;
            
            // The message payload is not used; RequestedOrder re-reads the singleton's OrderValue,
            // so the selection page must have updated the singleton before it sends "Update".
            MessagingCenter.Subscribe<CreditRequestOrderSelectionModel>(this, "Update", (order) =>
            {
                RequestedOrder = CreditRequestSingletonService.Instance.OrderValue;
            });
           // Bindings in the XAML resolve against this page's own commands and RequestedOrder.
           BindingContext = this;
        }

        private async Task BackAsync()
        {
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
        }
        
        async Task ContinueButtonActionAsync()
        {
            // If OrderCR was never set or was cleared by OnDisappearing, the user gets the
            // "Whoops" alert and nothing is loaded.
            if (CreditRequestSingletonService.Instance.OrderCR != null)
            {
                SelfCreditOrder selectedOrder = CreditRequestSingletonService.Instance.OrderCR;
                if (selectedOrder == null)
                {
                    AlertHelper.ShowAlert("No Order Selected", "Please select an order to continue");
                    return;
                }

                // Details are fetched by the order's SaleId. If the response has errors, it is
                // shown as an alert and the popup stays open so the user can retry.
                SelfCreditGetOrderDetailsResponse detailsResponse = await LoadOrderDetails(selectedOrder);
                if (detailsResponse.HasErrors)
                {
                    FdAlertHelper.ShowResponseAlert(detailsResponse);
                    return;
                }
                // The popup is closed before the next screen starts, so this page's OnDisappearing
                // runs and resets the singleton's choice.
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                FormsHelper.StartCreditRequestActivity(selectedOrder, detailsResponse);
            }
            else
            {
                AlertHelper.ShowAlert("Whoops", "Please select an order");
            }
        }
        async Task<SelfCreditGetOrderDetailsResponse> LoadOrderDetails(SelfCreditOrder order)
        {
            var orderDetails = await SelfCreditService.Instance.GetOrderDetails(order.SaleId);
            return orderDetails;
        }
        
        bool isChooseTapped;
        public ICommand ChooseTapCommand => new Command(ChooseTapped);
        public string RequestedOrder
        {
            get { return requestedOrder; }
            set {
                    if (string.Equals(requestedOrder, value, StringComparison.Ordinal))
                        return;
                    requestedOrder = value;
                // The second call passes null, which tells bindings that all properties changed,
                // so every bound value on the page is refreshed.
                OnPropertyChanged("RequestedOrder");
                OnPropertyChanged(null);
            }
        }
        string requestedOrder;
       

        /// <summary>
        /// isChooseTapped blocks repeated taps while InitPickers is awaited. For example, a second
        /// tap during the load sees true and does nothing.
        /// </summary>
        async void ChooseTapped()
        {
            if (!isChooseTapped)
            {
                isChooseTapped = true;
                CreditRequestOrderSelectionPage orderSelectionPage = new CreditRequestOrderSelectionPage();
                
                
                ObservableCollection<CreditRequestOrderSelectionModel> orderSelectionModels = await orderSelectionPage.InitPickers();
                // If there are no orders, or the list is null, no page is pushed and the tap ends
                // quietly.
                if (orderSelectionModels != null && orderSelectionModels.Count > 0)
                {
                    orderSelectionPage.CreditOrders = orderSelectionModels;
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(orderSelectionPage); 
                }
                
                // Cleared after the push or the empty result, so the next tap works again.
                isChooseTapped = false;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            CreditRequestSingletonService.Instance.PropertyChanged += orderValueChanged;
            if (hasAppeared)
                orderValueChanged(this, new PropertyChangedEventArgs("OrderValue"));
            hasAppeared = true;
            // Paired with the false call in OnDisappearing, which keeps the shared popup-open flag
            // matched to this page's visibility.
            FormsHelper.MarkRgPopupOpen(true);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The placeholder text must be the same string the handler compares against; setting
            // it here also raises the change while the handler is still attached.
            CreditRequestSingletonService.Instance.OrderValue = "Select An Order"; 
            CreditRequestSingletonService.Instance.OrderCR = null;
            // Detached last, so the singleton stops calling back into this page once it is hidden.
            CreditRequestSingletonService.Instance.PropertyChanged -= orderValueChanged;
            FormsHelper.MarkRgPopupOpen(false);
        }
    }
}
