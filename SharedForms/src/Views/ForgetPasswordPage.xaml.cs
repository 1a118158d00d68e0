/*
 * Runs a forgot-password page. The constructor enables Submit only while the email entry has text,
 * and hooks up Submit and a tap on the contact-us label. On Submit, the trimmed email is checked
 * against a regex. If it matches, the email is sent to AccountService.ForgotPassword behind a
 * global spinner, and the page then either shows the returned error text or swaps the initial
 * layout for the completion layout. OnAppearing makes the toolbar and navigation bar visible and
 * sets the title.
 */
using System;
using Talvador.Core;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using System.Text.RegularExpressions;
using SharedForms.Controls;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgetPasswordPage : ContentPage
    {
        public ForgetPasswordPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "");
            // One character is enough, so a whitespace-only entry still enables Submit and is
            // rejected later by isValidEmail.
            EmailEntry.TextEntry.TextChanged += (sender, e) => SubmitButton.IsEnabled = EmailEntry.Text.Length >= 1;
            SubmitButton.Clicked += SubmitButton_Clicked;
            var gesture = new TapGestureRecognizer();
            gesture.Tapped += (s, e) =>  // Contact us label was tapped
            {
                FormsHelper.ShowContactUs();
            };
            ContactUsLabel.GestureRecognizers.Add(gesture);

        }

        private async void SubmitButton_Clicked(object sender, EventArgs e)
        {
            if(isValidEmail())
            {
                IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();
                // Disabled while the request is awaited so repeat taps send nothing more; it is
                // re-enabled below after either outcome.
                SubmitButton.IsEnabled = false;
                // Connect to Web API Service
                var response = await AccountService.Instance.ForgotPassword(EmailEntry.Text.Trim());
                spinner?.HideSpinner();
                //If an error occurs, show it
                if (response.HasErrors)
                {
                    error_text.IsVisible = true;
                    error_text.Text = response.ErrorString;
                }
                else
                {
                    //Success scenario
                    InitialStackLayout.IsVisible = false;
                    CompletionStackLayout.IsVisible = true;
                }
                SubmitButton.IsEnabled = true;
            }
            else
            {
                error_text.IsVisible = true;
                error_text.Text = "Please enter Valid email address.";
            }
        }

        private Boolean isValidEmail()
        {
            var email = EmailEntry.Text.Trim();
            var isValid = false;//Initilize flag 
            var regex = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$");
            var match = regex.Match(email);
            //Check for valid email
            if (match.Success)
            {
                isValid = true;

            }
            else
            {
                isValid = false;
            }
            return isValid;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            FormsHelper.SetToolbarVisibility (true);
            FormsHelper.SetToolbarTitle("Forgot Password");
            // The navigation bar is only set when it is currently hidden.
            if (!NavigationPage.GetHasNavigationBar(this))
            {
                NavigationPage.SetHasNavigationBar(this, true);
            }
        }

        /// <summary>
        /// Opens the same contact-us view as the label tap.
        /// </summary>
        void Handle_Clicked(object sender, System.EventArgs e)
        {
            FormsHelper.ShowContactUs();

        }


    }
}
