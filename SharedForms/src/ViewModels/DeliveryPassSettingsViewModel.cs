/*
 * Backs a DeliveryPass settings screen. The constructor shows a global spinner, starts loading the
 * pass from AccountService, creates four commands and stores GetDefaultPaymentMethod in the static
 * RefreshPaymentMethod action. Loading fills the plan, savings and renewal-or-expiry properties,
 * then reads the cached default payment to choose which payment section is visible. The
 * auto-renewal switch is two-way: a change from the view goes through the HasAutoRenewal setter,
 * which sends the flag to the server and flips the field back if that fails. Each property raises
 * PropertyChanged only when its value changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using EvdeRio;
using static SharedForms.Interfaces.FormsHelperMethods;
using Shared.Forms.Interfaces;
using BELLERIA.Data;
using Xamarin.Forms;
using Analytics = BELLERIA.Data.AnalyticsService;

namespace SharedForms.ViewModels
{
    public class DeliveryPassSettingsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The renewal prefix is paired with AutoRenewalDate and the expiry prefix with ExpDate,
        /// both when loading and after a toggle.
        /// </summary>
        string RenewalText = "Your plan will be renewed automatically on ";
        string ExpiryText = "Your plan will expire on ";

        /// <summary>
        /// Static, so it holds the GetDefaultPaymentMethod of the most recently constructed
        /// instance; invoking it refreshes that screen's payment section.
        /// </summary>
        public static Action RefreshPaymentMethod;
        /// <summary>
        /// Null until a load returns a response; the toggle handler and the invoice command read
        /// its dates and order id.
        /// </summary>
        DeliveryPassInfoResponse DeliveryPassInfo;

        private string _deliveryPassName;
        public string DeliveryPassName
        {
            get { return _deliveryPassName; }
            set
            {
                // Ordinal comparison: only an exact character match skips the notification, so
                // values that differ only in case still notify.
                if (String.Equals(_deliveryPassName, value, StringComparison.Ordinal))
                    return;

                _deliveryPassName = value;
                OnPropertyChanged("DeliveryPassName");
            }
        }

        private string _dpBenefitsDays;
        public string DPBenefitsDays
        {
            get { return _dpBenefitsDays; }
            set
            {
                if (String.Equals(_dpBenefitsDays, value, StringComparison.Ordinal))
                    return;

                _dpBenefitsDays = value;
                OnPropertyChanged("DPBenefitsDays");
            }
        }

        private string _purchaseDate;
        public string PurchaseDate
        {
            get { return _purchaseDate; }
            set
            {
                if (String.Equals(_purchaseDate, value, StringComparison.Ordinal))
                    return;

                _purchaseDate = value;
                OnPropertyChanged("PurchaseDate");
            }
        }

        private string _numberOfOrders;
        public string NumberOfOrders
        {
            get { return _numberOfOrders; }
            set
            {
                if (String.Equals(_numberOfOrders, value, StringComparison.Ordinal))
                    return;

                _numberOfOrders = value;
                OnPropertyChanged("NumberOfOrders");
            }
        }

        private string _dpSavings;
        public string DpSavings
        {
            get { return _dpSavings; }
            set
            {
                if (String.Equals(_dpSavings, value, StringComparison.Ordinal))
                    return;

                _dpSavings = value;
                OnPropertyChanged("DpSavings");
            }
        }

        private bool _shouldShowSavings;
        public bool ShouldShowSavings
        {
            get { return _shouldShowSavings; }
            set
            {
                // Bool properties compare by value, so writing the same flag twice raises no
                // event.
                if (_shouldShowSavings == value)
                    return;

                _shouldShowSavings = value;
                OnPropertyChanged("ShouldShowSavings");
            }
        }

        private bool _hasAutoRenewal;
        /// <summary>
        /// The setter calls OnAutoRenewalSwitchToggled before notifying, so every change made through
        /// it sends a renew request to the server; loading writes the backing field directly.
        /// </summary>
        public bool HasAutoRenewal
        {
            get { return _hasAutoRenewal; }
            set
            {
                if (_hasAutoRenewal == value)
                    return;

                // The field is set before the handler runs because the handler reads
                // HasAutoRenewal to build its request; in the other order the old flag would be
                // sent.
                _hasAutoRenewal = value;
                OnAutoRenewalSwitchToggled();
                // The handler is async void and returns at its first await, so this notification
                // goes out while the request is still pending; a failed request later notifies
                // again with the reverted value.
                OnPropertyChanged("HasAutoRenewal");
            }
        }

        private string _renewalOrExpiryText;
        public string RenewalOrExpiryText
        {
            get { return _renewalOrExpiryText; }
            set
            {
                if (String.Equals(_renewalOrExpiryText, value, StringComparison.Ordinal))
                    return;

                _renewalOrExpiryText = value;
                OnPropertyChanged("RenewalOrExpiryText");
            }
        }

        private string _renewalOrExpiryDate;
        public string RenewalOrExpiryDate
        {
            get { return _renewalOrExpiryDate; }
            set
            {
                if (String.Equals(_renewalOrExpiryDate, value, StringComparison.Ordinal))
                    return;

                _renewalOrExpiryDate = value;
                OnPropertyChanged("RenewalOrExpiryDate");
            }
        }

        private bool _shouldShowCardDetails;
        public bool ShouldShowCardDetails
        {
            get { return _shouldShowCardDetails; }
            set
            {
                if (_shouldShowCardDetails == value)
                    return;

                _shouldShowCardDetails = value;
                OnPropertyChanged("ShouldShowCardDetails");
            }
        }

        private bool _shouldShowLinkedPayment;
        public bool ShouldShowLinkedPayment
        {
            get { return _shouldShowLinkedPayment; }
            set
            {
                if (_shouldShowLinkedPayment == value)
                    return;

                _shouldShowLinkedPayment = value;
                OnPropertyChanged("ShouldShowLinkedPayment");
            }
        }

        private bool _shouldShowSelectPayment;
        public bool ShouldShowSelectPayment
        {
            get { return _shouldShowSelectPayment; }
            set
            {
                if (_shouldShowSelectPayment == value)
                    return;

                _shouldShowSelectPayment = value;
                OnPropertyChanged("ShouldShowSelectPayment");
            }
        }

        private string _cardImage;
        public string CardImage
        {
            get { return _cardImage; }
            set
            {
                if (String.Equals(_cardImage, value, StringComparison.Ordinal))
                    return;

                _cardImage = value;
                OnPropertyChanged("CardImage");
            }
        }

        private string _cardType;
        public string CardType
        {
            get { return _cardType; }
            set
            {
                if (String.Equals(_cardType, value, StringComparison.Ordinal))
                    return;

                _cardType = value;
                OnPropertyChanged("CardType");
            }
        }

        private string _cardDetails;
        public string CardDetails
        {
            get { return _cardDetails; }
            set
            {
                if (String.Equals(_cardDetails, value, StringComparison.Ordinal))
                    return;

                _cardDetails = value;
                OnPropertyChanged("CardDetails");
            }
        }

        private string _currentLinkedPayment;
        public string CurrentLinkedPayment
        {
            get { return _currentLinkedPayment; }
            set
            {
                if (String.Equals(_currentLinkedPayment, value, StringComparison.Ordinal))
                    return;

                _currentLinkedPayment = value;
                OnPropertyChanged("CurrentLinkedPayment");
            }
        }

        private bool _shouldShowVenmoText;
        public bool ShouldShowVenmoText
        {
            get { return _shouldShowVenmoText; }
            set
            {
                if (_shouldShowVenmoText == value)
                    return;

                _shouldShowVenmoText = value;
                OnPropertyChanged("ShouldShowVenmoText");
            }
        }

        ICommand _selectPaymentCommand;
        public ICommand SelectPaymentCommand
        {
            get
            {
                return _selectPaymentCommand;
            }

            private set
            {
                // Commands are assigned once in the constructor; the equality check only skips a
                // repeat of the same instance.
                if (object.Equals(_selectPaymentCommand, value))
                    return;
                _selectPaymentCommand = value;
                OnPropertyChanged("SelectPaymentCommand");
            }
        }

        ICommand _recentDPInvoiceCommand;
        public ICommand RecentDPInvoiceCommand
        {
            get
            {
                return _recentDPInvoiceCommand;
            }

            private set
            {
                if (object.Equals(_recentDPInvoiceCommand, value))
                    return;
                _recentDPInvoiceCommand = value;
                OnPropertyChanged("RecentDPInvoiceCommand");
            }
        }

        ICommand _learnMoreCommand;
        public ICommand LearnMoreCommand
        {
            get
            {
                return _learnMoreCommand;
            }

            private set
            {
                if (object.Equals(_learnMoreCommand, value))
                    return;
                _learnMoreCommand = value;
                OnPropertyChanged("LearnMoreCommand");
            }
        }

        ICommand _openDialerCommand;
        public ICommand OpenDialerCommand
        {
            get
            {
                return _openDialerCommand;
            }

            private set
            {
                if (object.Equals(_openDialerCommand, value))
                    return;
                _openDialerCommand = value;
                OnPropertyChanged("OpenDialerCommand");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string name)
        {
            // The null-conditional call reads the event once, so with no subscribers nothing is
            // raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public DeliveryPassSettingsViewModel()
        {
            // The hide below is null-conditional, so a helper that returns no spinner is
            // tolerated.
            var spinner = Talvador.Core.ProgressHelper.ShowGlobalProgressSpinner();

            // Loading is async void and not awaited, so the constructor carries on and the
            // properties fill in as the response arrives.
            FetchDeliveryPassInfo();

            spinner?.HideSpinner();

            SelectPaymentCommand = new Command(SelectPaymentMethod);
            RecentDPInvoiceCommand = new Command(ShowRecentDPInvoice);
            LearnMoreCommand = new Command(ShowTermsAndConditions);
            OpenDialerCommand = new Command(OpenDialer);

            // Replaces whatever an earlier instance stored here, so only the newest screen is
            // refreshed through the action.
            RefreshPaymentMethod = this.GetDefaultPaymentMethod;
        }

        public async void FetchDeliveryPassInfo()
        {
            // A failed or empty response leaves every property as it was.
            try
            {
                DeliveryPassInfo = await AccountService.Instance.GetDeliveryPassInfo();
            }
            catch (Exception)
            {
                return;
            }

            if (DeliveryPassInfo == null)
                return;

            // Setting DP Plan
            DeliveryPassName = DeliveryPassInfo.Name + " Membership";
            // Midweek passes show the Tuesday-to-Thursday text; every other pass shows the
            // all-week text.
            DPBenefitsDays = DeliveryPassInfo.IsMidweekPass ? "Tuesday through Thursday" : "7 Days a Week";
            PurchaseDate = DeliveryPassInfo.PurchaseDate;
            NumberOfOrders = DeliveryPassInfo.NumberOfOrders.ToString();
            // Savings show only when strictly positive; at zero or below the section hides and
            // DpSavings keeps its previous text.
            ShouldShowSavings = DeliveryPassInfo.DPSavings > 0 ? true : false;

            if (ShouldShowSavings)
            {
                // The c format gives currency text for the current culture; for example, 12.5
                // becomes $12.50 under an en-US culture.
                DpSavings = DeliveryPassInfo.DPSavings.ToString("c");
            }

            // setting Auto Renewal
            if (DeliveryPassInfo.HasAutoRenewDP.Contains("Y"))
            {
                // Contains is case-sensitive and matches anywhere in the value, so values such as
                // Y or YES count as on while a lowercase y does not.
                SetRenewalOrExpiryDetails(RenewalText, DeliveryPassInfo.AutoRenewalDate);
                // The flag is written to the backing field so that loading sends no request to
                // the server.
                _hasAutoRenewal = true;
                OnPropertyChanged("HasAutoRenewal");
            }
            else
            {
                SetRenewalOrExpiryDetails(ExpiryText, DeliveryPassInfo.ExpDate);
                _hasAutoRenewal = false;
                // Notified even when the field was already false, so a bound switch re-reads the
                // loaded state.
                OnPropertyChanged("HasAutoRenewal");
            }

            // Getting Payment Details
            GetDefaultPaymentMethod();

            // Reached only after a non-null response, so a failed load records no plan event.
            Analytics.TrackDPMembershipPlan(DeliveryPassInfo);
        }

        /// <summary>
        /// Load and toggle both set the text and date through here, so the wording and its date
        /// always come from the same branch.
        /// </summary>
        private void SetRenewalOrExpiryDetails(string renewalExpiryText, string renewalExpiryDate)
        {
            RenewalOrExpiryText = renewalExpiryText;
            RenewalOrExpiryDate = renewalExpiryDate;
        }

        /// <summary>
        /// Async void: callers, including the RefreshPaymentMethod action, continue before the
        /// payment has been read, and the flags change later.
        /// </summary>
        private async void GetDefaultPaymentMethod()
        {
            // The returned value is discarded; the call is awaited so that the service's
            // CurrentPayment is read only after it completes.
            await PaymentService.Instance.GetPaymentsCached();
            Payment defaultPayment = PaymentService.Instance.CurrentPayment;

            if (defaultPayment != null)
            {
                // Each handled source sets all four flags, leaving exactly one of the card,
                // linked-payment and select-payment sections visible, with Venmo also showing its
                // extra text; any other source leaves the flags from the previous call.
                switch (defaultPayment.Source)
                {
                    case PaymentMethodSource.User:
                        ShouldShowVenmoText = false;
                        ShouldShowCardDetails = true;
                        ShouldShowLinkedPayment = false;
                        ShouldShowSelectPayment = false;
                        GetImageForCardType(defaultPayment.CCType);
                        // A payment with a bank account type shows its bank name; otherwise the
                        // formatted card type is shown.
                        CardType = (defaultPayment.BankAccountType != null) ? defaultPayment.BankName : defaultPayment.CardTypeFormatted;
                        CardDetails = defaultPayment.FormattedActnumExpDate;
                        break;
                    case PaymentMethodSource.MasterPass:
                        // MasterPass, PayPal and Venmo differ here only in the image name and the
                        // Venmo text flag.
                        ShouldShowVenmoText = false;
                        ShouldShowLinkedPayment = true;
                        ShouldShowCardDetails = false;
                        ShouldShowSelectPayment = false;
                        // Linked payments use a fixed image name and show the full formatted
                        // payment text instead of card details.
                        CardImage = "MasterPass";
                        CurrentLinkedPayment = PaymentService.Instance.CurrentPayment.FormattedFullPayment;
                        break;
                    case PaymentMethodSource.PayPal:
                        ShouldShowVenmoText = false;
                        ShouldShowLinkedPayment = true;
                        ShouldShowCardDetails = false;
                        ShouldShowSelectPayment = false;
                        CardImage = "PayPalYellow";
                        CurrentLinkedPayment = PaymentService.Instance.CurrentPayment.FormattedFullPayment;
                        break;
                    case PaymentMethodSource.Venmo:
                        ShouldShowVenmoText = true;
                        ShouldShowLinkedPayment = true;
                        ShouldShowCardDetails = false;
                        ShouldShowSelectPayment = false;
                        CardImage = "VenmoIcon";
                        CurrentLinkedPayment = PaymentService.Instance.CurrentPayment.FormattedFullPayment;
                        break;
                }
            }
            else
            {
                // With no default payment, only the prompt to select one is shown.
                ShouldShowVenmoText = false;
                ShouldShowSelectPayment = true;
                ShouldShowCardDetails = false;
                ShouldShowLinkedPayment = false;
            }
        }

        /// <summary>
        /// Card types outside the four listed leave CardImage at its previous value.
        /// </summary>
        private void GetImageForCardType(CCType cardType)
        {
            switch (cardType)
            {
                case CCType.Amex:
                    CardImage = "CardTypeAmex";
                    break;
                case CCType.Discover:
                    CardImage = "CardTypeDiscover";
                    break;
                case CCType.Mastercard:
                    CardImage = "CardTypeMasterCard";
                    break;
                case CCType.Visa:
                    CardImage = "CardTypeVisa";
                    break;
            }
        }

        private void OpenDialer()
        {
            // The tap is tracked before the dialer is resolved, so it is counted even if no
            // dialing happens.
            Analytics.TrackDialNumberClick("Dial DeliveryPass Number");

            // Resolves the platform's registered IDialer through the Xamarin.Forms
            // DependencyService.
            var dialer = DependencyService.Get<IDialer>();
            dialer.Dial("15555550100");
        }

        /// <summary>
        /// When the request fails or the response has errors, the switch is set back and the text
        /// and date stay as they were before the toggle.
        /// </summary>
        async void OnAutoRenewalSwitchToggled()
        {
            // This spinner covers only the server request, not the text update or the revert that
            // follow it.
            var spinner = Talvador.Core.ProgressHelper.ShowGlobalProgressSpinner();

            // Captured before the await so that the failure path can tell whether the switch still
            // shows what was requested.
            var requestedFlag = HasAutoRenewal;
            var request = new SetDeliveryPassAutoRenewRequest()
            {
                AutoRenewFlag = HasAutoRenewal
            };
            // The spinner is hidden whether the call returns or throws.
            bool succeeded = false;
            try
            {
                var response = await FdApiClient.Instance.GetResponse<SetDeliveryPassAutoRenewResponse>(request);
                // Success needs a non-null response with no errors; a null response or one with
                // errors fails just as a thrown exception does.
                succeeded = response != null && !response.HasErrors;
            }
            catch (Exception)
            {
                succeeded = false;
            }
            finally
            {
                spinner?.HideSpinner();
            }

            if (succeeded)
            {
                // Reads the flag again after the await; turning the switch on with a clean
                // response, for example, sets the renewal prefix with AutoRenewalDate.
                if (HasAutoRenewal)
                {
                    Analytics.TrackAutoRenewalSwitchON("DeliveryPass Auto-Renewal Enabled");
                    SetRenewalOrExpiryDetails(RenewalText, DeliveryPassInfo.AutoRenewalDate);
                }
                else
                {
                    // Turning the switch off with a clean response shows the expiry prefix with
                    // ExpDate.
                    Analytics.TrackAutoRenewalSwitchOFF("DeliveryPass Auto-Renewal Disabled");
                    SetRenewalOrExpiryDetails(ExpiryText, DeliveryPassInfo.ExpDate);
                }
            }
            else if (_hasAutoRenewal == requestedFlag)
            {
                // Reverts only if the switch still shows the requested value, so a newer toggle
                // made while the request ran is left alone. The direct field write sends no second
                // request. Example: the switch is turned on, the request fails, the field is still
                // true, so it becomes false and the view is notified.
                _hasAutoRenewal = !requestedFlag;
                OnPropertyChanged("HasAutoRenewal");
            }
        }

        void SelectPaymentMethod()
        {
            Analytics.TrackSelectPaymentClick("Payments Page");
            FormsHelper.ShowPaymentsPage(PaymentViewType.FromDPSettings);
        }

        void ShowRecentDPInvoice()
        {
            Analytics.TrackShowRecentDPInvoiceClick("Recent DeliveryPass Invoice");
            // DeliveryPassInfo is null until the first load finishes, so a tap before that does nothing.
            if (DeliveryPassInfo == null)
                return;
            // The receipt opened is the one for the pass's original order.
            FormsHelper.ViewReceipt(DeliveryPassInfo.OriginalOrderId);
        }

        void ShowTermsAndConditions()
        {
            Analytics.TrackLearnMoreAboutDPClick("DeliveryPass Terms and Conditions");
            FormsHelper.LearnMoreDP();
        }
    }
}
