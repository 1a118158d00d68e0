/*
 * Loads the stored payment methods when the page appears and groups them into list sections.
 * OnAppearing awaits the bank-account permission, the DCS flag and the payment list in turn, then
 * fills card and, when eligible, bank sections and sets visibility flags. It records linked
 * PayPal, Venmo and MasterPass methods, publishes the sections and asks checkout to refresh.
 * CreateHeaderTemplate builds the bound section headers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using BELLERIA.Data;
using EvdeRio.IOS.Forms;
using EvdeRio.IOS.Forms.Controls;
using EvdeRio.IOS.Forms.Controls.NativePopups;
using SharedForms.Helpers.Analytics;
using SharedForms.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    public partial class PaymentsPage : ContentPage
    {
        /// <summary>
        /// Static, so every PaymentsPage shares this one completion source, and once it has a
        /// result it cannot be completed again.
        /// </summary>
        public static TaskCompletionSource<FdResponse> PaymentTask = new TaskCompletionSource<FdResponse>();

        async void OnAppearing()
        {
            // Radio buttons show only when the page is opened from checkout or from DP settings.
            IsRadioButtonVisible = Mode == EvdeRio.PaymentViewType.FromCheckout || Mode == EvdeRio.PaymentViewType.FromDPSettings;

            // Built locally and assigned to PaymentSections only at the end, so bound views get
            // the finished set at once.
            ObservableCollection<PaymentSection<Payment>> paymentSections = new ObservableCollection<PaymentSection<Payment>>();

            IsAllowedToAddBankAccount = await AccountService.Instance.AllowAddCheckingAccount();

            await SetDCSFlag(); 

            var result = await PaymentService.Instance.GetPayments();

            

            // On a null or failed result no sections are built, the flags keep earlier values and
            // PaymentSections becomes an empty collection.
            if (result != null && !result.HasErrors)
            {
                SelectedId = result.SelectedId;
                CreditCards = result.CreditCards;
                
                PaymentSection<Payment> creditCardSection = new PaymentSection<Payment>()
                {
                    PaymentType = "Credit Cards"
                };
                // The card section is added for every successful result, whatever the card count.
                creditCardSection.AddRange(CreditCards);
                paymentSections.Add(creditCardSection);
                
                // Bank accounts are listed and the add button shown only when checking is eligible
                // and not restricted.
                if (result.CheckEligible == true && result.EcheckRestricted == false)
                {
                    BankAccounts = result.ElectronicChecks;
                    PaymentSection<Payment> bankAccountSection = new PaymentSection<Payment>()
                    {
                        PaymentType = "Bank Accounts"
                    };
                    bankAccountSection.AddRange(BankAccounts);
                    paymentSections.Add(bankAccountSection);
                    IsAddNewButtonVisible = true;
                }
                else
                {
                    IsAddNewButtonVisible = false;
                }

                // && binds tighter than ||, so this holds when exactly one method exists across
                // both lists, e.g. one card with no bank accounts, or no cards with one bank
                // account. BankAccounts is not reassigned when banks are ineligible.
                if ((CreditCards?.Count == 1) && ((BankAccounts == null || (BankAccounts?.Count == 0))) || ((CreditCards == null || CreditCards?.Count == 0) && (BankAccounts?.Count == 1)))
                {
                    IsLastPayment = true;
                }
                else
                {
                    IsLastPayment = false;
                }
            }
            // A linked method counts only with a positive Id and is recorded only while not yet
            // added; Venmo below follows the same rule.
            if (PaymentService.LinkedPaymentMethodPaypal != null && !IsPayPalAdded)
            {
                if (PaymentService.LinkedPaymentMethodPaypal.Id > 0)
                {
                    IsPayPalAdded = true;
                    PayPalDetails = PaymentService.LinkedPaymentMethodPaypal;
                }
            }

            if (PaymentService.LinkedPaymentMethodVenmo != null && !IsVenmoAdded)
            {
                if (PaymentService.LinkedPaymentMethodVenmo.Id > 0)
                {
                    IsVenmoAdded = true;
                    VenmoDetails = PaymentService.LinkedPaymentMethodVenmo;
                }
            }
            
            // The current payment also starts as the selected one.
            CurrentPaymentMethod = PaymentService.Instance.CurrentPayment;
            CurrentlySelectedPaymentMethod = CurrentPaymentMethod;
            if (CurrentPaymentMethod != null)
            {
                if (CurrentPaymentMethod.IsMasterPass)
                {
                    MasterPassDetails = CurrentPaymentMethod;
                    IsMasterPassAdded = true;
                }
            }
            PaymentSections = paymentSections;
            CheckoutPage.RefreshCheckout?.Invoke(false);
        }
        private DataTemplate CreateHeaderTemplate()
        {
            var template = new DataTemplate(() =>
            {
                var label = new Label
                {
                    Margin = 0,
                    Padding = 10,
                    BackgroundColor = Color.FromHex("#F6F3ED"),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 15,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.FromHex("#444444")
                };

                // Each header shows its section's PaymentType with a colon, e.g. "Credit Cards:".
                label.SetBinding(Label.TextProperty, new Binding(
                        "PaymentType", stringFormat: "{0}:"));

                return label;
            });

            return template;
        }

    }
}
