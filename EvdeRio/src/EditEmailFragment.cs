/*
 * Changes the signed-in account's email. The user types the new email twice and the current
 * password; both emails are validated and must match exactly before AccountService.UpdateAccount
 * is called under a global spinner. After success the activity finishes once the user taps OK. A
 * link swaps in the forgot-password screen.
 */
using System;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Accessibility;
using Android.Widget;
using AndroidX.Fragment.App;
using BELLERIA.Data;
using System.Threading.Tasks;
using Talvador.Core;
using Rg.Plugins.Popup.Services;
using SharedForms.Interfaces;
using AndroidX.AppCompat.Widget;

namespace EvdeRio {
    public class EditEmailFragment : BaseFragment {

        EditText newEmail;
        EditText newEmailConfirm;
        EditText password;
        TextView forgot_password;
        AndroidX.AppCompat.Widget.Toolbar toolbar;
        /// <summary>
        /// Kept so OnResume can send an accessibility focus event to the root view.
        /// </summary>
        View view;
        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState) {

            view = inflater.Inflate(Resource.Layout.edit_email_view, container, false);

            forgot_password = view.FindViewById<TextView>(Resource.Id.login_forgot_password_email_input);

            var saveButton = view.FindViewById<TextView>(Resource.Id.save_email_button);
            var accountDetail = view.FindViewById<TextView>(Resource.Id.account_detail);

            saveButton.SetPadding(10, 10, 10, 10);
            saveButton.Text = this.Resources.GetString(Resource.String.ButtonSave);
            accountDetail.Text = AccountService.Instance.CurrentUserName;
            saveButton.Click += SaveEmail;

            newEmail = view.FindViewById<EditText>(Resource.Id.edit_email_edit);
            newEmailConfirm = view.FindViewById<EditText>(Resource.Id.edit_email_edit_again);
            password = view.FindViewById<EditText>(Resource.Id.edit_email_edit_password);

            forgot_password.Click += Forgot_password_Click;

            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            toolbar.SetTitle(Resource.String.NavEmail);
            AnalyticsService.PageView("EditEmail", "Settings");
            return view;

        }

        /// <summary>
        /// Resets the title on every resume, including returns from the back stack. After a
        /// one-second delay it moves accessibility focus to the view; because the method is async
        /// void, the lifecycle does not wait for it.
        /// </summary>
        public override async void OnResume() {
            base.OnResume();
            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            toolbar.SetTitle(Resource.String.NavEmail);

            await Task.Delay(TimeSpan.FromSeconds(1));
            view.SendAccessibilityEvent(EventTypes.ViewFocused);

        }

        /// <summary>
        /// Replaces content_frame with the forgot-password screen, passing the caller name and
        /// enter/exit/pop animations, and pushes it on the back stack so Back returns here.
        /// </summary>
        void Forgot_password_Click(object sender, System.EventArgs e) {
            if (IsAdded) {
                var newFragment = new ForgotPasswordFragment {
                    callfrom = "EditEmail"
                };

                this.Activity.SupportFragmentManager.BeginTransaction()
                    .SetCustomAnimations(Resource.Animation.slide_in_bottom, Resource.Animation.slide_out_top,
                                         Resource.Animation.slide_in_top, Resource.Animation.slide_out_bottom)
                    .Replace(Resource.Id.content_frame, newFragment).AddToBackStack("FORGOT PASSWORD").Commit();
            }
            
        }

        private async void SaveEmail(object sender, EventArgs e) {

            // The && short-circuits, so when the first email fails only its alert appears and the
            // confirmation is not checked.
            if(ValidateEmail(newEmail.Text) && ValidateEmail(newEmailConfirm.Text)){

                if (!(newEmail.Text==newEmailConfirm.Text)) {
                    AlertHelper.ShowAlert("Emails must match");
                    return;
                }

                if (String.IsNullOrEmpty(password.Text) || String.IsNullOrWhiteSpace(password.Text)) {
                    AlertHelper.ShowAlert("Please enter password.");
                    return;
                }
                else {

                    HelperMethods.HideKeyboard(Activity);
                    var spinner = ProgressHelper.ShowGlobalProgressSpinner();

                    var result = await AccountService.Instance.UpdateAccount(AccountService.Instance.CurrentUserName, newEmail.Text, password.Text, null);
                    // A null result counts as failure, just like one with errors; both branches
                    // hide the spinner first.
                    if (result == null || result.HasErrors) {
                        spinner?.HideSpinner();
                        AlertHelper.ShowAlert("Check that again, your top secret passwords should match.");
                    }
                    else {
                            spinner?.HideSpinner();
                            var result2 = await AlertHelper.ShowAlert("Your email has been successfully updated.").ClickedButtonTask;
                            // The activity finishes only when the alert returns "OK".
                            if (result2 == "OK")
                                Activity?.Finish();
                    }
                }

            }

        }

        /// <summary>
        /// ValidationHelpersAndroid.ValidateEmail returns null for an accepted address, so any
        /// result at all is a failure. A message containing "Required" is replaced with "Email is
        /// required."; any other message is shown as is.
        /// </summary>
        private bool ValidateEmail(string email) {


            var validateResult = ValidationHelpersAndroid.ValidateEmail(email);

            if (validateResult != null) {
                if (validateResult.ValidationMessage!=null  && validateResult.ValidationMessage.Contains("Required")) {
                    AlertHelper.ShowAlert("Email is required.");
                }
                else
                    AlertHelper.ShowAlert(validateResult.ValidationMessage);

            }

            if (validateResult != null) {
                return false;
            }
            return true;
        }
    }
}
