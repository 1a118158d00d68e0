/*
 * A contact form fragment that collects name, email, phone, subject, an optional order and a
 * message, validates them and sends them through ContactUsService. OnCreateView inflates and
 * styles the form. For a logged-in account it also fills in and locks name and email and shows the
 * order picker. LoadSpinners then fetches the contact options and fills both spinners, each with a
 * placeholder at position 0. The send button clears focus and runs ValidateDetails, and
 * SendMessage runs only if every check passes. On success the form is popped and a confirmation
 * fragment replaces the container given at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using BELLERIA.Data.Services;
using static Android.Resource;

namespace EvdeRio
{
    public class SendMessageOverlay : AndroidX.Fragment.App.Fragment, ITextWatcher
	{
		protected View view;
		protected Spinner subjectSpinner, orderSpinner;
		protected TextView nameRequired, emailRequired, phoneRequired, subjectRequired, orderNoText, helpMessageRequired, chooseOrder, chooseSubject;
		protected EditText nameEditText, emailEditText, phoneEditText, extEditText, helpMessageEditText;
		protected ContactUsGetOptionsResponse contactData;
        /// <summary>
        /// Container the confirmation fragment is placed into. It is also stored in Arguments so it
        /// survives recreation through the parameterless constructor.
        /// </summary>
        private int containerId;

        public SendMessageOverlay(int containerId)
        {
            this.containerId = containerId;
            var args = new Bundle();
            args.PutInt("containerId", containerId);
            Arguments = args;
        }

        /// <summary>
        /// The framework uses this constructor when it recreates the fragment, so containerId is
        /// filled from Arguments in OnCreate.
        /// </summary>
        public SendMessageOverlay()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Arguments != null)
            {
                // The current field value is the default, so a missing key leaves a
                // constructor-set id unchanged.
                containerId = Arguments.GetInt("containerId", containerId);
            }

            // Sets the title on the host activity's toolbar, so the activity must contain a view
            // with Resource.Id.toolbar.
            Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar).SetTitle(Resource.String.one_step);
            // Makes the framework call OnCreateOptionsMenu, which hides every inherited menu item
            // while this form is shown.
            HasOptionsMenu = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.fragment_send_message, container, false);

            TextView pageTitle = view.FindViewById<TextView>(Resource.Id.messageInfoLabel);
            nameRequired = view.FindViewById<TextView>(Resource.Id.nameRequired);
            TextView nameLabel = view.FindViewById<TextView>(Resource.Id.nameLabel);
            emailRequired = view.FindViewById<TextView>(Resource.Id.emailRequired);
            TextView emailLabel = view.FindViewById<TextView>(Resource.Id.emailLabel);
            phoneRequired = view.FindViewById<TextView>(Resource.Id.phoneRequired);
            TextView phoneLabel = view.FindViewById<TextView>(Resource.Id.phoneLabel);
            TextView extLabel = view.FindViewById<TextView>(Resource.Id.extLabel);
            TextView subjectLabel = view.FindViewById<TextView>(Resource.Id.subjectLabel);
            chooseSubject = view.FindViewById<TextView>(Resource.Id.chooseSubject);
            subjectRequired = view.FindViewById<TextView>(Resource.Id.subjectRequired);
            orderNoText = view.FindViewById<TextView>(Resource.Id.orderNoText);
            chooseOrder = view.FindViewById<TextView>(Resource.Id.chooseOrder);
            TextView helpMessageText = view.FindViewById<TextView>(Resource.Id.helpMessageText);
            helpMessageRequired = view.FindViewById<TextView>(Resource.Id.helpMessageRequired);
            TextView requiredText = view.FindViewById<TextView>(Resource.Id.requiredText);
            nameEditText = view.FindViewById<EditText>(Resource.Id.nameEditText);
            emailEditText = view.FindViewById<EditText>(Resource.Id.emailEditText);
            phoneEditText = view.FindViewById<EditText>(Resource.Id.phoneEditText);
            extEditText = view.FindViewById<EditText>(Resource.Id.extEditText);
            helpMessageEditText = view.FindViewById<EditText>(Resource.Id.helpMessageEditText);
            subjectSpinner = view.FindViewById<Spinner>(Resource.Id.subjectSpinner);
            orderSpinner = view.FindViewById<Spinner>(Resource.Id.orderNoSpinner);
            LinearLayout loginRegisterContainer = view.FindViewById<LinearLayout>(Resource.Id.loginRegisterContainer);
            Button sendMessageButton = view.FindViewById<Button>(Resource.Id.sendMessageButton);

            pageTitle.Typeface = FontHelper.PrimaryTypeface;
            nameLabel.Typeface = FontHelper.PrimaryTypeface;
            emailLabel.Typeface = FontHelper.PrimaryTypeface;
            phoneLabel.Typeface = FontHelper.PrimaryTypeface;
            subjectLabel.Typeface = FontHelper.PrimaryTypeface;
            orderNoText.Typeface = FontHelper.PrimaryTypeface;
            helpMessageText.Typeface = FontHelper.PrimaryTypeface;
            sendMessageButton.Typeface = FontHelper.PrimaryTypeface;

            nameRequired.Typeface = FontHelper.SecondaryTypeface;
            emailRequired.Typeface = FontHelper.SecondaryTypeface;
            phoneRequired.Typeface = FontHelper.SecondaryTypeface;
            extLabel.Typeface = FontHelper.SecondaryTypeface;
            subjectRequired.Typeface = FontHelper.SecondaryTypeface;
            helpMessageRequired.Typeface = FontHelper.SecondaryTypeface;
            requiredText.Typeface = FontHelper.SecondaryTypeface;
            nameEditText.Typeface = FontHelper.SecondaryTypeface;
            emailEditText.Typeface = FontHelper.SecondaryTypeface;
            phoneEditText.Typeface = FontHelper.SecondaryTypeface;
            extEditText.Typeface = FontHelper.SecondaryTypeface;
            helpMessageEditText.Typeface = FontHelper.SecondaryTypeface;

            chooseSubject.Typeface = FontHelper.TertiaryTypeface;
            chooseOrder.Typeface = FontHelper.TertiaryTypeface;

            // A logged-in user's name and email come from the account. The fields are disabled and
            // drawn flat, with no padding or background, and the order section, hidden otherwise,
            // is shown.
            if(AccountService.Instance.IsLoggedIn)
            {
                loginRegisterContainer.Visibility = ViewStates.Gone;

                nameEditText.Text = $"{AccountService.Instance.CurrentFirstName} {AccountService.Instance.CurrentLastName}";
                nameEditText.SetPadding(0, 0, 0, 0);
                nameEditText.Enabled = false;
                nameEditText.SetBackgroundResource(global::Android.Resource.Color.Transparent);
                emailEditText.Text = AccountService.Instance.CurrentUserName;
                emailEditText.SetPadding(0, 0, 0, 0);
                emailEditText.Enabled = false;
                emailEditText.SetBackgroundResource(global::Android.Resource.Color.Transparent);
                orderNoText.Visibility = ViewStates.Visible;
                chooseOrder.Visibility = ViewStates.Visible;
                orderSpinner.Visibility = ViewStates.Visible;
            }

            if (view != null)
            {
                LoadSpinners();
            }

            // Focus styling for name, email, phone and extension is wired only for guests, because
            // for logged-in users name and email are disabled. The message box gets it in both
            // cases.
            if (!AccountService.Instance.IsLoggedIn)
            {
                nameEditText.FocusChange += (sender, e) =>
                {
                    OnFocusChange(nameEditText, e.HasFocus, nameRequired);
                };
                emailEditText.FocusChange += (sender, e) =>
                {
                    OnFocusChange(emailEditText, e.HasFocus, emailRequired);
                };
                phoneEditText.FocusChange += (sender, e) =>
                {
                    OnFocusChange(phoneEditText, e.HasFocus, phoneRequired);
                };
                extEditText.FocusChange += (sender, e) =>
                {
                    OnFocusChange(extEditText, e.HasFocus);
                };
            }
            helpMessageEditText.FocusChange += (sender, e) =>
            {
                OnFocusChange(helpMessageEditText, e.HasFocus, helpMessageRequired);
            };
            // The phone watcher is registered for everyone. AfterTextChanged acts only while the
            // phone field has focus.
            phoneEditText.AddTextChangedListener(this);
            sendMessageButton.Click += SendMessageButtonClick;
            
            return view;
		}

        /// <summary>
        /// Resets a field to its normal look and hides its error label. Single-line inputs get the
        /// bottom-line drawable, tinted blue when focused and dark grey otherwise. The message box
        /// and subject spinner keep a boxed background that is reset to white with a 2dp dark grey
        /// stroke whatever the focus state, so their background must be a GradientDrawable or the
        /// cast throws.
        /// </summary>
        public void OnFocusChange(View editText, bool hasFocus, View requiredText = null)
        {
            if (editText != helpMessageEditText && editText != subjectSpinner)
            {
                editText.SetBackgroundResource(Resource.Drawable.bottom_line_with_shadow);

                if (hasFocus)
                {
                    editText.Background.SetTint(HelperMethods.GetColor(Resource.Color.fdBlue, null));
                } else {
                    editText.Background.SetTint(HelperMethods.GetColor(Resource.Color.darkGrey, null));
                }
            }
            else
            {
                var background = (Android.Graphics.Drawables.GradientDrawable)editText.Background;
                background.SetColor(HelperMethods.GetColor(Resource.Color.white, null));
                background.SetStroke(HelperMethods.ConvertDPToPixel(Context, 2), HelperMethods.GetColor(Resource.Color.darkGrey, null));
            }

            if (requiredText != null)
            {
                requiredText.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// async void, so the caller does not wait: the spinners fill after ContactInit returns,
        /// and any exception is caught and logged here instead of propagating.
        /// </summary>
        private async void LoadSpinners() {
            try
            {
                // The progress spinner stays up only while the request is awaited and is dismissed
                // when the using block ends.
                using (ProgressHelper.ShowGlobalProgressSpinner())
                {
                    contactData = await ContactUsService.Instance.ContactInit();
                }

                // Subject labels are ordered by their keys, so list index n is the n-th subject in
                // key order. For keys 3, 1, 2 the spinner shows the labels for 1, 2 and 3 in that
                // order.
                List<string> subjects = contactData?.Subjects?.Keys.OrderBy(x => x).Select(k => contactData?.Subjects[k]).ToList();
                // Each previous order contributes the value of its first entry as the visible
                // label. The matching first key is read back as the order id in SendMessage.
                var orders = contactData?.PreviousOrders?.Select(o => Tuple.Create(o.Keys.First(), o.Values.First())).ToList().Select(x => x.Item2).ToList();

                // Placeholders shift every real entry up by one position, which is why position 0
                // means "nothing chosen" and data index = position - 1 elsewhere.
                subjects?.Insert(0, "Select a Subject");
                orders?.Insert(0, "Select an Order (Optional)");

                // The fragment may have been detached while ContactInit was awaited, and Activity
                // is needed to build the adapters.
                if (IsAdded) {
                    subjectSpinner.Adapter = new SubjectsOrdersSpinnerAdapter(Activity, Resource.Layout.spinner_drop_down_item, subjects);
                    orderSpinner.Adapter = new SubjectsOrdersSpinnerAdapter(Activity, Resource.Layout.spinner_drop_down_item, orders);
                }

                // A touch applies the focused styling to the subject box, hides its error label
                // and opens the dropdown through PerformClick.
                subjectSpinner.Touch += (sender, e) =>
                {
                    OnFocusChange(subjectSpinner, true, subjectRequired);
                    subjectSpinner.PerformClick();
                };
                subjectSpinner.ItemSelected += (sender, e) => {
                    SetUpChooseEditText(e.Position, chooseSubject);
                };
                orderSpinner.ItemSelected += (sender, e) => {
                    SetUpChooseEditText(e.Position, chooseOrder);
                };

            
            } catch(Exception ex) {
                InsightsHelper.Warn(ex);
            }
        }

        void SendMessageButtonClick(object sender, EventArgs e) {
            // Clearing focus first lets the focused field's focus handler restore its normal look
            // before validation highlights any failing fields.
            view.ClearFocus();
            if(ValidateDetails()) {
                SendMessage();
            }
        }

        private async void SendMessage() {
            using (ProgressHelper.ShowGlobalProgressSpinner()) {
                // Stays empty when the placeholder (position 0) is selected. Position 2, for
                // example, reads the id key of PreviousOrders[1].
                var orderId = "";
                if (orderSpinner.SelectedItemPosition > 0)
                {
                    orderId = contactData.PreviousOrders[orderSpinner.SelectedItemPosition - 1].Keys.FirstOrDefault();
                }
                // First and last space-separated words become first and last name. "Ana Maria
                // Silva" gives "Ana" and "Silva", and a single word "Ana" is sent as both.
                var names = nameEditText.Text.Split(' ');
                // Subject is the position minus the placeholder, so the third entry (position 3)
                // is sent as 2, its index in the key-sorted subject list.
                FdResponse response = await ContactUsService.Instance.SendMessage(new ContactUsSendRequest()
                {
                    Firstname = names.FirstOrDefault(),
                    Lastname = names.LastOrDefault(),
                    Email = emailEditText.Text,
                    HomePhone = new PhoneNumber { Phone = phoneEditText.Text, Ext = extEditText.Text }.ToString(),
                    Subject = subjectSpinner.SelectedItemPosition - 1,
                    OrderId = orderId,
                    Message = helpMessageEditText.Text
                });

                if(!response.HasErrors) {
                    MessageSentConfirmation sendConfirm = new MessageSentConfirmation();
                    if (IsAdded)
                    {
                        // Pops this form off the back stack before adding the confirmation, so
                        // going back from the confirmation skips the filled-in form.
                        Activity.SupportFragmentManager.PopBackStack();
                        Activity.SupportFragmentManager.BeginTransaction()
                            .SetCustomAnimations(Resource.Animation.fd_slide_in_fast, Resource.Animation.fd_slide_out_fast)
                            .Replace(containerId, sendConfirm)
                            .AddToBackStack(null)
                            .Commit();
                    }
                } else {
                    // On failure the form stays as filled in, and the service's error text is
                    // shown in an alert.
                    AlertHelper.ShowAlert(response.ErrorString, response.ResponseString);
                }

            }
        }

        /// <summary>
        /// Every check runs without stopping early, so all failing fields are highlighted in one
        /// pass and the result is false if any check fails.
        /// </summary>
        private bool ValidateDetails() {
            bool isValid = true;

            ValidationResult ValidateName = ValidationHelpersAndroid.RequiredField(nameEditText.Text, "Required");
            if (ValidateName != null && !ValidateName.IsValid)
            {
                HighlightIncorrectField(nameEditText, nameRequired);
                isValid = false;
            }

            ValidationResult ValidateEmail = ValidationHelpersAndroid.ValidateEmail(emailEditText.Text);
            if (ValidateEmail != null && !ValidateEmail.IsValid)
            {
                // A validator message other than the plain "Required" replaces the label text.
                // That text stays in the label for later displays, because nothing here resets it.
                if (!ValidateEmail.ValidationMessage.Contains("Required"))
                {
                    emailRequired.Text = ValidateEmail.ValidationMessage;
                }
                HighlightIncorrectField(emailEditText, emailRequired);
                isValid = false;
            }

            // Phone is checked only for guests, matching the form where guests type their details
            // by hand.
            if (!AccountService.Instance.IsLoggedIn)
            {
                ValidationResult ValidatePhone = ValidationHelpersAndroid.ValidatePhone(phoneEditText.Text);
                if (ValidatePhone != null && !ValidatePhone.IsValid)
                {
                    if (!ValidatePhone.ValidationMessage.Contains("Required"))
                    {
                        phoneRequired.Text = ValidatePhone.ValidationMessage;
                    }
                    HighlightIncorrectField(phoneEditText, phoneRequired);
                    isValid = false;
                }
            }

            ValidationResult ValidateMessage = ValidationHelpersAndroid.RequiredField(helpMessageEditText.Text, "Required");
            if (ValidateMessage != null && !ValidateMessage.IsValid)
            {
                HighlightIncorrectField(helpMessageEditText, helpMessageRequired);
                isValid = false;
            }

            // Position 0 is the "Select a Subject" placeholder, so a subject must be picked
            // explicitly.
            if (subjectSpinner.SelectedItemPosition == 0)
            {
                HighlightIncorrectField(subjectSpinner, subjectRequired);
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Shows "Edit" beside a spinner once a real entry is selected and "Choose" while the
        /// placeholder is selected.
        /// </summary>
        private void SetUpChooseEditText(int position, TextView textView)
        {
            if (position > 0)
            {
                textView.Text = "Edit";
            }
            else
            {
                textView.Text = "Choose";
            }
        }

        /// <summary>
        /// Puts a field into its error look and shows its error label. Single-line inputs first
        /// switch to the red bottom-line drawable. Every field's background is then filled with the
        /// error colour and a 2dp warning stroke, so each background must be a GradientDrawable for
        /// the cast to succeed.
        /// </summary>
        private void HighlightIncorrectField(View editText, View requiredText)
        {
            if (editText != helpMessageEditText && editText != subjectSpinner)
            {
                editText.SetBackgroundResource(Resource.Drawable.bottom_line_with_shadow_red);
            }

            var background = (Android.Graphics.Drawables.GradientDrawable)editText.Background;
            background.SetColor(HelperMethods.GetColor(Resource.Color.errorColor, null));
            background.SetStroke(HelperMethods.ConvertDPToPixel(Context, 2), HelperMethods.GetColor(Resource.Color.warningColor, null));
            requiredText.Visibility = ViewStates.Visible;
        }

        //Formats the phone number field once it holds ten digits, ignoring special characters
        public void AfterTextChanged(IEditable s)
        {
            // Only edits made while the field has focus are formatted, so changes made in code
            // while it is unfocused pass through untouched.
            if (phoneEditText.IsFocused)
            {
                string newString = ValidationHelpersAndroid.RemoveSpecialChars(phoneEditText.Text);
                // Formats exactly ten remaining characters: "5551234567" becomes "(555) 123-4567".
                if (newString != null && newString.Length == 10)
                {
                    // Setting Text fires the watcher again, and the formatted text would strip
                    // back to ten digits and reformat. Detaching the watcher around the assignment
                    // prevents that re-entry.
                    phoneEditText.RemoveTextChangedListener(this);
                    var formattedPhoneNumber = string.Format("({0}) {1}-{2}", newString.Substring(0, 3), newString.Substring(3, 3), newString.Substring(6, 4));
                    phoneEditText.Text = formattedPhoneNumber;
                    // Replacing the text would otherwise leave the cursor at the start, so it is
                    // moved to the end.
                    phoneEditText.SetSelection(phoneEditText.Text.Length);
                    phoneEditText.AddTextChangedListener(this);
                }
            }
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after){}
		public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count){}

        /// <summary>
        /// Hides every item already added by other parts of the screen while this form is shown.
        /// Any exception is only written to the console.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            try
            {
                int count = menu.Size();

                for (int i = 0; i < count; i++)
                {
                    menu.GetItem(i).SetVisible(false);
                }
            } catch(Exception e) {
                Console.WriteLine(e.Message);
            }
        }
    }

    /// <summary>
    /// Spinner adapter for a plain string list in which the closed spinner and its dropdown share
    /// one row layout and typeface and differ only in right padding.
    /// </summary>
    class SubjectsOrdersSpinnerAdapter : ArrayAdapter<string>
    {
        Activity context;
        List<string> SubjectsOrders;

        public SubjectsOrdersSpinnerAdapter(Activity context, int textViewResourceId, List<string> SubjectsOrders) : base(context, textViewResourceId, SubjectsOrders)
        {
            this.context = context;
            this.SubjectsOrders = SubjectsOrders;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetSpinnerView(position, convertView, false);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetSpinnerView(position, convertView, true);
        }

        /// <summary>
        /// Reuses convertView when given and inflates a row without a parent otherwise. Then it
        /// sets the text for the position from the list passed to the constructor.
        /// </summary>
        private View GetSpinnerView(int position, View convertView, bool isDropDownView)
        {
            if (convertView == null)
            {
                convertView = context.LayoutInflater.Inflate(Resource.Layout.spinner_dropdown_item, null);
            }

            var spinnerValue = convertView.FindViewById<TextView>(Resource.Id.spinnerData);
            spinnerValue.Text = SubjectsOrders[position];
            spinnerValue.Typeface = FontHelper.SecondaryTypeface;

            // The closed spinner gets 60dp of right padding and dropdown rows get 10dp. Both get
            // 10dp on the left.
            convertView.SetPadding((int)HelperMethods.DipToPixels(10), 0, isDropDownView ? (int)HelperMethods.DipToPixels(10) : (int)HelperMethods.DipToPixels(60), 0);

            return convertView;
        }
    }
}
