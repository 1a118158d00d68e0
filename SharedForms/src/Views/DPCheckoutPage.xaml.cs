/*
 * Code-behind for the DELIVERYPASS checkout page, which binds to itself and exposes commands and
 * change-notifying properties to its XAML. Each appearance calls ReloadCheckoutPage, which fetches
 * MasterPass data only while none is cached and reads the Venmo setting from the session. It then
 * places the MasterPass button in a vertical or horizontal payment stack, optionally refetches the
 * order review, and calls _createView. The payment-link commands select an already linked PayPal
 * or Venmo method and redraw, or else open that method's setup flow. PurchasePlan checks that a
 * payment is set and then places the order, and the constructor points the static
 * CheckoutPage.RefreshCheckout hook at this page's reload.
 */
using System;
using System.Threading.Tasks;
using Talvador.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using SharedForms.Models.Enums;
using SharedForms.Controls;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using FFImageLoading.Transformations;

namespace SharedForms.Views
{
    public partial class DPCheckoutPage : ContentPage
    {
        /// <summary>
        /// Backing fields for the command properties below, all assigned in the constructor.
        /// </summary>
        ICommand _linkpaypalCommand;
        ICommand _linkVenmoCommand;
        ICommand _purchasePlanCommand;
        ICommand _closeCommand;
        ICommand _applyPromoCodeCommand;
        /// <summary>
        /// The setter compares with Equals and returns early, so reassigning the same command
        /// instance raises no PropertyChanged event.
        /// </summary>
        public ICommand LinkPayPalCommand
        {
            get
            {
                return _linkpaypalCommand;
            }
            set
            {
                if (Equals(_linkpaypalCommand, value))
                    return;

                _linkpaypalCommand = value;
                OnPropertyChanged("LinkPayPalCommand");
            }
        }
        public ICommand LinkVenmoCommand
        {
            get
            {
                return _linkVenmoCommand;
            }
            set
            {
                if (Equals(_linkVenmoCommand, value))
                    return;

                _linkVenmoCommand = value;
                OnPropertyChanged("LinkVenmoCommand");
            }
        }
        public ICommand PurchasePlanCommand
        {
            get
            {
                return _purchasePlanCommand;
            }
            set
            {
                if (Equals(_purchasePlanCommand, value))
                    return;

                _purchasePlanCommand = value;
                OnPropertyChanged("PurchasePlanCommand");
            }
        }

