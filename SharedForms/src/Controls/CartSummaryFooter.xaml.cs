/*
 * Shows the delivery-fee message and an optional premium-charge row in a cart footer, and handles
 * taps to get free delivery or remove a donation. Assigning CartSummaryVM, whether directly or by
 * binding, runs RefreshCartSummaryFooter, which calls InitializeViews to rebuild the fee text and
 * set the premium row's visibility. The fee text reads account and address state from the
 * AccountService and AddressService singletons at that moment, so it only refreshes when the view
 * model is set again or InitializeViews is called.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BELLERIA.Data;
using BELLERIA.Data.Services;
using Talvador.Core;
using Rg.Plugins.Popup.Services;
using SharedForms.Views;
using static SharedForms.Interfaces.FormsHelperMethods;
using FFImageLoading.Forms;
using Xamarin.Essentials;

namespace SharedForms.Controls
{
    public partial class CartSummaryFooter : ContentView
    {

        /// <summary>
        /// The change callback fires whenever the stored value changes, including through bindings
        /// that bypass the CLR setter.
        /// </summary>
        public static readonly BindableProperty CartSummaryVMProperty =
            BindableProperty.Create(nameof(CartSummaryVM), typeof(CartSummaryViewModel), typeof(CartSummaryFooter),
                propertyChanged: RefreshCartSummaryFooter);

        public CartSummaryViewModel CartSummaryVM
        {
            get { return (CartSummaryViewModel)GetValue(CartSummaryVMProperty); }
            set
            {
                // Returning on an equal value avoids a redundant change notification.
                if (Equals(CartSummaryVM, value))
                    return;

                SetValue(CartSummaryVMProperty, value);
                OnPropertyChanged(nameof(CartSummaryVM));
            }
        }

        public CartSummaryFooter()
        {
            InitializeComponent();
        }

        private static void RefreshCartSummaryFooter(BindableObject bindable, object oldValue, object newValue)
        {
            // A null view model skips the refresh, so the footer keeps whatever it showed before.
            if (newValue is CartSummaryViewModel fdQuantitySpinner)
            {
                var csc = (CartSummaryFooter)bindable;
                csc.InitializeViews();
            }
        }

        public void InitializeViews()
        {
            SetUpDeliveryFeeDescription();
            if (CartSummaryVM != null)
            {
                // The row shows for a nonzero premium or a waived one, so a premium of 0 that is
                // waived still shows it.
                PremiumChargeLayout.IsVisible = CartSummaryVM.DeliveryPremium != 0 || CartSummaryVM.DeliveryPremiumWaived;
            }
        }

        /// <summary>
        /// Deteremine the message to show in the footer to the right of the items
        /// </summary>
        async void SetUpDeliveryFeeDescription()
        {
            // The promo link appears when DeliveryPass is neither active nor pending, or when a
            // guest has no current address; otherwise the fee description appears.
            if (!AccountService.Instance.IsDPActiveOrPending() || (!AccountService.Instance.IsLoggedIn && AddressService.Instance.CurrentAddress == null))
            {
                GetFreeDeliveryLink.Text = "Get free delivery";

                GetFreeDeliveryLink.IsVisible = true;
                DlvChargeDescription.IsVisible = false;
            }
            else
            {
                GetFreeDeliveryLink.IsVisible = false;
                DlvChargeDescription.IsVisible = true;

                if (CartSummaryVM?.DeliveryPassEnabled() == true)
                {
                    DlvChargeDescription.Text = "No delivery fee with DeliveryPass";
                }
                else
                {
                    // A fresh FormattedString and recognizer are built on each refresh, replacing
                    // the previous text.
                    FormattedString formattedCartDesc = new FormattedString();
                    formattedCartDesc.Spans.Add(new Span() { Text = AccountService.Instance.GetFreeDeliveryPromoMessage1() + " * " });
                    var deliveryTimeSpan = new Span() { Text = AccountService.Instance.GetFreeDeliveryPromoMessage2() };
                    var tapGestureRecognizer = new TapGestureRecognizer();
                    tapGestureRecognizer.Tapped += GetFreeDeliveryTapped;

                    // Only the second span carries the tap handler, so tapping the first part does
                    // nothing.
                    deliveryTimeSpan.GestureRecognizers.Add(tapGestureRecognizer);
                    formattedCartDesc.Spans.Add(deliveryTimeSpan);

                    DlvChargeDescription.FormattedText = formattedCartDesc;
                }
            }
        }

        void GetFreeDeliveryTapped(object sender, EventArgs e)
        {
            AnalyticsService.TrackDeliveryPassLinkClick();
            FormsHelper.GetFreeDelivery(true);
        }

        async void RemoveDonationTapped(object sender, EventArgs e)
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();

            try
            {
                // A donation of 0 removes the donation from the cart.
                var response = await CartService.Instance.SetDonation(0);
            }
            finally
            {
                // The spinner may be null, and it is hidden once the donation call finishes or
                // throws.
                spinner?.HideSpinner();
            }
        }
    }
}
