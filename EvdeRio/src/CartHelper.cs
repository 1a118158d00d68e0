/*
 * A static helper that drives the cart screens and keeps their shared state in static fields. It
 * binds the order summary views and fills them with formatted amounts, and it updates the cart
 * badge count. It handles quick-add for anonymous users and builds the list of items not eligible
 * for express delivery, where a row can be swiped to reveal a delete button. It also shows and
 * hides the unapplied-coupons bar. SetCartSummaryViews must run before SetCartSummary.
 * SetNonExpressCart creates the swipe detector that the list's item click handler reads, and that
 * handler also reads the public cartAdapter field, which no code in this class assigns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Google.Android.Material.Snackbar;
using SharedForms.Interfaces;
using static Android.Widget.AdapterView;

namespace EvdeRio
{
    /// <summary>
    /// Every member is static, so any screen in the process that uses this class reads and writes
    /// the same holders, buttons and snackbar.
    /// </summary>
    public class CartHelper
    {
        /// <summary>
        /// Badge that SetCartItemCount writes to; while it is null the count update is skipped
        /// entirely.
        /// </summary>
        public static Button CartItemsCount
        {
            get;
            set;
        }
        /// <summary>
        /// SetCartItemCount makes this visible only when CartItemsCount is non-null, so the two
        /// properties must be set together.
        /// </summary>
        public static FrameLayout CartItemsCountContainer
        {
            get;
            set;
        }
        /// <summary>
        /// SetNonExpressCart replaces this on each call and attaches it as the list's touch
        /// listener, and the item click handler asks it whether the tap was a swipe and in which
        /// direction.
        /// </summary>
        static SwipeDetector nonexpSwipeDetector;
        /// <summary>
        /// The item click handler reads this adapter's PreviousHolder and resets its editing
        /// indices to -1, so it must be assigned before the first row tap.
        /// </summary>
        public static CartAdapter cartAdapter;
        /// <summary>
        /// Holder of the row tapped last; DeleteButton_Click deletes this row's line item, whatever
        /// button raised the event.
        /// </summary>
        static CartViewHolder currentHolder;
        /// <summary>
        /// Row handled on the previous tap, used to collapse its delete layout when another tap
        /// arrives.
        /// </summary>
        static CartViewHolder previousHolder;
        /// <summary>
        /// Delete button revealed by the last right-to-left swipe; the next tap hides it, and a
        /// successful delete hides it too.
        /// </summary>
        static TextView previousButton;
        /// <summary>
        /// UpdateCartForAnonymousUser hides quick-add and the overlay on this static holder, not on
        /// the holder passed in.
        /// </summary>
        public static ProductViewHolder ProductViewHolder
        {
            get;
            set;
        }
        public static View convertView
        {
            get;
            set;
        }
        /// <summary>
        /// Single bar instance: ShowUnappliedCouponsAlert builds it when null, and the hide
        /// animation sets it back to null so the next show builds a new one.
        /// </summary>
        public static Snackbar UnappliedCouponsSnackbar;
        
        /// <summary>
        /// Looks up each summary view by resource id and stores it on the holder; SetCartSummary
        /// dereferences these fields, so this must run first on the same holder.
        /// </summary>
        public static void SetCartSummaryViews(CartSummaryHolder holder, View view)
        {
            // Summary view
            holder.Subtotal = view.FindViewById<TextView>(Resource.Id.subtotalText);
            holder.Tax = view.FindViewById<TextView>(Resource.Id.taxTextView);
            holder.StateTax = view.FindViewById<TextView>(Resource.Id.state_taxTextView);
            holder.StateTaxView = view.FindViewById<RelativeLayout>(Resource.Id.state_taxLayout);
            holder.DeliveryFee = view.FindViewById<TextView>(Resource.Id.deliveryFeeTextView);
            holder.DeliveryPremiumLine = view.FindViewById<RelativeLayout>(Resource.Id.delivery_premium_line);
            holder.DeliveryPremiumLabel = view.FindViewById<TextView>(Resource.Id.deliveryPremiumLabel);
            holder.DeliveryPremium = view.FindViewById<TextView>(Resource.Id.deliveryPremiumTextView);
            holder.Tip = view.FindViewById<TextView>(Resource.Id.tipTextView);
            holder.Donation = view.FindViewById<TextView>(Resource.Id.donationTextView);
            holder.OrderTotal = view.FindViewById<TextView>(Resource.Id.estimatedTotalOTextView);
            holder.SavingsLine = view.FindViewById<RelativeLayout>(Resource.Id.promoAndSavingsLine);
            holder.Savings = view.FindViewById<TextView>(Resource.Id.promoAndSavingsTextView);
            holder.PromoLine = view.FindViewById<RelativeLayout>(Resource.Id.promotionCountTextViewLayout);
            holder.PromoCodeTitle = view.FindViewById<TextView>(Resource.Id.promoCodeTitle);
            holder.PromoCode = view.FindViewById<TextView>(Resource.Id.promotionCountTextView);
            holder.StoreCreditLine = view.FindViewById<RelativeLayout>(Resource.Id.storeCreditCountTextViewLayout);
            holder.StoreCredit = view.FindViewById<TextView>(Resource.Id.storeCreditCountTextView);
            holder.GiftCardLine = view.FindViewById<RelativeLayout>(Resource.Id.giftCardCountTextViewLayout);
            holder.GiftCard = view.FindViewById<TextView>(Resource.Id.giftCardCountTextView);
            holder.CartSubtotalText = view.FindViewById<TextView>(Resource.Id.subTotalTextView);
            holder.CartTaxText = view.FindViewById<TextView>(Resource.Id.taxTextView1);
            holder.CartDeliveryFeeText = view.FindViewById<TextView>(Resource.Id.deliveryFeeOTextView);
            holder.CartTipText = view.FindViewById<TextView>(Resource.Id.tipTextView1);
            holder.DonationLine = view.FindViewById<RelativeLayout>(Resource.Id.donationLayout);
            holder.CartEstimatedTotalText = view.FindViewById<TextView>(Resource.Id.estimatedTotalTextView);
            holder.FuelSurchargeLine = view.FindViewById<RelativeLayout>(Resource.Id.fuel_surcharge_line);
            holder.FuelSurchargeText = view.FindViewById<TextView>(Resource.Id.fuel_surchargeTextView1);
            holder.FuelSurchargeFeeText = view.FindViewById<TextView>(Resource.Id.fuelSurchargeOTextView);
            holder.CartSubtotalAsterisk = view.FindViewById<TextView>(Resource.Id.subTotalAsterisk); 
            holder.CartEstimatedTotalAsterisk = view.FindViewById<TextView>(Resource.Id.estimatedTotalAsterisk);
            
            // Set Fonts
            holder.CartSubtotalText.Typeface = FontHelper.SecondaryTypeface;
            holder.CartTaxText.Typeface = FontHelper.SecondaryTypeface;
            holder.CartDeliveryFeeText.Typeface = FontHelper.SecondaryTypeface;
            holder.CartTipText.Typeface = FontHelper.SecondaryTypeface;
            holder.CartEstimatedTotalText.Typeface = FontHelper.SecondaryTypeface;
            holder.FuelSurchargeText.Typeface = FontHelper.SecondaryTypeface;
            
            holder.Subtotal.Typeface = FontHelper.SecondaryTypeface;
            holder.Tax.Typeface = FontHelper.SecondaryTypeface;
            holder.DeliveryFee.Typeface = FontHelper.SecondaryTypeface;
            holder.DeliveryPremium.Typeface = FontHelper.SecondaryTypeface;
            holder.Tip.Typeface = FontHelper.SecondaryTypeface;
            holder.Donation.Typeface = FontHelper.SecondaryTypeface;
            holder.OrderTotal.Typeface = FontHelper.SecondaryTypeface;
            holder.FuelSurchargeFeeText.Typeface = FontHelper.SecondaryTypeface;
            
        }
        /// <summary>
        /// Formats each amount with the "C" specifier, so the symbol and decimals follow the
        /// current culture. Optional lines are shown only when their amount qualifies and are set
        /// to Gone otherwise.
        /// </summary>
        public static void SetCartSummary(CartSummaryHolder holder, CartSummaryViewModel cartSummary)
        {
            // Set summary data
            holder.Subtotal.Text = string.Format("{0:C}", cartSummary.OrderSubtotal);
            holder.Subtotal.ContentDescription = holder.Subtotal.Text + "*";
            holder.Tax.Text = string.Format("{0:C}", cartSummary.TotalTax);
            holder.DeliveryFee.Text = string.Format("{0:C}", cartSummary.DeliveryCharge);
            holder.DeliveryFee.ContentDescription = holder.DeliveryFee.Text + "T";
            holder.Tip.Text = string.Format("{0:C}", cartSummary.Tip);
            holder.OrderTotal.Text = string.Format("{0:C}", cartSummary.EstimatedPrice);
            holder.OrderTotal.ContentDescription = holder.OrderTotal.Text + "*";
            holder.Savings.Text = string.Format("{0:C}", cartSummary.YouveSaved);
            // The premium line shows when the amount is non-zero or marked waived, so a waived
            // premium of 0 still appears as "Premium Fee (waived):" with a zero amount.
            if (cartSummary.DeliveryPremium != 0 || cartSummary.DeliveryPremiumWaived)
            {
                holder.DeliveryPremiumLine.Visibility = ViewStates.Visible;
                holder.DeliveryPremiumLabel.Text = cartSummary.DeliveryPremiumWaived ? "Premium Fee (waived):" : "Premium Fee:";
                holder.DeliveryPremium.Text = string.Format("{0:C}", cartSummary.DeliveryPremium);
            }
            else
            {
                holder.DeliveryPremiumLine.Visibility = ViewStates.Gone;
            }
                
            // Savings text is written above whether or not this line is shown, so a hidden line
            // still holds the latest amount.
            if (cartSummary.YouveSaved > 0)
            {
                holder.SavingsLine.Visibility = ViewStates.Visible;
            }
            else
            {
                holder.SavingsLine.Visibility = ViewStates.Gone;
            }
            // Deductions get a leading minus: a promo of 5 shows as "-$5.00" under a US culture,
            // and a zero or negative amount hides the line.
            if (cartSummary.PromoCode > 0)
            {
                holder.PromoLine.Visibility = ViewStates.Visible;
                holder.PromoCode.Text = string.Format("-{0:C}", cartSummary.PromoCode);
            }
            else
            {
                holder.PromoLine.Visibility = ViewStates.Gone;
            }
            if (cartSummary.StoreCredit > 0)
            {
                holder.StoreCreditLine.Visibility = ViewStates.Visible;
                holder.StoreCredit.Text = string.Format("-{0:C}", cartSummary.StoreCredit);
            }
            else
            {
                holder.StoreCreditLine.Visibility = ViewStates.Gone;
            }
            if (cartSummary.GiftCard > 0)
            {
                holder.GiftCardLine.Visibility = ViewStates.Visible;
                holder.GiftCard.Text = string.Format("-{0:C}", cartSummary.GiftCard);
            }
            else
            {
                holder.GiftCardLine.Visibility = ViewStates.Gone;
            }
            // The BottleTax amount fills the state tax row.
            if (cartSummary.BottleTax > 0)
            {
                holder.StateTaxView.Visibility = ViewStates.Visible;
                holder.StateTax.Text = string.Format("{0:C}", cartSummary.BottleTax);
            }
            else
            {
                holder.StateTaxView.Visibility = ViewStates.Gone;

            }
            if (cartSummary.FuelSurcharge > 0)
            {
                holder.FuelSurchargeLine.Visibility = ViewStates.Visible;
                holder.FuelSurchargeFeeText.Text = string.Format("{0:C}", cartSummary.FuelSurcharge);
                holder.FuelSurchargeFeeText.ContentDescription = holder.FuelSurchargeFeeText.Text + "T";
            }
            else
            {
                holder.FuelSurchargeLine.Visibility = ViewStates.Gone;
            }
            // Donation is nullable; null or zero hides the line, and any other value, negative
            // included, is shown.
            if (cartSummary.Donation != null && cartSummary.Donation != 0)
            {
                holder.DonationLine.Visibility = ViewStates.Visible;
                holder.Donation.Text = string.Format("{0:C}", cartSummary.Donation);
            }
            else
            {
                holder.DonationLine.Visibility = ViewStates.Gone;
            }
            // The asterisks are only ever set to Invisible here, so once hidden on a holder they
            // stay hidden for later summaries bound to it.
            if (cartSummary.DeliveryPassCartOnly())
            {
                holder.CartSubtotalAsterisk.Visibility = ViewStates.Invisible;
                holder.CartEstimatedTotalAsterisk.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// async void, so callers cannot await it; the badge changes only after the cart fetch
        /// completes, and forceRefresh is passed through to that fetch.
        /// </summary>
        public async static void SetCartItemCount(bool forceRefresh = false)
        {
            decimal count = 0m;
            CartDetail cartDetail = await CartService.Instance.GetCartDetailCached(forceRefresh);
            // A null cart leaves count at 0, so the badge shows "0" rather than being hidden.
            if (cartDetail != null)
            {
                // The unique SKU count wins when present; otherwise quantities are summed. Lines
                // of 2 and 0.5 give 2.5, which Convert.ToInt16 rounds half to even, so the badge
                // shows "2".
                if (cartDetail.UniqueSkuCount.HasValue)
                {
                    count = cartDetail.UniqueSkuCount.Value;
                }
                else
                {
                    count = cartDetail.GetAllLineItems().Sum(i => i.ProductConfiguration.Quantity);
                }
            }            
            
            if (CartItemsCount != null)
            {
                // The await can resume off the UI thread, so the view writes go through the
                // main-thread helper.
                MainThreadHelper.InvokeOnMainThreadIfRequired(delegate
                {
                    CartItemsCountContainer.Visibility = ViewStates.Visible;
                    CartItemsCount.Text = Convert.ToInt16(count).ToString();
                });
            }
        }

        /// <summary>
        /// Products with variations return untouched. Non-alcohol products get quick-add and may be
        /// added to the cart, while alcohol opens the product page instead. Any exception is logged
        /// as a warning and swallowed.
        /// </summary>
        public async static void UpdateCartForAnonymousUser(ProductViewHolder holder, AppCompatActivity context)
        {
            try
            {

                var product = await holder.product.GetDetail();
                // Returns before any view changes, so products with variations keep their current
                // controls.
                if (product.Variations != null && product.Variations.Any())
                {
                    return;
                }

                var cartDetail = await CartService.Instance.GetCartDetailCached();
                ProductViewHolder.QuickAddControl.Visibility = ViewStates.Gone;
                if (ProductViewHolder.RecommendOverlay != null)
                {
                    ProductViewHolder.RecommendOverlay.Visibility = ViewStates.Gone;
                }
                // Alcohol never reaches the add below: the product page opens only when the shared
                // "isPDPOpen" flag is false and the activity is not finishing, and the method
                // returns either way.
                if (!holder.product.IsAlcohol)
                {
                    holder.ShowQuickAdd();
                }
                else
                {
                    if (holder.product != null && !HelperMethods.GetSharedBooleanData("isPDPOpen", context) && !context.IsFinishing)
                    {
                        FormsHelperMethods.FormsHelper.ShowPDP(holder.product);
                    }

                    return;
                }

                // TryParse leaves 0 when the text does not parse, so a bad value counts as zero.
                decimal currentQuantity = 0.0m;
                if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantity.Text))
                {
                    decimal.TryParse(holder.QuickAddCurrentQuantity.Text, out currentQuantity);
                }
                // The decrement is enabled only above 1. At 1 or below it gets the disabled icon
                // and its Id is switched to disabled_decrement.
                if (currentQuantity > 1)
                {
                    holder.QuickAddDecrement.SetImageResource(Resource.Drawable.remove_qty_orange);
                }
                else
                {
                    holder.QuickAddDecrement.SetImageResource(Resource.Drawable.disabled_decrease_quantity);
                    holder.QuickAddDecrement.Id = Resource.Id.disabled_decrement;
                }

                // Quantity the server last reported, kept in a separate field from the locally
                // edited quantity.
                decimal currentQuantityOriginal = 0.0m;
                if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantityServer.Text))
                {
                    decimal.TryParse(holder.QuickAddCurrentQuantityServer.Text, out currentQuantityOriginal);
                }

                // Adds when the server has none or the local value differs: local 3 with server 2
                // adds, while 2 with 2 does not.
                if (currentQuantityOriginal == 0 || currentQuantity != currentQuantityOriginal)
                {
                    holder.AddToCart(context, cartDetail);
                }

                // "0.##" drops trailing zeros, so 2.50 shows as "2.5" and 3 shows as "3"; both
                // fields are rewritten with the values parsed above.
                holder.QuickAddCurrentQuantity.Text = string.Format("{0:0.##}", currentQuantity);
                holder.QuickAddQuantity.Text = string.Format("{0:0.##}", currentQuantityOriginal);
                holder.UpdateBagDisplay(currentQuantityOriginal);
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Binds the non-express views and wires their handlers with +=. Nothing in this class
        /// unsubscribes, so each call adds another ReloadPage subscription to the service event and
        /// another click handler to the button.
        /// </summary>
        public static void SetNonExpressCartViews(NonExpressCartHolder holder, View view, Android.App.Activity context)
        {
            holder.NonExpressContainer = view.FindViewById<LinearLayout>(Resource.Id.textItemsNonExpressCart);
            holder.NonExpressCartList = view.FindViewById<ListView>(Resource.Id.nonexpresscartlist);
            holder.TurnOffBtn = view.FindViewById<Button>(Resource.Id.turnOffExpressBtn);
            holder.ViewAllBtn = view.FindViewById<Button>(Resource.Id.viewAllNonExpressBtn);
            holder.CartSubtotal = view.FindViewById<TextView>(Resource.Id.subtotalText);
            holder.PriceSubtotal = view.FindViewById<TextView>(Resource.Id.priceTextNonExpressCart);
            holder.NonExpressHeaderContainer = view.FindViewById<LinearLayout>(Resource.Id.nonExpressHeaderContainer);
            holder.ExpressEligibleHeader = view.FindViewById<TextView>(Resource.Id.expressEligibleHeader);
            holder.ExpressCheckoutHeader = view.FindViewById<TextView>(Resource.Id.expressCheckoutHeader);

            //Set Listeners
            holder.TurnOffBtn.Click += TurnOffBtn_ClickAsync;
            ExpressService.Instance.OnExpressContextUpdated += ReloadPage;

            holder.NonExpressCartList.ItemClick += NonExpressCartList_ItemClick;

        }

        /// <summary>
        /// The bool argument is ignored; the cart is refreshed only when a fragment tagged
        /// "CartFragment" exists in the current activity.
        /// </summary>
        private static void ReloadPage(bool obj)
        {
            var cartFragment = (BaseCartFragment)RegisterActivity.CurrentActivity.SupportFragmentManager.FindFragmentByTag("CartFragment");
            if (cartFragment != null)
            {
                cartFragment.UpdateCart();
            }
        }

        /// <summary>
        /// Event handler to handle the turn off button click for the nonExpress cart header
        /// Toggle on Normal Mode
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private static async void TurnOffBtn_ClickAsync(object sender, EventArgs e)
        {
            await ExpressService.Instance.SetExpressContextEnabled(false);
        }

        /// <summary>
        /// Both params have zero width, so LinearLayout splits the row by weight: on a 400 px row,
        /// visible gives 320 and 80 px, and hidden gives the item all 400 px. New params are built
        /// on each call.
        /// </summary>
        private static void SetDeleteButtonStatus(bool isVisible, CartViewHolder holder)
        {
            LinearLayout.LayoutParams main_params = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent);
            LinearLayout.LayoutParams DeleteLayout_params = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent);

            if (isVisible)
            {
                main_params.Weight = 0.8f;
                DeleteLayout_params.Weight = 0.2f;

                holder.MainItemViewholder.LayoutParameters = main_params;
                holder.DeleteButton.LayoutParameters = DeleteLayout_params;
            }
            else
            {
                main_params.Weight = 1f;
                DeleteLayout_params.Weight = 0f;

                holder.MainItemViewholder.LayoutParameters = main_params;
                holder.DeleteButton.LayoutParameters = DeleteLayout_params;
            }
        }
        /// <summary>
        /// One tap does one thing, in priority order: it closes an open delete button, or else it
        /// closes the adapter's open quantity controls, or else it reads the swipe on the tapped
        /// row.
        /// </summary>
        private static void NonExpressCartList_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (previousButton != null && previousButton.Visibility == ViewStates.Visible)
            {
                previousButton.Visibility = ViewStates.Gone;
                if (previousHolder != null)
                {
                    SetDeleteButtonStatus(false, previousHolder);
                }
                else
                {
                    // With no previous holder recorded, the tapped row's layout is collapsed
                    // instead.
                    SetDeleteButtonStatus(false, (CartViewHolder)e.View.Tag);
                }

            }
            else if (cartAdapter.PreviousHolder != null && cartAdapter.PreviousHolder.Plus.Visibility == ViewStates.Visible)
            {
                cartAdapter.HideControls(cartAdapter.PreviousHolder);
                cartAdapter.editingItemChild = -1;
                cartAdapter.editingItemGroup = -1;
            }
            else
            {
                // Only rows tagged with a CartViewHolder take part in swipe handling.
                if (e.View.Tag.GetType() == typeof(CartViewHolder))
                {
                    currentHolder = (CartViewHolder)e.View.Tag;
                    if (currentHolder == null)
                        return;
                    // The handler is removed before it may be added again below, so a button never
                    // carries more than one delete subscription.
                    currentHolder.DeleteButton.Click -= DeleteButton_Click;

                    // Depends on the detector created in SetNonExpressCart, which records the
                    // gesture from the touch events that came before this click.
                    if (nonexpSwipeDetector.swipeDetected())
                    {
                        if (previousButton != null)
                        {
                            previousButton.Visibility = ViewStates.Gone;
                            SetDeleteButtonStatus(false, previousHolder);
                        }

                        // Left-to-right and vertical swipes collapse the row; only a right-to-left
                        // swipe reveals delete.
                        if (nonexpSwipeDetector.getAction() == SwipeDetector.Action.LR || nonexpSwipeDetector.getAction() == SwipeDetector.Action.BT
                            || nonexpSwipeDetector.getAction() == SwipeDetector.Action.TB)
                        {
                            currentHolder.DeleteButton.Visibility = ViewStates.Gone;
                            SetDeleteButtonStatus(false, currentHolder);
                        }
                        if (nonexpSwipeDetector.getAction() == SwipeDetector.Action.RL)
                        {
                            // Reveals delete and records the button both here and on the adapter
                            // so either side can close it. It also closes any open quantity editor
                            // by resetting its indices to -1.
                            currentHolder.DeleteButton.Visibility = ViewStates.Visible;
                            currentHolder.DeleteButton.Typeface = FontHelper.SecondaryTypeface;
                            previousButton = currentHolder.DeleteButton;
                            cartAdapter.PreviousButton = currentHolder.DeleteButton;
                            cartAdapter.HideControls(currentHolder);
                            cartAdapter.editingItemChild = -1;
                            cartAdapter.editingItemGroup = -1;
                            currentHolder.DeleteButton.Click += DeleteButton_Click;
                            SetDeleteButtonStatus(true, currentHolder);
                        }
                    }
                    else
                    {
                        // A plain tap on a row whose delete is showing collapses it and returns
                        // before previousHolder is updated.
                        if (currentHolder.DeleteButton.Visibility == ViewStates.Visible)
                        {
                            currentHolder.DeleteButton.Visibility = ViewStates.Gone;
                            SetDeleteButtonStatus(false, currentHolder);
                            return;
                        }
                    }
                    previousHolder = currentHolder;
                }
            }
        }

        /// <summary>
        /// Deletes the last tapped row, which is the row whose button was wired during that tap.
        /// </summary>
        private static void DeleteButton_Click(object sender, EventArgs e)
        {
            DeleteItem(currentHolder);
        }

        /// <summary>
        /// The analytics call runs before the response is checked, so a failed removal is still
        /// reported. On error a toast is shown and the button stays visible; on success the button
        /// is hidden and the cart fragment refreshed.
        /// </summary>
        private async static void DeleteItem(CartViewHolder holder)
        {
            try
            {
                var response = await CartService.Instance.Remove(holder?.lineItem?.CartLineId);
                AnalyticsService.RemoveFromCart(holder?.lineItem?.ProductConfiguration.CachedProduct);
                if (response.HasErrors)
                {
                    Toast.MakeText(Android.App.Application.Context, Resource.String.error_updating_cart, ToastLength.Short).Show();
                    return;
                }
                previousButton.Visibility = ViewStates.Gone;

                var cartFragment = (BaseCartFragment)RegisterActivity.CurrentActivity.SupportFragmentManager.FindFragmentByTag("CartFragment");
                if (cartFragment != null) cartFragment.UpdateCart();
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Builds the list from the remaining line items and replaces the swipe detector. It writes
        /// the header and totals, then sizes the list to show at most three rows until View All is
        /// tapped.
        /// </summary>
        public static void SetNonExpressCart(NonExpressCartHolder holder, CartViewModel cartViewModel, Android.App.Activity context)
        {                        
            var nonExpressCartList = new NonExpressCartAdapter((AppCompatActivity)context, cartViewModel.CartDetail.RemainingLineItems.LineItems);
            holder.NonExpressCartList.Adapter = nonExpressCartList;

            nonexpSwipeDetector = new SwipeDetector();
            holder.NonExpressCartList.SetOnTouchListener(nonexpSwipeDetector);

            // Any count other than one above uses the singular text, so an empty list reads "0
            // product is not available…".
            if (cartViewModel.CartDetail.RemainingLineItems.LineItems.Count > 1)
            {
                holder.ExpressEligibleHeader.Text = cartViewModel.CartDetail.RemainingLineItems.LineItems.Count + " products are not available for Express Delivery.";
                holder.ExpressCheckoutHeader.Text = "They will remain in cart after checkout.";
            }
            else
            {
                holder.ExpressEligibleHeader.Text = cartViewModel.CartDetail.RemainingLineItems.LineItems.Count + " product is not available for Express Delivery.";
                holder.ExpressCheckoutHeader.Text = "It will remain in cart after checkout.";
            }

            // CartItems is grouped, so quantities are summed per group and then across groups;
            // Convert.ToInt16 rounds the decimal total half to even.
            short sumTotal = Convert.ToInt16(cartViewModel.CartItems.Sum(a => a.Sum(b => b.Item.ProductConfiguration.Quantity)));

            string totalCountString = sumTotal + " ";
            if (sumTotal > 1)
                totalCountString += "items";
            else
                totalCountString += "item";

            var totalPriceString = "Estimated Total: " + string.Format("{0:C}", cartViewModel.CartSummaryViewModel.OrderSubtotal);

            if (holder.CartSubtotal != null)
                holder.CartSubtotal.Text = Convert.ToString(totalCountString);

            if (holder.PriceSubtotal != null)
                holder.PriceSubtotal.Text = totalPriceString;

            // Each row is measured with an unspecified spec (0) and then summed with one divider
            // per row. For rows of 120, 130 and 110 px and 2 px dividers, the height is 366 px.
            ViewGroup.LayoutParams layoutParams = holder.NonExpressCartList.LayoutParameters;
            if (cartViewModel.CartDetail.RemainingLineItems.LineItems.Count > 3)
            {
                holder.ViewAllBtn.Visibility = ViewStates.Visible;
                int total = 0;
                for (int i = 0; i < 3; i++)
                {
                    View mView = holder.NonExpressCartList.Adapter.GetView(i, null, holder.NonExpressCartList);

                    mView.Measure(0, 0);
                    total += mView.MeasuredHeight;
                }
                layoutParams.Height = total + (holder.NonExpressCartList.DividerHeight * 3);

            }
            else
            {
                holder.ViewAllBtn.Visibility = ViewStates.Gone;
                int total = 0;
                for (int i = 0; i < holder.NonExpressCartList.Adapter.Count; i++)
                {
                    View mView = holder.NonExpressCartList.Adapter.GetView(i, null, holder.NonExpressCartList);

                    mView.Measure(0, 0);
                    total += mView.MeasuredHeight;
                }
                layoutParams.Height = total + (holder.NonExpressCartList.DividerHeight * holder.NonExpressCartList.Adapter.Count);
            }


            holder.NonExpressCartList.LayoutParameters = layoutParams;
            holder.NonExpressCartList.RequestLayout();

            //If all items in cart are not express eligible, don't display the header saying the number of items not eligible
            if (cartViewModel?.CartDetail?.GetAllLineItems()?.Count > 0)
            {
                holder.NonExpressHeaderContainer.Visibility = ViewStates.Visible;
            }
            else
            {
                holder.NonExpressHeaderContainer.Visibility = ViewStates.Gone;
            }

            // Expands to a fixed 300 px per item, so 5 items give 1500 px. Each call adds another
            // anonymous handler, and every one sets the same height.
            holder.ViewAllBtn.Click += delegate
            {
                ViewGroup.LayoutParams allLayoutParams = holder.NonExpressCartList.LayoutParameters;
                allLayoutParams.Height = cartViewModel.CartDetail.RemainingLineItems.LineItems.Count * 300;

                holder.NonExpressCartList.LayoutParameters = allLayoutParams;
                holder.NonExpressCartList.RequestLayout();

                holder.ViewAllBtn.Visibility = ViewStates.Gone;
            };
            holder.NonExpressContainer.Visibility = ViewStates.Visible;

        }

        /// <summary>
        /// Acts only on a bar that is showing. It slides the bar up by its own height, and the end
        /// action hides it, dismisses it and clears the field.
        /// </summary>
        public static void HideUnappliedCouponsAlert()
        {
            if (UnappliedCouponsSnackbar != null && UnappliedCouponsSnackbar.IsShown)
            {
                // The bar this hide slides away: a second hide may clear the field before this one ends.
                var snackbar = UnappliedCouponsSnackbar;
                Action onComplete = () =>
                {
                    snackbar.View.Visibility = ViewStates.Gone;
                    snackbar.Dismiss();
                    UnappliedCouponsSnackbar = null;
                };
                UnappliedCouponsSnackbar.View.Animate().TranslationY(-UnappliedCouponsSnackbar.View.Height).WithEndAction(new Java.Lang.Runnable(onComplete));
            }
        }
        /// <summary>
        /// Builds the bar once and reuses it until a hide clears the field. The duration -2 is the
        /// library's indefinite length, so the bar stays until hidden. It is anchored to the main
        /// activity's content view.
        /// </summary>
        public static void ShowUnappliedCouponsAlert()
        {
            if (UnappliedCouponsSnackbar == null)
            {
                UnappliedCouponsSnackbar = Snackbar.Make(RegisterActivity.MainActivity.FindViewById(Android.Resource.Id.Content), "One or more coupons have not been applied to your order. See below. Learn More", -2);
                var snackLayout = UnappliedCouponsSnackbar.View;
                snackLayout.Visibility = ViewStates.Invisible;
                snackLayout.LayoutParameters.Width = ViewGroup.LayoutParams.MatchParent;
                snackLayout.SetPadding((int)HelperMethods.DipToPixels(10), 0, (int)HelperMethods.DipToPixels(10), 0);
                snackLayout.SetBackgroundColor(Color.ParseColor("#743DB8"));
                snackLayout.Alpha = 0.9f;

                // Tapping the message opens the coupon info screen on whichever activity is
                // current, which may differ from the one the bar is anchored to.
                var textView = (TextView)snackLayout.FindViewById(Resource.Id.snackbar_text);
                textView.SetTextColor(Color.White);
                textView.SetTextSize(ComplexUnitType.Dip, 14);
                textView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                textView.SetCompoundDrawablesRelativeWithIntrinsicBounds(Resource.Drawable.info_icn_white_bg, 0, 0, 0);
                textView.SetPadding(0, 0, 0, 0);
                textView.CompoundDrawablePadding = (int)HelperMethods.DipToPixels(10);
                textView.Click += (sender, e) =>
                {
                    var activity = RegisterActivity.CurrentActivity;
                    var intent = new Intent(activity, typeof(CouponInfoActivity));
                    activity.StartActivity(intent);
                    activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
                };

                // The action button is reduced to a 13 dp close icon, with its "x" label made
                // transparent so only the icon shows while the tap target remains.
                var dismiss = (Button)snackLayout.FindViewById(Resource.Id.snackbar_action);
                var layoutParams = new LinearLayout.LayoutParams((int)HelperMethods.DipToPixels(13), (int)HelperMethods.DipToPixels(13));
                layoutParams.Gravity = GravityFlags.Center;
                layoutParams.SetMargins((int)HelperMethods.DipToPixels(10), 0, 0, 0);
                dismiss.LayoutParameters = layoutParams;
                dismiss.SetBackgroundResource(Resource.Drawable.closeBack);
                dismiss.SetTextColor(Color.Transparent);

                // Routing the action through HideUnappliedCouponsAlert makes it animate and clear
                // the field, rather than only dismissing the bar.
                UnappliedCouponsSnackbar.SetAction("x", obj => 
                {
                    HideUnappliedCouponsAlert();
                });
                
                UnappliedCouponsSnackbar.AddCallback(new TopSnackbarCallback());

            }
            // Runs for both a new and a reused bar, showing it only when it is not already on
            // screen.
            if (UnappliedCouponsSnackbar != null && !UnappliedCouponsSnackbar.IsShown)
            {
                UnappliedCouponsSnackbar.Show();
            }
        }

    }
}
