/*
 * Fills the checkout page from the shared address, timeslot, payment, cart and order services and
 * handles its taps. ReloadPage reads those singletons and updates labels, images and bound
 * properties, sending control changes to the main thread. Tap handlers set navigation flags and
 * open checkout sub-screens through FormsHelper, and TrackCheckoutStepsIfNeeded later reads those
 * flags to report analytics steps. Linking a saved wallet payment or applying a promo code calls
 * the services and then redraws the page from their new state. Placing an order first runs
 * AlertUserOnMissingFields and keeps the buttons disabled and a spinner shown while it works.
 */
using System;
using System.Threading.Tasks;
using Talvador.Core;
using BELLERIA.Data;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Models.Enums;
using Environment = System.Environment;

namespace SharedForms.Views
{
    public partial class CheckoutPage : ContentPage, IAlertHandle
    {
        /// <summary>
        /// Reads all checkout state again and redraws the page, so it is called again after
        /// anything that changes payment or cart state. Control changes go through
        /// MainThreadHelper, while bound properties are set directly.
        /// </summary>
        private async void ReloadPage()
        {
           
            //Address
            MainThreadHelper.InvokeOnMainThreadIfRequired(() => 
            {
                // The prompt text only shows when no address is chosen, because a chosen address
                // hides this label below. For example, with no address the label reads "+ Select a
                // Delivery Address".
                AddressDeliveryLabel.Text = AddressService.Instance.CurrentAddress == null ? "+ Select a Delivery Address" : $"{(AddressService.PickupIsSelected ? "Pickup" : "Delivery")} Address";
               
                if (AddressService.Instance.CurrentAddress != null)
                {
                    // When an address exists, the formatted address layout replaces the prompt
                    // label, and its header follows the pickup or delivery mode.
                    DeliveryAddress = AddressService.Instance.CurrentAddress?.ToAddressString();
                    AddressDeliveryLabel.IsVisible = false;
                    DeliveryAddressValueLayout.IsVisible = true;
                    DeliveryAddressHeader.Text = $"{(AddressService.PickupIsSelected ? "Pickup" : "Delivery")} Address";
                }
                else
                {
                    AddressDeliveryLabel.IsVisible = true;
                    DeliveryAddressValueLayout.IsVisible = false;
                }
            });
            //Timeslot
            MainThreadHelper.InvokeOnMainThreadIfRequired(() => 
            {
                // An empty timeslot shows a prompt that follows the mode: with pickup selected and
                // no slot it reads "+ Select a Pickup Time". Otherwise it shows the plain header
                // text.
                DeliveryTimeLabel.Text = TimeSlotService.Instance.SelectedTimeslotStringValue().IsNullOrEmpty() ? $"+ Select a {(AddressService.PickupIsSelected ? "Pickup" : "Delivery")} Time" : $"{(AddressService.PickupIsSelected ? "Pickup" : "Delivery")} Time";
                DeliveryTimeslot = TimeSlotService.Instance.SelectedTimeslotStringValue();
                DeliveryTimeHeader.Text = $"{(AddressService.PickupIsSelected ? "Pickup" : "Delivery")} Time";
            });
            //Payment
            if (PaymentService.Instance.CurrentPayment != null)
            {                
                PaymentMethod = PaymentService.Instance.CurrentPayment?.FormattedFullPayment;
            }
            else
            {                
                // With no current payment, the cached payment list is loaded on a background
                // thread. CurrentPayment is then read again, so PaymentMethod stays null if
                // loading sets no current payment.
                await Task.Run(() => { return PaymentService.Instance.GetPaymentsCached(); });
                PaymentMethod = PaymentService.Instance.CurrentPayment?.FormattedFullPayment;
            }

            // The linked-account images show whether a saved PayPal or Venmo method exists,
            // whatever payment is currently selected.
            if (PaymentService.LinkedPaymentMethodPaypal != null)
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    PayPalLinkedImage.IsVisible = true;
                });
            }
            else
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    PayPalLinkedImage.IsVisible = false;
                });
            }

            if (PaymentService.LinkedPaymentMethodVenmo != null)
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    VenmoLinkedImage.IsVisible = true;
                });
            }
            else
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    VenmoLinkedImage.IsVisible = false;
                });
            }

            // Payment Selecttion
            // PayPal Selected
            if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment.IsPayPal)
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    VenmoTextPayment.IsVisible = false;
                    ShowPaymentThumbnail = true;
                    PaymentThumbnail = ImageSource.FromFile("PayPalYellow");
                    LinkPayPalButton.Source = ImageSource.FromFile("PayPalYellow");
                    LinkVenmoButton.Source = ImageSource.FromFile("Venmo");
                });
            }
            // Venmo Selected
            else if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment.IsVenmo)
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    VenmoTextPayment.IsVisible = true;
                    ShowPaymentThumbnail = true;
                    PaymentThumbnail = ImageSource.FromFile("VenmoIcon");
                    LinkVenmoButton.Source = ImageSource.FromFile("Venmo");
                    LinkPayPalButton.Source = ImageSource.FromFile("PayPalYellow");
                });
            }

            // Neither
            else if (PaymentService.Instance.CurrentPayment == null || (PaymentService.Instance.CurrentPayment != null && !PaymentService.Instance.CurrentPayment.IsMasterPass))
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    ShowPaymentThumbnail = false;
                    VenmoTextPayment.IsVisible = false;
                    LinkPayPalButton.Source = ImageSource.FromFile("PayPalYellow");
                    LinkVenmoButton.Source = ImageSource.FromFile("Venmo");
                });
            }

            // The tip is formatted to two decimals, so a tip of 2.5 shows as "$2.50". A tip of 0
            // gives "$0.00", which the IsTipHasValue check below treats as no tip.
            DeliveryInstruction = AddressService.Instance.CurrentAddress?.Instructions;

            MobileNumber = CartService.Instance._cachedCartDetail?.MobileNumber;
            Tip = $"${CartService.Instance._cachedCartDetail?.Tip:0.00}";
            var CartVM = new CartViewModel(CartService.Instance._cachedCartDetail, false, false);
            CartSummaryVM = CartVM.CartSummaryViewModel;
            // SetupPromoCodeDetails must run before IsPromoHasValue is computed, because it is
            // what sets PromoCode from the current response.
            SetupPromoCodeDetails();
            IsTipHasValue = !Tip.IsNullOrEmpty() && Tip != "$0.00";
            IsPromoHasValue = !PromoCode.IsNullOrEmpty();
            IsMobileHasValue = !MobileNumber.IsNullOrEmpty();
            IsInstructionHasValue = !DeliveryInstruction.IsNullOrEmpty();
            IsPaymentHasValue = !PaymentMethod.IsNullOrEmpty();
            IsTimeslotHasValue = !DeliveryTimeslot.IsNullOrEmpty();
            IsInModifyMode = OrderService.Instance.InModifyMode;
        }

        private void DeliveryAddress_Tapped(object sender, EventArgs e)
        {
            // These flags record which sub-screen the user went to. TrackCheckoutStepsIfNeeded
            // uses them to report the matching analytics step.
            navigatingFromAddressSelectionView = true;
            FormsHelper.GoToCheckout(CheckoutOption.DeliveryAddress);
        }

        private void DeliveryTimeslot_Tapped(object sender, EventArgs e)
        {
            navigatingFromTimeSlotSelectionView = true;
            FormsHelper.GoToCheckout(CheckoutOption.DeliveryTime);
        }

        private void PaymentMethod_Tapped(object sender, EventArgs e)
        {
            navigationfromPaymentSelectionView = true;
            FormsHelper.GoToCheckout(CheckoutOption.Payment);
        }

        private void DeliveryInstructions_Tapped(object sender, EventArgs e)
        {
            FormsHelper.GoToCheckout(CheckoutOption.DeliveryInstructions);
        }

        private void PhoneNumber_Tapped(object sender, EventArgs e)
        {
            FormsHelper.GoToCheckout(CheckoutOption.MobileNumber);
        }

        private void TipPicker_Tapped(object sender, EventArgs e)
        {
            FormsHelper.GoToCheckout(CheckoutOption.Tip);
        }

        private async void LinkPayPalPaymentOption()
        {
            // When a PayPal method is already linked, it becomes the current payment through
            // SetPayment and the page is reloaded. Nothing happens if it is already current. When
            // none is linked, FormsHelper.SetPayPalPaymentOption takes over instead.
            if (PaymentService.LinkedPaymentMethodPaypal != null)
            {
                if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment.IsPayPal)
                    return;

                await Task.Run(() => { return PaymentService.Instance.SetPayment(PaymentService.LinkedPaymentMethodPaypal, "Y"); });
                
                ReloadPage();
            }
            else
            {
                FormsHelper.SetPayPalPaymentOption();
            }
        }

        private async void LinkVenmoPaymentOption()
        {
            // Works like LinkPayPalPaymentOption, but for the linked Venmo method.
            if (PaymentService.LinkedPaymentMethodVenmo != null)
            {
                if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment.IsVenmo)
                    return;

                await Task.Run(() => { return PaymentService.Instance.SetPayment(PaymentService.LinkedPaymentMethodVenmo, "Y"); });
                ReloadPage();
            }
            else
            {
                FormsHelper.SetVenmoPaymentOption();
            }
        }

        private void CancelChanges()
        {
            FormsHelper.CancelModifyOrder();
        }

        private async void PlaceOrder_Clicked(object sender, EventArgs e)
        {
            // The buttons are disabled first so the order cannot be submitted twice. They are
            // enabled again both on a validation failure and after the order attempt.
            SetUpBottomButtonsState(false);
            if (AlertUserOnMissingFields())
            {
                SetUpBottomButtonsState(true);
                return;
            }

            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            try
            {
                // Exceptions from PlaceOrder are logged and swallowed, so the buttons are always
                // enabled again and the spinner is always hidden.
                await FormsHelper.PlaceOrder(this);
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
            SetUpBottomButtonsState(true);
            spinner.HideSpinner();
        }

        /// <summary>
        /// All four bottom buttons are switched together, including ones that only apply to order
        /// modification, whichever ones are currently shown.
        /// </summary>
        public void SetUpBottomButtonsState(bool isEnabled)
        {
            PlaceOrderButton.IsEnabled = isEnabled;
            CancelChangesButton.IsEnabled = isEnabled;
            SaveChangesButton.IsEnabled = isEnabled;
            CancelSaveChangesButton.IsEnabled = isEnabled;
        }

        public void TrackCheckoutStepsIfNeeded()
        {
            // At most one step is reported per call, checked in the order address (1), time (2),
            // payment (3). Each visited flag makes its step report only once per page instance.
            // The navigating flags are not cleared here.
            if (!visitedAddressSelectionView && navigatingFromAddressSelectionView)
            {
                visitedAddressSelectionView = true;
                AnalyticsService.TrackCheckoutStep(1);
            }
            else if (!visitedTimeSlotSelectionView && navigatingFromTimeSlotSelectionView)
            {
                visitedTimeSlotSelectionView = true;
                AnalyticsService.TrackCheckoutStep(2);
            }
            else if (!visitedPaymentSelectionView && navigationfromPaymentSelectionView)
            {
                visitedPaymentSelectionView = true;
                AnalyticsService.TrackCheckoutStep(3);
            }
        }

        private void BackAsync()
        {
            FormsHelper.NavigateBack(false, false, true, null);
        }

        private async void ApplyPromoCode(string promoCode)
        {
            try
            {
                // An empty code clears the stored response, so SetupPromoCodeDetails then sets
                // PromoCode to null with no service call.
                if (string.IsNullOrEmpty(promoCode))
                {
                    CartService.Instance.CurrentPromoCodeResponse = null;
                    SetupPromoCodeDetails();
                }
                else
                {
                    // The using block disposes the spinner when the work ends, even if an
                    // exception is thrown.
                    using (ProgressHelper.ShowGlobalProgressSpinner())
                    {
                        await Task.Run(() => { return CartService.Instance.ApplyPromoCode(promoCode); });
                        if (CartService.Instance.CurrentPromoCodeResponse != null)
                        {
                            // The entered code is copied onto the response so that
                            // SetupPromoCodeDetails can show it. This only happens if the service
                            // produced a response.
                            CartService.Instance.CurrentPromoCodeResponse.PromoCode = promoCode;
                        }
                        // get upto date totals
                        CartDetail = await Task.Run(() => { return CartService.Instance.GetCartDetailCached(false); });
                        // The summary is rebuilt from the fetched cart detail so the displayed
                        // totals include the promo discount.
                        CartSummaryVM = new CartSummaryViewModel(CartDetail, false);
                        SetupPromoCodeDetails();
                    };
                }
            }
            catch (Exception e)
            {
                InsightsHelper.Warn(e);
            }
        }

        /// <summary>
        /// PromoCode is only updated when the response has no errors. A null response clears it,
        /// and a failed response leaves the last displayed code in place.
        /// </summary>
        private void SetupPromoCodeDetails()
        {
            PromoCodeResponse = CartService.Instance.CurrentPromoCodeResponse;

            if (PromoCodeResponse != null && !PromoCodeResponse.HasErrors)
            {
                PromoCode = PromoCodeResponse?.PromoCode;
            }
            else if (PromoCodeResponse == null)
            {
                PromoCode = null;
            }
        }

        private void AddPromoCodeClicked(object sender, EventArgs e)
        {
            // This only switches the promo section from its label to the entry layout. Applying a
            // code happens separately, through ApplyPromoCode.
            PromoCodeLabel.IsVisible = false;
            PromoCodeEntryLayout.IsVisible = true;
        }

        private void HowToPickup_Tapped(object sender, EventArgs e)
        {
    
        }

        public void CloseAlert()
        {
            return;
        }

        // The page offers no alert buttons, so no button is ever reported clicked.
        public Task<string> ClickedButtonTask => Task.FromResult<string>(null);

        /// <summary>
        /// Builds a list of missing items and shows it in an alert. Returns true when anything is
        /// missing, and the caller then aborts the order.
        /// </summary>
        private bool AlertUserOnMissingFields()
        {
            string fields = string.Empty;
            //conditions to check
            if (PaymentService.Instance.CurrentPayment == null)
            {
                // Every missing item is added with a newline in front of it. For example, with no
                // payment and no mobile number the text is a line break, then "Payment Method",
                // then a line break, then "Mobile Number".
                fields = fields + Environment.NewLine + "Payment Method";
            }

            if (AddressService.Instance.CurrentAddress == null)
            {
                fields = fields + Environment.NewLine + (AddressService.PickupIsSelected ? "Pickup Address" : "Delivery Address");
            }

            if (TimeSlotService.Instance.SelectedTimeslotStringValue().IsNullOrEmpty())
            {
                fields = fields + Environment.NewLine + (AddressService.PickupIsSelected ? "Pickup Time" : "Delivery Time");
            }

            // Only a null mobile number counts as missing here, so an empty string passes this
            // check.
            if (CartService.Instance._cachedCartDetail?.MobileNumber == null)
            {
                fields = fields + Environment.NewLine + "Mobile Number";
            }

            if (!string.IsNullOrEmpty(fields))
            {
                AlertHelper.ShowAlert("Looks like something's missing...", fields); 
                return true;
            }
            return false;
        }
    }
}
