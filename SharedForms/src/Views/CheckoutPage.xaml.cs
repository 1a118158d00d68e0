  /*
   * Code-behind for the checkout screen, which serves as its own binding context and exposes
   * bindable properties that raise PropertyChanged only when a value really changes. The
   * constructor wires the commands and subscribes to cart, address and order-modify events. It
   * also publishes the static RefreshCheckout delegate so outside code can trigger a reload. On
   * every appearance the page resubscribes and runs ReloadCheckoutPage(true), which proceeds in
   * order: it fetches MasterPass data only while mpresponse is null, loads order history, reads
   * the session's Venmo flag to choose the payment layout, optionally re-reviews the order, and
   * finally calls ReloadPage. The mpresponse field and the LinkMasterPassV7Button container are
   * the state shared between MasterPassCheckoutData and that layout step.
   */
  using System;
  using System.Windows.Input;
  
  using Xamarin.Forms;
  
  using BELLERIA.Data;
  using Talvador.Core;
  using System.Threading.Tasks;
  using SharedForms.Controls;
  using Rg.Plugins.Popup.Extensions;
  using SharedForms.Models;
  
  namespace SharedForms.Views {
      
      public partial class CheckoutPage : ContentPage, IAlertHandle
      {
          /// <summary>
          /// Assigned in the constructor with a lambda that captures the page. Each newly
          /// constructed CheckoutPage therefore replaces it, and callers always reach the most
          /// recently constructed instance.
          /// </summary>
          public static Action<bool> RefreshCheckout;
  
          /// <summary>
          /// Every command property follows the same pattern: Equals short-circuits when the same
          /// instance is assigned again, so bindings are notified only on a real replacement.
          /// </summary>
          public ICommand LinkPayPalCommand
          {
              get => _linkPayPalCommand;
              set
              {
                  if (Equals(_linkPayPalCommand, value)) return;
                  _linkPayPalCommand = value;
                  OnPropertyChanged();
              }
          }
  
          public ICommand LinkVenmoCommand
          {
              get => _linkVenmoCommand;
              set
              {
                  if (Equals(_linkVenmoCommand, value)) return;
                  _linkVenmoCommand = value;
                  OnPropertyChanged();
              }
          }
  
          public ICommand CancelChangesCommand
          {
              get => _cancelChangesCommand;
              set
              {
                  if (Equals(_cancelChangesCommand, value)) return;
                  _cancelChangesCommand = value;
                  OnPropertyChanged();
              }
          }
  
          public ICommand ButtonApplyPromoCode
          {
              get => _applyPromo;
              set
              {
                  if (Equals(_applyPromo, value)) return;
                  _applyPromo = value;
                  OnPropertyChanged();
              }
          }
  
          /// <summary>
          /// String properties compare ordinally. A change in letter case alone counts as a change
          /// and notifies, while assigning null over null returns early without notifying.
          /// </summary>
          public string DeliveryAddress
          {
              get => _deliveryAddress;
              set
              {
                  if (String.Equals(_deliveryAddress, value, StringComparison.Ordinal)) return;
                  _deliveryAddress = value;
                  OnPropertyChanged();
              }
          }
  
          public string DeliveryTimeslot
          {
              get => _deliveryTimeslot;
              set
              {
                  if (String.Equals(_deliveryTimeslot, value, StringComparison.Ordinal)) return;
                  _deliveryTimeslot = value;
                  OnPropertyChanged();
              }
          }
  
          public string PaymentMethod
          {
              get => _paymentMethod;
              set
              {
                  if (String.Equals(_paymentMethod, value, StringComparison.Ordinal)) return;
                  _paymentMethod = value;
                  OnPropertyChanged();
              }
          }
  
          public string DeliveryInstruction
          {
              get => _deliveryInstruction;
              set
              {
                  if (String.Equals(_deliveryInstruction, value, StringComparison.Ordinal)) return;
                  _deliveryInstruction = value;
                  OnPropertyChanged();
              }
          }
  
          public string MobileNumber
          {
              get => _mobileNumber;
              set
              {
                  if (String.Equals(_mobileNumber, value, StringComparison.Ordinal)) return;
                  _mobileNumber = value;
                  OnPropertyChanged();
              }
          }
  
          public string Tip
          {
              get => _tip;
              set
              {
                  if (String.Equals(_tip, value, StringComparison.Ordinal)) return;
                  _tip = value;
                  OnPropertyChanged();
              }
          }
  
          public string PromoCode
          {
              get => _promoCode;
              set
              {
                  if (String.Equals(_promoCode, value, StringComparison.Ordinal)) return;
                  _promoCode = value;
                  OnPropertyChanged();
              }
          }
  
          /// <summary>
          /// Value-type flags compare with ==, so re-assigning the current value raises no
          /// notification.
          /// </summary>
          public bool ShowPaymentThumbnail
          {
              get => _showPaymentThumbnail;
              set
              {
                  if (_showPaymentThumbnail == value) return;
                  _showPaymentThumbnail = value;
                  OnPropertyChanged();
              }
          }
  
          public ImageSource PaymentThumbnail
          {
              get => _paymentThumbnail;
              set
              {
                  if (Equals(_paymentThumbnail, value)) return;
                  _paymentThumbnail = value;
                  OnPropertyChanged();
              }
          }
  
          public CartViewModel CartSummary
          {
              get => _cartSummary;
              set
              {
                  if (Equals(_cartSummary, value)) return;
                  _cartSummary = value;
                  OnPropertyChanged();
              }
          }
  
          /// <summary>
          /// Like the other flags, this stores the value and raises PropertyChanged only when it
          /// flips between true and false.
          /// </summary>
          public bool IsTipHasValue {
              get => _isTipHasValue;
              set {
                  if (_isTipHasValue == value) return;
                  _isTipHasValue = value;
                  OnPropertyChanged();
              }
          }
  
          public bool IsPromoHasValue {
              get => _isPromoHasValue;
              set {
                  if (_isPromoHasValue == value) return;
                  _isPromoHasValue = value;
                  OnPropertyChanged();
              }
          }
  
          public bool IsMobileHasValue {
              get => _isMobileHasValue;
              set {
                  if (_isMobileHasValue == value) return;
                  _isMobileHasValue = value;
                  OnPropertyChanged();
              }
          }
  
          public bool IsInstructionHasValue {
              get => _isInstructionHasValue;
              set {
                  if (_isInstructionHasValue == value) return;
                  _isInstructionHasValue = value;
                  OnPropertyChanged();
              }
          }
  
          public bool IsPaymentHasValue {
              get => _isPaymentHasValue;
              set {
                  if (_isPaymentHasValue == value) return;
                  _isPaymentHasValue = value;
                  OnPropertyChanged();
              }
          }
  
          public bool IsTimeslotHasValue {
              get => _isTimeslotHasValue;
              set {
                  if (_isTimeslotHasValue == value) return;
                  _isTimeslotHasValue = value;
                  OnPropertyChanged();
              }
          }
          
          /// <summary>
          /// Notifies bindings only when the modify state actually toggles.
          /// </summary>
          public bool IsInModifyMode {
              get => _isInModifyMode;
              set {
                  if (_isInModifyMode == value) return;
                  _isInModifyMode = value;
                  OnPropertyChanged();
              }
          }
  
          public CartSummaryViewModel CartSummaryVM
          {
              get => _cartSummaryVM;
              set
              {
                  if (Equals(_cartSummaryVM, value)) return;
                  _cartSummaryVM = value;
                  OnPropertyChanged();
              }
          }
  
          /// <summary>
          /// Set by ReloadCheckoutPage from the session configuration. It decides whether the
          /// MasterPass container goes into the vertical or the horizontal payment stack.
          /// </summary>
          public bool IsVenmoEnabled
          {
              get => _isVenmoEnabled;
              set
              {
                  if (_isVenmoEnabled == value) return;
                  _isVenmoEnabled = value;
                  OnPropertyChanged();
              }
          }
  
          /// <summary>
          /// Reference-equality style check via Equals; a new response object notifies even when
          /// its contents match the old one.
          /// </summary>
          public CartApplyPromoCodeResponse PromoCodeResponse
          {
              get => _promoCodeResponse;
              set
              {
                  if (Equals(_promoCodeResponse, value)) return;
                  _promoCodeResponse = value;
                  OnPropertyChanged();
              }
          }
  
          public CartDetail CartDetail
          {
              get => _cartDetail;
              set
              {
                  if (Equals(_cartDetail, value)) return;
                  _cartDetail = value;
                  OnPropertyChanged();
              }
          }
          
          private ICommand _linkPayPalCommand;
          private ICommand _linkVenmoCommand;
          private ICommand _cancelChangesCommand;
          private ICommand _applyPromo;
          private string _deliveryAddress;
          private string _deliveryTimeslot;
          private string _paymentMethod;
          private string _deliveryInstruction;
          private string _mobileNumber;
          private string _tip;
          private string _promoCode;
          private bool _showPaymentThumbnail;
          private ImageSource _paymentThumbnail;
          private CartViewModel _cartSummary;
          private bool _isTipHasValue;
          private bool _isPromoHasValue;
          private bool _isMobileHasValue;
          private bool _isInstructionHasValue;
          private bool _isPaymentHasValue;
          private bool _isTimeslotHasValue;
          private bool _isInModifyMode;
          private CartSummaryViewModel _cartSummaryVM;
          private bool _isVenmoEnabled;
          private CartApplyPromoCodeResponse _promoCodeResponse;
          private CartDetail _cartDetail;
          
          /// <summary>
          /// Built in the constructor and filled by MasterPassCheckoutData with at most one
          /// MasterPassV7Button. Its child count is what ReloadCheckoutPage checks before placing
          /// it into a payment stack.
          /// </summary>
          private StackLayout LinkMasterPassV7Button;
          private bool visitedAddressSelectionView = false;
          private bool visitedTimeSlotSelectionView = false;
          private bool visitedPaymentSelectionView = false;
          private bool navigatingFromAddressSelectionView = false;
          private bool navigatingFromTimeSlotSelectionView = false;
          private bool navigationfromPaymentSelectionView = false;
          private string _deliveryPassProductName;
  
          /// <summary>
          /// Cached MasterPass response. ReloadCheckoutPage fetches only while this is null. An
          /// exception leaves the field unchanged, so a failed first fetch is retried on the next
          /// reload, while a response carrying errors is stored and not refetched.
          /// </summary>
          protected MasterPassCheckoutResponseV7 mpresponse = null;
          
          /// <summary>
          /// Subscriptions made here are undone in OnDisappearing and redone in OnAppearing. The
          /// order-modify handler and RefreshCheckout are never detached in this class.
          /// </summary>
          public CheckoutPage() {
              InitializeComponent();
              NavigationPage.SetBackButtonTitle(this, "");
  
              // Promo-code command is created further down; these three point at instance methods
              // of the page.
              LinkPayPalCommand = new Command(LinkPayPalPaymentOption);
              LinkVenmoCommand = new Command(LinkVenmoPaymentOption);
              CancelChangesCommand = new Command(CancelChanges);
  
              // Both handlers are attached here, attached again on each appearance and detached in
              // OnDisappearing.
              CartService.Instance.CartUpdated += OnCartUpdated;
              AddressService.Instance.CurrentAddressChanged += OnCurrentAddressChanged;
              
              // The reload flag is passed straight through; true adds a background order review
              // before ReloadPage.
              RefreshCheckout = (bool reload) => {
                  ReloadCheckoutPage(reload);
              };
              
              // The handler is wrapped by WeakRefHelper.MakeWeakAction and marshalled to the main
              // thread. When the service reports the end of modify mode (true), the page navigates
              // back. In both cases the place-order and cancel buttons are re-enabled.
              OrderService.Instance.OrderModifyStatusChanged += WeakRefHelper.MakeWeakAction<bool>(isEndingModifyMode => MainThreadHelper.InvokeOnMainThreadIfRequired(async () => {
                  if (isEndingModifyMode) BackAsync();
                  PlaceOrderButton.IsEnabled = true;
                  CancelSaveChangesButton.IsEnabled = true;
              }));
  
              // Reads promoCodeEntry.Text at the moment the command runs rather than the bound
              // PromoCode property.
              ButtonApplyPromoCode = new Command(() => { ApplyPromoCode(promoCodeEntry.Text); });
              
              // Empty container for the MasterPass button, centred and given an accessible name so
              // screen readers announce it even before a button is added.
              LinkMasterPassV7Button = new StackLayout();
              LinkMasterPassV7Button.Orientation = StackOrientation.Vertical;
              LinkMasterPassV7Button.Padding = new Thickness(6, 0, 6, 0);
              LinkMasterPassV7Button.Spacing = 0;
              LinkMasterPassV7Button.HorizontalOptions = LayoutOptions.CenterAndExpand;
              LinkMasterPassV7Button.VerticalOptions = LayoutOptions.StartAndExpand;
              AutomationProperties.SetIsInAccessibleTree(LinkMasterPassV7Button, true);
              AutomationProperties.SetName(LinkMasterPassV7Button, "Pay via Master Pass");
  
              // Set last, after the commands exist, so XAML bindings resolve against this page's
              // properties.
              BindingContext = this;
          }
  
          /// <summary>
          /// Only tablets react to an address change here. On other idioms the change is ignored
          /// until the next reload.
          /// </summary>
          private void OnCurrentAddressChanged() {
              if (Device.Idiom == TargetIdiom.Tablet) {
                  ReloadPage();
              }
          }
  
          /// <summary>
          /// On tablets the order review is re-run off the UI thread and awaited first, using
          /// whether the cart is a delivery-pass cart. ReloadPage then runs for every idiom.
          /// </summary>
          private async void OnCartUpdated() {
              if (Device.Idiom == TargetIdiom.Tablet) {
                  // When a new cart updated we need to callback with ReviewOrderDetail
                  await Task.Run(() => CheckoutService.Instance.ReviewOrderDetail(CartService.Instance.IsDeliveryPassCart));
              }
              
              ReloadPage();
          }
  
          /// <summary>
          /// Removing a handler that is not attached is a no-op for C# events, so this can be
          /// called repeatedly.
          /// </summary>
          public void UnsubscribeAddressChanged() {
              AddressService.Instance.CurrentAddressChanged -= OnCurrentAddressChanged;
          }
  
          public void UnsubscribeCartUpdated() {
              CartService.Instance.CartUpdated -= OnCartUpdated;
          }
  
          /// <summary>
          /// Shows a global spinner for the whole sequence and hides it only after ReloadPage.
          /// Being async void, callers cannot await its completion.
          /// </summary>
          private async void ReloadCheckoutPage(bool reload = false)
          {
              var spinner = ProgressHelper.ShowGlobalProgressSpinner();
              
              // MasterPass data is loaded once per page instance, unless the earlier attempt left
              // mpresponse null.
              if (mpresponse == null) {
                   await MasterPassCheckoutData();
              }
              await OrderService.Instance.GetOrderHistory(false);
              
              // Is Venmo Enabled
              var session =  await SessionService.Instance.GetSessionCheckCached();
              // A missing session or missing configuration counts as Venmo disabled.
              if (session?.Configuration != null && session.Configuration.VenmoEnabled) {
                  IsVenmoEnabled = true;
              } else {
                  IsVenmoEnabled = false;
              }
              
              // Example: Venmo on with a MasterPass button present puts the container in the
              // vertical stack with a 210-high cell; Venmo off uses the horizontal stack at 160.
              // With an empty container neither branch runs and the stacks keep their previous
              // state. ForceUpdateSize makes the cell re-measure after its Height changes.
              if (IsVenmoEnabled && LinkMasterPassV7Button.Children.Count > 0) {
                  // Added only into an empty stack, so repeated reloads do not insert the
                  // container twice.
                  if (paymentVerticalStack.Children.Count == 0) paymentVerticalStack.Children.Add(LinkMasterPassV7Button);
                  paymentVerticalStack.IsVisible = true;
                  paymentHorizontalStack.IsVisible = false;
                  PaymentCell.Height = 210;
                  PaymentCell.ForceUpdateSize();
              } else if (LinkMasterPassV7Button.Children.Count > 0) {
                  if (paymentHorizontalStack.Children.Count == 0) paymentHorizontalStack.Children.Add(LinkMasterPassV7Button);
                  paymentVerticalStack.IsVisible = false;
                  paymentHorizontalStack.IsVisible = true;
                  PaymentCell.Height = 160;
                  PaymentCell.ForceUpdateSize();
              }
              
              // Passing false here differs from OnCartUpdated, which passes the delivery-pass
              // flag. The review runs on a worker thread and is awaited before the page reloads.
              if (reload) await Task.Run(() => CheckoutService.Instance.ReviewOrderDetail(false));
              ReloadPage();
              spinner.HideSpinner();
          }
  
          /// <summary>
          /// Every appearance reattaches the cart and address handlers and reloads the checkout,
          /// including a fresh order review.
          /// </summary>
          protected override void OnAppearing() {
              base.OnAppearing();
              // Removed first, so the constructor's subscription is not doubled.
              UnsubscribeCartUpdated();
              // Detaching first keeps at most one subscription per handler, whether or not the
              // constructor's subscriptions are still attached.
              UnsubscribeAddressChanged();
              CartService.Instance.CartUpdated += OnCartUpdated;
              AddressService.Instance.CurrentAddressChanged += OnCurrentAddressChanged;
              // Not awaited, so OnAppearing returns while the spinner and loading continue.
              ReloadCheckoutPage(true);
          }
  
          /// <summary>
          /// Handlers are detached before the base call. RefreshCheckout and the order-modify
          /// handler stay in place, so the page can still be refreshed while hidden.
          /// </summary>
          protected override void OnDisappearing()
          {
              UnsubscribeCartUpdated();
              UnsubscribeAddressChanged();
              
              base.OnDisappearing();
          }
  
          /// <summary>
          /// Public entry point; the default false skips the extra order review.
          /// </summary>
          public void LoadCheckoutPage(bool forceUpdate=false)
          {
              ReloadCheckoutPage(forceUpdate);
          }
  
          public async Task MasterPassCheckoutData() {
              try {
                  // Runs the MasterPass request on a worker thread; exceptions are logged and
                  // swallowed, leaving mpresponse as it was.
                  mpresponse = await Task.Run(() => PaymentService.Instance.MasterPassCheckoutV7());
              } catch (Exception e) {
                  Log.Exception(e);
              }
              if (mpresponse != null) {
                  // An error response shows an alert and builds no button, so any button already
                  // in the container stays.
                  if (mpresponse.HasErrors) {
                      AlertHelper.ShowAlert(mpresponse.ErrorString);
                  } else {
                      // When SrcEnabled is false the container is left unchanged, and
                      // ReloadCheckoutPage skips the layout step if it is empty.
                      if (mpresponse.SrcEnabled) {
                          MasterPassV7Button masterpassV7Button = new MasterPassV7Button(mpresponse);
                          masterpassV7Button.HeightRequest = 40;
                          masterpassV7Button.WidthRequest = 100;
                          masterpassV7Button.HorizontalOptions = LayoutOptions.FillAndExpand;
                          masterpassV7Button.VerticalOptions = LayoutOptions.Start;
                          
                          // Clearing first keeps the container at one child. After the clear, the
                          // count check on the next line always passes.
                          if (LinkMasterPassV7Button.Children.Count > 0) LinkMasterPassV7Button.Children.Clear();
                          if (LinkMasterPassV7Button.Children.Count == 0) LinkMasterPassV7Button.Children.Add(masterpassV7Button);
                      }
                  }
             }
          }
      }
  }
