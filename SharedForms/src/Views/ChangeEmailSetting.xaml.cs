/*
 * A settings page for changing the account email, with the page as its own binding context so its
 * entry fields bind to the four string properties. The save handler first checks that the new and
 * confirmation emails match, then sends the current user name, new email and password to
 * AccountService.UpdateAccount. On failure it shows an alert. On success it shows the new email,
 * pushes a success popup and clears the inputs. The other button opens a password-recovery page.
 */
using BELLERIA.Data;
using Rg.Plugins.Popup.Services;
using SharedForms.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Talvador.Core;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangeEmailSetting : ContentPage
    {
        private string currentEmail;
        /// <summary>
        /// Each setter here returns early when the value is ordinally equal, so bound views are
        /// notified only of real changes.
        /// </summary>
        public string CurrentEmail
        {
            get => currentEmail;
            set
            {
                if (string.Equals(currentEmail, value, StringComparison.Ordinal)) return;
                currentEmail = value;
                OnPropertyChanged(nameof(CurrentEmail));
            }
        }

        /// <summary>
        /// Starting at "" rather than null means two untouched fields compare equal in the save
        /// handler's match check.
        /// </summary>
        private string newEmail = "";
        public string NewEmail
        {
            get => newEmail;
            set
            {
                if (string.Equals(newEmail, value, StringComparison.Ordinal)) return;
                newEmail = value;
                OnPropertyChanged(nameof(NewEmail));
            }
        }

        private string confirmEmail = "";
        public string ConfirmEmail
        {
            get => confirmEmail;
            set
            {
                if (string.Equals(confirmEmail, value, StringComparison.Ordinal)) return;
                confirmEmail = value;
                OnPropertyChanged(nameof(ConfirmEmail));
            }
        }

        private string password = "";
        public string Password
        {
            get => password;
            set
            {
                if (string.Equals(password, value, StringComparison.Ordinal)) return;
                password = value;
                OnPropertyChanged(nameof(Password));
            }
        }
        public ChangeEmailSetting()
        {
            // Must run first: the named controls wired below are created here.
            InitializeComponent();

            Xamarin.Forms.NavigationPage.SetBackButtonTitle(this, "");
            SetCurrentEmail();
            forgetPasswordButton.Clicked += ForgetPasswordButton_Clicked;
            SaveButton.Clicked += SaveButton_Clicked;

            BindingContext = this;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            AnalyticsService.PageView("EditEmail", "Settings");
        }
        private void SetCurrentEmail()
        {
            // A null user name leaves CurrentEmail null because of the null-conditional call.
            CurrentEmail = AccountService.Instance.CurrentUserName?.ToUpper();
        }


        private async void SaveButton_Clicked(object sender, EventArgs e)
        {
            // Disabling blocks repeat submissions while awaiting, and every path re-enables it.
            SaveButton.IsEnabled = false;
            if (NewEmail != ConfirmEmail)
            {
                await DisplayAlert("", "Emails must match", "OK");
                SaveButton.IsEnabled = true;
                return;
            }

            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            // The account is identified by the current user name, not by the displayed upper-cased
            // email.
            var response = await AccountService.Instance.UpdateAccount(AccountService.Instance.CurrentUserName, NewEmail, Password, null);
            spinner?.HideSpinner();
            // MainLayout is disabled while the result alert or popup is awaited, and re-enabled at
            // the end.
            MainLayout.IsEnabled = false;
            if (response.HasErrors)
            {
                await DisplayAlert("", "Check that again, your top secret passwords should match.", "OK");
            }
            else
            {
                // The new email is shown exactly as typed, not upper-cased like in
                // SetCurrentEmail.
                CurrentEmail = NewEmail;
                await PopupNavigation.Instance.PushAsync(new SuccessPopup("Your email has been successfully updated."), true);
                // Clearing through the properties raises change notifications, so the bound
                // entries empty too.
                NewEmail = "";
                ConfirmEmail = "";
                Password = "";
            }
            SaveButton.IsEnabled = true;
            MainLayout.IsEnabled = true;
        }

        private void ForgetPasswordButton_Clicked(object sender, EventArgs e)
        {
            FormsHelper.LoadFormsPageAsFragment(new ForgetPasswordPage(), null, true);
        }
    }
}
