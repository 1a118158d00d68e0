/*
 * Lets the user add or edit one payment method, either a card or a bank account, and save or
 * remove it through the payment service. The page is its own binding context, so each property
 * raises a change notice that the XAML bindings follow. The constructor must set IsBankAccount
 * before InitPaymentData runs, because that method picks titles and defaults from it. The address
 * list and card scanner report back through the static OnAddressSelected and OnCardScanned
 * callbacks, which the newest page instance takes over. Saving and removing both navigate back and
 * then ask other pages to reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Talvador.Core;
using BELLERIA.Data;
using EvdeRio;
using SharedForms.Controls;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.Views
{
    public partial class EditPaymentPage : ContentPage
    {
        private Payment paymentMethod;
        private bool isBankAccount;
        private bool isNewPayment;
        private bool isRemoveButtonVisible;
        private bool isHPFEnabled;
        private string paymentInfoText;
        private string saveButtonText;
        private string selectAddressButtonText;
        private bool isAnyAddressAvailable;
        private Command closeCommand;
        private Command saveCommand;
        private Command showAddressesCommand;
        private Command removePaymentCommand;
        private Command scanCardCommand;

        public Payment PaymentMethod { get { return paymentMethod; } private set { if (Equals(paymentMethod, value)) return; paymentMethod = value; OnPropertyChanged("PaymentMethod"); } }
        public bool IsBankAccount { get { return isBankAccount; } set { if (isBankAccount == value) return; isBankAccount = value; OnPropertyChanged("IsBankAccount"); } }
        public bool IsNewPayment { get { return isNewPayment; } set { if (isNewPayment == value) return; isNewPayment = value; OnPropertyChanged("IsNewPayment"); } }
        public bool IsRemoveButtonVisible { get { return isRemoveButtonVisible; } set { if (isRemoveButtonVisible == value) return; isRemoveButtonVisible = value; OnPropertyChanged("IsRemoveButtonVisible"); } }
        public bool IsHPFEnabled { get { return isHPFEnabled; } set { if (isHPFEnabled == value) return; isHPFEnabled = value; OnPropertyChanged("IsHPFEnabled"); } }
        public string PaymentInfoText { get { return paymentInfoText; } set { if (string.Equals(paymentInfoText, value, StringComparison.Ordinal)) return; paymentInfoText = value; OnPropertyChanged("PaymentInfoText"); } }
        public string SaveButtonText { get { return saveButtonText; } set { if (string.Equals(saveButtonText, value, StringComparison.Ordinal)) return; saveButtonText = value; OnPropertyChanged("SaveButtonText"); } }
        public string SelectAddressButtonText { get { return selectAddressButtonText; } set { if (string.Equals(selectAddressButtonText, value, StringComparison.Ordinal)) return; selectAddressButtonText = value; OnPropertyChanged("SelectAddressButtonText"); } }
        public bool IsAnyAddressAvailable { get { return isAnyAddressAvailable; } set { if (isAnyAddressAvailable == value) return; isAnyAddressAvailable = value; OnPropertyChanged("IsAnyAddressAvailable"); } }

        private bool isBusy = false;
        public bool IsBusy { get { return isBusy; } set { if (isBusy == value) return; isBusy = value; OnPropertyChanged("IsBusy"); } }
        private bool isModal = false;
        public bool IsModal { get { return isModal; } set { if (isModal == value) return; isModal = value; OnPropertyChanged("IsModal"); } }

        private DateTime minExpDate = DateTime.Now;
        public DateTime MinExpDate { get { return minExpDate; } set { if (minExpDate.Equals(value)) return; minExpDate = value; OnPropertyChanged("MinExpDate"); } }
        /// <summary>
        /// Static, so only one page at a time receives these; each constructor call replaces the
        /// handlers with ones that update the new instance.
        /// </summary>
        public static Action<Address> OnAddressSelected;
        public static Action<Payment> OnCardScanned;
        private DateTime maxExpDate;
        public DateTime MaxExpDate { get { return maxExpDate; } set { if (maxExpDate.Equals(value)) return; maxExpDate = value; OnPropertyChanged("MaxExpDate"); } }
        private DateTime selectedExpDate;
        public DateTime SelectedExpDate { get { return selectedExpDate; } set { if (selectedExpDate.Equals(value)) return; selectedExpDate = value; OnPropertyChanged("SelectedExpDate"); } }

        public List<string> ExpiryMonths = new List<string>();
        public List<string> ExpiryYears = new List<string>();

        /// <summary>
        /// New payments keep this default address until the user picks one or the zip lookup fills
        /// it, so it starts with CountryName set to "USA".
        /// </summary>
        private Address selectedAddress = new Address { CountryName = "USA" };
        public Address SelectedAddress { get { return selectedAddress; } private set { if (Equals(selectedAddress, value)) return; selectedAddress = value; OnPropertyChanged("SelectedAddress"); } }

        public Command CloseCommand { get { return closeCommand; } private set { if (closeCommand == value) return; closeCommand = value; OnPropertyChanged("CloseCommand"); } }
        public Command SaveCommand { get { return saveCommand; } private set { if (saveCommand == value) return; saveCommand = value; OnPropertyChanged("SaveCommand"); } }
        public Command ShowAddressesCommand { get { return showAddressesCommand; } private set { if (showAddressesCommand == value) return; showAddressesCommand = value; OnPropertyChanged("ShowAddressesCommand"); } }
        public Command RemovePaymentCommand { get { return removePaymentCommand; } private set { if (removePaymentCommand == value) return; removePaymentCommand = value; OnPropertyChanged("RemovePaymentCommand"); } }
        public Command ScanCardCommand { get { return scanCardCommand; } private set { if (scanCardCommand == value) return; scanCardCommand = value; OnPropertyChanged("ScanCardCommand"); } }

        List<string> CountryCodes;
        /// <summary>
        /// Holds the result of the most recent save so the error check after the service call can
        /// read it.
        /// </summary>
        FdResponse paymentResponse = null;
        bool checkingAccount;
        
        /// <summary>
        /// The remove button shows only when editing an existing payment that is not the last one;
        /// a new payment or the last payment hides it.
        /// </summary>
        public EditPaymentPage(bool isBankAccount, Payment paymentMethod = null, bool IsLastPayment = false)
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);

            IsNewPayment = paymentMethod == null;
            if (paymentMethod == null)
            {
                IsRemoveButtonVisible = false;
            }
            else
            {
                if (IsLastPayment)
                {
                    IsRemoveButtonVisible = false;
                   
                }
                else
                {
                    IsRemoveButtonVisible = true;

                }
            }
            IsBankAccount = isBankAccount;

            // An existing payment shows "DONE" and a new one shows "SAVE".
            SaveButtonText = paymentMethod != null ? "DONE" : "SAVE";

            InitControls();
            InitPaymentData(paymentMethod);
            // Both async calls are started and not awaited, so the constructor finishes before the
            // address and HPF flags arrive; the bindings update when the properties change.
            LoadAddressesAsync();
            ShowHPFSettings();

            CloseCommand = new Command(() => FormsHelper.NavigateBack());
            SaveCommand = new Command(SavePayment);
            ShowAddressesCommand = new Command(ShowAddresses);
            RemovePaymentCommand = new Command(RemovePayment);
            ScanCardCommand = new Command(ScanYourCard);


            // Replaces any handler set by an earlier page, so a chosen address is always written
            // into this page's payment.
            OnAddressSelected = (Address address) =>
            {
                FillAddressData(address);
            };

            // A scanned card goes through InitPaymentData with a non-null payment, so it replaces
            // PaymentMethod and the page switches to the edit-card title.
            OnCardScanned = (Payment payment) =>
            {
                InitPaymentData(payment);
            };

            // Set last so the bindings read the commands and properties after they are all in
            // place.
            BindingContext = this;
        }

        void InitControls()
        {
            // For a current year Y the picker runs from January 1 of Y to December 1 of Y + 30.
            MinExpDate = new DateTime(DateTime.Today.Year, 1, 1);
            MaxExpDate = new DateTime(DateTime.Today.Year + 30, 12, 1);
            // Reads PaymentMethod when the date changes, not when it is wired, so it uses
            // whichever payment InitPaymentData has set by then.
            monthYearPicker.SelectedDateChanged = (DateTime date) =>
            {
                PaymentMethod.ExpirationMonth = date.Month;
                PaymentMethod.ExpirationYear = date.Year;
                ExpDate.Text = PaymentMethod.FormattedExp;
            };

            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tap.Command = new Command(() =>
            {
                if (IsNewPayment)
                    CardTypeEntry.Focus();
            });

            // Saves the card type before reformatting so it can tell whether the new digits
            // changed the detected type; the picker is updated only on a change, by a
            // case-insensitive match against the display names.
            CardNumberEntry.TextEntry.TextChanged += (s, e) =>
            {
                var origValue = PaymentMethod.CCType;
                PaymentMethod.AccountNumberFormatted = e.NewTextValue;
                // Writes the stored number back into the entry so the field shows the value the
                // payment keeps rather than the raw typing.
                CardNumberEntry.TextEntry.Text = PaymentMethod.AccountNumber;
                if (PaymentMethod.CCType != origValue)
                {
                    CardTypeEntry.SelectedItem = CardTypeEntry.Items.FirstOrDefault(cc => cc.Equals(PaymentMethod.CardTypeFormatted, StringComparison.OrdinalIgnoreCase));
                }
            };

            CardTypeStack.GestureRecognizers.Add(tap);

            CardTypeEntry.ItemsSource = new List<string> { "American Express", "Discover", "MasterCard", "Visa" };
            CardTypeEntry.SelectedIndexChanged += (object sender, EventArgs e) =>
            {
                // SelectedItem is null when the picker is cleared because the detected type
                // matches none of the four entries, and then nothing is copied.
                if (CardTypeEntry.SelectedItem == null)
                    return;
                PaymentMethod.CardType = CardTypeEntry.SelectedItem.ToString();
                CardTypeTextHolder.Text = CardTypeEntry.SelectedItem.ToString();
            };

            AccountNumberEntry.TextEntry.TextChanged += (s, e) =>
            {
                // Keeps only digits, so typing "12-34 5" leaves "12345".
                AccountNumberEntry.Text = Regex.Replace(AccountNumberEntry.Text, "[^0-9]+", string.Empty);
            };

            RoutingNumberEntry.TextEntry.TextChanged += (s, e) =>
            {
                RoutingNumberEntry.Text = Regex.Replace(RoutingNumberEntry.Text, "[^0-9]+", string.Empty);
            };

            StateEntry.SelectedIndexChanged += (object sender, EventArgs e) =>
            {
                StateLabel.Text = "State/Province";
                // The picker shows full names, but the address stores the code returned by
                // NameToCode.
                SelectedAddress.State = PaymentStates.NameToCode(StateEntry.SelectedItem.ToString());
                StateLabel.IsVisible = true;
            };

            CountryEntry.SelectedIndexChanged += (object sender, EventArgs e) =>
            {
                CountryLabel.Text = "Country";
                CountryLabel.IsVisible = true;
            };


            CheckingAccount.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => { checkingTapAction(); }),
                NumberOfTapsRequired = 1
            });

            SavingsAccount.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => { savingTapAction(); }),
                NumberOfTapsRequired = 1
            });

            StateEntry.ItemsSource = PaymentStates.States;
            CountryEntry.ItemsSource = new List<string> { "USA", "Argentina", "Australia", "Austria", "Belgium", "Brazil", "Bulgaria", "Canada", "Chile", "China", "Colombia", "Croatia", "Czech Republic", "Denmark", "Finland", "France", "Germany", "Greece", "Hong Kong", "Hungary", "India", "Indonesia", "Ireland", "Israel", "Italy", "Japan", "Latvia", "Malaysia", "Mexico", "Netherlands", "New Zealand", "Norway", "Peru", "Philippines", "Poland", "Portugal", "Romania", "Russian Fed.", "Singapore", "Slovakia", "Slovenia", "South Africa", "South Korea", "Spain", "Sweden", "Switzerland", "Taiwan", "Thailand", "Turkey", "Ukraine", "United Kingdom", "Venezuela" };

            // Runs the lookup only for exactly five characters that parse as an integer, so
            // "02139" qualifies and "0213a" or "021395" do not.
            ZipCodeEntry.TextEntry.TextChanged += async (sender, e) =>
            {
                int zip;
                if (ZipCodeEntry.TextEntry.Text.Length == 5 && int.TryParse(ZipCodeEntry.Text, out zip))
                {
                    var city = await GeocodeService.GetAddressByZip(ZipCodeEntry.Text);
                    if (city != null && city.City != null)
                    {
                        // The lookup's city is lowercased and then title-cased, so "SPRINGFIELD"
                        // becomes "Springfield".
                        PaymentMethod.BillingAddress.City = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(city.City.ToLower());
                        PaymentMethod.BillingAddress.State = city.State;
                        CityEntry.Text = PaymentMethod.BillingAddress.City;
                        // Setting the picker fires the state handler above, which also writes the
                        // state code into SelectedAddress.
                        StateEntry.SelectedItem = PaymentStates.CodeToName(PaymentMethod.BillingAddress.State);
                        // Fills in the country only when none is set, so a country the user
                        // already has stays as it is.
                        if (string.IsNullOrEmpty(SelectedAddress.Country))
                        {
                            SelectedAddress.CountryName = "USA";
                        }
                    }
                }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            FormsHelper.SetToolbarVisibility(false);
            // A payment with Id 0 is logged as "Add", for example "Add eCheck Page Opened"; any
            // other Id is logged as "Edit".
            AnalyticsService.PageView((PaymentMethod.Id == 0 ? "Add " : "Edit ") + (IsBankAccount ? "eCheck" : "Credit Card") + " Page Opened", "Settings");
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>
        /// With a payment, the page adopts it and shows its current values; without one, it builds
        /// a blank payment whose type code is "EC" for a bank account or "CC" for a card.
        /// </summary>
        void InitPaymentData(Payment paymentMethod)
        {
            if (paymentMethod != null)
            {
                if (IsBankAccount)
                {
                    Title = "Edit Account";
                    PaymentInfoText = "BANK ACCOUNT INFORMATION:";
                    PaymentMethod = paymentMethod;

                    // A type other than "Checking" or "Savings" leaves both radio images as they
                    // are.
                    if (PaymentMethod.BankAccountType == "Checking")
                    {
                        checkingTapAction();
                    }

                    if (PaymentMethod.BankAccountType == "Savings")
                    {
                        savingTapAction();
                    }
                }
                else
                {
                    Title = "Edit Card";
                    PaymentInfoText = "CARD INFORMATION:";
                    PaymentMethod = paymentMethod;
                    // Both parts must be present; the picker gets the last day of that month, so
                    // month 2 of a leap year gives day 29.
                    if (PaymentMethod.ExpirationYear != null && PaymentMethod.ExpirationMonth != null)
                    {
                        this.SelectedExpDate = new DateTime(PaymentMethod.ExpirationYear.Value, PaymentMethod.ExpirationMonth.Value, DateTime.DaysInMonth(PaymentMethod.ExpirationYear.Value, PaymentMethod.ExpirationMonth.Value));
                    }
                }
            }
            else
            {
                if (IsBankAccount)
                {
                    Title = "ADD NEW ACCOUNT";
                    PaymentInfoText = "BANK ACCOUNT INFORMATION:";
                    PaymentMethod = new Payment
                    {
                        BankAccountType = "Checking",
                        PaymentMethodType = "EC"
                    };
                    // Runs after PaymentMethod is set because the tap action writes the account
                    // type into it.
                    checkingTapAction();
                }
                else
                {
                    Title = "New Card";
                    PaymentInfoText = "CARD INFORMATION:";
                    PaymentMethod = new Payment { PaymentMethodType = "CC" };
                }
            }

            // Only an existing or scanned payment brings its billing address; a new one keeps the
            // current SelectedAddress.
            if (paymentMethod!=null)
                SelectedAddress = PaymentMethod.BillingAddress;
        }

        async void LoadAddressesAsync()
        {
            var response = await AddressService.Instance.ListAddressesCached();
            // True only when a response arrived and it lists at least one eligible address.
            IsAnyAddressAvailable = response != null && response.EligibleAddresses.ToList().Any();
        }

        async void ShowHPFSettings()
        {
            var session = await SessionService.Instance.GetSessionCheckCached();
            // A missing session or configuration counts as HPF disabled.
            IsHPFEnabled = session?.Configuration != null && session.Configuration.HpfEnabled;
        }
        

        async void SavePayment()
        {
            try
            {
                // The busy flag stops a second tap from starting another save while the first is
                // still awaiting the service.
                if (IsBusy) return;

                IsBusy = true;
                // With no name on the billing address, the account holder is used as the first
                // name.
                if (string.IsNullOrEmpty(SelectedAddress.FullName))
                {
                    SelectedAddress.FirstName = PaymentMethod.AccountHolder;
                }

                PaymentMethod.BillingAddress = SelectedAddress;

                // An Id of 0 marks a payment not yet stored, so it is added; stored payments are
                // edited through the HPF or the regular call, chosen from the session
                // configuration at save time.
                if (PaymentMethod.Id == 0)
                {
                    paymentResponse = await PaymentService.Instance.AddPayment(PaymentMethod);
                }
                else
                {
                    var session = await SessionService.Instance.GetSessionCheckCached();
                    if (session?.Configuration != null && session.Configuration.HpfEnabled)
                    {
                        paymentResponse = await PaymentService.Instance.EditPaymentHPF(PaymentMethod);
                    }
                    else
                    {
                        paymentResponse = await PaymentService.Instance.EditPayment(PaymentMethod);
                    }
                }

                // Only a response that reports errors keeps the page open; a null response takes
                // the success branch.
                if (paymentResponse != null && paymentResponse.HasErrors)
                {
                    FdAlertHelper.ShowResponseAlert(paymentResponse);
                }
                else
                {
                    AnalyticsService.PageView((PaymentMethod.Id == 0 ? "Add " : "Edit ") + (IsBankAccount ? "eCheck" : "Credit Card") + " Payment Saved", "Settings");
                    FormsHelper.NavigateBack();
                    // Called after navigating back so the payments list reloads with the saved
                    // change.
                    PaymentsPage.PaymentReload?.Invoke();
                }

                IsBusy = false;
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
                // Clears the busy flag after a failure so the user can try again.
                IsBusy = false;
            }
        }

        //This method will show the Address Page which will basically be useful to select a new address for the card/Eligible account.
        void ShowAddresses()
        {
            FormsHelper.ShowAddressPage(AddressViewType.FromPayment);
        }

        async void RemovePayment()
        {
            try
            {
                // Only "Cancel" stops the removal; any other answer goes ahead with it.
                var handle = AlertHelper.ShowAlert("Remove Payment", "Are you sure you want to remove?", new string[] { "Confirm", "Cancel" });
                var choice = await handle.ClickedButtonTask;
                if (choice == "Cancel")
                    return;

                // The spinner is disposed when the using block ends, whether the delete succeeds,
                // returns errors or throws.
                using (ProgressHelper.ShowGlobalProgressSpinner())
                {
                    var response = await PaymentService.Instance.DeletePayment(PaymentMethod);
                    if (response.HasErrors)
                    {
                        FdAlertHelper.ShowResponseAlert(response);
                    }
                    else
                    {
                        FormsHelper.NavigateBack();
                        PaymentsPage.PaymentReload?.Invoke();
                        // After a removal the checkout page is refreshed along with the payments
                        // list, since it may have been showing this payment.
                        CheckoutPage.RefreshCheckout?.Invoke(true);
                    }
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        void ScanYourCard()
        {
            FormsHelper.ScanCard();
        }

        /// <summary>
        /// Makes the chosen address the billing address of the payment, then syncs the pickers; the
        /// country picker is set to USA whatever country the address has.
        /// </summary>
        void FillAddressData(Address address)
        {
            SelectedAddress = address;
            PaymentMethod.BillingAddress = SelectedAddress;
            // Setting the state picker fires its handler, which writes the code back into
            // SelectedAddress.State.
            StateEntry.SelectedItem = PaymentStates.CodeToName(PaymentMethod.BillingAddress.State);
            CountryEntry.SelectedIndex = CountryEntry.Items.IndexOf("USA");
        }

        /// <summary>
        /// The two images act as a pair of radio buttons, one on and one off, and the payment's
        /// account type follows the one that is on; PaymentMethod must already be set.
        /// </summary>
        public void checkingTapAction()
        {
            SavingsAccount.Source = "RadioButtonOff";
            CheckingAccount.Source = "RadioButtonOn";
            PaymentMethod.BankAccountType = "Checking";
        }
        public void savingTapAction()
        {
            CheckingAccount.Source = "RadioButtonOff";
            SavingsAccount.Source = "RadioButtonOn";
            PaymentMethod.BankAccountType = "Savings";
        }



    }
}