        /// <summary>
        /// The setter is private, so only this class can replace the command; the constructor sets
        /// it to CancelDPPlanPurchase.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return _closeCommand;
            }
            private set
            {
                if (Equals(_closeCommand, value))
                    return;

                _closeCommand = value;
                OnPropertyChanged("CloseCommand");
            }
        }

        /// <summary>
        /// Notification uses the literal property name, so renaming this property without changing
        /// the string would stop bindings from seeing updates.
        /// </summary>
        public ICommand ButtonApplyPromoCode
        {
            set
            {
                if (Equals(_applyPromoCodeCommand, value))
                    return;

                _applyPromoCodeCommand = value;
                OnPropertyChanged("ButtonApplyPromoCode");
            }
            get
            {
                return _applyPromoCodeCommand;
            }

        }

        string _paymentMethod;
        /// <summary>
        /// The ordinal comparison is case-sensitive, and two nulls count as equal, so setting null
        /// over null raises nothing.
        /// </summary>
        public string PaymentMethod
        {
            get
            {
                return _paymentMethod;
            }
            set
            {
                if (string.Equals(_paymentMethod, value, StringComparison.Ordinal))
                    return;

                _paymentMethod = value;
                OnPropertyChanged(nameof(PaymentMethod));
            }
        }

        string _promoCode;
        /// <summary>
        /// Written only by SetupPromoCodeDetails in this class; whether it is empty decides
        /// IsPromoCodeVisible.
        /// </summary>
        public string PromoCode
        {
            get
            {
                return _promoCode;
            }
            set
            {
                if (string.Equals(_promoCode, value, StringComparison.Ordinal))
                    return;

                _promoCode = value;
                OnPropertyChanged(nameof(PromoCode));
            }
        }

        bool _showPaymentThumbnail;
        public bool ShowPaymentThumbnail
        {
            get
            {
                return _showPaymentThumbnail;
            }
            set
            {
                if (_showPaymentThumbnail == value)
                    return;

                _showPaymentThumbnail = value;
                OnPropertyChanged(nameof(ShowPaymentThumbnail));
            }
        }

        ImageSource _paymentThumbnail;
        public ImageSource PaymentThumbnail
        {
            get
            {
                return _paymentThumbnail;
            }
            set
            {
                if (Equals(_paymentThumbnail, value))
                    return;

                _paymentThumbnail = value;
                OnPropertyChanged(nameof(PaymentThumbnail));
            }
        }

        CartViewModel _cartSummary;
        public CartViewModel CartSummary
        {
            get
            {
                return _cartSummary;
            }
            set
            {
                if (Equals(_cartSummary, value))
                    return;
                _cartSummary = value;
                OnPropertyChanged("CartSummary");
            }
        }

        bool _isPromoCodeVisible;
        /// <summary>
        /// Derived from PromoCode in SetupPromoCodeDetails: true exactly when PromoCode is neither
        /// null nor empty.
        /// </summary>
        public bool IsPromoCodeVisible
        {
            get
            {
                return _isPromoCodeVisible;
            }
            set
            {
                if (_isPromoCodeVisible == value)
                    return;

                _isPromoCodeVisible = value;
                OnPropertyChanged(nameof(IsPromoCodeVisible));
            }
        }
        bool _isPaymentHasValue;
        public bool IsPaymentHasValue
        {
            get
            {
                return _isPaymentHasValue;
            }
            set
            {
                if (_isPaymentHasValue == value)
                    return;

                _isPaymentHasValue = value;
                OnPropertyChanged(nameof(IsPaymentHasValue));
            }
        }

        CartSummaryViewModel _dpCartSummary;
        /// <summary>
        /// Rebuilt from CartDetail after a promo code is applied, so the shown totals follow the
        /// refreshed cart.
        /// </summary>
        public CartSummaryViewModel DPCartSummary
        {
            get
            {
                return _dpCartSummary;
            }
            
            set
            {
                if (Equals(_dpCartSummary, value))
                    return;

                _dpCartSummary = value;
                OnPropertyChanged(nameof(DPCartSummary));
            }
        }

        CartApplyPromoCodeResponse _promoCodeResponse;
        /// <summary>
        /// Snapshot of CartService.Instance.CurrentPromoCodeResponse, taken each time
        /// SetupPromoCodeDetails runs.
        /// </summary>
        public CartApplyPromoCodeResponse PromoCodeResponse
        {
            get
            {
                return _promoCodeResponse;
            }
            set
            {
                if (Equals(_promoCodeResponse, value))
                    return;

                _promoCodeResponse = value;
                OnPropertyChanged(nameof(PromoCodeResponse));
            }
        }

        CartDetail _cartDetail;
        /// <summary>
        /// Refilled from CartService's cached cart detail after a promo code is applied.
        /// </summary>
        public CartDetail CartDetail
        {
            get
            {
                return _cartDetail;
            }
            set
            {
                if (Equals(_cartDetail, value))
                    return;

                _cartDetail = value;
                OnPropertyChanged(nameof(CartDetail));
            }
        }

        string _dpProductName;
        public string DPProductName
        {
            get
            {
                return _dpProductName;
            }
            set
            {
                if (string.Equals(_dpProductName, value, StringComparison.Ordinal))
                    return;

                _dpProductName = value;
                OnPropertyChanged(nameof(DPProductName));
            }
        }
        bool _isGiftCardVisible;
        public bool IsGiftCardVisible
        {
            get
            {
                return _isGiftCardVisible;
            }
            set
            {
                if (_isGiftCardVisible == value)
                    return;

                _isGiftCardVisible = value;
                OnPropertyChanged(nameof(IsGiftCardVisible));
            }
        }

        bool _isVenmoEnabled;
        /// <summary>
        /// Recomputed on every reload from the session configuration; it also picks whether the
        /// MasterPass button goes in the vertical or the horizontal stack.
        /// </summary>
        public bool IsVenmoEnabled
        {
            get
            {
                return _isVenmoEnabled;
            }
            set
            {
                if (_isVenmoEnabled == value)
                    return;

                _isVenmoEnabled = value;
                OnPropertyChanged(nameof(IsVenmoEnabled));
            }
        }

        bool _isStoreCreditVisible;
        public bool IsStoreCreditVisible
        {
            get
            {
                return _isStoreCreditVisible;
            }
            set
            {
                if (_isStoreCreditVisible == value)
                    return;

                _isStoreCreditVisible = value;
                OnPropertyChanged(nameof(IsStoreCreditVisible));
            }
        }

        /// <summary>
        /// Starts true, so the cancel button shows until something sets this to false.
        /// </summary>
        bool _isCancelButtonVisible = true;
        public bool IsCancelButtonVisible
        {
            get
            {
                return _isCancelButtonVisible;
            }
            set
            {
                if (_isCancelButtonVisible == value)
                    return;

                _isCancelButtonVisible = value;
                OnPropertyChanged(nameof(IsCancelButtonVisible));
            }
        }

        /// <summary>
        /// TrackCheckoutStepsIfNeeded reports only while the first flag is false and the second is
        /// true, then sets the first, so step 3 is reported at most once per page instance.
        /// </summary>
        bool visitedPaymentSelectionView = false;
        bool navigationfromPaymentSelectionView = false;

        public ReviewOrderDetailResponse reviewOrderResponse;
        /// <summary>
        /// Cached MasterPass response; ReloadCheckoutPage fetches only while this is null, so one
        /// successful fetch is reused on later reloads.
        /// </summary>
        protected MasterPassCheckoutResponseV7 mpresponse = null;
        /// <summary>
        /// Container built once in the constructor; MasterPassCheckoutData puts at most one
        /// MasterPassV7Button in it, and ReloadCheckoutPage adds it to a payment stack.
        /// </summary>
        StackLayout LinkMasterPassV7Button;
		public DPCheckoutPage()
		{ 

            // Must run first, because the named XAML elements used later, such as promoCodeEntry
            // and PurchasePlanButton, exist only after it.
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "");
            LinkPayPalCommand = new Command(LinkPayPalPaymentOption);
            LinkVenmoCommand = new Command(LinkVenmoPaymentOption);
            PurchasePlanCommand = new Command(PurchasePlan);
            CloseCommand = new Command(CancelDPPlanPurchase);
            // The hook is static, so each newly built DPCheckoutPage overwrites it, and refresh
            // requests reach the most recently constructed page.
            CheckoutPage.RefreshCheckout = (reload) => {
                ReloadCheckoutPage(reload);
            };
            // The command reads promoCodeEntry.Text when it runs rather than the PromoCode
            // property, which holds only the last accepted code.
            ButtonApplyPromoCode = new Command(() =>
            {
                ApplyPromoCode(promoCodeEntry.Text);
            });
            LinkMasterPassV7Button = new StackLayout();
            LinkMasterPassV7Button.Orientation = StackOrientation.Vertical;
            LinkMasterPassV7Button.Padding = new Thickness(6, 0);
            LinkMasterPassV7Button.Spacing = 0;
            LinkMasterPassV7Button.HorizontalOptions = LayoutOptions.CenterAndExpand;
            LinkMasterPassV7Button.VerticalOptions = LayoutOptions.StartAndExpand;

            // Exposes the container to screen readers under a spoken name, since the button inside
            // it is added later and may never be added.
            AutomationProperties.SetIsInAccessibleTree(LinkMasterPassV7Button, true);
            AutomationProperties.SetName(LinkMasterPassV7Button, "Pay via Master Pass");
            // Bindings in the XAML resolve against this page's own properties and commands.
            BindingContext = this;
        }

        #region - Button Click Implementation

        private void PaymentMethod_Tapped(object sender, EventArgs e)
        {
            // Tapping the payment row sends the shared checkout flow to its payment step.
            FormsHelper.GoToCheckout(CheckoutOption.Payment);
        }

        /// <summary>
        /// Tracks the checkout steps if needed for analytics
        /// </summary>
        public void TrackCheckoutStepsIfNeeded()
        {
            if (!visitedPaymentSelectionView && navigationfromPaymentSelectionView)
            {
                visitedPaymentSelectionView = true;
                AnalyticsService.TrackCheckoutStep(3);
            }
        }

        /// <summary>
        /// An async void method, so OnAppearing, LoadCheckoutPage and the RefreshCheckout hook go
        /// on without waiting; the spinner shown here is hidden only after _createView runs.
        /// </summary>
        public async void ReloadCheckoutPage(bool reload = false)
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();

            if (mpresponse == null)
            {
                await MasterPassCheckoutData();
            }

            // A missing session or configuration counts as Venmo disabled, the same as
            // VenmoEnabled being false.
            var session = await SessionService.Instance.GetSessionCheckCached();
            if (session?.Configuration != null && session.Configuration.VenmoEnabled)
            {
                IsVenmoEnabled = true;
            }
            else
            {
                IsVenmoEnabled = false;
            }
            // Stacks change only when a MasterPass button exists. With Venmo on, the vertical
            // stack is shown and the cell is 210 tall; otherwise the horizontal stack is shown and
            // the cell is 160. The Count checks stop the container from being added twice to the
            // same stack.
            if (IsVenmoEnabled && LinkMasterPassV7Button.Children.Count > 0)
            {
                if (paymentVerticalStack.Children.Count == 0)
                    paymentVerticalStack.Children.Add(LinkMasterPassV7Button);
                paymentVerticalStack.IsVisible = true;
                paymentHorizontalStack.IsVisible = false;
                PaymentCell.Height = 210;
                // Changing Height alone does not resize a cell already on screen; ForceUpdateSize
                // makes the list lay it out again.
                PaymentCell.ForceUpdateSize();
            }
            else if (LinkMasterPassV7Button.Children.Count > 0)
            {
                if (paymentHorizontalStack.Children.Count == 0)
                    paymentHorizontalStack.Children.Add(LinkMasterPassV7Button);
                paymentVerticalStack.IsVisible = false;
                paymentHorizontalStack.IsVisible = true;
                PaymentCell.Height = 160;
                PaymentCell.ForceUpdateSize();
            }

            // Only a true reload, which OnAppearing always passes, refetches the order review,
            // passing whether the cart is a delivery-pass cart.
            if (reload)
                await CheckoutService.Instance.ReviewOrderDetail(CartService.Instance.IsDeliveryPassCart);
            
            _createView();
            spinner.HideSpinner();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            FormsHelper.SetToolbarTitle("DELIVERYPASS");
            // Runs on every appearance, including a return from the payment flow, so the page
            // redraws with the current payment.
            ReloadCheckoutPage(true);
        }

        public void LoadCheckoutPage(bool forceUpdate = false)
        {
            // Defaults to false, which skips the order-review refetch and only redraws.
            ReloadCheckoutPage(forceUpdate);
        }

        /// <summary>
        /// Exceptions from the fetch are logged, not rethrown, leaving mpresponse as it was, so a
        /// failed first fetch is retried on the next reload. A response with errors shows its
        /// message; a response with SrcEnabled gets a 100 by 40 button.
        /// </summary>
        public async Task MasterPassCheckoutData()
        {
            try
            {
                mpresponse = await PaymentService.Instance.MasterPassCheckoutV7();
            }
            catch (System.Exception e)
            {
                Log.Exception(e);
            }

            if (mpresponse != null)
            {
                if (mpresponse.HasErrors)
                {
                    AlertHelper.ShowAlert(mpresponse.ErrorString);
                }
                else
                {
                    if (mpresponse.SrcEnabled)
                    {
                        MasterPassV7Button mpv7Button = new MasterPassV7Button(mpresponse);
                        mpv7Button.HeightRequest = 40;
                        mpv7Button.WidthRequest = 100;
                        mpv7Button.HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand;
                        mpv7Button.VerticalOptions = Xamarin.Forms.LayoutOptions.Start;
                        // Clearing first means the Count check below is always true, so the
                        // container ends up with only the newly built button.
                        if (LinkMasterPassV7Button.Children.Count > 0)
                            LinkMasterPassV7Button.Children.Clear();
                        if(LinkMasterPassV7Button.Children.Count == 0)
                        LinkMasterPassV7Button.Children.Add(mpv7Button);

                    }
                }
            }

        }


        private void BackAsync()
        {
            // Goes back through FormsHelper with the flags false, false, true and waits for
            // nothing.
            FormsHelper.NavigateBack(false, false, true);
        }

        /// <summary>
        /// An empty code clears CartService's current response and then refreshes the display,
        /// which sets PromoCode to null. A non-empty code is applied, written onto the response,
        /// and the cart and summary are reloaded. Any exception is passed to InsightsHelper.Warn,
        /// so the page stays as it was.
        /// </summary>
        async void ApplyPromoCode(string promoCode)
        {
            try
            {
                // Check if promo code is empty
                if (string.IsNullOrEmpty(promoCode))
                {
                    CartService.Instance.CurrentPromoCodeResponse = null;
                }
                else
                {
                    // The using block disposes the spinner even if a call inside throws.
                    using (ProgressHelper.ShowGlobalProgressSpinner())
                    {
                        await CartService.Instance.ApplyPromoCode(promoCode);

                        // Record promo code that was entered.
                        if (CartService.Instance.CurrentPromoCodeResponse != null)
                            CartService.Instance.CurrentPromoCodeResponse.PromoCode = promoCode;

                        // Update cart.
                        CartDetail = await CartService.Instance.GetCartDetailCached();
                        DPCartSummary = new CartSummaryViewModel(CartDetail);

                        SetupPromoCodeDetails();
                    }
                    // Returning here keeps SetupPromoCodeDetails, already called inside the block,
                    // from running a second time.
                    return;
                }
                SetupPromoCodeDetails();
            }
            catch (System.Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Sets up the promo code details.
        /// </summary>
        private void SetupPromoCodeDetails()
        {
            PromoCodeResponse = CartService.Instance.CurrentPromoCodeResponse;

            // PromoCode is only overwritten on success. A null response clears it; when the
            // response has errors, the last good code stays and stays visible.
            if (PromoCodeResponse != null && !PromoCodeResponse.HasErrors)
            {
                PromoCode = PromoCodeResponse?.PromoCode;
            }
            else if (PromoCodeResponse == null)
            {
                PromoCode = null;
            }

            IsPromoCodeVisible = !PromoCode.IsNullOrEmpty();
        }

        /// <summary>
        /// Hides the promo label and shows the entry row so a code can be typed.
        /// </summary>
        void AddPromoCodeClicked(object sender, EventArgs e)
		{
			PromoCodeLabel.IsVisible = false;
			PromoCodeEntryLayout.IsVisible = true;
		}

		/// <summary>
		/// If a linked PayPal method exists and the current payment is not already PayPal, it is
		/// set as the payment with "Y" and the view is rebuilt; with no linked method, the PayPal
		/// setup flow opens instead.
		/// </summary>
		async void LinkPayPalPaymentOption()
		{
			if(PaymentService.LinkedPaymentMethodPaypal != null)
            {
				if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment.IsPayPal)
					return;
                await PaymentService.Instance.SetPayment(PaymentService.LinkedPaymentMethodPaypal, "Y");
                _createView();
            }
            else
            {
				FormsHelper.SetPayPalPaymentOption();
            }
		}
        
        /// <summary>
        /// Same as the PayPal handler, but for the linked Venmo method and the Venmo setup flow.
        /// </summary>
        async void LinkVenmoPaymentOption()
        {
            if(PaymentService.LinkedPaymentMethodVenmo != null)
            {
                if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment.IsVenmo)
                    return;
                await PaymentService.Instance.SetPayment(PaymentService.LinkedPaymentMethodVenmo, "Y");
                _createView();
            }
            else
            {
                FormsHelper.SetVenmoPaymentOption();
            }

        }
        async void PurchasePlan()
		{
			// The purchase button is disabled first so repeated taps cannot start a second order
			// while this one runs.
			SetUpBottomButtonsState(false);

            bool isMissingFields = AlertUserOnMissingFields();

            if (isMissingFields)
            {
                // The button is enabled again before returning, because the alert has already told
                // the user what to fix.
                SetUpBottomButtonsState(true);

                return;
            }
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            try
            {
                // Failures from PlaceOrder are passed to InsightsHelper.Warn, so the button is
                // enabled again and the spinner hidden whether or not the order goes through.
                await FormsHelper.PlaceOrder(this);
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }

			SetUpBottomButtonsState(true);

            spinner.HideSpinner();

        }

        async void CancelDPPlanPurchase()
        {
            // The delivery-pass cart flag is cleared before going back, and cart detail is then
            // requested again with true once navigation has started.
            CartService.Instance.IsDeliveryPassCart = false;
            FormsHelper.NavigateBack(true);
            await CartService.Instance.GetCartDetailCached(true);
        }
        #endregion

        #region - Methods
        public void SetUpBottomButtonsState(bool isEnabled)
        {
            // Only the purchase button is affected; the page's other controls stay as they are.
            PurchasePlanButton.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Each missing field adds a newline plus its name to the message; today only the payment
        /// is checked. With no current payment the alert reads "Looks like something's missing..."
        /// followed by a new line and "Payment Method", and the method returns true so PurchasePlan
        /// stops.
        /// </summary>
        private bool AlertUserOnMissingFields()
        {
            string alertMessage = string.Empty;

            if (PaymentService.Instance.CurrentPayment == null)
            {
                alertMessage = alertMessage + Environment.NewLine + "Payment Method";
            }

            if (!string.IsNullOrEmpty(alertMessage))
            {
                AlertHelper.ShowAlert("Looks like something's missing..." + alertMessage);
                return true;
            }

            return false;
        }
        #endregion
    }
}
