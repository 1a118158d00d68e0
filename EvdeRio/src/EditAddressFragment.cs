/*
 * Lets the user add a new delivery address or edit an existing one; the address passed to the
 * constructor decides which, and null means add mode. OnCreateView finds the widgets, fills the
 * state spinner and hints, copies an existing address into the fields, and then wires the zip
 * field so that a valid zip looks up city and state and checks unattended-delivery eligibility.
 * Saving copies the fields into the address and validates them locally. It then asks the address
 * service whether delivery is possible there, and either opens an ineligible screen or saves and
 * leaves. A pending AddressVerification task, when there is one, receives the outcome and the
 * activity finishes; otherwise the back stack pops.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Square.Picasso;
using SharedForms.Interfaces;
using BELLERIA.Data;
using Rg.Plugins.Popup.Pages;
using System.Diagnostics;
using Android.Text;
using static Android.Views.View;
using Android.Util;
using Xamarin.Essentials;
using Talvador.Core;
using AndroidX.AppCompat.Widget;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Plugin.CurrentActivity;
using Talvador.Droid.Shared;

namespace EvdeRio {
    public class EditAddressFragment : BaseFragment {
        /// <summary>
        /// Null means add mode. SaveButton_Click assigns a new Address here in that case, so later
        /// save attempts on the same screen reuse that object.
        /// </summary>
        public Address address;
        ClearableEditText companyName;
        ClearableEditText firstName;
        ClearableEditText lastName;
        ClearableEditText streetAddress;
        ClearableEditText apt;
        ClearableEditText city;
        ClearableEditText phone;
        ClearableEditText instructions;
        ClearableEditText unattendedInst;
        TextView zipError;
        LinearLayout unattendedDelInstructions;
        LinearLayout company_name_container;
        Spinner state;
        Spinner contact_order;
        EditText zip;
        RadioButton radio_home;
        RadioButton radio_office;
        private CheckBox checkbox_doorman;
        private CheckBox checkbox_unattended;
        /// <summary>
        /// Set by the constructor, but LoadFragment may replace it from Arguments or from the
        /// activity type before adding the ineligible screen.
        /// </summary>
        int containerId;
        ProgressBar edit_address_progress;
        /// <summary>
        /// The spinner's item list; SetSelection calls look up indexes in it, so it must stay in
        /// the same order as the adapter built from it.
        /// </summary>
        string[] state_array;
        TextView zip_code_clear;
        TextView buttonSave;
        TextView buttonCancel;
        public IMenu menu;
        RadioGroup address_type_group;
        AndroidX.AppCompat.Widget.Toolbar toolbar;
        /// <summary>
        /// Becomes true when an eligibility check passes, or is copied from the address's
        /// UnattendedEnabledZone; SaveButton_Click stores it as UnattendedDeliveryNoticeSeen.
        /// </summary>
        bool isUnattendedEnabled;
        /// <summary>
        /// Kept from OnAttach for toasts; every toast checks it for null first.
        /// </summary>
        private Context context;

        public EditAddressFragment() {
            this.address = null;
        }

        public EditAddressFragment(Address address,int containerId) {
            this.address = address;
            this.containerId = containerId;
        }

        /// <summary>
        /// Picks the toolbar title by mode: add when no address was given, edit otherwise.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState) {
            base.OnActivityCreated(savedInstanceState);
            if (this.Activity != null) {
                toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
                if (address == null) {
                    toolbar.SetTitle(Resource.String.NavAddAddress);
                    
                }
                else{
                    toolbar.SetTitle(Resource.String.NavEditAddress);
                }
            }
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            this.context = context;
        }
        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            HasOptionsMenu = true;

        }

        /// <summary>
        /// Clears the menu first so repeated calls do not stack duplicate items. Every inflated
        /// item except action_delete is hidden, and delete shows only when editing an existing
        /// address.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) {

            menu.Clear();
            inflater.Inflate(Resource.Menu.address_menu, menu);

            for (int i = 0; i < menu.Size(); i++) {
                IMenuItem item = menu.GetItem(i);

                if (item.ItemId == Resource.Id.action_delete) {
                    if (address == null) {
                        item.SetVisible(false);
                    }
                    else {
                        item.SetVisible(true);
                    }
                }
                else {
                    item.SetVisible(false);
                }
            }
            this.menu = menu;
            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override bool OnOptionsItemSelected(IMenuItem item) {
            if (item.ItemId == Resource.Id.action_delete) {
                // RemoveAddress is async void, so the base result is returned before the delete
                // finishes.
                RemoveAddress();
            }

            return base.OnOptionsItemSelected(item);

        }

        /// <summary>
        /// Asks for confirmation, shows the progress bar during the service call, and on error
        /// hides it and shows the response alert. On success it announces the removal for
        /// accessibility and pops this screen; exceptions go to InsightsHelper.Warn.
        /// </summary>
        async void RemoveAddress() {
            try {
                var alert = AlertHelper.ShowAlert("Remove Address", "Are you sure you want to remove?", "Confirm","Cancel");
                var result = await alert.ClickedButtonTask;
                // Only an exact "Cancel" result stops here; any other button text goes on to
                // delete.
                if (result == "Cancel")
                    return;


                edit_address_progress.Visibility = ViewStates.Visible;
                var result3 = await AddressService.Instance.DeleteAddress(this.address);

                if (result3.HasErrors) {
                    edit_address_progress.Visibility = ViewStates.Gone;
                    FdAlertHelper.ShowResponseAlert(result3);
                    return;
                }
                //set successful save
                edit_address_progress.Visibility = ViewStates.Gone;
                buttonCancel?.AnnounceForAccessibility("Address Removed");
                this.Activity.SupportFragmentManager.PopBackStack();

            }
            catch (Exception ex) {
                InsightsHelper.Warn(ex);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState) {

            // SetFields must run first, because LoadStateSpinner, SetHints and GetAddressData all
            // use the fields it assigns. GetAddressData also needs the spinner adapter in place
            // before it calls SetSelection.
            var view = inflater.Inflate(Resource.Layout.EditAddressView, container, false);
            this.SetFields(view);
            LoadStateSpinner(view);
            SetHints();

            if (address != null) {
                // Runs before the zip handlers below are attached, so putting the saved zip into
                // the field does not start a geocode lookup.
                GetAddressData(view);
            }

            zip.TextChanged += EditText_TextChanged;

            // Runs after every edit. Only when ValidateZip returns a result marked valid does it
            // call the geocoder; then it fills state and city and checks unattended eligibility
            // for the partly entered address.
            zip.AfterTextChanged += async (s, e) => {

                var validation = ValidationHelpersAndroid.ValidateZip(zip.Text);
                if (validation!=null) {
                    if (validation.IsValid) {
                        edit_address_progress.Visibility = ViewStates.Visible;
                        var zipResponse = await GeocodeService.GetAddressByZip(zip.Text);
                        if (ErrorCheckGeocode(zipResponse)) {
                            // The geocoder returns a state code, while the spinner holds names, so
                            // CodeToName converts it before it is looked up in state_array.
                            state.SetSelection(Array.IndexOf(state_array, PaymentStates.CodeToName(zipResponse.State)));
                            city.SetText(zipResponse.City);
                            // A temporary address built from the current fields and the geocoded
                            // city and state, used only for the eligibility check; the address
                            // field is not changed.
                            var addr = new Address{Street1 = this.streetAddress?.Text(), Apartment = apt?.Text(), PostalCode = zip.Text, City = zipResponse.City, State = zipResponse.State};
                            // On success the progress bar is hidden by this call's finally block,
                            // because nothing else on this path hides it.
                            SetUnattendedDelivery(addr);
                        }
                    }
                }
                // The clear button and the zip error follow only whether the field is empty, not
                // whether the zip is valid.
                if (zip.Text.Length > 0) {
                    zip_code_clear.Visibility = ViewStates.Visible;
                    zipError.Visibility = ViewStates.Gone;
                }
                else {
                    zip_code_clear.Visibility = ViewStates.Gone;
                    zipError.Visibility = ViewStates.Visible;
                }
            };

            // Sets the first visibility of the company field; GetAddressData may already have
            // checked one of the radio buttons.
            if (radio_home.Checked) {
                company_name_container.Visibility = ViewStates.Gone;
            }
            else {
                company_name_container.Visibility = ViewStates.Visible;
            }
            SetBottomButtons(view);

            return view;
        }

        /// <summary>
        /// Can only turn the unattended section on. A false result leaves the flag and the section
        /// as they were, and an exception is ignored. The finally block always hides the progress
        /// bar, whatever the result.
        /// </summary>
        private async void SetUnattendedDelivery(Address newAddr){
            try{
                var hasAccess=await AddressService.Instance.CheckUnattendedEligibility(newAddr);
                if(hasAccess.UnattendedDelivery){
                    isUnattendedEnabled=true;
                    unattendedDelInstructions.Visibility=ViewStates.Visible;
                    unattendedDelInstructions.PostInvalidate();
                }
            }catch(Exception){

            }finally{
                edit_address_progress.Visibility=ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Labels the save button SAVE in add mode and DONE in edit mode, colours both buttons by
        /// platform, and attaches the click handlers to the freshly inflated buttons.
        /// </summary>
        void SetBottomButtons(View view) {

            var bottom_buttons = view.FindViewById<View>(Resource.Id.bottom_buttons);
            buttonSave = bottom_buttons.FindViewById<TextView>(Resource.Id.save_button);
            buttonCancel = bottom_buttons.FindViewById<TextView>(Resource.Id.cancel_button);

            if (address == null) {
                buttonSave.Text = "SAVE";
            }
            else {
                buttonSave.Text = "DONE";
            }

            buttonCancel.Text = "CANCEL";

            if (BELLERIA.Data.BusinessPlatform.IsFDR) {
                buttonSave.SetBackgroundResource(Resource.Color.primary);
                buttonCancel.SetBackgroundResource(Resource.Color.primary);
            }
            else {
                buttonSave.SetBackgroundResource(Resource.Color.btnGreen);
                buttonCancel.SetBackgroundResource(Resource.Color.btnGreen);
            }
            buttonSave.Typeface= FontHelper.PrimaryTypeface;
            buttonCancel.Typeface = FontHelper.PrimaryTypeface;

            buttonSave.Click += SaveButton_Click;
            buttonCancel.Click += ButtonCancel_Click;
        }

        /// <summary>
        /// Does nothing once the fragment is detached or the activity is finishing. If a Forms
        /// address-verification task is still waiting, it is given false and the whole activity
        /// finishes; otherwise the fragment back stack is popped.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e) {
            if (Activity != null && !Activity.IsFinishing && IsAdded) {
                HelperMethods.HideKeyboard(Activity);
                var vm = SharedForms.Interfaces.FormsHelperMethods.FormsHelper?.AddressVerification;
                if (vm != null && vm.Task != null && !vm.Task.IsCompleted) {
                    vm.SetResult(false);
                    Activity?.Finish();
                }
                else
                    Activity.SupportFragmentManager.PopBackStack(null, (int)Android.App.PopBackStackFlags.Inclusive);
            }
        }

        private void EditText_TextChanged(object sender, TextChangedEventArgs e) {
            EditText edittext = (EditText)(sender);

        }

        /// <summary>
        /// Treats a null response or an empty city as "zip not found". It warns, clears zip and
        /// city, and hides the progress bar. Clearing zip runs the AfterTextChanged handler again
        /// with empty text, which shows the zip error.
        /// </summary>
        private bool ErrorCheckGeocode(CountryCityState addr) {
            if (addr == null || string.IsNullOrEmpty(addr.City)) {
                if (context!=null) {
                    Toast.MakeText(context, "Could not locate zipcode.", ToastLength.Short).Show();
                }
                zip.Text = "";
                city.SetText("");
                edit_address_progress.Visibility = ViewStates.Gone;
                return false;
            }
            else {
                return true;
            }
        }

        private void ClearTextbox_Click(object sender, EventArgs e) {
            TextView textview = (TextView)sender;
            textview.Text = "";
        }

        /// <summary>
        /// Finds every widget in the inflated layout and fixes some input rules.
        /// </summary>
        private void SetFields(View view) {

            this.companyName = view.FindViewById<ClearableEditText>(Resource.Id.edit_company_name);
            this.firstName = view.FindViewById<ClearableEditText>(Resource.Id.edit_first_name);
            this.lastName = view.FindViewById<ClearableEditText>(Resource.Id.edit_last_name);
            this.company_name_container = view.FindViewById<LinearLayout>(Resource.Id.company_name_container);
            this.streetAddress = view.FindViewById<ClearableEditText>(Resource.Id.edit_street);
            this.apt = view.FindViewById<ClearableEditText>(Resource.Id.edit_apt);
            this.city = view.FindViewById<ClearableEditText>(Resource.Id.edit_city);
            this.phone = view.FindViewById<ClearableEditText>(Resource.Id.edit_phone);
            this.unattendedInst = view.FindViewById<ClearableEditText>(Resource.Id.unattended_delivery_instructions);
            this.zip = view.FindViewById<EditText>(Resource.Id.edit_zip);
            this.unattendedDelInstructions = view.FindViewById<LinearLayout>(Resource.Id.unattended_delivery_instruction_container);
            this.unattendedInst = view.FindViewById<ClearableEditText>(Resource.Id.unattended_delivery_instructions);
            this.zip.SetTextColor(HelperMethods.GetColor(Resource.Color.gray_text, Activity));
            this.zipError = view.FindViewById<TextView>(Resource.Id.zip_error);
            this.zipError.Visibility = ViewStates.Gone;
            this.instructions = view.FindViewById<ClearableEditText>(Resource.Id.edit_delivery_instructions);
            this.state = view.FindViewById<Spinner>(Resource.Id.edit_state);
            this.radio_home = view.FindViewById<RadioButton>(Resource.Id.radio_home);
            this.radio_office = view.FindViewById<RadioButton>(Resource.Id.radio_office);
            this.checkbox_doorman = view.FindViewById<CheckBox>(Resource.Id.checkbox_doorman);
            this.checkbox_unattended = view.FindViewById<CheckBox>(Resource.Id.checkbox_unattended);
            this.edit_address_progress = view.FindViewById<ProgressBar>(Resource.Id.edit_address_progress);

            this.address_type_group = view.FindViewById<RadioGroup>(Resource.Id.address_type_group);
            // Home hides the company field and shows the required apartment hint; Office shows the
            // company field and asks for floor or suite.
            this.address_type_group.CheckedChange += (object sender, RadioGroup.CheckedChangeEventArgs e) => {
                if (radio_home.Checked) {
                    company_name_container.Visibility = ViewStates.Gone;
                    apt.SetHint(this.Resources.GetString(Resource.String.AptEtcRequired));
                }
                else {
                    company_name_container.Visibility = ViewStates.Visible;
                    apt.SetHint("Floor/Suite");
                }

            };

            zip_code_clear = view.FindViewById<TextView>(Resource.Id.zip_code_clear);
            zip_code_clear.Click += ClearTextbox_Click;

            instructions.Lines(3);
            // 14 characters fit ten digits plus formatting, for example "(212) 555-0123".
            phone.SetMaxLength(14);
            phone.SetInputType(Android.Text.InputTypes.ClassPhone);
            phone.SetTag("PHONE");
            unattendedInst.SetHint("Please provide a description of the secure drop-off location");
            unattendedInst.SetHeight(200);
        }

        private void LoadStateSpinner(View view) {
            // Uses the same edit_state id as the state field, so this adapter is the one
            // state.SelectedItem reads from.
            contact_order = view.FindViewById<Spinner>(Resource.Id.edit_state);
            this.state_array = PaymentStates.States.ToArray();
            contact_order.Adapter = new ArrayAdapter<string>(this.Activity, Resource.Layout.support_simple_spinner_dropdown_item, state_array);
        }

        /// <summary>
        /// Copies every field into the address, validates locally, then checks delivery with the
        /// service before saving. The progress bar is hidden at the end unless an early return
        /// already hid it.
        /// </summary>
        private async void SaveButton_Click(object sender, System.EventArgs e) {
            HelperMethods.HideKeyboard(Activity);
            edit_address_progress.Visibility = ViewStates.Visible;
            //validations
            if (address == null) {
                address = new Address();
            }
            address.FirstName = firstName.Text();
            address.LastName = lastName.Text();
            address.Street1 = streetAddress.Text();
            address.City = city.Text();
            address.PostalCode = zip.Text;
            address.PhoneFormatted = phone.Text();
            address.State = state.SelectedItem.ToString();
            address.Instructions = instructions.Text();
            address.Apartment = apt.Text();
            address.UnattendedDeliveryInstructions=unattendedInst.Text();
            address.UnattendedDeliveryNoticeSeen=isUnattendedEnabled;
            address.UnattendedDeliveryOptIn=checkbox_unattended.Checked;

            // Company name is copied only for office addresses; switching to home leaves any
            // company name already on the object.
            if (this.radio_home.Checked) {
                address.AddressType = AddressType.RESIDENTIAL;
            }
            else {
                address.AddressType = AddressType.CORPORATE;
                address.CompanyName = companyName.Text();
            }
            address.Doorman = checkbox_doorman.Checked;

            // A false result means ValidateAddress has already marked the fields and shown an
            // alert, so control falls through to hiding the progress bar.
            if (await ValidateAddress(address)) {
                //address check
                edit_address_progress.Visibility = ViewStates.Visible;
                // Called outside the try below, so an exception from the check itself is not
                // caught by its handler.
                var checkResult = await AddressService.Instance.CheckAddress(address);

                try {
                    // When the platform's service type is not delivered to this address, the
                    // ineligible screen is added and nothing is saved.
                    if (!checkResult.DoesDeliver(BusinessPlatform.ToServiceType(BusinessPlatform.PlatformType))) {
                        edit_address_progress.Visibility = ViewStates.Gone;
                        LoadFragment();
                        return;
                    }
                    else {
                        //save address
                        var result = await AddressService.Instance.SaveAddress(address, true);
                        if (result.HasErrors) {
                            edit_address_progress.Visibility = ViewStates.Gone;
                            FdAlertHelper.ShowResponseAlert(result);
                            return;
                        }
                        else {
                            //update name if necessary
                            if (AccountService.Instance.CurrentLastName == "@") {
                                await AccountService.Instance.SetUserNamesRequest(address.FirstName, address.LastName);
                            }
                            buttonSave?.AnnounceForAccessibility("Address Saved");
                            // After a save, a waiting verification task is given true and the
                            // activity finishes; otherwise only this screen is popped.
                            if (Activity != null && !Activity.IsFinishing && IsAdded) {
                                var vm = SharedForms.Interfaces.FormsHelperMethods.FormsHelper?.AddressVerification;
                                if (vm!=null && vm.Task != null && !vm.Task.IsCompleted) {
                                    vm.SetResult(true);
                                    Activity?.Finish();
                                }
                                else
                                    Activity.SupportFragmentManager.PopBackStack();
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    InsightsHelper.Warn(ex);
                    if (context!=null) {
                        Toast.MakeText(context, Resources.GetString(Resource.String.unknown_err), ToastLength.Short).Show();
                    }
                }
            }
            //set successful save
            edit_address_progress.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Checks every rule rather than stopping at the first failure, marks each failing field,
        /// and gathers one message per failure into a single alert.
        /// </summary>
        private async Task<bool> ValidateAddress(Address address) {


            var message = new StringBuilder();
            var showErrorMessage = false;

            if (radio_office.Checked) {
                // Company name is needed only for office addresses.
                if (String.IsNullOrWhiteSpace(address.CompanyName) || string.IsNullOrEmpty(address.CompanyName)) {
                    message.Append("Company Name: Required\n");
                    this.companyName.IsRequiredError();
                    showErrorMessage = true;

                }
            }

            if (String.IsNullOrWhiteSpace(address.FirstName) || String.IsNullOrWhiteSpace(address.LastName)) {
                showErrorMessage = true;

                if (String.IsNullOrWhiteSpace(address.FirstName)) {
                    this.firstName.IsRequiredError();
                    message.Append("First Name: Required\n");
                }

                if (String.IsNullOrWhiteSpace(address.LastName)) {
                    this.lastName.IsRequiredError();
                    message.Append("Last Name: Required\n");
                }
            }

            if (String.IsNullOrWhiteSpace(address.Street1)) {
                message.Append("Street Address: Required\n");
                this.streetAddress.IsRequiredError();
                showErrorMessage = true;
            }

            //phone check
            if (String.IsNullOrWhiteSpace(address.PhoneFormatted)) {
                message.Append("Phone Number Required (Enter a U.S. phone number only)\n");
                this.phone.ShowError("Required (Enter a U.S. phone number only)");
                showErrorMessage = true;
            }
            else if (ValidationHelpersAndroid.RemoveSpecialChars(address.PhoneFormatted).Length < 10) {
                message.Append("Incomplete phone number (U.S. Only)\n");
                this.phone.ShowError("Incomplete phone number (U.S. Only)");
                showErrorMessage = true;
            }

            //zip check
            var validation = ValidationHelpersAndroid.ValidateZip(address.PostalCode);
            // A null result and an invalid result both count as a missing zip. A valid zip also
            // has to pass ZipCodeSetter on the address; when it does not, the zip field is
            // cleared.
            if (validation != null) {
                if (validation.IsValid) {
                    if(await ValidationHelpersAndroid.ZipCodeSetter(address.PostalCode, address)){
                        validation.CauseReload = true;
                    }
                    else {
                        this.zip.Text = "";
                        message.Append("Zip: Required\n");
                        showErrorMessage = true;
                        validation.CauseReload = false;
                    }
                }
                else {
                    this.zipError.Text = "Required";
                    this.zipError.Visibility = ViewStates.Visible;
                    message.Append("Zip: Required\n");
                    showErrorMessage = true;
                }
            }
            else {
                this.zipError.Text = "Required";
                this.zipError.Visibility = ViewStates.Visible;
                message.Append("Zip: Required\n");
                showErrorMessage = true;
            }
            // When the unattended box is checked, the corrected instructions text must not be
            // blank.
            if (checkbox_unattended.Checked && string.IsNullOrWhiteSpace(address.UnattendedDeliveryInstructionsCorrected)) {
                    message.Append("Unattended delivery instructions: Required\n");
                    this.unattendedInst.IsRequiredError();
                    showErrorMessage = true;
            }
            var phoneVal = ValidationHelpersAndroid.ValidatePhone(address.PhoneFormatted);

            if (showErrorMessage) {
                // The alert is not awaited, so false is returned while it is still on screen.
                var alertTask = Talvador.Core.AlertHelper.ShowAlert("", message.ToString());
                return false;
            }
            else {
                return true;
            }
        }

        /// <summary>
        /// Sets placeholder text. The apartment hint here follows the radio state at creation;
        /// GetAddressData and the radio-group handler change it later.
        /// </summary>
        private void SetHints() {

            this.firstName.SetHint(this.Resources.GetString(Resource.String.FirstName));

            this.lastName.SetHint(this.Resources.GetString(Resource.String.LastName));
            this.streetAddress.SetHint(Resources.GetString(Resource.String.StreetAddress));
            this.city.SetHint(this.Resources.GetString(Resource.String.City));
            this.phone.SetHint(this.Resources.GetString(Resource.String.PhoneNumber));
            this.instructions.SetHint(this.Resources.GetString(Resource.String.DeliveryInstructions));
            this.companyName.SetHint("Company Name");
            if (radio_office.Checked) {

                this.apt.SetHint("Floor/Suite");
            }
            else {
                this.apt.SetHint(Resources.GetString(Resource.String.AptEtcRequired));
            }

        }

        private void DisplayError(string message) {
            edit_address_progress.Visibility = ViewStates.Gone;
            FdAlertHelper.ShowResponseAlert(new FdResponse { ErrorString = message });
        }

        /// <summary>
        /// The container comes from the "ContainerId" argument when present. Otherwise it is
        /// Resource.Id.content for a MainActivity, and otherwise the constructor value. The
        /// ineligible screen is added on top of this one, not replacing it, and the analytics event
        /// is sent even when the fragment is not added.
        /// </summary>
        private void LoadFragment() {

            if (Arguments != null && Arguments.ContainsKey("ContainerId")) {
                this.containerId = Arguments.GetInt("ContainerId");
            }
            else {
                if (Activity.GetType().ToString().Contains("MainActivity")) {
                    containerId = Resource.Id.content;
                }
            }

            if (IsAdded) {
                var transaction = this.FragmentManager.BeginTransaction();
                transaction.Add(containerId, AddressIneligibleFragment.newInstance(zip.Text, false));
                transaction.AddToBackStack("DELIVERY ADDRESS");
                transaction.Commit();
            }

            //track
            var eventName = "Address Ineligible";
            var allProps = new StringPairs {
                 { "Address",address?.ToAddressString()  },
                    { "Zip",address?.PostalCode  }};
            AnalyticsService.TrackEvent(eventName, null, allProps);

        }

        /// <summary>
        /// Copies a saved address into the form. Names with the "@" marker stay blank, the phone
        /// comes from PhoneNumeric, and an empty Type counts as residential. For an address not yet
        /// marked as an unattended zone but anonymous, the eligibility check runs, and
        /// SetUnattendedDelivery hides its progress bar.
        /// </summary>
        private async void GetAddressData(View view) {

            if (AccountService.Instance.CurrentLastName == "@" || address.LastName == "@") {
                this.firstName.SetText("");
                this.lastName.SetText("");
            }
            else {
                this.firstName.SetText(address.FirstName);
                this.lastName.SetText(address.LastName);
            }
            this.streetAddress.SetText(address.Street1);

            this.city.SetText(address.City);
            this.phone.SetText(Convert.ToString(address.PhoneNumeric));

            this.zip.Text = address.PostalCode;

            //populate unattendedinfo
            if(address.UnattendedEnabledZone){
                this.unattendedInst.SetText(address.UnattendedDeliveryInstructionsCorrected);
                checkbox_unattended.Checked=address.UnattendedDeliveryOptIn;
                unattendedDelInstructions.Visibility=ViewStates.Visible;
            }else if(address.IsAnonymousAddress){
                edit_address_progress.Visibility=ViewStates.Visible;
                SetUnattendedDelivery(address);
            }

            this.instructions.SetText(address.Instructions);

            this.apt.SetText(address.Apartment);
            if (string.IsNullOrEmpty(address.Type) || address.Type == AddressType.RESIDENTIAL.ToString()) {
                // Setting Checked also fires the radio-group handler from SetFields, which sets
                // the same visibility and hint.
                radio_home.Checked = true;
                company_name_container.Visibility = ViewStates.Gone;
                apt.SetHint(Resources.GetString(Resource.String.AptEtcRequired));
            }
            else {
                radio_office.Checked = true;
                company_name_container.Visibility = ViewStates.Visible;
                this.companyName.SetText(address.CompanyName);
                apt.SetHint("Floor/Suite");
            }
            checkbox_doorman.Checked = address.Doorman;
            isUnattendedEnabled=address.UnattendedEnabledZone;
            state_array = PaymentStates.States.ToArray();
            // The saved state is a code, so it is converted to a name to find its index in the
            // spinner list.
            state.SetSelection(Array.IndexOf(state_array, PaymentStates.CodeToName(address.State)));

        }

        public override void OnDestroyView() {
            // Hides the keyboard before the view is torn down.
            HelperMethods.HideKeyboard(Activity);
            base.OnDestroyView();
        }
    }
}
