/*
 * Collects a mobile number and SMS preference switches in one of two modes chosen by the source
 * argument. "Settings" mode loads the stored preferences and saves them with SetMobilePrefs; any
 * other source saves an order-level number against the cart. OnCreateView inflates and styles the
 * layout and wires each switch so that its CheckedChange handler copies the state into a bool
 * field, and the save handlers read those fields rather than the switches. The fragment is also
 * the text watcher for the number field, which reformats ten digits as (123) 456-7890. A
 * successful save refreshes the cached cart and finishes the hosting activity.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.Accessibility;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Java.Text;
using static Android.Widget.CompoundButton;

namespace EvdeRio
{
    public class MobileSelectorFragment : AndroidX.Fragment.App.Fragment, Android.Text.ITextWatcher
    {
        private EditText editMobile;
        private AlertDialog popupDialog;
        /// <summary>
        /// These mirror the switches: status follows specialOffers, offers follows foodDealsAlert
        /// and _delivery follows smsAlertStatus. They start false and change only in the
        /// CheckedChange handlers set up in MobilePopupTextStyle.
        /// </summary>
        private bool status, offers, _delivery;
        private Switch smsAlertStatus;
        private Switch specialOffers;
        /// <summary>
        /// Assigned only when BusinessPlatform.IsFDR, so on other platforms it stays null and
        /// offers stays false.
        /// </summary>
        private Switch foodDealsAlert;
        View dialogView;
        private string source;
        private AndroidX.AppCompat.Widget.Toolbar toolbar;
        /// <summary>
        /// Android recreates fragments through this constructor; source is then read back from
        /// Arguments in OnCreate.
        /// </summary>
        public MobileSelectorFragment()
        {
        }
        /// <summary>
        /// Puts source into Arguments as well as the field so that it survives recreation. A call
        /// with no argument binds to the parameterless constructor instead, which leaves Arguments
        /// unset.
        /// </summary>
        public MobileSelectorFragment(string source = null)
        {
            this.source = source;
            Arguments = new Bundle();
            Arguments.PutString("source", source);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // When Arguments is null, source becomes null, and every check against "Settings" then
            // takes the order-level path.
            source = Arguments?.GetString("source");
        }

        public override async void OnResume()
        {
            base.OnResume();
            // OnResume returns at this await because the method is async void, so the focus event
            // reaches accessibility services about a second after resume.
            await Task.Delay(TimeSpan.FromSeconds(1));
            dialogView.SendAccessibilityEvent(EventTypes.ViewFocused);
        }
        public override void OnStart()
        {
            base.OnStart();
            // The toolbar belongs to the hosting activity, not to this fragment's layout, so its
            // title is set on every start to match the mode.
            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            if (source == "Settings")
            {
                toolbar.Title = Resources.GetString(Resource.String.text_settings_number);
            }
            else
                toolbar.Title = Resources.GetString(Resource.String.text_mobile_number);

        }
        public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            dialogView = inflater.Inflate(Resource.Layout.fragment_mobile_selector, null);

            TextView textEnter = dialogView.FindViewById<TextView>(Resource.Id.textview_enter_mobile_number);
            editMobile = dialogView.FindViewById<EditText>(Resource.Id.edit_mobile_number);
            editMobile.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Normal);
            textEnter.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Normal);

            MobilePopupTextStyle(dialogView);

            // Prefills the field with the number already on the cached cart. In Settings mode
            // LoadToggles later overwrites it with the stored number.
            if ((CartService.Instance._cachedCartDetail.MobileNumber != null) && (CartService.Instance._cachedCartDetail.MobileNumber != ""))
            {
                editMobile.Text = CartService.Instance._cachedCartDetail.MobileNumber;
            }
            Button continueButton = (Button)dialogView.FindViewById(Resource.Id.button_continue_mobile);
            // LoadToggles runs only after MobilePopupTextStyle, because it writes to the switch
            // fields that MobilePopupTextStyle assigns.
            if (source == "Settings")
            {
                continueButton.Click += (sender, e) => SetMobileFromSettings(null, null);
                LoadToggles();
            }
            else
                continueButton.Click += (sender, e) => SetMobile(null, null);
            // The watcher is attached after the prefill, so the cart number is shown exactly as
            // stored and is not reformatted.
            editMobile.AddTextChangedListener(this);
            return dialogView;
        }

        /// <summary>
        /// Setting Checked below fires the CheckedChange handlers whenever the value actually
        /// changes, which copies the loaded preferences into status, offers and _delivery. An
        /// untouched save therefore resubmits what was loaded.
        /// </summary>
        private async void LoadToggles()
        {
            var prefs = await AccountService.Instance.GetMobilePrefs();
            // The specialOffers switch holds order exceptions here.
            specialOffers.Checked = prefs.OrderExceptions;
            specialOffers.Visibility = ViewStates.Visible;
            if (foodDealsAlert != null)
            {
                foodDealsAlert.Checked = prefs.Offers;
                foodDealsAlert.Visibility = ViewStates.Visible;
            }
            smsAlertStatus.Checked = prefs.OrderNotices;
            smsAlertStatus.Visibility = ViewStates.Visible;
            // The watcher is attached by now, but AfterTextChanged reformats only while the field
            // has focus.
            editMobile.Text = prefs.MobileNumber;
        }

        private void MobilePopupTextStyle(View view)
        {
            TextView supportingText = (TextView)view.FindViewById(Resource.Id.textview_supporting);
            TextView privacyPolicyLink = (TextView)view.FindViewById(Resource.Id.textview_privacypolicy_link);
            TextView supportingTextTwo = (TextView)view.FindViewById(Resource.Id.textview_supporting2);
            TextView privacyPolicyLinkTwo = (TextView)view.FindViewById(Resource.Id.textview_privacypolicy_link2);
            supportingText.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Normal);
            privacyPolicyLink.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Normal);
            supportingTextTwo.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Normal);
            privacyPolicyLinkTwo.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Normal);

            TextView orderNotices = (TextView)view.FindViewById(Resource.Id.textview_order_notices);
            TextView orderNoticesInfo = (TextView)view.FindViewById(Resource.Id.textview_order_notices_info);
            orderNotices.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Bold);
            orderNoticesInfo.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Normal);

            TextView specialOfferOrOrderException = (TextView)view.FindViewById(Resource.Id.textview_special_offers);
            TextView specialOfferOrOrderExceptionInfo = (TextView)view.FindViewById(Resource.Id.textview_special_offers_info);
            specialOfferOrOrderException.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Bold);
            specialOfferOrOrderExceptionInfo.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Normal);

            LinearLayout linearLayoutSmsOfferContainer = (LinearLayout)view.FindViewById(Resource.Id.special_offers_sms_container);
            // The SMS options are shown in Settings mode and when the cart has no number yet, and
            // hidden when the cart already carries a number.
            if (source == "Settings")
            {
                linearLayoutSmsOfferContainer.Visibility = ViewStates.Visible;
            }
            else if ((CartService.Instance._cachedCartDetail.MobileNumber != null) && (CartService.Instance._cachedCartDetail.MobileNumber != ""))
            {
                linearLayoutSmsOfferContainer.Visibility = ViewStates.Gone;
            }
            else
            {
                linearLayoutSmsOfferContainer.Visibility = ViewStates.Visible;
            }

            smsAlertStatus = (Switch)view.FindViewById(Resource.Id.toggle_sms_alert_status);
            specialOffers = (Switch)view.FindViewById(Resource.Id.toggle_special_offers_sms_status);
            // Each handler reads the switch's Checked property rather than the event args, so a
            // field always equals its switch's current state.
            smsAlertStatus.CheckedChange += delegate (object sender, CheckedChangeEventArgs e)
            {
                _delivery = smsAlertStatus.Checked;
            };
            specialOffers.CheckedChange += delegate (object sender, CheckedChangeEventArgs e)
            {
                status = specialOffers.Checked;
            };
            privacyPolicyLink.Click += PrivacyPolicy_Click;
            // Tapping the supporting text opens the SMS overlay, and the first privacy-policy link
            // opens the privacy overlay.
            supportingText.Click += (sender, e) => HelperMethods.PopUpOverlay(PopUpType.SMS, popupDialog, Activity);

            //New toggle for FDR only to give user option for specialoffers and food deals 
            if (BusinessPlatform.IsFDR)
            {
                TextView specialOfferOrOrderExceptionFDR = (TextView)view.FindViewById(Resource.Id.textview_special_offers_fdr);
                TextView specialOfferOrOrderExceptionInfoFDR = (TextView)view.FindViewById(Resource.Id.textview_special_offers_info_fdr);
                specialOfferOrOrderExceptionFDR.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Bold);
                specialOfferOrOrderExceptionInfoFDR.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Normal);
                foodDealsAlert = (Switch)view.FindViewById(Resource.Id.toggle_special_offers);
                foodDealsAlert.CheckedChange += delegate (object sender, CheckedChangeEventArgs e)
                {
                    offers = foodDealsAlert.Checked;
                };
            }
        }

        private void PrivacyPolicy_Click(object sender, EventArgs e)
        {
            HelperMethods.PopUpOverlay(PopUpType.PRIVACYPOLICY, popupDialog, Activity);
        }

        /// <summary>
        /// Counts only the digits and requires exactly ten. For example, "(123) 456-7890" has 10
        /// digits and passes, while "1-123-456-7890" has 11 and fails.
        /// </summary>
        private bool IsValidPhoneNumber(string phone)
        {
            return new string(phone.Where(c => char.IsDigit(c)).ToArray()).Length == 10;
        }


        /// <summary>
        /// Order-level save. It validates first, then sends one of two requests depending on
        /// whether the cart already has a number. The spinner is hidden on every exit path:
        /// success, error response, exception and invalid input.
        /// </summary>
        private async void SetMobile(object sender, Android.Content.DialogClickEventArgs e)
        {
            HelperMethods.HideKeyboard(Activity);
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            EditText editMobile = dialogView.FindViewById<EditText>(Resource.Id.edit_mobile_number);

            SetOrderLevelMobileResponse orderLevelMobileSmsResponse = new SetOrderLevelMobileResponse();
            SetOrderLevelMobilePreferencesResponse orderLevelMobilePreferenceResponse = new SetOrderLevelMobilePreferencesResponse();

            if (IsValidPhoneNumber(ValidationHelpersAndroid.RemoveSpecialChars(editMobile.Text)))
            {
                try
                {
                    // If the cart already has a number, only the new number is sent. Otherwise the
                    // number goes with _delivery and offers; status, from the specialOffers
                    // switch, is not part of either request.
                    if ((CartService.Instance._cachedCartDetail.MobileNumber != null) && (CartService.Instance._cachedCartDetail.MobileNumber != ""))
                    {
                        var orderMobileRequest = new SetOrderLevelMobileRequest()
                        {
                            MobileNumber = PhoneNumber.ParsePhone(editMobile.Text).ToString(),
                        };
                        orderLevelMobileSmsResponse = await AccountService.Instance.SetOrderLevelMobile(orderMobileRequest);

                    }
                    else
                    {
                        var orderMobileRequest = new SetOrderLevelMobilePreferencesRequest()
                        {
                            MobileNumber = PhoneNumber.ParsePhone(editMobile.Text).ToString(),
                            OrderNoticesAsBool = _delivery,
                            OrderoffersAsBool = offers
                        };
                        orderLevelMobilePreferenceResponse = await AccountService.Instance.SetOrderLevelMobilePreferences(orderMobileRequest);

                    }
                    // The request that was not sent leaves its response as the freshly constructed
                    // object, so only the response that was actually awaited comes from the
                    // server.
                    if ((orderLevelMobileSmsResponse != null) && orderLevelMobileSmsResponse.HasErrors)
                    {
                        FdAlertHelper.ShowResponseAlert(orderLevelMobileSmsResponse);
                    }
                    else if ((orderLevelMobilePreferenceResponse != null) && orderLevelMobilePreferenceResponse.HasErrors)
                    {
                        FdAlertHelper.ShowResponseAlert(orderLevelMobilePreferenceResponse);
                    }
                    else
                    {
                        // The cart cache is refreshed before the activity closes, so the next
                        // screen reads the saved number rather than the stale one.
                        await CartService.Instance.GetCartDetailCached(true);
                        Activity.Finish();
                    }
                    spinner.HideSpinner();
                }
                catch
                {
                    // Any exception, from parsing, the network or a null result, ends here with a
                    // generic retry alert.
                    spinner.HideSpinner();
                    AlertHelper.ShowAlert("Oops, let's try this again");
                }
            }
            else
            {
                // An invalid number shows an alert without sending any request.
                spinner.HideSpinner();
                AlertHelper.ShowAlert("Invalid Number", "Can we get your digits again?");
            }
        }
        /// <summary>
        /// Settings save. It sends the number together with all three switch fields in a single
        /// SetMobilePrefs request, with the same spinner, alert and finish flow as SetMobile.
        /// </summary>
        private async void SetMobileFromSettings(object sender, Android.Content.DialogClickEventArgs e)
        {
            HelperMethods.HideKeyboard(Activity);
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            EditText editMobile = dialogView.FindViewById<EditText>(Resource.Id.edit_mobile_number);
            if (IsValidPhoneNumber(ValidationHelpersAndroid.RemoveSpecialChars(editMobile.Text)))
            {
                try
                {
                    var soMobileRequest = new SetMobilePreferencesRequest()
                    {
                        MobileNumber = PhoneNumber.ParsePhone(editMobile.Text).ToString(),
                        OffersAsBool = offers,
                        OrderExceptionsAsBool = status,
                        OrderNoticesAsBool = _delivery
                    };
                    var result = await AccountService.Instance.SetMobilePrefs(soMobileRequest);
                    // A null result throws here and is handled by the catch as a generic failure.
                    if (result.HasErrors)
                    {
                        FdAlertHelper.ShowResponseAlert(result);
                    }
                    else
                    {
                        await CartService.Instance.GetCartDetailCached(true);
                        Activity.Finish();
                    }
                    spinner.HideSpinner();
                }
                catch
                {
                    spinner.HideSpinner();
                    AlertHelper.ShowAlert("Oops, let's try this again");
                }
            }
            else
            {
                spinner.HideSpinner();
                AlertHelper.ShowAlert("Invalid Number", "Can we get your digits again?");
            }
        }
        /// <summary>
        /// These two members are required by ITextWatcher; all formatting is done in
        /// AfterTextChanged.
        /// </summary>
        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
        }

        /// <summary>
        /// Formats the number once the stripped text is exactly ten characters long, and only while
        /// the user is editing the focused field.
        /// </summary>
        public void AfterTextChanged(Android.Text.IEditable s)
        {
            if (editMobile.IsFocused)
            {
                string PhoneNumber = ValidationHelpersAndroid.RemoveSpecialChars(editMobile.Text);
                if (PhoneNumber != null && PhoneNumber.Length == 10)
                {
                    // The watcher is detached while Text is replaced, because setting Text would
                    // otherwise call AfterTextChanged again from inside itself.
                    editMobile.RemoveTextChangedListener(this);
                    // Traced example: "1234567890" becomes "(123) 456-7890". After an eleventh
                    // digit the stripped length is 11, so the text is left as typed.
                    string FormattedNumber = String.Format("({0}) {1}-{2}",
                            PhoneNumber.Substring(0, 3),
                            PhoneNumber.Substring(3, 3),
                            PhoneNumber.Substring(6, 4));

                    editMobile.Text = FormattedNumber;
                    // Replacing Text resets the cursor, so it is moved back to the end to keep
                    // typing natural.
                    editMobile.SetSelection(editMobile.Text.Length);
                    editMobile.AddTextChangedListener(this);
                }
            }
        }
    }
}
