/*
 * Runs a page for adding or editing a delivery address. It copies an Address into the entry
 * fields, switches between home and company mode, and fills in city and state once a five-digit
 * zip is typed. On save it copies the fields back, validates them, checks delivery coverage and
 * saves through AddressService. The parameterless constructor opens a blank "add" page. The other
 * constructor works on a clone of the passed address. The page is its own BindingContext, so XAML
 * bindings follow the properties that raise OnPropertyChanged. After a save or delete succeeds, it
 * navigates back and invokes the static reload callbacks.
 */
using BELLERIA.Data;
using EvdeRio.IOS.Forms;
using Talvador.Core;
using SharedForms.Interfaces;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Command = Xamarin.Forms.Command;
using System.Globalization;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditAddressPage : ContentPage
    {
        /// <summary>
        /// Set only by the edit constructor to the caller's address as passed; all edits go to the
        /// clone held in address, so this stays null on the blank add page.
        /// </summary>
        public Address originalAddress;
        public TaskCompletionSource<FdResponse> AddressVerificationTCS;

        public EditAddressPage()
        {
            InitializeComponent();
            // Not awaited, but its body awaits nothing outside its event handlers, so the wiring
            // finishes before the next line; it must follow InitializeComponent because it
            // attaches gestures and handlers to the XAML controls.
            InitialSetUpAsync();
            Title = "ADD NEW ADDRESS";
            address = new Address();
            SaveButton.Clicked += SaveButton_Clicked;
            SetupBackButton();
            // Set after the address and title are in place so the first binding pass sees them.
            BindingContext = this;
            // Starts a new address in residential mode, with radio images and placeholder to
            // match.
            HomeTapAction();
        }

        /// <summary>
        /// Residential mode: swaps the radio images, and setting IsCompanyAddress false also raises
        /// AptText so bound labels follow; called by the Home tap gesture, the default constructor
        /// and FillUpFields.
        /// </summary>
        public void HomeTapAction()
        {
            Home.Source = "RadioButtonOn.png";
            Company.Source = "RadioButtonOff.png";
            IsCompanyAddress = false;
            AptEntry.Placeholder = "Apt.";
        }

        /// <summary>
        /// Company mode, the mirror of HomeTapAction; save then marks the address CORPORATE and
        /// copies CompanyNameEntry.
        /// </summary>
        public void CompanyTapAction()
        {
            Home.Source = "RadioButtonOff.png";
            Company.Source = "RadioButtonOn.png";
            IsCompanyAddress = true;
            AptEntry.Placeholder = "Floor/Suite";
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Windows.Input.ICommand closeModalCommand;
        /// <summary>
        /// Assigned in SetupBackButton to a command that calls BackAsync; the setter only notifies
        /// when the new command differs from the stored one.
        /// </summary>
        public System.Windows.Input.ICommand CloseModalCommand
        {
            get
            {
                return this.closeModalCommand;
            }

            set
            {
                if (object.Equals(this.closeModalCommand, value))
                    return;
                this.closeModalCommand = value;
                this.OnPropertyChanged(nameof(CloseModalCommand));
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isEditMode = false;
        public bool IsEditMode
        {
            get
            {
                return this.isEditMode;
            }

            set
            {
                if (this.isEditMode == value)
                    return;
                this.isEditMode = value;
                this.OnPropertyChanged(nameof(IsEditMode));
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isBusy = false;
        public bool IsBusy
        {
            get
            {
                return this.isBusy;
            }

            set
            {
                if (this.isBusy == value)
                    return;
                this.isBusy = value;
                this.OnPropertyChanged(nameof(IsBusy));
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isFromVerify = false;
        public bool IsFromVerify
        {
            get
            {
                return this.isFromVerify;
            }

            set
            {
                if (this.isFromVerify == value)
                    return;
                this.isFromVerify = value;
                this.OnPropertyChanged(nameof(IsFromVerify));
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Address currentAddress = new Address();
        /// <summary>
        /// The working copy that the form edits, validates and saves; the setter skips notification
        /// when object.Equals reports the value unchanged, so that check rests on Address's own
        /// equality.
        /// </summary>
        public Address address
        {
            get
            {
                return this.currentAddress;
            }

            set
            {
                if (object.Equals(this.currentAddress, value))
                    return;
                this.currentAddress = value;
                this.OnPropertyChanged(nameof(address));
            }
        }
        /// <summary>
        /// Edit constructor: add may be null, in which case the page still runs the edit setup but
        /// on a fresh Address and with nothing copied into originalAddress.
        /// </summary>
        public EditAddressPage(Address add, bool isFromModal)
        {
            InitializeComponent();
            InitialSetUpAsync();

          

            NavigationPage.SetHasBackButton(this, false);
            if (!FromCartPage)
            {
                IsEditMode = true;
                Title = "EDIT ADDRESS";

            }
            
            // Remove flow: only the "Confirm" choice deletes. A service error shows an alert and
            // the page stays open. On success it navigates back first and then fires the address
            // and checkout refresh callbacks.
            RemoveButton.Clicked +=async (s, e) =>
            {
                var answer = await DisplayActionSheet("Remove Address", "Cancel", "Confirm");
                if (answer.Equals("Confirm"))
                {
                    var response = await AddressService.Instance.DeleteAddress(address);
                    if (response.HasErrors)
                    {
                        FdAlertHelper.ShowResponseAlert(response);
                    }
                    else
                    {
                        FormsHelper.NavigateBack();
                        AddressPage.AddressReload?.Invoke();
                        CheckoutPage.RefreshCheckout?.Invoke(true);
                    }
                }
            };


            // Must be set before the RemoveButton visibility and SetupBackButton below, because
            // both read it to pick the modal or normal presentation.
            IsFromVerify = isFromModal;

            RemoveButton.IsVisible= !IsFromVerify;

            address = new Address();
            SaveButton.Clicked += SaveButton_Clicked;
            SetupBackButton();
            

            if (add != null)
            {
                // Edits go to the clone, so leaving without saving does not change the caller's
                // instance through this page.
                address = add.Clone();
                originalAddress = add;
            }
            // Runs after address is final so the controls show the clone's values; the handlers
            // wired in InitialSetUpAsync are already attached when the controls are filled.
            FillUpFields();

            BindingContext = this;
        }


        public bool FromCartPage = false;
        /// <summary>
        /// Pushes the page Title to the shared toolbar each time the page shows.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            FormsHelper.SetToolbarTitle(Title);
        }
        /// <summary>
        /// Pops the page, passing true to NavigateBack when the page was opened with isFromModal;
        /// exceptions from navigation are caught so they do not escape the close command or the
        /// save flow.
        /// </summary>
        private void BackAsync()
        {
            try
            {
                if (IsFromVerify)
                    FormsHelper.NavigateBack(true);
                else
                    FormsHelper.NavigateBack();
            }
            catch (Exception e)
            {
               
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isCompanyAddress = false;
        /// <summary>
        /// Drives the home/company radio state; the private setter also raises AptText because that
        /// text is derived from this flag.
        /// </summary>
        public bool IsCompanyAddress
        {
            get
            {
                return this.isCompanyAddress;
            }

            private set
            {
                if (this.isCompanyAddress == value)
                    return;
                this.isCompanyAddress = value;
                this.OnPropertyChanged("AptText");
                this.OnPropertyChanged(nameof(IsCompanyAddress));
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool unAttendedDeliveryEnabled = false;
        /// <summary>
        /// Shows the unattended delivery options; set true from the saved address's zone in
        /// FillUpFields or from the eligibility check after a zip lookup.
        /// </summary>
        public bool UnAttendedDeliveryEnabled
        {
            get
            {
                return this.unAttendedDeliveryEnabled;
            }

            private set
            {
                if (this.unAttendedDeliveryEnabled == value)
                    return;
                this.unAttendedDeliveryEnabled = value;
                this.OnPropertyChanged(nameof(UnAttendedDeliveryEnabled));
            }
        }
        /// <summary>
        /// Apt line label: "Floor/Suite" in company mode, otherwise "Apt.".
        /// </summary>
        public string AptText
        {
            get
            {
                if (IsCompanyAddress)
                {
                    return "Floor/Suite";
                }
                return "Apt.";
            }
        }
        /// <summary>
        /// Replaces the navigation bar back button with LeftButton; the icon is a close icon for
        /// the verify/modal case and a back arrow otherwise, so IsFromVerify must be set first.
        /// </summary>
        private void SetupBackButton()
        {
            NavigationPage.SetHasBackButton(this, false);

            CloseModalCommand = new Command(() => BackAsync());

            if (IsFromVerify)
                LeftButton.Source = ImageSource.FromFile("IconCloseGreen");
            else
                LeftButton.Source = ImageSource.FromFile("IconBackGreen");
        }

        /// <summary>
        /// Copies the working address into the controls; CORPORATE addresses switch to company mode
        /// and show the company name, and every other type falls back to home mode.
        /// </summary>
        private void FillUpFields()
        {
            if (address.AddressType == AddressType.CORPORATE)
            {
                CompanyTapAction();

                CompanyNameEntry.Text = address.CompanyName;
            }
            else
            {
                HomeTapAction();
               
                IsCompanyAddress = false;
            }

            FirstNameEntry.Text = address.FirstName;
            LastNameEntry.Text = address.LastName;
            StreetAddressEntry.Text = address.Street1;
            AptEntry.Text = address.Apartment;
            ZipCodeEntry.Text = address.PostalCode;
            CityEntry.Text = address.City;
            // The address stores a state code, while the picker lists names, so the code is
            // converted before selection.
            StateEntry.SelectedItem = PaymentStates.CodeToName(address.State);
            PhoneEntry.Text = PhoneNumber.FormatPhone(address.PhoneFormatted);
            AdditionalInstructionEntry.Text = address.Instructions;
            // Only turns the doorman switch on; a false Doorman leaves the switch at its XAML
            // default.
            if (address.Doorman)
            {
                LeaveWithDoormanSwitch.IsToggled = true;
            }
            // Unattended options, switch and instructions are filled only when the address lies in
            // an unattended zone; otherwise they keep their defaults.
            if (address.UnattendedEnabledZone)
            {
                
                UnAttendedDeliveryEnabled= address.UnattendedEnabledZone;
               
                LeaveUnattendedSwitch.IsToggled = address.UnattendedDeliveryOptIn;
               
                
                UnattendedInstructionEntry.Text = address.UnattendedDeliveryInstructionsCorrected;
            }
        }

        /// <summary>
        /// Wires the radio gestures, state list, phone formatting and zip lookup; it is called once
        /// per constructor, and a second call would attach every handler again.
        /// </summary>
        public async Task InitialSetUpAsync()
        {
            IsBusy = false;


            Home.GestureRecognizers.Add(new TapGestureRecognizer
            { 
                Command = new Command(() => 
                {
                    HomeTapAction();
                }),
                
                NumberOfTapsRequired = 1,
            });

            Company.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    CompanyTapAction();

                }),

                NumberOfTapsRequired = 1,
            });


            StateEntry.ItemsSource = PaymentStates.States;
            PhoneEntry.TextEntry.TextChanged += (s, e) =>
            {
                // Reformats on every keystroke; the ?? "" keeps Text non-null if the formatter
                // returns null.
                PhoneEntry.Text = PhoneNumber.FormatPhone(PhoneEntry.Text) ?? "";
            };

            // Any state selection, including the one made by FillUpFields, shows the state label
            // in the accent colour.
            StateEntry.SelectedIndexChanged += (sender, e) =>
            {
                StateLabel.TextColor = Color.FromHex("#79B27F");
                StateLabel.IsVisible = true;
            };

            // Lookup fires only when the zip text is exactly five characters and parses as an int,
            // e.g. "10001"; four or six characters do nothing.
            ZipCodeEntry.TextEntry.TextChanged += async (sender, e) =>
            {
                if (ZipCodeEntry.TextEntry.Text.Length == 5)
                {
                    if (int.TryParse(ZipCodeEntry.Text, out var zip))
                    {
                        IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();
                        // The spinner is hidden after the lookup whether or not it found a city; a
                        // null result or a null City leaves the fields untouched.
                        var city = await GeocodeService.GetAddressByZip(ZipCodeEntry.Text);

                        if (city != null && city.City != null)
                        {
                            // Lower-casing and then upper-casing with the current culture yields
                            // all capitals, e.g. "New York" becomes "NEW YORK".
                            this.address.City = CultureInfo.CurrentCulture.TextInfo.ToUpper(city.City.ToLower());
                            address.State = city.State;
                            address.PostalCode = zip.ToString();
                            // Street and apartment are copied from the entries first so the
                            // eligibility check below sees the address as typed.
                            address.Street1 = StreetAddressEntry.Text ?? "";
                            address.Apartment = AptEntry.Text ?? "";
                            CityEntry.Text = address.City;
                            StateEntry.SelectedItem = PaymentStates.CodeToName(address.State);
                            // Eligibility decides the unattended section: on an error or a
                            // negative answer, the zone flag is cleared and the opt-in switch is
                            // turned off, so a stale opt-in cannot be saved.
                            var unattended = await AddressService.Instance.CheckUnattendedEligibility(address);
                            if (!unattended.HasErrors && unattended.UnattendedDelivery)
                            {
                                UnAttendedDeliveryEnabled = true;

                                address.UnattendedEnabledZone = unattended.UnattendedDelivery;
                            }
                            else
                            {
                                UnAttendedDeliveryEnabled = false;
                                address.UnattendedEnabledZone = false;
                                LeaveUnattendedSwitch.IsToggled = false;
                            }
                            FormsHelper.HideKeyboard();

                        }
                        spinner?.HideSpinner();
                    }
                }
            };
        }

        /// <summary>
        /// Maps the radio state to AddressType, the same mapping the save flow applies inline.
        /// </summary>
        public void CheckAddress()
        {
            if (IsCompanyAddress)
            {
                address.AddressType = AddressType.CORPORATE;
            }
            else
            {
                address.AddressType = AddressType.RESIDENTIAL;
            }
        }

        /// <summary>
        /// Starts the async save without awaiting it; the save handles its own spinner, busy state
        /// and errors.
        /// </summary>
        void SaveButton_Clicked(object sender, EventArgs e)
        {
            SaveButtonClickedAsync();
        }

        /// <summary>
        /// Runs every check, adds one line per failure to a single message, and shows that message
        /// in one alert before returning false.
        /// </summary>
        private async Task<bool> ValidateAddress(Address addressVal)
        {
            var message = "";
            var showErrorMessage = false;
            if (IsCompanyAddress)
            {
                if (String.IsNullOrWhiteSpace(addressVal.CompanyName) || String.IsNullOrWhiteSpace(addressVal.CompanyName))
                {
                    message += "Company Name: Required\n";
                    showErrorMessage = true;
                }
            }
            if (String.IsNullOrWhiteSpace(addressVal.FirstName) || String.IsNullOrWhiteSpace(addressVal.LastName))
            {
                showErrorMessage = true;

                if (String.IsNullOrWhiteSpace(addressVal.FirstName))
                {
                    message += "First Name: Required\n";
                }
                if (String.IsNullOrWhiteSpace(addressVal.LastName))
                {
                    message += "Last Name: Required\n";
                }
            }
            if (String.IsNullOrWhiteSpace(addressVal.Street1))
            {
                message += "Street Address: Required\n";
                showErrorMessage = true;
            }
            if (String.IsNullOrWhiteSpace(addressVal.PhoneFormatted))
            {
                message += "Phone Number Required (Enter a U.S. phone number only)\n";
                showErrorMessage = true;
            }
            else
            {
                var phoneNumber = addressVal.PhoneFormatted;
                // Counts the characters of the formatted text, so any punctuation added by the
                // formatter counts toward the 10. The number must also pass phone validation.
                var phoneValid = Validation.ValidatePhone(phoneNumber);
                if (phoneNumber.Length < 10 || (phoneValid != null && !phoneValid.IsValid))
                {
                    message += "Incomplete phone number (U.S. Only)\n";
                    showErrorMessage = true;
                }
            }

            // A zip that passes format validation is also resolved by ZipCodeSetter against the
            // page's address, the same object the save flow passes in. If that fails, the zip
            // entry is cleared and reported as required.
            var zipCheck = Validation.ValidateZip(addressVal.PostalCode);
            if (zipCheck != null && zipCheck.IsValid)
            {
                var success = await Validation.ZipCodeSetter(addressVal.PostalCode, address);
                zipCheck.CauseReload = success;
                if (!success)
                {
                    ZipCodeEntry.Text = "";
                    message += "Zip: Required\n";
                    showErrorMessage = true;
                }
            }
            else
            {
                message += "Zip: Required\n";
                showErrorMessage = true;
            }
            // Instructions are required only for an unattended-zone address flagged OPT_IN, which
            // the save flow sets when the switch is on; the text is read from the entry, not the
            // address.
            if (address.UnattendedEnabledZone)
            {
                if (address.UnattendedDeliveryFlag == "OPT_IN")
                {
                    if (String.IsNullOrWhiteSpace(UnattendedInstructionEntry.Text)||String.IsNullOrEmpty(UnattendedInstructionEntry.Text))
                    {
                        message += "Unattended delivery instructions: Required\n";
                        showErrorMessage = true;
                    }
                }
               
            }
            var phoneCheck = Validation.ValidatePhone(address.PhoneFormatted);
            if (showErrorMessage)
            {
                await DisplayAlert("", message, "OK");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Save flow: shows the spinner, copies the controls into address, validates, checks
        /// delivery coverage and saves. Ineligible addresses open AddressInEligiblePage, and
        /// service errors show an alert. Both of those paths return early.
        /// </summary>
        public async void SaveButtonClickedAsync()
        {
            IsBusy = true;
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            if (address == null)
            {
                address = new Address();
            }


                // Every text field falls back to "" when the entry is null, so validation compares
                // strings rather than nulls.
                if (FirstNameEntry.Text != null)
                {
                    address.FirstName = FirstNameEntry.Text;
                }
                else
                {
                    address.FirstName = "";
                }
                address.LastName = LastNameEntry.Text ?? "";
                address.Street1 = StreetAddressEntry.Text ?? "";
                address.City = CityEntry.Text ?? "";
                address.PostalCode = ZipCodeEntry.Text ?? "";
                address.PhoneFormatted = PhoneEntry.Text ?? "";
                // The picker holds state names, while the address stores codes, so the name is
                // converted back; no selection stores "".
                if (StateEntry.SelectedItem != null)
                {
                    address.State = PaymentStates.NameToCode(StateEntry.SelectedItem.ToString());
                }
                else
                {
                    address.State = "";
                }
                address.Instructions = AdditionalInstructionEntry.Text ?? "";

                address.Apartment = AptEntry.Text ?? "";

            

            if (IsCompanyAddress)
            {
                address.AddressType = AddressType.CORPORATE;
                // Company name is written only in company mode.
                address.CompanyName = CompanyNameEntry.Text;
            }
            else
            {
                address.AddressType = AddressType.RESIDENTIAL;
            }

            if (LeaveWithDoormanSwitch.IsToggled)
            {
                address.Doorman = true;
            }
            else
            {
                address.Doorman = false;
            }
            // Switch on marks the address as an unattended zone, opted in with flag OPT_IN. Either
            // way, the instructions are copied, and the notice-seen flag follows the zone flag.
            if (LeaveUnattendedSwitch.IsToggled)
            {
                address.UnattendedEnabledZone = true;
                address.UnattendedDeliveryFlag = "OPT_IN";
                address.UnattendedDeliveryInstructions = UnattendedInstructionEntry.Text;
                address.UnattendedDeliveryNoticeSeen = address.UnattendedEnabledZone;
                address.UnattendedDeliveryOptIn = true;
            }
            else
            {
                address.UnattendedDeliveryInstructions = UnattendedInstructionEntry.Text;
                address.UnattendedDeliveryNoticeSeen = address.UnattendedEnabledZone;
                address.UnattendedDeliveryOptIn = false;
            }


                var validated = await ValidateAddress(address);
            if (validated)
            {
                var checkResponse = await AddressService.Instance.CheckAddress(this.address);

                try
                {
                    // Coverage is checked for the service type of the current platform before
                    // anything is saved.
                    if (!checkResponse.DoesDeliver(BusinessPlatform.ToServiceType(BusinessPlatform.PlatformType)))
                    {
                        spinner?.HideSpinner();
                        IsBusy = false;
                        FormsHelper.LoadFormsPageAsFragment(new AddressInEligiblePage(address));
                        return;
                    }

                    var response = await AddressService.Instance.SaveAddress(address, true);
                    
                    if (response.HasErrors)
                    {
                        spinner?.HideSpinner();
                        IsBusy = false;
                        await DisplayAlert("", 
                            response.ErrorString, "OK");

                        return;
                    }

                    // When the account's current last name is the "@" value, the names from this
                    // address are sent to the account as well.
                    if (AccountService.Instance.CurrentLastName == "@")
                    {
                        await AccountService.Instance.SetUserNamesRequest(address.FirstName, address.LastName);
                    }

                    spinner?.HideSpinner();
                    // Completes a pending address verification with true so the code awaiting it
                    // can resume; the IsCompleted check avoids SetResult throwing on a source that
                    // already has a result.
                    if (FormsHelper?.AddressVerification != null && FormsHelper.AddressVerification.Task != null && !FormsHelper.AddressVerification.Task.IsCompleted)
                    {
                        FormsHelper.AddressVerification.SetResult(true);
                    }

                    // Navigates back before the address list reload is invoked.
                    BackAsync();
                    AddressPage.AddressReload?.Invoke();

                }
                catch (Exception ex)
                {
                    spinner?.HideSpinner();
                    await DisplayAlert("", "Oops, something went wrong", "OK");

                }

            }
            // Reached after a failed validation, after the catch, and after a successful save; it
            // clears the busy state and spinner in each case.
            IsBusy = false;
            spinner?.HideSpinner();
        }
    }
}
