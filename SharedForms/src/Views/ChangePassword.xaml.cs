/*
 * Lets the signed-in user change their password. Three bound strings hold the current, new and
 * confirmation entries, and Enabled is switched off while a save runs. The constructor wires both
 * buttons, records a page view and binds the page to itself. On save, the handler checks that the
 * entries match and are long enough, then calls the account service behind a spinner. A thrown
 * exception only re-enables the page, an error response shows an alert, and success clears the
 * fields and shows a popup.
 */
using System;
using BELLERIA.Data;
using Rg.Plugins.Popup.Services;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;

namespace SharedForms.Views
{
    public partial class ChangePassword : ContentPage
    {
        /// <summary>
        /// The three password fields start empty rather than null, so the Length check in
        /// SaveButton_Clicked works even before anything is typed.
        /// </summary>
        string _currentPassword = "";
        public string CurrentPassword
        {
            get
            { return _currentPassword; }
            set
            {
                if (String.Equals(_currentPassword, value, StringComparison.Ordinal))
                    return; // Condition prevents unwanted recursion
                _currentPassword = value;
                OnPropertyChanged("CurrentPassword");
            }
        }

        string _newPassword = "";
        public string NewPassword
        {
            get
            { return _newPassword; }
            set
            {
                if (String.Equals(_newPassword, value, StringComparison.Ordinal))
                    return; // Condition prevents unwanted recursion
                _newPassword = value;
                OnPropertyChanged("NewPassword");
            }
        }

        string _confirmPassword = "";
        public string ConfirmPassword
        {
            get
            { return _confirmPassword; }
            set
            {
                if (String.Equals(_confirmPassword, value, StringComparison.Ordinal))
                    return; // Condition prevents unwanted recursion
                _confirmPassword = value;
                OnPropertyChanged("ConfirmPassword");
            }
        }

        bool _enabled = true;
        /// <summary>
        /// Set to false when a save starts and back to true on every path out of
        /// SaveButton_Clicked.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                OnPropertyChanged("Enabled");
            }
        }

        public ChangePassword()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "");
            SaveButton.Clicked += SaveButton_Clicked;
            forgetPasswordButton.Clicked += ForgetPasswordButton_Clicked;

            AnalyticsService.PageView("EditPassword", "Settings");
            // Set after InitializeComponent so the bindings in the markup resolve against this
            // page's properties.
            BindingContext = this;
        }

        private async void SaveButton_Clicked(object sender, EventArgs e)
        {
            Enabled = false;
            // Matching is checked before length, so "abc" against "abd" reports a mismatch, and
            // two empty entries pass here but fail the length check.
            if (NewPassword != ConfirmPassword)
            {
                await DisplayAlert("", "Passwords must match", "OK");
                Enabled = true;
                return;
            }

            // A five-character entry such as "abcde" is rejected, while "abcdef" is accepted.
            if (NewPassword.Length < 6)
            {
                await DisplayAlert("", "Password must be at least 6 characters long", "OK");
                Enabled = true;
                return;
            }

            var spinner = Talvador.Core.ProgressHelper.ShowGlobalProgressSpinner();
		    UserAccountUpdateResponse response;
            try
            {
                response = await AccountService.Instance.UpdateAccount(AccountService.Instance.CurrentUserName, null, CurrentPassword, NewPassword);
            }
            catch (Exception)
            {
                // The spinner is hidden and the page re-enabled without any alert, so a thrown
                // call gives the user no message.
                spinner?.HideSpinner();
                Enabled = true;
                return;
            }
            spinner?.HideSpinner();

            if (response.HasErrors)
            {
                await DisplayAlert("", "Check that your password was entered properly.", "OK");
                Enabled = true;
            }
            else {
                // The fields are cleared before the popup, so the entries are already blank when
                // it appears.
                CurrentPassword = "";
                NewPassword = "";
                ConfirmPassword = "";

                await PopupNavigation.Instance.PushAsync(new SuccessPopup("Your password has been successfully updated."));
                Enabled = true;
            }

        }

        void ForgetPasswordButton_Clicked(object sender, EventArgs e)
        {
            FormsHelper.LoadFormsPageAsFragment(new ForgetPasswordPage(), null, true);
        }
    }
}
