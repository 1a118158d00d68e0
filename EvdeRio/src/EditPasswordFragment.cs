/*
 * Lets a signed-in user change their password by entering the current password and the new one
 * twice. The save handler checks both new entries with ValidatePassword, then checks that the
 * current password is present, that the two entries match and that the length is at least 6. It
 * then calls AccountService.UpdateAccount behind a progress spinner. When the update succeeds and
 * the user taps OK, the activity is finished. The forgot-password link replaces this screen in the
 * settings container.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.Accessibility;
using Android.Widget;
using Talvador.Core;
using BELLERIA.Data;
using AndroidX.AppCompat.Widget;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace EvdeRio
{
    public class EditPasswordFragment : BaseFragment
    {
        private EditText currentPassword;
        private EditText newPassword;
        private EditText newPasswordConfirm;
        private TextView saveButton;
        private TextView forgot_password;
        private Toolbar toolbar;
        private Android.Views.View view;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.edit_user_password, container, false);
            forgot_password = view.FindViewById<TextView>(Resource.Id.forgot_password);
            saveButton = view.FindViewById<TextView>(Resource.Id.save_button);
            saveButton.SetPadding(10, 10, 10, 10);
            saveButton.Text = Resources.GetString(Resource.String.save_information);
            // The handler attached here is detached again in OnDestroyView, so a recreated view
            // does not leave duplicate subscriptions on an old button.
            saveButton.Click += SaveEmail;
            currentPassword = view.FindViewById<EditText>(Resource.Id.current_password);
            newPassword = view.FindViewById<EditText>(Resource.Id.new_password);
            newPasswordConfirm = view.FindViewById<EditText>(Resource.Id.new_password_confirm);

            forgot_password.Click += Forgot_password_Click;
            toolbar = Activity.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetTitle(Resource.String.password);

            AnalyticsService.PageView("EditPassword", "Settings");
            return view;
        }
        private void Forgot_password_Click(object sender, EventArgs e)
        {
            if (IsAdded)
            {
                ForgotPasswordFragment fragment = new ForgotPasswordFragment();
                // Tags the ForgotPasswordFragment with where it was opened from, so it can tell
                // this entry point apart from others.
                fragment.callfrom = "EditPassword";
                // Because the transaction is added to the back stack, pressing back pops the
                // forgot-password screen and returns here with the reverse slide animations.
                Activity.SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left, Resource.Animation.slide_in_left, Resource.Animation.slide_out_right).Replace(Resource.Id.settings_fragment_container, fragment).AddToBackStack("FORGOT PASSWORD").Commit();
            }
        }
        public override async void OnResume()
        {
            base.OnResume();
            toolbar = Activity.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetTitle(Resource.String.password);
            // Waits one second before asking accessibility services to focus the view; the wait
            // runs inside an async void lifecycle override, so OnResume returns before the event
            // is sent.
            await Task.Delay(TimeSpan.FromSeconds(1));
            view.SendAccessibilityEvent(EventTypes.ViewFocused);
        }
        private async void SaveEmail(object sender, EventArgs e)
        {
            // The && short-circuits, so if the new password fails validation the confirmation is
            // never checked, and the user sees only one alert.
            if (ValidatePassword(newPassword.Text) && ValidatePassword(newPasswordConfirm.Text))
            {
                if (currentPassword.Text == string.Empty || currentPassword.Text == null)
                {
                    AlertHelper.ShowAlert("Enter current password.");
                    return;
                }
                else if (newPassword.Text != newPasswordConfirm.Text)
                {
                    AlertHelper.ShowAlert("Passwords must match");
                    return;
                }
                else if (newPassword.Text?.Length < 6)
                {
                    AlertHelper.ShowAlert("Password must be at least 6 characters long");
                    return;
                }
                HelperMethods.HideKeyboard(Activity);

                IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();
                UserAccountUpdateResponse resp = await AccountService.Instance.UpdateAccount(AccountService.Instance.CurrentUserName, null, currentPassword.Text, newPassword.Text);
                // After the await, the fragment may have been detached or the app sent to the
                // background, so alerts are shown only when an Activity still exists and the app
                // is in the foreground.
                if (Activity != null && BaseActivity.isAppInForeGround)
                {
                    if (resp == null || resp.HasErrors)
                    {
                        spinner?.HideSpinner();
                        AlertHelper.ShowAlert("Check that your password was entered properly.");
                    }
                    else
                    {
                        spinner?.HideSpinner();
                        IAlertHandle result = AlertHelper.ShowAlert("Your password has been successfully updated.");
                        // The activity is closed only when the OK button of the success alert is
                        // clicked.
                        if (await result.ClickedButtonTask == "OK")
                        {
                            Activity?.Finish();
                        }
                    }
                }

                // Also hides the spinner when the foreground check above skipped both result
                // branches.
                spinner?.HideSpinner();
            }
        }
        private bool ValidatePassword(string password)
        {
            // The helper returns null when the password is acceptable; any non-null result counts
            // as a failure and its message is shown.
            ValidationResult NewPasswordValidation = ValidationHelpersAndroid.ValidatePassword(password, HelperMethods.AccessMode.CreateAccount);
            if (NewPasswordValidation != null)
            {
                // A message containing "Required" is replaced by a fixed wording. Any other
                // message, null included, is passed to the alert unchanged.
                if (NewPasswordValidation.ValidationMessage != null && NewPasswordValidation.ValidationMessage.Contains("Required"))
                    AlertHelper.ShowAlert("Password is required.");
                else
                    AlertHelper.ShowAlert(NewPasswordValidation.ValidationMessage);
            }
            if (NewPasswordValidation != null)
            { 
                return false; 
            }
            return true;
        }
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (saveButton != null)
            {
                saveButton.Click -= SaveEmail;
            }
        }
    }
}
