/*
 * Lets the user add or edit a saved payment method, which is either a credit card or a bank
 * account (eCheck), together with its billing address. The constructor decides which kind it is
 * and whether an existing Payment is being edited. OnCreateView then inflates the matching layout,
 * looks up the fields, fills the spinners, loads any existing payment and wires the address, save
 * and cancel buttons. Saving copies the form into the Payment, builds a billing Address and calls
 * PaymentService to add or edit it; the options menu can delete it. On success the back stack is
 * popped. Card details can also come from a Card.IO scan delivered through OnActivityResult.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Card.IO;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using AndroidX.Fragment.App;
using AndroidX.AppCompat.Widget;
using AndroidX.AppCompat.App;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace EvdeRio
{
    /// <summary>
    /// Implements the touch listener so that touching any of the spinners hides the soft keyboard
    /// first.
    /// </summary>
    public class EditPaymentFragment : AndroidX.Fragment.App.Fragment, View.IOnTouchListener
    {
        Payment payment;
        /// <summary>
        /// Holds the name copied into the billing address: the bank account name or the card
        /// holder, depending on the payment kind.
        /// </summary>
        string billingAddresName = "";

        /// <summary>
        /// The container where the address picker is added when the user chooses an existing
        /// address.
        /// </summary>
        int containerId;
        bool isBankAccount;

        // View references
        TextView name;
        EditText cardNumber;
        EditText billingStreet;
        EditText billingCity;
        EditText billingZip;
        EditText billingApt;
        EditText cvv;

        Spinner cardType;
        Spinner expMonth;
        Spinner expYear;
        Spinner billingState;
        Spinner billingCountry;

        TextView selectButton;

        Button scanButton;

        string[] cardType_array;
        string[] expiry_month_array;
        string[] expiry_Year_array;
        string[] billingState_array;
        string[] billingCountry_array;

        // bank account references
        RadioButton bank_checking;
        EditText edit_bank_accountname;
        EditText edit_bank_name;
        EditText edit_bank_number;
        EditText edit_bank_routing;
        ProgressBar edit_payment_progress;

        IMenu menu;

        // Page Visit Result
        FdResponse paymentResponse;
        private Toolbar toolbar;
        TextView buttonSave, buttonCancel;
        /// <summary>
        /// With this constructor, payment stays null and isBankAccount stays false, so the screen
        /// opens as a new credit card form.
        /// </summary>
        public EditPaymentFragment()
        {

        }
        public EditPaymentFragment(bool isBankAccount, int containerId = 0)
        {
            this.containerId = containerId;
            this.payment = null;
            this.isBankAccount = isBankAccount;
        }

        /// <summary>
        /// An existing payment counts as a bank account exactly when its BankAccountType is set.
        /// </summary>
        public EditPaymentFragment(Payment payment, int containerId)
        {
            this.containerId = containerId;
            this.payment = payment;
            isBankAccount = (payment.BankAccountType != null);
        }
        public override void OnStart()
        {
            base.OnStart();
            // The window resizes around the keyboard and starts with the keyboard hidden.
            Activity.Window.SetSoftInputMode(Android.Views.SoftInput.AdjustResize| Android.Views.SoftInput.StateHidden);
            toolbar = Activity.FindViewById<Toolbar>(Resource.Id.toolbar);
            if (payment == null)
            {
                toolbar.SetTitle(Resource.String.add_payment);
            }
            else
            {
                toolbar.SetTitle(Resource.String.edit_payment);
            }
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HasOptionsMenu = true;
            // Retaining the instance keeps the constructor-supplied fields (payment, containerId,
            // isBankAccount) across configuration changes, because the parameterless constructor
            // would not restore them.
            RetainInstance = true;
        }
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.delete_payment_menu, menu);
            int numItems = menu.Size();

            for (int i = 0; i < numItems; i++)
            {
                IMenuItem item = menu.GetItem(i);
                // Only the delete item is ever shown, and only when an existing payment is being
                // edited; every other item in the inflated menu is hidden.
                if (item.ItemId == Resource.Id.delete_payment)
                {
                    if (payment == null)
                        item.SetVisible(false);
                    else
                        item.SetVisible(true);
                }
                else
                    item.SetVisible(false);
            }

            this.menu = menu;
            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.delete_payment)
            {
                RemovePayment();
            }
            return base.OnOptionsItemSelected(item);
        }
        //Method for removing a payment method
        private async void RemovePayment()
        {
            try
            {
                IAlertHandle deleteConfim = AlertHelper.ShowAlert("Remove Payment", "Are you sure you want to remove?", new string[] { "Confirm", "Cancel" });
                // Only "Cancel" aborts. Any other answer, including "Confirm", goes on to delete.
                if (await deleteConfim.ClickedButtonTask == "Cancel")
                {
                    return;
                }
                edit_payment_progress.Visibility = ViewStates.Visible;
                // This local variable hides the field of the same name, so the delete response is
                // not kept on the fragment.
                CheckoutPaymentMethodDeleteResponse paymentResponse = await PaymentService.Instance.DeletePayment(payment);

                if (paymentResponse.HasErrors)
                {
                    FdAlertHelper.ShowResponseAlert(paymentResponse);
                }
                else
                {
                    buttonCancel?.AnnounceForAccessibility("Payment Removed");
                    Activity.SupportFragmentManager.PopBackStack();
                }
                // The progress bar is hidden after both outcomes; the catch below hides it again
                // if the call throws.
                edit_payment_progress.Visibility = ViewStates.Gone;
            }
            catch (Exception e)
            {
                edit_payment_progress.Visibility = ViewStates.Gone;
                InsightsHelper.Warn(e);
            }
        }

        // Lifecycle Methods
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout follows the payment kind, and SetFields then looks up only the views that
            // exist in that layout.
            int layout = isBankAccount ? Resource.Layout.edit_account : Resource.Layout.edit_payment;
            View v = inflater.Inflate(layout, container, false);
            edit_payment_progress = v.FindViewById<ProgressBar>(Resource.Id.edit_payment_progress);
            SetFields(v);
            // SetFields must run first because SetSpinners attaches adapters to the spinners it
            // finds.
            SetSpinners();

            if (payment != null)
            {
                // Runs after SetSpinners, so the selection positions set here refer to the same
                // arrays the adapters were built from.
                GetPaymentData(v);
            }
            selectButton = v.FindViewById<TextView>(Resource.Id.edit_section_address);
            SetSelectAddrButtonText();
            selectButton.Click += (object sender, EventArgs e) =>
            {
                if (IsAdded)
                {
                    // Move to Address Picker
                    AddressBookFragment addressPicker = new AddressBookFragment(AddressViewType.FromPayment, containerId, false);
                    addressPicker.SetTargetFragment(this, 0);

                    // Uses Add rather than Replace, so this fragment and its entered values stay
                    // under the picker. The picker goes on the back stack, so back returns here.
                    Activity.SupportFragmentManager.BeginTransaction().Add(containerId, addressPicker).AddToBackStack("SELECT ADDRESS").Commit();
                }
            };


            SetBottomButtons(v);
            ShowHPFSettings();

            // For example, a new card form, where payment is null so the Id falls back to 0, logs
            // "Add Credit Card Page Opened"; an existing bank account logs "Edit eCheck Page
            // Opened".
            AnalyticsService.PageView((((payment?.Id ?? 0L) == 0L ? "Add " : "Edit ") + (isBankAccount ? "eCheck" : "Credit Card") + " Page Opened"), "Settings");
            return v;
        }

        private async void ShowHPFSettings()
        {
            //Checking for payment settings to support HPF
            SessionCheckResponse sessionCheckResponse = await SessionService.Instance.GetSessionCheckCached();
            // When the cached session configuration has HPF enabled, the scan button and the state
            // spinner are hidden. Otherwise, including when the configuration is missing, both are
            // shown.
            if (sessionCheckResponse?.Configuration != null && sessionCheckResponse.Configuration.HpfEnabled)
            {
                //Hide Scan button and Billing state settings as the data is not required for HPF settings
                if (scanButton != null)
                {
                    scanButton.Visibility = ViewStates.Gone;
                }
                
                if (billingState != null)
                {
                    billingState.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                //Show the button and Billing state as HPF settings is not enabled
                if (scanButton != null)
                {
                    scanButton.Visibility = ViewStates.Visible;
                    // The scan click handler is attached only in this branch, so with HPF enabled
                    // the hidden button has no handler.
                    scanButton.Click += ScanButton_Click;
                }

                if (billingState != null)
                {
                    billingState.Visibility = ViewStates.Visible;
                }
            }

        }
        //Handling for ScanButton click event
        private void ScanButton_Click(object sender, EventArgs e)
        {
            Intent i = new Intent(Activity, typeof(CardIOActivity));
            // Asks Card.IO to require expiry and CVV but not a postal code.
            i.PutExtra("io.card.payment.requireExpiry", true);
            i.PutExtra("io.card.payment.requireCVV", true);
            i.PutExtra("io.card.payment.requirePostalCode", false);
            i.PutExtra("io.card.payment.useCardIOLogo", true);
            // Uses request code 101. OnActivityResult does not check the code and handles any
            // result that carries data as a scan.
            StartActivityForResult(i, 101);
        }

        public void DismissKeyboard()
        {
            InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            // Uses the window token of the currently focused view to close the keyboard.
            imm.HideSoftInputFromWindow(Activity.CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
        }

        private async void SetSelectAddrButtonText()
        {
            // this is for changing text of button dynamically depending on the length of addresses available 
            AddressListResponse response = await AddressService.Instance.ListAddressesCached();
            // The button text depends on whether the cached address list holds at least one
            // address.
            if (response.AllAddress != null && response.AllAddress.ToList().Count > 0)
            {
                selectButton.Text = "SELECT FROM EXISTING ADDRESSES";
            }
            else
            {
                selectButton.Text = "NO EXISTING ADDRESSES TO SELECT FROM";
            }
        }

        private void SetBottomButtons(View view)
        {
            View bottomButtons = view.FindViewById<View>(Resource.Id.bottom_button_layout);
            buttonSave = bottomButtons.FindViewById<TextView>(Resource.Id.button_save);
            buttonCancel = bottomButtons.FindViewById<TextView>(Resource.Id.button_cancel);

            if (payment == null)
            {
                buttonSave.Text = "SAVE";
            }
            else
            {
                buttonSave.Text = "DONE";
            }

            buttonCancel.Text = "CANCEL";

            // The border drawable for both buttons depends on BusinessPlatform.IsFDR.
            if (BusinessPlatform.IsFDR)
            {
                buttonSave.SetBackgroundResource(Resource.Drawable.button_border_fdr);
                buttonCancel.SetBackgroundResource(Resource.Drawable.button_border_fdr);
            }
            else
            {
                buttonSave.SetBackgroundResource(Resource.Drawable.button_border);
                buttonCancel.SetBackgroundResource(Resource.Drawable.button_border);
            }

            buttonSave.Typeface = FontHelper.PrimaryTypeface;
            buttonCancel.Typeface = FontHelper.PrimaryTypeface;

            buttonSave.Click += SaveButton_Click;
            buttonCancel.Click += ButtonCancel_Click;
        }
        //Cancel Button event
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Activity.SupportFragmentManager.PopBackStack();
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (data != null)
            {
                Card.IO.CreditCard scanResult = data.GetParcelableExtra("io.card.payment.scanResult").JavaCast<Card.IO.CreditCard>();
                // A scan on a new-payment form creates the Payment here, so the scanned values
                // have an object to land in.
                if (payment == null)
                {
                    payment = new Payment();
                }

                payment.AccountHolder    = scanResult.CardholderName;
                payment.AccountNumber    = scanResult.CardNumber;
                // Expiry month and year are copied as integers, the same form in which
                // SaveButton_Click later reads them back from the spinners.
                payment.ExpirationMonth  = int.Parse(scanResult.ExpiryMonth.ToString());
                payment.ExpirationYear   = int.Parse(scanResult.ExpiryYear.ToString());
                payment.CardType         = scanResult.CardType.ToString();
                payment.Csv              = scanResult.Cvv.ToString();

                var cnEditText = name; 
                var cardEditText = cardNumber;
                cnEditText.SetText(scanResult.CardholderName, TextView.BufferType.Normal);
                cardEditText.SetText(scanResult.CardNumber, TextView.BufferType.Normal);
                // Array.IndexOf returns -1 when the scanned card type string is not in the short
                // card type array.
                cardType.SetSelection(Array.IndexOf(cardType_array, scanResult.CardType.ToString()));
                // Converts the 1-based month to a 0-based spinner position, so month 3 becomes
                // position 2.
                expMonth.SetSelection(scanResult.ExpiryMonth - 1);
                expYear.SetSelection(Array.IndexOf(expiry_Year_array, scanResult.ExpiryYear.ToString()));
                cvv.SetText(scanResult.Cvv.ToString(), TextView.BufferType.Normal);
                // Logs only the redacted card number.
                System.Console.WriteLine("Scanned: " + scanResult.RedactedCardNumber);
                AnalyticsService.PageView("Credit Card Scan", "Edit Payment Page");
            }
        }

        public void UseAddress(Address address)
        {
            // Set Address
            billingStreet.Text = address.Street1;
            billingApt.Text = address.Apartment;
            billingCity.Text = address.City;
            billingZip.Text = address.PostalCode;
            string billingStateCode = "";
            // The address stores a state code, while the spinner lists state names with the
            // "State/Province" prompt at position 0. The name is found in the same prompted array
            // the adapter uses, so positions line up.
            billingStateCode = PaymentStates.CodeToName(address.State);
            billingState.SetSelection(Array.IndexOf(billingState_array, billingStateCode));
            string[] CountryList = Resources.GetStringArray(Resource.Array.country_array);
            // Selects the country by its display name in country_array; SaveButton_Click later
            // reads the code back by the same position.
            billingCountry.SetSelection(Array.IndexOf(CountryList, address.CountryName));
            ((AppCompatActivity)Activity).SupportActionBar.Title = "Edit Payment";
        }
        private async void SaveButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (payment == null)
                    payment = new Payment();

                if (isBankAccount)
                {
                    // Bank payments are typed "EC", and the checking radio button selects account
                    // type C; otherwise the type is S.
                    payment.PaymentMethodType = "EC";
                    if (bank_checking.Checked)
                        payment.BankAccountType = Convert.ToString(BankAccountType.C);
                    else
                        payment.BankAccountType = Convert.ToString(BankAccountType.S);
                    payment.Name = edit_bank_accountname.Text;
                    payment.BankName = edit_bank_name.Text;
                    payment.AccountNumber = edit_bank_number.Text;
                    payment.Routing = edit_bank_routing.Text;
                }

                else
                {
                    payment.PaymentMethodType = "CC";
                    payment.AccountHolder     = name.Text;
                    payment.AccountNumber     = cardNumber.Text;
                    // The selected expiry items are parsed as integers, so the month and year
                    // arrays must hold numeric strings.
                    payment.ExpirationMonth   = int.Parse(expMonth.SelectedItem.ToString());
                    payment.ExpirationYear    = int.Parse(expYear.SelectedItem.ToString());
                    payment.CardType          = cardType.SelectedItem.ToString();
                    string savedCvv = cvv.Text;

                    // Throw a validation error if there's no CVV
                    if (savedCvv == "")
                    {
                        Providers.AlertHelper?.ShowAlert("Whoops", "CVV is required", new string[] { "OK" });
                        return;
                    }

                    payment.Csv           = savedCvv;
                }
              
                // Reads the country code at the spinner's position, which assumes
                // country_code_array is index-aligned with the country_array shown in the spinner.
                string country = Resources.GetStringArray(Resource.Array.country_code_array)[billingCountry.SelectedItemPosition];
              
                if (isBankAccount)
                {
                    billingAddresName = payment.Name;
                }
                else
                {
                    billingAddresName = payment.AccountHolder;
                }

                Address newBillingAddress = new Address
                {
                    Name = billingAddresName,
                    Street1 = billingStreet.Text,
                    City = billingCity.Text,
                    PostalCode = billingZip.Text,
                    State = PaymentStates.NameToCode(billingState.SelectedItem.ToString()),
                    Country = country,
                    Apartment = billingApt.Text
                };

                payment.BillingAddress = newBillingAddress;

                edit_payment_progress.Visibility = ViewStates.Visible;

                // Add/Edit the payment to the account
                if (payment.Id == 0)
                {
                    paymentResponse = await PaymentService.Instance.AddPayment(payment);
                }
                else
                {
                    SessionCheckResponse sessionCheckResponse = await SessionService.Instance.GetSessionCheckCached();
                    if (sessionCheckResponse?.Configuration != null && sessionCheckResponse.Configuration.HpfEnabled)
                    {
                        paymentResponse = await PaymentService.Instance.EditPaymentHPF(payment);
                    }
                    else
                    {
                        paymentResponse = await PaymentService.Instance.EditPayment(payment);
                    }
                }

                edit_payment_progress.Visibility = ViewStates.Gone;

                // An alert is shown only for a non-null response that has errors; every other
                // outcome takes the saved path.
                if (null != paymentResponse && paymentResponse.HasErrors)
                {
                    FdAlertHelper.ShowResponseAlert(paymentResponse);
                }
                else
                {
                    AnalyticsService.PageView((payment.Id == 0 ? "Add " : "Edit ") + (isBankAccount ? "eCheck" : "Credit Card") + " Payment Saved", "Settings");

                    // The screen is popped only while the fragment is still attached.
                    if (IsAdded)
                    {
                        buttonSave?.AnnounceForAccessibility("Payment Saved");
                        Activity?.SupportFragmentManager.PopBackStack();
                    }
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
                // Any exception during the save is logged, and a short generic failure toast is
                // shown.
                Toast.MakeText(Activity, Resources.GetString(Resource.String.base_failure_message), ToastLength.Short).Show();
            }

        }

        private void SetFields(View view)
        {
            // Only the views of the chosen kind are looked up; the other kind's fields stay null,
            // which is why the other methods branch on isBankAccount before touching them.
            if (!isBankAccount)
            {
                name          = view.FindViewById<EditText>(Resource.Id.edit_name);
                cardNumber    = view.FindViewById<EditText>(Resource.Id.edit_account_number);
                cardType      = view.FindViewById<Spinner>(Resource.Id.edit_card_type);
                scanButton    = view.FindViewById<Button>(Resource.Id.scan_button);
                expMonth      = view.FindViewById<Spinner>(Resource.Id.edit_exp_month);
                expYear       = view.FindViewById<Spinner>(Resource.Id.edit_exp_year);
                cvv           = view.FindViewById<EditText>(Resource.Id.edit_cvv);

                // Touching these spinners runs OnTouch, which hides the keyboard.
                cardType.SetOnTouchListener(this);
                expMonth.SetOnTouchListener(this);
                expYear.SetOnTouchListener(this);
            }
            else
            {
                bank_checking             = view.FindViewById<RadioButton>(Resource.Id.edit_bank_checking);
                edit_bank_accountname     = view.FindViewById<EditText>(Resource.Id.edit_bank_accountname);
                edit_bank_name            = view.FindViewById<EditText>(Resource.Id.edit_bank_name);
                edit_bank_number          = view.FindViewById<EditText>(Resource.Id.edit_bank_number);
                edit_bank_routing         = view.FindViewById<EditText>(Resource.Id.edit_bank_routing);
            }

            billingStreet = view.FindViewById<EditText>(Resource.Id.section_street);
            billingApt    = view.FindViewById<EditText>(Resource.Id.edit_apt);
            billingCity   = view.FindViewById<EditText>(Resource.Id.section_city);
            billingZip    = view.FindViewById<EditText>(Resource.Id.section_zip);
            billingState  = view.FindViewById<Spinner>(Resource.Id.billing_state);
            billingCountry = view.FindViewById<Spinner>(Resource.Id.billing_country);

            billingState.SetOnTouchListener(this);
            billingCountry.SetOnTouchListener(this);
        }

        private void SetSpinners()
        {
            cardType_array       = Resources.GetStringArray(Resource.Array.cardType_array_short);
            expiry_month_array   = Resources.GetStringArray(Resource.Array.expiry_month_array);
            expiry_Year_array    = HelperMethods.GetExpiryYears();
            billingState_array   = PaymentStates.States.ToArray();
            if (billingState_array != null && billingState_array.Length > 0)
            {
                var list = billingState_array?.ToList();
                // Puts a prompt in front of the states, turning [first state, ...] into
                // ["State/Province", first state, ...], so the spinner starts on the prompt and
                // the user must pick an actual state.
                list.Insert(0, "State/Province");
                //insert a prompt on statelist, so that user has to select from the state list 
                billingState_array = list.ToArray();
            }
            billingCountry_array = Resources.GetStringArray(Resource.Array.country_array);

            if (!isBankAccount)
            {
                cardType.Adapter = new ArrayAdapter<string>(Activity, Resource.Layout.spinner_item, cardType_array);
                expMonth.Adapter = new ArrayAdapter<string>(Activity, Resource.Layout.spinner_item, expiry_month_array);
                expYear.Adapter = new ArrayAdapter<string>(Activity, Resource.Layout.spinner_item, expiry_Year_array);
            }
            // The state and country spinners are filled for both payment kinds, because both share
            // the billing address section.
            billingState.Adapter = new ArrayAdapter<string>(Activity, Resource.Layout.spinner_item, billingState_array);
            billingState.ItemSelected += BillingState_ItemSelected;
            billingCountry.Adapter = new ArrayAdapter<string>(Activity, Resource.Layout.spinner_item, billingCountry_array);
        }

        private void BillingState_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            int listPosition = e.Position;
            // Position 0 is the prompt and is drawn in dark grey. Any real state is drawn in
            // brown, and the cast is null-guarded because the item view may be null.
            if (listPosition == 0)
            {
                ((TextView)e.View)?.SetTextColor(HelperMethods.GetColor(Resource.Color.darkergrey, Activity));
            }
            else
            {
                ((TextView)e.View)?.SetTextColor(HelperMethods.GetColor(Resource.Color.brown, Activity));
            }
        }


        private void GetPaymentData(View view)
        {
            if (!isBankAccount)
            {
                name.Text = payment.AccountHolder;
                // For a stored card, only the masked number is shown, and the number and card type
                // are disabled so they cannot be changed here.
                cardNumber.Text = payment.MaskedAccountNumber;
                cardNumber.Enabled = false;

                string[] card_type_array = Resources.GetStringArray(Resource.Array.cardType_array_short);
                // The stored short card code is converted to its long name before the lookup; the
                // lookup array is reloaded from the same resource used for the adapter.
                cardType.SetSelection(Array.IndexOf(card_type_array, GetCardTypeLongName(payment.CardType)));
                cardType.Enabled = false;

                // ExpirationMonth is nullable, and .Value requires it to be set for stored cards;
                // month 1 maps to position 0.
                expMonth.SetSelection(payment.ExpirationMonth.Value - 1);

                string[] years = HelperMethods.GetExpiryYears();
                expYear.SetSelection(Array.IndexOf(years, payment.ExpirationYear.ToString()));
            }
            else
            {
                edit_bank_accountname.Text      = payment.Name;
                edit_bank_name.Text             = payment.BankName;
                edit_bank_number.Text           = payment.MaskedAccountNumber;
                edit_bank_routing.Text          = payment.Routing;

            }

            // Fills the billing address section from the stored address, the same way a picked
            // address would.
            UseAddress(payment.BillingAddress);
        }

        // Used to stay true to EvdeRio's API responses
        private string GetCardTypeLongName(string shortName)
        {
            string cardLongName = "";
            // Maps short codes to long names, for example "MC" to "Mastercard". Any code not
            // listed returns an empty string.
            switch (shortName)
            {
                case "AMEX":
                    cardLongName = "American Express";
                    break;
                case "DISC":
                    cardLongName = "Discover";
                    break;
                case "MC":
                    cardLongName = "Mastercard";
                    break;
                case "VISA":
                    cardLongName = "Visa";
                    break;
            }

            return cardLongName;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
        }
        public bool OnTouch(View v, MotionEvent e)
        {
            HelperMethods.HideKeyboard(Activity);
            // Returning false leaves the touch unconsumed, so the spinner still opens after the
            // keyboard is hidden.
            return false;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            // Hides the keyboard when the view is torn down, so it does not stay open over the
            // next screen.
            HelperMethods.HideKeyboard(Activity);
        }
    }
}
