/*
 * Backs the DeliveryPass free-trial offer page, where a user can read the terms, sign in, start
 * the trial or decline. Starting the trial needs a logged-in account; otherwise the login page is
 * shown instead. A successful opt-in reloads all DeliveryPass info, opens the success page and
 * asks the cart page to refresh. Failures lead either to an already-signed-up popup or to the
 * shared error page.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using FFImageLoading;
using Rg.Plugins.Popup.Services;
using SharedForms.Helpers;
using SharedForms.Interfaces;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Views;
using SharedForms.Views.Cart;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SharedForms.ViewModels
{
    public class DeliveryPassFreeTrialViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public ICommand TermsAndConditionsCommand { get; private set; }
        public ICommand SignInCommand { get; private set; }
        public ICommand StartTrialCommand { get; private set; }
        public ICommand NoThanksCommand { get; private set; }
        public ICommand LearnMoreCommand { get; private set; }
        public ICommand CloseCommand { get; private set; }
        public ICommand StartSavingCommand { get; private set; }
        public ICommand DPSettingsCommand { get; private set; }

        INavigation Navigation { get; set; }
        string NavigationTheme;

        public DeliveryPassFreeTrialViewModel(INavigation Navigation)
        {
            this.Navigation = Navigation;
            // Learn-more and terms share one Command instance, as do Close and No-thanks below, so
            // both bindings in each pair run the same action.
            LearnMoreCommand = TermsAndConditionsCommand = new Command(OpenTermsAndConditions);
            SignInCommand = new Command(SignIn);
            StartTrialCommand = new Command(StartDPFreeTrial);
            CloseCommand = NoThanksCommand = new Command(CloseDPFreeTrialPage);
        }

        private void OpenTermsAndConditions()
        {
            try
            {
                // Any exception from opening the terms is caught and replaced by the DeliveryPass
                // error page.
                FormsHelper.LearnMoreDP();
            }
            catch
            {
                FormsHelper.ShowDPErrorPage();
            }
        }

        private void SignIn()
        {
            FormsHelper.ShowLoginPage(true, true);
        }

        /// <summary>
        /// The spinner is hidden after each service call, before the result is examined, so none
        /// stays visible when a popup or page is pushed.
        /// </summary>
        private async void StartDPFreeTrial()
        {
            if (!AccountService.Instance.IsLoggedIn)
            {
                SignIn();
                return;
            }

            IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();
            SetDeliveryPassFreeTrialResponse response = await AccountService.Instance.SetDeliveryPassFreeTrial();
            spinner.HideSpinner();

            // A response without errors only leads anywhere when its status is SUCCESS.
            if (!response.HasErrors)
            {
                if (response.Status == ResponseStatus.SUCCESS)
                {
                    spinner = ProgressHelper.ShowGlobalProgressSpinner();
                    // The full DeliveryPass info is awaited before the success page is shown and
                    // before the cart refresh callback, if set, is invoked with true.
                    await AccountService.Instance.GetDeliveryPassInfoAll();
                    spinner.HideSpinner();

                    FormsHelper.ShowDPFreeTrialSuccess();
                    CartPage.RefreshCart?.Invoke(true);
                }
            }
            else
            {
                // The DPFREETRIAL_OPTIN_FAILED error key selects the already-signed-up overlay,
                // pushed as a popup; any other set of errors shows the shared DeliveryPass error
                // page.
                if (response.Errors.ContainsKey("DPFREETRIAL_OPTIN_FAILED"))
                {
                    DPTrialAlreadySignedUpOverlay dPTrialAlreadySignedUp = new DPTrialAlreadySignedUpOverlay();
                    await PopupNavigation.Instance.PushAsync(dPTrialAlreadySignedUp);
                }
                else
                {
                    FormsHelper.ShowDPErrorPage();
                }
            }
        }

        private void CloseDPFreeTrialPage()
        {
            FormsHelper.NavigateBack(true);
        }
    }
}
