/*
 * Drives the checkout screen. It inflates one of two layouts depending on BusinessPlatform.IsFDR,
 * finds the selector rows for delivery time, address, payment, mobile number, instructions and
 * tip, and wires the promo code inputs. OnStart runs ReviewOrderDetail off the UI thread and then
 * calls FillCheckout. FillCheckout builds a CartSummaryViewModel from the cached cart and calls
 * SetSelectedValues, which paints every row from the CartService, AddressService, PaymentService
 * and TimeSlotService singletons. User actions (tip, instructions, promo code) call a service and
 * then redraw. OnCreateView must run before any other member, because they all dereference the
 * view fields it assigns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using BELLERIA.Data;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using SharedForms.Views;
using System.Text;
using Android.Text;
using Talvador.Core;
using Color = Android.Graphics.Color;
using AndroidX.Fragment.App;
using EvdeRio;
using AndroidX.AppCompat.App;
using Com.Selligent.Sdk;
using AndroidX.AppCompat.Widget;
using Activity = Android.App.Activity;
using Talvador.Droid.Shared;
using Button = Android.Widget.Button;
using View = Android.Views.View;

namespace EvdeRio
{
    /// <summary>
    /// Base fragment for the checkout page. The ITextWatcher members format a ten-digit phone
    /// number typed into editMobile.
    /// </summary>
    public class BaseCheckoutFragment : AndroidX.Fragment.App.Fragment, ITextWatcher
    {
        protected static int CHECKOUT_DATA_UPDATED = 1;
        /// <summary>
        /// Id of the view that SelectMobile replaces with the mobile selector. Only a positive
        /// value allows that navigation, so the parameterless constructor, which leaves it at 0,
        /// disables it.
        /// </summary>
        protected int containerId;

        /// <summary>
        /// Each selector row follows one layout convention: child 0 is the header TextView and
        /// child 1 holds the selected value. For paymentSelector, child 1 is a LinearLayout with
        /// the two wallet icons at positions 0 and 1 and the value text at position 2.
        /// </summary>
        public LinearLayout deliverySelector;
        public LinearLayout addressSelector, paymentSelector, tipSelector, mobileSelector, instructionSelector;
        protected View fragmentView;
        protected CartDetail cart;
        protected Timeslot timeslot;
        protected CartSummaryViewModel cartSummary;

        /// <summary>
        /// Kept in a field so that SetInstructions, which runs from the dialog's button or the
        /// Enter key, can look up the dialog's EditText and dismiss it.
        /// </summary>
        AndroidX.AppCompat.App.AlertDialog deliveryInstructionDialog;
        public bool status;
        public bool offers;
        public bool _delivery;

        protected LinearLayout wineFooterContainer;
        private LinearLayout cartFooterInclude;
        protected Spinner tipSpinner;

        protected LinearLayout fdrTipSelector;
        protected TextView tip;
        protected TextView tip_amount, changeBtn, paymentChangeBtn;
        /// <summary>
        /// Passed to Configuration.TipOptions as the upper bound when the tip choices are built in
        /// LoadTipOptions.
        /// </summary>
        private const int MaxTipAmount = 25;
        /// <summary>
        /// Options and Values are parallel lists built from the same TipOptions call. Index i in
        /// the spinner's display text in Options matches the raw amount at index i in Values.
        /// </summary>
        protected List<string> Options;
        protected List<object> Values;
        protected Timeslot currentTimeSlot;
        protected ProgressBar checkoutProgress;

        protected EditText promoCode, promoCodeDp;
        protected EditText editMobile;
        protected TextView promoCodeErrorLabel, promoCodeErrorLabelDp, promoCodeApply, cart_promocode_text;

        /// <summary>
        /// Set in OnCreateView before the tip spinner is filled. The spinner reports an initial
        /// selection, and SetTip uses this flag to skip the FillCheckout refresh for that first
        /// event only.
        /// </summary>
        private bool isInitialLoading;
        protected TextView continueButton, cancelModifyButton, submitModifyButton;
        protected TextView freeCartDelivery;
        MobileSelectorFragment mobileSelectorDialog;
        protected ImageView payPalOption, masterPassOption;
        protected LinearLayout paywithMasterPassLayout, paywithMasterPassV7Layout;
        private ImageView payPalLinkedImageView;
        private string addressId;
        private string source;
        protected TextView purchasePlan;
        protected TextView cancel;
        protected TextView dpHeader;
        protected string appliedPromoCode;
        protected MasterPassCheckoutResponseV7 mpresponse;
        protected string deliveryPassProductName;
        protected int selectedOption;


        public BaseCheckoutFragment()
        { }
        /// <summary>
        /// Zero means no container was given, so Resource.Id.main_content is used instead.
        /// </summary>
        public BaseCheckoutFragment(int containerId)
        {
            this.containerId = containerId == 0 ? Resource.Id.main_content : containerId;
        }

        /// <summary>
        /// Builds the view and caches every control that later methods use. The order matters: the
        /// promo code, selector and footer fields must be assigned here before OnStart calls
        /// FillCheckout.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The two platforms use different layouts. Ids that exist only in the FDR layout are
            // looked up inside the IsFDR branch below.
            if (BusinessPlatform.IsFDR)
                fragmentView = inflater.Inflate(Resource.Layout.checkout_fd_fragment, container, false);
            else
                fragmentView = inflater.Inflate(Resource.Layout.checkout_fragment, container, false);

            continueButton = fragmentView.FindViewById<TextView>(Resource.Id.checkout_continue_btn);
            cancelModifyButton = fragmentView.FindViewById<TextView>(Resource.Id.button_cancelModify);
            submitModifyButton = fragmentView.FindViewById<TextView>(Resource.Id.button_submitModify);

            // In modify mode the single continue area is hidden and the cancel/submit pair is
            // shown instead. Otherwise only the continue button is styled.
            if (!OrderService.Instance.InModifyMode)
            {
                continueButton.Typeface = FontHelper.PrimaryTypeface;
                continueButton.Text = Resources.GetString(Resource.String.continue_text);
            }
            else
            {
                LinearLayout continueButtonArea = fragmentView.FindViewById<LinearLayout>(Resource.Id.continue_button_off_modile);
                LinearLayout cancelSubmitModifyButtonArea = fragmentView.FindViewById<LinearLayout>(Resource.Id.cancel_submit_modify_button);
                continueButtonArea.Visibility = ViewStates.Gone;
                cancelSubmitModifyButtonArea.Visibility = ViewStates.Visible;
                cancelModifyButton.Typeface = FontHelper.PrimaryTypeface;
                cancelModifyButton.Text = Resources.GetString(Resource.String.modify_cancel_order);
                submitModifyButton.Typeface = FontHelper.PrimaryTypeface;
                submitModifyButton.Text = Resources.GetString(Resource.String.modify_submit_order);
            }

            // Must be set before LoadTipOptions attaches the spinner handler, so the spinner's
            // first automatic selection does not trigger a full refresh.
            isInitialLoading = true;
            // Not awaited. The call returns at its first await (the cached session check), so the
            // rest of this method keeps running and the spinner is filled later on the UI thread.
            LoadTipOptions(fragmentView);
            dpHeader = fragmentView.FindViewById<TextView>(Resource.Id.purchase_plan_header);
            promoCode = fragmentView.FindViewById<EditText>(Resource.Id.cart_promocode);
            wineFooterContainer = fragmentView.FindViewById<LinearLayout>(Resource.Id.wine_header);
            cartFooterInclude = fragmentView.FindViewById<LinearLayout>(Resource.Id.include_cart_footer);
            // The footer include may not be present in the inflated layout, so SetFooter runs only
            // when it was found.
            if (cartFooterInclude != null)
            {
                SetFooter(cartFooterInclude);
            }

            // FDR shows a tip label with a change button and wallet images instead of a spinner.
            // The content descriptions give screen readers a name for the image-only payment
            // options.
            if (BusinessPlatform.IsFDR)
            {
                fdrTipSelector = fragmentView.FindViewById<LinearLayout>(Resource.Id.tip_selector_fd_layout);
                tip_amount = fragmentView.FindViewById<TextView>(Resource.Id.tip_selector_label);
                tip = fragmentView.FindViewById<TextView>(Resource.Id.tipLabel);
                changeBtn = fragmentView.FindViewById<TextView>(Resource.Id.tip_button);
                paymentChangeBtn = fragmentView.FindViewById<TextView>(Resource.Id.paymentChangeBtn);
                tip.Typeface = FontHelper.PrimaryTypeface;
                changeBtn.Typeface = FontHelper.PrimaryTypeface;
                paymentChangeBtn.Typeface = FontHelper.PrimaryTypeface;

                payPalOption = fragmentView.FindViewById<ImageView>(Resource.Id.payWithPayPal);
                payPalOption.ContentDescription = "PayPal";
                payPalLinkedImageView = fragmentView.FindViewById<ImageView>(Resource.Id.payPalLinkedImage);
                paywithMasterPassV7Layout = fragmentView.FindViewById<LinearLayout>(Resource.Id.paywithMasterPassV7);
                paywithMasterPassLayout = fragmentView.FindViewById<LinearLayout>(Resource.Id.paywithMasterPass);
                masterPassOption = fragmentView.FindViewById<ImageView>(Resource.Id.ic_plus_sign);
                masterPassOption.ContentDescription = "MasterPass";
                SetupPayPalLinkedState();
            }
            else
            {
                // On non-FDR layouts the same tip_selector_fd_layout id is stored as tipSelector.
                // SetSelectedValues later uses it to label the spinner row.
                tipSelector = fragmentView.FindViewById<LinearLayout>(Resource.Id.tip_selector_fd_layout);
                ((TextView)tipSelector?.GetChildAt(0)).Typeface = FontHelper.PrimaryTypeface;
            }

            // The ?. guards only the lookup. The cast and property set still run on the result.
            deliverySelector = fragmentView.FindViewById<LinearLayout>(Resource.Id.delivery_selector);
            ((TextView)deliverySelector?.GetChildAt(0)).Typeface = FontHelper.PrimaryTypeface;


            addressSelector = fragmentView.FindViewById<LinearLayout>(Resource.Id.address_selector);
            ((TextView)addressSelector?.GetChildAt(0)).Typeface = FontHelper.PrimaryTypeface;

            paymentSelector = fragmentView.FindViewById<LinearLayout>(Resource.Id.payment_selector);
            ((TextView)paymentSelector?.GetChildAt(0)).Typeface = FontHelper.PrimaryTypeface;

            mobileSelector = fragmentView.FindViewById<LinearLayout>(Resource.Id.mobile_selector);
            ((TextView)mobileSelector?.GetChildAt(0)).Typeface = FontHelper.PrimaryTypeface;
            // Tapping the mobile row opens the mobile selector fragment in place of this one.
            mobileSelector.Click += (object sender, EventArgs e) =>
            {
                SelectMobile();
            };

            instructionSelector = fragmentView.FindViewById<LinearLayout>(Resource.Id.instruction_selector);
            ((TextView)instructionSelector?.GetChildAt(0)).Typeface = FontHelper.PrimaryTypeface;
            // Tapping the instructions row opens the edit dialog.
            instructionSelector.Click += (object sender, EventArgs e) =>
            {
                SelectDeliveryInstruction();
            };

            checkoutProgress = fragmentView.FindViewById<ProgressBar>(Resource.Id.checkout_progress_bar);
            promoCodeDp = fragmentView.FindViewById<EditText>(Resource.Id.cart_promocode_dp);
            promoCodeErrorLabel = fragmentView.FindViewById<TextView>(Resource.Id.cart_promocode_error_label);
            promoCodeErrorLabelDp = fragmentView.FindViewById<TextView>(Resource.Id.cart_promocode_error_label_dp);

            var dpField = fragmentView.FindViewById<LinearLayout>(Resource.Id.dp_field);
            var normalPromocodeFields = fragmentView.FindViewById<LinearLayout>(Resource.Id.normal_promocode_fields);
            var normalHeader = fragmentView.FindViewById<View>(Resource.Id.cart_header);
            var deliveryPromocodeFields = fragmentView.FindViewById<LinearLayout>(Resource.Id.delivery_promocode_fields);
            var dpHeaderField = fragmentView.FindViewById<LinearLayout>(Resource.Id.purchase_plan_header_dp);
            var cancelAndRenewField = fragmentView.FindViewById<LinearLayout>(Resource.Id.cancel_and_renew_dp);
            var cartHeaderDp = fragmentView.FindViewById<LinearLayout>(Resource.Id.cart_header_dp);
            purchasePlan = fragmentView.FindViewById<TextView>(Resource.Id.purchase_plan);
            cancel = fragmentView.FindViewById<TextView>(Resource.Id.cancel_delivery_pass);
            promoCodeApply = fragmentView.FindViewById<TextView>(Resource.Id.apply_button_dp);
            // A cart that holds only a DeliveryPass shows the pass header, the dedicated promo
            // fields and the cancel/renew area. It hides the address and delivery-time rows, since
            // there is nothing to deliver.
            if (CartService.Instance._cachedCartDetail.DeliveryPassCartOnly)
            {
                deliveryPromocodeFields.Visibility = ViewStates.Visible;
                dpHeaderField.Visibility = ViewStates.Visible;
                cancelAndRenewField.Visibility = ViewStates.Visible;
                paymentChangeBtn.Visibility = ViewStates.Visible;

                normalPromocodeFields.Visibility = ViewStates.Gone;
                dpField.Visibility = ViewStates.Gone;
                normalHeader.Visibility = ViewStates.Gone;
                addressSelector.Visibility = ViewStates.Gone;
                deliverySelector.Visibility = ViewStates.Gone;
                // Padding is given in dp and converted to pixels with the screen density. For
                // example, 100 dp at density 2.0 becomes 200 pixels of bottom padding; the other
                // branch uses 50 dp, which gives 100 pixels.
                cartHeaderDp.SetPadding(0, 0, 0, (int)(100f * Resources.DisplayMetrics.Density));
            }
            else
            {
                normalPromocodeFields.Visibility = ViewStates.Visible;
                dpField.Visibility = ViewStates.Visible;
                normalHeader.Visibility = ViewStates.Visible;
                addressSelector.Visibility = ViewStates.Visible;
                deliverySelector.Visibility = ViewStates.Visible;
                deliveryPromocodeFields.Visibility = ViewStates.Gone;
                dpHeaderField.Visibility = ViewStates.Gone;
                cancelAndRenewField.Visibility = ViewStates.Gone;
                paymentChangeBtn.Visibility = ViewStates.Gone;
                cartHeaderDp.SetPadding(0, 0, 0, (int)(50f * Resources.DisplayMetrics.Density));
            }
            dpHeader.Typeface = FontHelper.SecondaryTypeface;


            // The DeliveryPass apply button submits the text of promoCodeDp. The returned task is
            // discarded, so the click handler does not wait for the server.
            promoCodeApply.Click += (sender, e) =>
            {
                var _ = EnterPromoCode(promoCodeDp.Text);
            };

            // The regular promo field submits only on the keyboard's Done action. Marking the
            // event handled stops the default IME handling.
            promoCode.EditorAction += (sender, args) =>
            {
                if (args.ActionId == Android.Views.InputMethods.ImeAction.Done)
                {
                    var _ = EnterPromoCode(promoCode.Text);
                    args.Handled = true;
                }
            };
            return fragmentView;
        }

        /// <summary>
        /// async void because it overrides a lifecycle method. ReviewOrderDetail runs on the thread
        /// pool, and after the await the code resumes on the UI thread's context, so FillCheckout
        /// can touch views.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();
            // The title depends on whether the cached cart is DeliveryPass-only.
            Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar)
                .Title = CartService.Instance._cachedCartDetail.DeliveryPassCartOnly ? "DeliveryPass" : "Checkout";
            _ = await Task.Run(() => CheckoutService.Instance.ReviewOrderDetail(CartService.Instance.IsDeliveryPassCart));
            FillCheckout();
        }

        public override void OnResume()
        {
            base.OnResume();
            // The modify instructions overlay appears only when all three flags are set: the
            // service wants it, the order is in modify mode, and the modify button was pressed on
            // the order-complete screen.
            if (OrderService.Instance.ShouldShowModifyOverlay && OrderService.Instance.InModifyMode && OrderCompleteFragment.isModifyButtonClicked)
            {
                ModifyInstructionsOverlay modifyInstructionsOverlay = new ModifyInstructionsOverlay(Activity);
                modifyInstructionsOverlay.Show(Activity.SupportFragmentManager, "ModifyInstructionsOverlay");
            }
            // Registers this fragment's refresh as the page-wide callback each time it resumes, so
            // other code can redraw the checkout through CheckoutPage.RefreshCheckout. The reload
            // argument is ignored.
            CheckoutPage.RefreshCheckout = (reload) =>
            {
                FillCheckout();
            };
        }

        /// <summary>
        /// Updates the PayPal option. It hides the progress bar, shows the linked badge when
        /// PaymentService.IsPaypalLinked is set, and switches to the selected image only when the
        /// current payment's Id equals the linked PayPal method's Id. Both objects must be non-null
        /// for that comparison.
        /// </summary>
        void SetupPayPalLinkedState()
        {
            if (checkoutProgress != null)
            {
                checkoutProgress.Visibility = ViewStates.Invisible;
            }
            if (PaymentService.IsPaypalLinked)
            {
                payPalLinkedImageView.Visibility = ViewStates.Visible;
            }
            else
            {
                payPalLinkedImageView.Visibility = ViewStates.Gone;
            }

            // Resets to the unselected image first, so a previously selected state is cleared when
            // the current payment changes.
            payPalOption.SetImageResource(Resource.Drawable.ic_payment_paypal);
            if (PaymentService.Instance.CurrentPayment != null && PaymentService.LinkedPaymentMethodPaypal != null && PaymentService.Instance.CurrentPayment.Id == PaymentService.LinkedPaymentMethodPaypal.Id)
            {
                payPalOption.SetImageResource(Resource.Drawable.ic_payment_paypal_selected);
            }
        }
        /// <summary>
        /// Styles every label in the cart footer include. For DeliveryPass-only carts it replaces
        /// the normal totals with the pass product name and the applied promo code.
        /// </summary>
        void SetFooter(View view)
        {
            TextView subtotalLabel = (TextView)view.FindViewById(Resource.Id.subtotal_label);
            TextView totalLabel = (TextView)view.FindViewById(Resource.Id.total_label);
            TextView subtotal = (TextView)view.FindViewById(Resource.Id.subtotal);
            TextView tax = (TextView)view.FindViewById(Resource.Id.tax);
            TextView mealTax = (TextView)view.FindViewById(Resource.Id.meal_tax);
            TextView total = (TextView)view.FindViewById(Resource.Id.total);
            TextView discountTotal = (TextView)view.FindViewById(Resource.Id.discount_total);
            TextView discountPromo = (TextView)view.FindViewById(Resource.Id.discount_total_label);
            TextView promoValue = (TextView)view.FindViewById(Resource.Id.promocode_value);
            TextView promoText = (TextView)view.FindViewById(Resource.Id.promocode);
            cart_promocode_text = (TextView)view.FindViewById(Resource.Id.cart_promocode_text);
            TextView tipKey = (TextView)view.FindViewById(Resource.Id.tip_key);
            TextView tipValue = (TextView)view.FindViewById(Resource.Id.tip_value);
            TextView tipLabel = (TextView)view.FindViewById(Resource.Id.tip_label);
            TextView couponKey = view.FindViewById<TextView>(Resource.Id.delivery_pass_label);
            TextView couponValue = view.FindViewById<TextView>(Resource.Id.delivery_pass_value);
            TextView deliveryPassLabel = view.FindViewById<TextView>(Resource.Id.delivery_charge_label);
            TextView deliveryPassValue = view.FindViewById<TextView>(Resource.Id.delivery_charge_value);

            subtotalLabel.Typeface = FontHelper.SecondaryTypeface;
            totalLabel.Typeface = FontHelper.SecondaryTypeface;
            subtotal.Typeface = FontHelper.SecondaryTypeface;
            tax.Typeface = FontHelper.SecondaryTypeface;
            mealTax.Typeface = FontHelper.SecondaryTypeface;
            total.Typeface = FontHelper.SecondaryTypeface;
            discountTotal.Typeface = FontHelper.SecondaryTypeface;
            discountPromo.Typeface = FontHelper.SecondaryTypeface;
            promoValue.Typeface = FontHelper.SecondaryTypeface;
            promoText.Typeface = FontHelper.SecondaryTypeface;
            cart_promocode_text.Typeface = FontHelper.SecondaryTypeface;
            tipKey.Typeface = FontHelper.SecondaryTypeface;
            tipValue.Typeface = FontHelper.SecondaryTypeface;
            tipLabel.Typeface = FontHelper.SecondaryTypeface;
            couponKey.Typeface = FontHelper.SecondaryTypeface;
            couponValue.Typeface = FontHelper.SecondaryTypeface;
            deliveryPassLabel.Typeface = FontHelper.SecondaryTypeface;
            deliveryPassValue.Typeface = FontHelper.SecondaryTypeface;
            TextView taxDisclaimer = (TextView)view.FindViewById(Resource.Id.tax_disclaimer);
            // The visible text uses special symbols, while ContentDescription gives screen readers
            // a separate spoken form of the same legend.
            taxDisclaimer.Text = "ᵀ = TAXABLE ITEM\n₫ = STATE BOTTLE DEPOSIT\n❊ = AT TIME OF DELIVERY WE ASSEMBLE YOUR ORDER AND WEIGH EACH ITEM TO DETERMINE ITS FINAL PRICE";
            taxDisclaimer.ContentDescription = "T = TAXABLE ITEM\ndyet = STATE BOTTLE DEPOSIT\n* = AT TIME OF DELIVERY WE ASSEMBLE YOUR ORDER AND WEIGH EACH ITEM TO DETERMINE ITS FINAL PRICE";
            TextView cart_total_headline = (TextView)view.FindViewById(Resource.Id.cart_total_headline);
            RelativeLayout normalFooter = view.FindViewById<RelativeLayout>(Resource.Id.normal_cart_summary);
            RelativeLayout joeFooter = view.FindViewById<RelativeLayout>(Resource.Id.joe_cart_summary);
            freeCartDelivery = view.FindViewById<TextView>(Resource.Id.free_delivery_dp);
            // For a DeliveryPass-only cart the tax legend and both summary blocks are hidden, and
            // the pass name is shown instead.
            if (CartService.Instance._cachedCartDetail.DeliveryPassCartOnly)
            {
                taxDisclaimer.Visibility = ViewStates.Gone;
                normalFooter.Visibility = ViewStates.Gone;
                joeFooter.Visibility = ViewStates.Gone;
                // Takes the name from the first affiliate's first line item's first nested line
                // item. The ?. operators guard only null collections; First() still requires each
                // list to contain at least one element.
                deliveryPassProductName = CartService.Instance._cachedCartDetail.Affiliates?
                    .First()?.LineItems?.First()?.LineItems?.First()?.ProductConfiguration.CachedProduct.ProductName;
                string dp = deliveryPassProductName; 
                // Each space becomes a line break so the header stacks one word per line. For
                // example, a name with two words separated by a space renders on two lines.
                string strippedDeliveryPassProductName = dp.Replace(" ", "\n");
                dpHeader.Text = strippedDeliveryPassProductName;
                subtotal.Text = dp;
                cart_total_headline.Text = "Total";
                // Shows the applied-code label with the code from CurrentPromoCodeResponse. If
                // there is no response, only the label text from the resources appears.
                cart_promocode_text.Text = $"{Resources.GetString(Resource.String.promocode_applied)} {CartService.Instance.CurrentPromoCodeResponse?.PromoCode}";
            }

        }

        /// <summary>
        /// Shows the wine subtotal and tax block only when the summary has a positive wine
        /// subtotal. Any exception is logged rather than thrown, so a malformed layout does not
        /// break the refresh.
        /// </summary>
        public void SetWineFooter(View view)
        {
            try
            {
                TextView subtotal_wine_footer = (TextView)view.FindViewById(Resource.Id.subtotal_wine_footer);
                TextView taxLabel = (TextView)view.FindViewById(Resource.Id.tax_key_footer);
                TextView subtotal_value_wine = (TextView)view.FindViewById(Resource.Id.subtotal_value_wine);
                TextView tax_wine_footer = (TextView)view.FindViewById(Resource.Id.tax_value_footer);
                View subtotalWineFooter = view.FindViewById(Resource.Id.wine_footer_subtotal);

                // The separate wine subtotal row is always hidden. Only the value and tax fields
                // of this block are filled.
                subtotalWineFooter.Visibility = ViewStates.Gone;

                subtotal_wine_footer.Typeface = FontHelper.SecondaryTypeface;
                taxLabel.Typeface = FontHelper.SecondaryTypeface;
                subtotal_value_wine.Typeface = FontHelper.SecondaryTypeface;
                tax_wine_footer.Typeface = FontHelper.SecondaryTypeface;

                // With no cartSummary yet, the block keeps whatever visibility it already had.
                if (cartSummary != null)
                {
                    if (cartSummary.WineSubtotal != null && cartSummary.WineSubtotal > 0)
                    {
                        view.Visibility = ViewStates.Visible;
                        // Values are rounded to two places, then formatted as currency for the
                        // current culture. decimal rounding uses banker's rounding, so 12.345
                        // becomes 12.34 and 12.355 becomes 12.36.
                        subtotal_value_wine.Text = string.Format("{0:C}", Math.Round(Convert.ToDecimal(cartSummary.WineSubtotal), 2));
                        tax_wine_footer.Text = string.Format("{0:C}", Math.Round(Convert.ToDecimal(cartSummary.WineTax), 2));
                    }
                    else
                    {
                        view.Visibility = ViewStates.Gone;
                    }
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Replaces this fragment in containerId with the mobile selector and adds the transaction
        /// to the back stack, so Back returns to checkout. It does nothing when containerId is 0 or
        /// the fragment is not attached.
        /// </summary>
        void SelectMobile()
        {
            if (containerId > 0 && IsAdded)
            {
                mobileSelectorDialog = new MobileSelectorFragment("Checkout");

                FragmentManager
                    .BeginTransaction()
                    .Replace(containerId, mobileSelectorDialog)
                    .AddToBackStack(null)
                    .Commit();
            }
        }

        /// <summary>
        /// Opens a dialog pre-filled with the current address's instructions. Both the SAVE button
        /// and the Enter key lead to SetInstructions.
        /// </summary>
        void SelectDeliveryInstruction()
        {
            if (Activity != null)
            {

                AndroidX.AppCompat.App.AlertDialog.Builder builder = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity);

                View deliveryInstructionView = Activity.LayoutInflater.Inflate(Resource.Layout.instruction_editboxwithheaderlabel_fragment, null);
                TextView header = deliveryInstructionView.FindViewById<TextView>(Resource.Id.headerLabel);
                EditText editText = deliveryInstructionView.FindViewById<EditText>(Resource.Id.editBox);

                editText.Text = AddressService.Instance.CurrentAddress?.Instructions;

                editText.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Normal);
                header.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Normal);

                // Enter on key-down saves immediately. Every other key is marked unhandled so the
                // EditText still processes it.
                editText.KeyPress += (object sender, View.KeyEventArgs e) =>
                {
                    if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                    {
                        SetInstructions(null, null);
                        return;
                    }
                    e.Handled = false;
                };

                builder.SetView(deliveryInstructionView);
                builder.SetPositiveButton("SAVE", SetInstructions);

                deliveryInstructionDialog = builder.Show();
            }
        }

        /// <summary>
        /// Sends the chosen tip to the server. It shows the progress bar while waiting and
        /// refreshes the screen only after a successful response.
        /// </summary>
        async Task SetTip(decimal amount)
        {
            try
            {
                checkoutProgress.Visibility = ViewStates.Visible;

                FdResponse response = await CartService.Instance.SetTip(amount);

                checkoutProgress.Visibility = ViewStates.Gone;


                // On failure a short toast is shown and the cached tip is left unchanged.
                if (response.HasErrors)
                {
                    Toast.MakeText(Activity, Resources.GetString(Resource.String.alert_short_common), ToastLength.Short).Show();
                    return;
                }

                // The cached cart is updated locally, so the following FillCheckout shows the new
                // tip without fetching the cart again.
                CartService.Instance._cachedCartDetail.Tip = amount;
                // The first successful call after OnCreateView comes from the spinner's initial
                // selection. It clears the flag and skips the refresh; later calls refresh
                // normally.
                if (isInitialLoading)
                {
                    isInitialLoading = false;
                    return;
                }

                await FillCheckout();

            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// async void to match the dialog click handler signature. Exceptions are caught here,
        /// because nothing can await this method. The Enter key path passes null for both
        /// arguments, which are not used.
        /// </summary>
        async void SetInstructions(object sender, DialogClickEventArgs e)
        {
            try
            {
                checkoutProgress.Visibility = ViewStates.Visible;

                // The text is read from the dialog field, which is why deliveryInstructionDialog
                // must have been shown first.
                EditText instructions = deliveryInstructionDialog.FindViewById<EditText>(Resource.Id.editBox);

                // The address is changed in memory before saving. If the save fails, the in-memory
                // instructions still hold the new text.
                AddressService.Instance.CurrentAddress.Instructions = instructions.Text;

                var response = await AddressService.Instance.SaveAddress(AddressService.Instance.CurrentAddress, false);
                // The dialog is dismissed only on a successful save. On failure it stays open and
                // an alert is shown.
                if (response.Status == ResponseStatus.SUCCESS)
                {
                    deliveryInstructionDialog.Dismiss();
                }
                else
                {
                    AlertHelper.ShowAlert("Brb, we're working on it.");
                }

                ((TextView)instructionSelector.GetChildAt(1)).Text = instructions.Text;

                // The row text is updated on both outcomes before the progress bar is hidden.
                checkoutProgress.Visibility = ViewStates.Gone;
            }
            catch
            {
                checkoutProgress.Visibility = ViewStates.Gone;

                AlertHelper.ShowAlert("Brb, we're working on it.");
            }
        }

        /// <summary>
        /// Builds the tip spinner for non-FDR platforms from the session configuration. Display
        /// strings and raw values come from the same TipOptions call, so a spinner position indexes
        /// both lists.
        /// </summary>
        async Task LoadTipOptions(View fragmentView)
        {
            try
            {
                if (!BusinessPlatform.IsFDR)
                {
                    SessionCheckResponse sessionCheck = await SessionService.Instance.GetSessionCheckCached();

                    // Each amount is formatted with a dollar sign and two decimals; for example, 5
                    // becomes "$5.00" and 2.5 becomes "$2.50".
                    Options = sessionCheck.Configuration
                          .TipOptions(MaxTipAmount)
                          .Select(d => string.Format("${0:0.00}", d))
                          .ToList();

                    // Raw amounts are boxed as object, so SetSelectedValues can find a position
                    // with Values.IndexOf.
                    Values = sessionCheck.Configuration
                        .TipOptions(MaxTipAmount)
                        .Select(d => d)
                        .Cast<object>()
                        .ToList();

                    tipSpinner = fragmentView.FindViewById<Spinner>(Resource.Id.tipSpinner);
                    if (Options != null)
                    {
                        if (!BusinessPlatform.IsFDR)
                        {
                            tipSpinner.Adapter = new ArrayAdapter<string>(Activity, Resource.Layout.spinner_layout, Options?.ToArray());
                        }
                        // Each selection sends the amount at that position to SetTip. That
                        // includes the initial automatic selection, which SetTip handles through
                        // isInitialLoading.
                        tipSpinner.ItemSelected += async (object sender, AdapterView.ItemSelectedEventArgs e) =>
                        {
                            await SetTip(Convert.ToDecimal(Values[e.Position]));
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Counts only digit characters. "(123) 456-7890" keeps 1234567890, which has ten digits
        /// and passes; any other count fails.
        /// </summary>
        bool IsValidPhoneNumber(string phone)
        {
            var cleanPhone = new string(phone.Where(c => char.IsDigit(c)).ToArray());
            return cleanPhone.Length == 10;
        }

        /// <summary>
        /// Rebuilds the summary from the cached cart without a network call, binds it through
        /// CartHelper, and then paints the selector rows. No await is reached, so the returned task
        /// is already complete when the method returns.
        /// </summary>
        public async Task FillCheckout()
        {
            try
            {

                checkoutProgress.Visibility = ViewStates.Visible;
                // Reads the cache filled by the earlier ReviewOrderDetail call, or by later
                // service updates such as SetTip.
                cart = CartService.Instance._cachedCartDetail;
                cartSummary = new CartSummaryViewModel(cart, false);
                CartSummaryHolder holder = new CartSummaryHolder();
                CartHelper.SetCartSummaryViews(holder, fragmentView);
                CartHelper.SetCartSummary(holder, cartSummary);
                SetSelectedValues();
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Reads the number from the cached cart, not from the mobile row's text.
        /// </summary>
        public string GetSelectedMobile()
        {
            return CartService.Instance._cachedCartDetail.MobileNumber;
        }

        /// <summary>
        /// Applies a promo code. Empty text only clears the stored response, without contacting the
        /// server. Otherwise the service call sets CurrentPromoCodeResponse; the code is then
        /// written onto that response and the result is shown under the field that matches the cart
        /// type.
        /// </summary>
        async Task EnterPromoCode(string text)
        {
            if (String.IsNullOrEmpty(text))
            {
                CartService.Instance.CurrentPromoCodeResponse = null;
            }
            else
            {
                checkoutProgress.Visibility = ViewStates.Visible;

                HelperMethods.HideKeyboard(Activity);
                await CartService.Instance.ApplyPromoCode(text);

                checkoutProgress.Visibility = ViewStates.Gone;

                if (CartService.Instance.CurrentPromoCodeResponse != null)
                {
                    // Stores the entered text on the response, so the code can be shown again
                    // after a refresh, and SetSelectedValues restores the applied state from it.
                    CartService.Instance.CurrentPromoCodeResponse.PromoCode = text;
                }
                CartApplyPromoCodeResponse response = CartService.Instance.CurrentPromoCodeResponse;



                // DeliveryPass-only carts show messages under the pass promo field; other carts
                // use the regular label.
                TextView errorLabel = CartService.Instance._cachedCartDetail.DeliveryPassCartOnly ? promoCodeErrorLabelDp : promoCodeErrorLabel;
                if (response.HasErrors)
                {
                    errorLabel.Visibility = ViewStates.Visible;
                    errorLabel.Text = response.ErrorString;

                    // Server messages are mapped to short labels by substring. Text containing
                    // "expired" becomes "Code Expired"; text containing "not valid" or "not
                    // eligible" becomes "Code Invalid"; anything else is shown as received.
                    if (response.ErrorString.Contains("expired"))
                    {
                        errorLabel.Text = "Code Expired";
                    }
                    else if (response.ErrorString.Contains("not valid") || response.ErrorString.Contains("not eligible"))
                    {
                        errorLabel.Text = "Code Invalid";
                    }
                }
                else
                {
                    CartSummaryHolder holder = new CartSummaryHolder();
                    // After a successful code the cart is fetched again with true, and the summary
                    // is rebuilt so the new discount appears.
                    cart = await CartService.Instance.GetCartDetailCached(true);
                    cartSummary = new CartSummaryViewModel(cart, false);

                    CartHelper.SetCartSummaryViews(holder, fragmentView);
                    CartHelper.SetCartSummary(holder, cartSummary);

                    errorLabel.Visibility = ViewStates.Visible;
                    errorLabel.Text = "Code Applied!";

                    // The pass promo field and apply button are locked and greyed out, so the same
                    // code cannot be submitted twice.
                    promoCodeApply.Text = "Applied";
                    promoCodeDp.Enabled = false;
                    promoCodeApply.Enabled = false;
                    promoCodeApply.SetTextColor(HelperMethods.GetColor(Resource.Color.light_grey, null));
                    promoCodeApply.SetBackgroundResource(Resource.Drawable.gray_button);

                    cart_promocode_text.Text = Resources.GetString(Resource.String.promocode_applied) + " " + response.PromoCode;
                    appliedPromoCode = response.PromoCode;
                }

                // Reads the result aloud to screen readers, because the label changes without
                // gaining focus.
                errorLabel.AnnounceForAccessibility(errorLabel.Text);
            }
        }
        /// <summary>
        /// Required by ITextWatcher. Formatting is done only after the change, in AfterTextChanged.
        /// </summary>
        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
        }

        /// <summary>
        /// Reformats editMobile as "(123) 456-7890" once exactly ten characters remain after
        /// RemoveSpecialChars. It acts only while the field has focus.
        /// </summary>
        public void AfterTextChanged(IEditable s)
        {
            if (editMobile.IsFocused)
            {
                string phone = ValidationHelpersAndroid.RemoveSpecialChars(editMobile.Text);

                if (phone != null && phone.Length == 10)
                {
                    // The watcher is detached while the text is replaced. Setting Text would
                    // otherwise call this method again from inside itself.
                    editMobile.RemoveTextChangedListener(this);
                    
                    string phoneText = string.Format("({0}) {1}-{2}", phone.Substring(0, 3), phone.Substring(3, 3), phone.Substring(6, 4));
                    editMobile.Text = phoneText;
                    // Puts the cursor after the inserted punctuation so typing continues at the
                    // end.
                    editMobile.SetSelection(editMobile.Text.Length);

                    editMobile.AddTextChangedListener(this);

                }

            }
        }

        /// <summary>
        /// Hides the soft keyboard while the Activity is still available, before the view is
        /// destroyed.
        /// </summary>
        public override void OnDestroyView()
        {
            HelperMethods.HideKeyboard(Activity);
            base.OnDestroyView();
        }
        /// <summary>
        /// Checks the required checkout fields, marks each missing row in red, and shows one alert
        /// listing them. It returns true when something is missing and false when checkout can
        /// continue.
        /// </summary>
        public bool AlertUserOnMissingFields()
        {
            string missingFields = string.Empty;

            // DeliveryPass-only carts skip the address, time and mobile checks; only the payment
            // method is required for them.
            if (!CartService.Instance._cachedCartDetail.DeliveryPassCartOnly)
            {
                if (AddressService.Instance.CurrentAddress == null)
                {
                    // Each missing item is added on its own line. For example, with no address and
                    // no payment the alert reads the heading followed by "Delivery Address" and
                    // "Payment Method" on separate lines, or "Pickup Address" when pickup is
                    // selected.
                    missingFields += $"{System.Environment.NewLine}{(AddressService.PickupIsSelected ? "Pickup Address" : "Delivery Address")}";

                    TextView addressField = (TextView)addressSelector?.GetChildAt(1);
                    addressField.Text = "Please select an address.";
                    addressField.SetTextColor(Color.Red);

                    ((TextView)addressSelector?.GetChildAt(0)).SetTextColor(Color.Red);
                }

                if (string.IsNullOrEmpty(TimeSlotService.Instance.SelectedTimeslotStringValue()))
                {
                    missingFields += $"{System.Environment.NewLine}{(AddressService.PickupIsSelected ? "Pickup Time" : "Delivery Time")}";

                    TextView timeSlotField = (TextView)deliverySelector?.GetChildAt(1);
                    timeSlotField.Text = $"Please select a {(AddressService.PickupIsSelected ? "pickup" : "delivery")} time.";
                    timeSlotField.SetTextColor(Color.Red);

                    ((TextView)deliverySelector?.GetChildAt(0)).SetTextColor(Color.Red);
                }

                if (string.IsNullOrEmpty(GetSelectedMobile()))
                {
                    missingFields += $"{System.Environment.NewLine}Mobile Number";

                    TextView mobileField = (TextView)mobileSelector?.GetChildAt(1);
                    mobileField.Text = "Please enter your mobile number.";
                    mobileField.SetTextColor(Color.Red);

                    ((TextView)mobileSelector?.GetChildAt(0)).SetTextColor(Color.Red);
                }
            }

            if (PaymentService.Instance.CurrentPayment == null)
            {
                missingFields += $"{System.Environment.NewLine}Payment Method";

                // The payment value text is the third child of the nested value layout, after the
                // two wallet icons.
                TextView paymentMethodField = (TextView)((LinearLayout)paymentSelector?.GetChildAt(1))?.GetChildAt(2);
                paymentMethodField.Text = "Please select a payment method.";
                paymentMethodField.SetTextColor(Color.Red);

                ((TextView)paymentSelector?.GetChildAt(0)).SetTextColor(Color.Red);
            }

            if (!string.IsNullOrEmpty(missingFields))
            {
                AlertHelper.ShowAlert("", $"Looks like something's missing...{missingFields}");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Paints every selector row from the current service state. Empty choices get a blue "+
        /// SELECT ..." header; filled ones get a plain black header. It also fills the value texts,
        /// wine footer, DeliveryPass note, promo state and tip display. Any exception is logged and
        /// a short toast is shown.
        /// </summary>
        public void SetSelectedValues()
        {
            try
            {
                TextView deliverySelected = (TextView)deliverySelector?.GetChildAt(1);
                TextView addressSelected = (TextView)addressSelector?.GetChildAt(1);
                LinearLayout paySelectedContainer = (LinearLayout)paymentSelector?.GetChildAt(1);
                TextView paySelected = (TextView)paySelectedContainer?.GetChildAt(2);
                ImageView payPalIcon = (ImageView)paySelectedContainer?.GetChildAt(0);
                ImageView masterPassIcon = (ImageView)paySelectedContainer?.GetChildAt(1);
                TextView instructionSelected = (TextView)instructionSelector?.GetChildAt(1);
                TextView mobileSelected = (TextView)mobileSelector?.GetChildAt(1);

                // The current address and payment are read once here and reused for both the
                // headers and the value texts.
                Address addressSelectedText = AddressService.Instance.CurrentAddress;
                Payment paymentSelectedText = PaymentService.Instance.CurrentPayment;

                if (TimeSlotService.Instance != null)
                {
                    currentTimeSlot = TimeSlotService.Instance.CurrentTimeSlot;
                }

                // An empty timeslot string means no time is chosen. The header wording follows
                // AddressService.PickupIsSelected.
                if (string.IsNullOrEmpty(TimeSlotService.Instance.SelectedTimeslotStringValue()))
                {
                    ((TextView)deliverySelector?.GetChildAt(0)).Text = AddressService.PickupIsSelected ? "+ SELECT A PICKUP TIME" : "+ SELECT A DELIVERY TIME";
                    ((TextView)deliverySelector?.GetChildAt(0)).SetTextColor(HelperMethods.GetColor(Resource.Color.default_blue, Activity));
                }
                else
                {
                    ((TextView)deliverySelector?.GetChildAt(0)).Text = AddressService.PickupIsSelected ? "PICKUP TIME" : "DELIVERY TIME";
                    ((TextView)deliverySelector?.GetChildAt(0)).SetTextColor(Color.Black);
                }

                // An address with a null or empty Street1 is treated as not selected.
                if (addressSelectedText?.Street1 == "" || addressSelectedText?.Street1 == null)
                {
                    ((TextView)addressSelector?.GetChildAt(0)).Text = "+ SELECT A DELIVERY ADDRESS";
                    ((TextView)addressSelector?.GetChildAt(0)).SetTextColor(HelperMethods.GetColor(Resource.Color.default_blue, Activity));
                }
                else
                {
                    ((TextView)addressSelector?.GetChildAt(0)).Text = AddressService.PickupIsSelected ? "PICKUP ADDRESS" : "DELIVERY ADDRESS";
                    ((TextView)addressSelector?.GetChildAt(0)).SetTextColor(Color.Black);
                }

                if (paymentSelectedText == null)
                {
                    ((TextView)paymentSelector?.GetChildAt(0)).Text = "+ SELECT A PAYMENT METHOD";
                    ((TextView)paymentSelector?.GetChildAt(0)).SetTextColor(HelperMethods.GetColor(Resource.Color.default_blue, Activity));
                    payPalIcon.Visibility = ViewStates.Gone;
                    masterPassIcon.Visibility = ViewStates.Gone;
                }
                else
                {

                    // A payment with no masked account number that is neither PayPal nor
                    // MasterPass is shown as if no payment were selected.
                    if ((paymentSelectedText?.MaskedAccountNumber == "" || paymentSelectedText?.MaskedAccountNumber == null)
                        && PaymentService.Instance.CurrentPayment != null && paymentSelectedText.IsPayPal == false && paymentSelectedText.IsMasterPass == false)
                    {
                        ((TextView)paymentSelector?.GetChildAt(0)).Text = "+ SELECT A PAYMENT METHOD";
                        ((TextView)paymentSelector?.GetChildAt(0)).SetTextColor(HelperMethods.GetColor(Resource.Color.default_blue, Activity));
                        payPalIcon.Visibility = ViewStates.Gone;
                        masterPassIcon.Visibility = ViewStates.Gone;
                    }
                    else if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment.IsPayPal)
                    {
                        payPalIcon.Visibility = ViewStates.Visible;
                        ((TextView)paymentSelector?.GetChildAt(0)).Text = "PAYMENT METHOD";
                        ((TextView)paymentSelector?.GetChildAt(0)).SetTextColor(Color.Black);
                    }
                    else if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment.IsMasterPass)
                    {
                        masterPassIcon.Visibility = ViewStates.Gone;
                        ((TextView)paymentSelector?.GetChildAt(0)).Text = "PAYMENT METHOD";
                        ((TextView)paymentSelector?.GetChildAt(0)).SetTextColor(Color.Black);
                    }
                    else
                    {
                        ((TextView)paymentSelector?.GetChildAt(0)).Text = "PAYMENT METHOD";
                        ((TextView)paymentSelector?.GetChildAt(0)).SetTextColor(Color.Black);
                        payPalIcon.Visibility = ViewStates.Gone;
                        masterPassIcon.Visibility = ViewStates.Gone;
                    }
                }
                // On FDR the wallet images are refreshed as well, so the selected PayPal state
                // follows the current payment.
                if (BusinessPlatform.IsFDR)
                {
                    SetupPayPalLinkedState();
                }

                // Both branches use the same header text; only the colour shows whether a number
                // is on the cart.
                if (cart?.MobileNumber == "" || cart?.MobileNumber == null)
                {
                    ((TextView)mobileSelector?.GetChildAt(0)).Text = "MOBILE NUMBER";
                    ((TextView)mobileSelector?.GetChildAt(0)).SetTextColor(HelperMethods.GetColor(Resource.Color.default_blue, Activity));
                }
                else
                {
                    ((TextView)mobileSelector?.GetChildAt(0)).Text = "MOBILE NUMBER";
                    ((TextView)mobileSelector?.GetChildAt(0)).SetTextColor(Color.Black);
                }

                // Values are written after the headers. Null values from missing address or
                // payment leave the fields empty.
                deliverySelected.Text = TimeSlotService.Instance.SelectedTimeslotStringValue();
                addressSelected.Text = addressSelectedText?.ToAddressString();
                paySelected.Text = paymentSelectedText?.FormattedFullPayment;
                instructionSelected.Text = addressSelectedText?.Instructions;
                mobileSelected.Text = cart?.MobileNumber;

                // The wine footer is refreshed from the cartSummary built in FillCheckout.
                if (wineFooterContainer != null)
                {
                    SetWineFooter(wineFooterContainer);
                }

                // When the summary reports DeliveryPass benefits, the free delivery note shows the
                // delivery charge description.
                if (cartSummary?.DeliveryPassEnabled() == true)
                {
                    freeCartDelivery.Visibility = ViewStates.Visible;
                    freeCartDelivery.Text = cartSummary?.DeliveryChargeDescription;
                }

                // Restores the applied-code display from the stored response, so a code applied
                // earlier stays visible after any refresh.
                if (CartService.Instance.CurrentPromoCodeResponse != null && !CartService.Instance.CurrentPromoCodeResponse.HasErrors)
                {
                    if (CartService.Instance._cachedCartDetail.DeliveryPassCartOnly)
                    {
                        appliedPromoCode = CartService.Instance.CurrentPromoCodeResponse.PromoCode;

                        promoCodeErrorLabelDp.Visibility = ViewStates.Visible;
                        promoCodeDp.Text = appliedPromoCode;
                        promoCodeErrorLabelDp.Text = "Code Applied!";
                        promoCodeErrorLabelDp.SetTextColor(Color.Black);
                        promoCodeDp.Enabled = false;
                        promoCodeApply.Text = "Applied";
                        promoCodeApply.Enabled = false;
                        promoCodeApply.SetTextColor(HelperMethods.GetColor(Resource.Color.light_grey, null));
                        promoCodeApply.SetBackgroundResource(Resource.Drawable.gray_button);
                    }
                    else
                    {

                        promoCodeErrorLabel.Visibility = ViewStates.Visible;
                        promoCode.Text = CartService.Instance.CurrentPromoCodeResponse.PromoCode;
                        promoCodeErrorLabel.Text = "Code Applied!";
                        promoCodeErrorLabel.SetTextColor(Color.Black);
                    }
                }
                checkoutProgress.Visibility = ViewStates.Gone;

                // On FDR the colours are overridden after the branches above: values turn gray and
                // every header turns blue, whatever its selected state. Colour lookups need a live
                // Activity, hence the checks.
                if (BusinessPlatform.IsFDR && Activity != null && !Activity.IsFinishing)
                {
                    if (deliverySelected != null)
                    {
                        deliverySelected.SetTextColor(HelperMethods.GetColor(Resource.Color.gray_two, Activity));
                    }

                    if (addressSelected != null)
                    {
                        addressSelected.SetTextColor(HelperMethods.GetColor(Resource.Color.gray_two, Activity));
                    }

                    if (paySelected != null)
                    {
                        paySelected.SetTextColor(HelperMethods.GetColor(Resource.Color.gray_two, Activity));
                    }

                    if (instructionSelected != null)
                    {
                        instructionSelected.SetTextColor(HelperMethods.GetColor(Resource.Color.gray_two, Activity));
                    }
                    if (mobileSelected != null)
                    {
                        mobileSelected.SetTextColor(HelperMethods.GetColor(Resource.Color.gray_two, Activity));
                    }
                    ((TextView)deliverySelector?.GetChildAt(0)).SetTextColor(HelperMethods.GetColor(Resource.Color.default_blue, Activity));
                    ((TextView)addressSelector?.GetChildAt(0)).SetTextColor(HelperMethods.GetColor(Resource.Color.default_blue, Activity));
                    ((TextView)paymentSelector?.GetChildAt(0)).SetTextColor(HelperMethods.GetColor(Resource.Color.default_blue, Activity));
                    ((TextView)mobileSelector?.GetChildAt(0)).SetTextColor(HelperMethods.GetColor(Resource.Color.default_blue, Activity));


                    // Shows the cached tip with two decimals; for example, 3.5 becomes "$3.50".
                    // .Value requires both the cart and its Tip to be present.
                    var s = string.Format("${0:0.00}", (cart?.Tip).Value);
                    tip_amount.Text = s;
                }
                else
                {
                    if (deliverySelected != null)
                    {
                        deliverySelected.SetTextColor(Color.Black);
                    }

                    if (addressSelected != null)
                    {
                        addressSelected.SetTextColor(Color.Black);
                    }

                    if (paySelected != null)
                    {
                        paySelected.SetTextColor(Color.Black);
                    }

                    if (instructionSelected != null)
                    {
                        instructionSelected.SetTextColor(Color.Black);
                    }
                    if (mobileSelected != null)
                    {
                        mobileSelected.SetTextColor(Color.Black);
                    }
                  

                    // On other platforms the tip row is labelled, and the spinner is moved to the
                    // position whose value equals the cart's tip converted to double. For example,
                    // a tip of 5 selects the entry holding 5.0.
                    if (tipSelector != null)
                    {
                        ((TextView)tipSelector.GetChildAt(0)).Text = string.Format("{0}:", Resources.GetString(Resource.String.cart_tip));
                        tipSpinner?.SetSelection(Values.IndexOf(Convert.ToDouble(cart?.Tip)));

                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and reported with a short generic toast instead of being
                // rethrown, because callers such as OnStart cannot observe them.
                InsightsHelper.Warn(ex);
                Android.Widget.Toast.MakeText(Activity, Resources.GetString(Resource.String.alert_short_common), ToastLength.Short).Show();
            }
        }


    }
}
