/*
 * Fills a checkout page's payment section from cached cart and payment data. It sets the
 * PaymentMethod text and shows or hides the PayPal and Venmo linked-account images. It picks
 * thumbnail and button images by payment type, builds the cart summary models and the gift card
 * and store credit flags, and reads a product name. It then queues a resize of the header cell.
 * The small helpers below set the same control states for one case each, writing to the controls
 * directly.
 */
using System;
using System.Linq;
using BELLERIA.Data;
using Talvador.Core;
using SharedForms.Controls;
using Xamarin.Forms;

namespace SharedForms.Views
{
    public partial class DPCheckoutPage : ContentPage
    {
        /// <summary>
        /// Being async void, it cannot be awaited, so callers cannot tell when the properties it
        /// sets are filled; they appear only after the awaited cart and payment loads finish.
        /// </summary>
        async void _createView()
        {
            var cart = await CartService.Instance.GetCartDetailCached();

            if (PaymentService.Instance.CurrentPayment != null)
                PaymentMethod = PaymentService.Instance
                    .CurrentPayment
                    ?.FormattedFullPayment;
            else
            {
                // The payment list is loaded only when no current payment exists, and
                // CurrentPayment is read again afterwards. It can still be null, which leaves
                // PaymentMethod null.
                await PaymentService.Instance.GetPaymentsCached();
                PaymentMethod = PaymentService.Instance.CurrentPayment?.FormattedFullPayment;
            }
            
            // These images follow the static linked-account properties, independent of which
            // payment is current.
            if (PaymentService.LinkedPaymentMethodPaypal != null)
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() => {
                    PayPalLinkedImage.IsVisible = true;
                });
            }
            else
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() => {
                    PayPalLinkedImage.IsVisible = false;
                });
            }

            if (PaymentService.LinkedPaymentMethodVenmo != null)
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() => {
                    VenmoLinkedImage.IsVisible = true;
                });
            }
            else
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() => {
                    VenmoLinkedImage.IsVisible = false;
                });
            }

            // Only the first matching type applies. PayPal is tested before Venmo, and Venmo
            // before MasterPass. A MasterPass payment leaves every control as it was. A null
            // payment falls to the last branch, which hides the thumbnail.
            if (
                PaymentService.Instance.CurrentPayment != null
                && PaymentService.Instance.CurrentPayment.IsPayPal
            ) {
                MainThreadHelper
                    .InvokeOnMainThreadIfRequired(() => {
                        VenmoTextPayment.IsVisible = false;
                        // ShowPaymentThumbnail and PaymentThumbnail are plain auto-properties, so
                        // setting them here does not raise a change notification by itself.
                        ShowPaymentThumbnail = true;
                        PaymentThumbnail = ImageSource.FromFile("PayPalYellow");
                        LinkPayPalButton.Source = ImageSource.FromFile("PayPalYellow");
                        LinkVenmoButton.Source = ImageSource.FromFile("Venmo");
                    });
            }
            else if (
                PaymentService.Instance.CurrentPayment != null
                && PaymentService.Instance.CurrentPayment.IsVenmo
            ) {
                MainThreadHelper
                    .InvokeOnMainThreadIfRequired(() => {
                        VenmoTextPayment.IsVisible = true;
                        ShowPaymentThumbnail = true;
                        PaymentThumbnail = ImageSource.FromFile("VenmoIcon");
                        LinkVenmoButton.Source = ImageSource.FromFile("Venmo");
                        LinkPayPalButton.Source = ImageSource.FromFile("PayPalYellow");

                    });
            }
            else if (
                PaymentService.Instance.CurrentPayment != null
                && PaymentService.Instance.CurrentPayment.IsMasterPass
            ) {
            }
            else
            {
                MainThreadHelper
                    .InvokeOnMainThreadIfRequired(() => {
                        VenmoTextPayment.IsVisible = false;
                        ShowPaymentThumbnail = false;
                        LinkPayPalButton.Source = ImageSource.FromFile("PayPalYellow");
                        LinkVenmoButton.Source = ImageSource.FromFile("Venmo");
                    });
            }
            
            // Two separate CartViewModel instances are built from the same cart, and DPCartSummary
            // keeps only the second one's summary model.
            CartSummary = new CartViewModel(cart);

            DPCartSummary = new CartViewModel(cart).CartSummaryViewModel;

            // Visible only when a value is present and nonzero: null gives false, 0 gives false, 5
            // gives true.
            IsGiftCardVisible = DPCartSummary.GiftCard is not null and not 0;
            IsStoreCreditVisible = DPCartSummary.StoreCredit is not null and not 0;
            
            SetupPromoCodeDetails();

            // The count checks keep each First() from throwing on an empty list. If any level is
            // empty or null, DPProductName keeps its earlier value.
            if (cart?.Affiliates?.Count > 0 &&
                cart?.Affiliates?.First().LineItems?.Count > 0 &&
                cart?.Affiliates?.First().LineItems?.First().LineItems?.Count > 0
                )
                {
                    DPProductName = cart?.Affiliates?.First().LineItems?.First().LineItems?.First().ProductConfiguration?.CachedProduct?.ProductName;
                }

            // False when PaymentMethod is null or empty, for example when no payment could be
            // loaded.
            IsPaymentHasValue = !String.IsNullOrEmpty(PaymentMethod);
            // This is queued to the main thread, so the header is resized after the properties
            // above have been set.
            Device.BeginInvokeOnMainThread(HeaderViewCell.ForceUpdateSize);
        }

        /// <summary>
        /// These helpers change controls without marshalling to the main thread, so they must be
        /// called on it.
        /// </summary>
        void _linkPayPalShow()
        {
            PayPalLinkedImage.IsVisible = true;
        }

        void _linkPayPalHide()
        {
            PayPalLinkedImage.IsVisible = false;
        }

        void _venmoShow()
        {
            VenmoLinkedImage.IsVisible = true;
        }

        void _venmoHide()
        {
            VenmoLinkedImage.IsVisible = false;
        }

        void _payPalSelected()
        {   
            VenmoTextPayment.IsVisible = false;
            ShowPaymentThumbnail = true;
            PaymentThumbnail = ImageSource.FromFile("PayPalYellow");
            LinkPayPalButton.Source = ImageSource.FromFile("PayPalYellow");
            LinkVenmoButton.Source = ImageSource.FromFile("Venmo");
        }

        void _venmoSelected()
        {
            VenmoTextPayment.IsVisible = true;
            ShowPaymentThumbnail = true;
            PaymentThumbnail = ImageSource.FromFile("VenmoIcon");
            LinkVenmoButton.Source = ImageSource.FromFile("Venmo");
            LinkPayPalButton.Source = ImageSource.FromFile("PayPalYellow");
        }

        /// <summary>
        /// This matches the final else branch of _createView, not its empty MasterPass branch.
        /// </summary>
        void _masterpassSelected()
        {
            VenmoTextPayment.IsVisible = false;
            ShowPaymentThumbnail = false;
            LinkPayPalButton.Source = ImageSource.FromFile("PayPalYellow");
            LinkVenmoButton.Source = ImageSource.FromFile("Venmo");
        }
    }
}
