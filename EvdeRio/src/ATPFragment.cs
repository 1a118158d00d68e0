/*
 * Walks the user through each cart line that can't be fully supplied, one line per screen, and
 * applies the chosen change to the cart before moving on. OnCreateView gathers the replaceable
 * lines and then the non-replaceable lines into one list, and currentItem indexes into that list.
 * LoadProduct shows the line at currentItem with its header, keep or remove choice, price details
 * and recommended products. The continue button runs RemoveContinue, which removes the line,
 * reduces it to the available quantity or skips it, then advances currentItem and calls
 * LoadProduct again. Once the index passes the last line, LoadProduct finishes the hosting
 * activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.Fragment.App;
using Android.Views;
using Android.Widget;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Square.Picasso;

namespace EvdeRio
{
    public class ATPFragment : Fragment
    {
        /// <summary>
        /// Source of the lines to walk through; when it is null the list stays empty and the first
        /// LoadProduct call finishes the activity.
        /// </summary>
        private UnavailabilityData unavailableData;

        /// <summary>
        /// Cart whose line items are matched to each unavailable line by CartLineId; the
        /// recommendations adapter is also given this cart.
        /// </summary>
        private CartDetail cart;
        /// <summary>
        /// Zero-based position in totalUnavailableItems; RemoveContinue increments it only after a
        /// step succeeds, so a failed server call leaves the user on the same line.
        /// </summary>
        private int currentItem;
        /// <summary>
        /// True means a line with some stock left is reduced to the available quantity, false means
        /// it is removed. It has no effect when nothing is available, because RemoveContinue
        /// removes the line in that case.
        /// </summary>
        private bool keepPartial;
        private ListView recommendationList;

        private LinearLayout atpProduct;
        private LinearLayout atpHeader;
        private LinearLayout atpPartial;
        private LinearLayout do_you_want_container;
        private LinearLayout try_these_Instead;

        private TextView continueButton;
        private TextView do_you_want;
        private TextView try_these;
        private TextView headerText;
        private TextView atp_action;
        private RadioButton keepButton;
        private RadioButton removeButton;
        private View atpProcuctNew;
        private View line_separ;

        private ProgressBar atp_progressbar;

        /// <summary>
        /// Leaves cart and unavailableData null, so the list built in OnCreateView is empty and
        /// LoadProduct closes the activity right away.
        /// </summary>
        public ATPFragment()
        {
        }

        /// <summary>
        /// Starts at the first line, with keeping the partial stock as the default choice.
        /// </summary>
        public ATPFragment(CartDetail cart, UnavailabilityData data)
        {
            this.cart = cart;
            this.unavailableData = data;
            this.currentItem = 0;
            this.keepPartial = true;
        }

        /// <summary>
        /// All lines to show, replaceable ones first; its Count is the total shown in the toolbar
        /// counter.
        /// </summary>
        private List<ReplaceLineItem> totalUnavailableItems;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View atpView = inflater.Inflate(Resource.Layout.fragment_atp, container, false);

            atpHeader = atpView.FindViewById<LinearLayout>(Resource.Id.atp_header);
            atpPartial = atpView.FindViewById<LinearLayout>(Resource.Id.atp_partial);
            atpProduct = atpView.FindViewById<LinearLayout>(Resource.Id.atp_product);
            recommendationList = atpView.FindViewById<ListView>(Resource.Id.recommendationList);
            atp_progressbar = atpView.FindViewById<ProgressBar>(Resource.Id.atp_progressbar);
            try_these_Instead = atpView.FindViewById<LinearLayout>(Resource.Id.try_these_Instead);
            line_separ= atpView.FindViewById<View>(Resource.Id.line_separ);

            continueButton = atpView.FindViewById<TextView>(Resource.Id.continue_atp);
            // Each tap runs RemoveContinue, whose isContinuing flag drops any tap that arrives
            // while a cart call is still pending.
            continueButton.Click += delegate
            {
                this.RemoveContinue();
            };

            this.try_these = atpView.FindViewById<TextView>(Resource.Id.txtTryThese);
            this.do_you_want = atpView.FindViewById<TextView>(Resource.Id.txtDoYouWant);
            this.do_you_want_container =
                atpView.FindViewById<LinearLayout>(Resource.Id.do_you_want_container);
            this.try_these.Typeface = FontHelper.PrimaryTypeface;
            this.do_you_want.Typeface = FontHelper.SecondaryTypeface;

            keepButton = atpPartial.FindViewById<RadioButton>(Resource.Id.atp_product_keep);
            removeButton = atpPartial.FindViewById<RadioButton>(Resource.Id.atp_product_remove);
            keepButton.Typeface = FontHelper.SecondaryTypeface;
            removeButton.Typeface = FontHelper.SecondaryTypeface;
            // The two radio buttons only change keepPartial and the button label; nothing in the
            // cart changes until continue is tapped.
            keepButton.Click += delegate
            {
                this.ToggleKeep(true);
            };
            removeButton.Click += delegate
            {
                this.ToggleKeep(false);
            };

            atpProcuctNew = atpView.FindViewById<View>(Resource.Id.atp_product_view);

            // Stays visible until LoadProduct finishes rendering; LoadProduct hides it at its end,
            // and RemoveContinue shows it again for each step.
            atp_progressbar.Visibility = ViewStates.Visible;

            // get total unavailavle items for progress indicator
            totalUnavailableItems = new List<ReplaceLineItem>();

            if (unavailableData != null && unavailableData.Unavailability != null)
            {
                if (unavailableData.Unavailability.ReplaceableLines != null)
                {
                    foreach (ReplaceLineItem item in unavailableData.Unavailability.ReplaceableLines)
                    {
                        totalUnavailableItems.Add(item);
                    }
                }
                if (unavailableData.Unavailability.NonReplaceableLines != null)
                {
                    foreach (ReplaceLineItem item in unavailableData.Unavailability.NonReplaceableLines)
                    {
                        totalUnavailableItems.Add(item);
                    }
                }
            }

            // LoadProduct is async void, so the view is returned while the price and
            // recommendation requests are still running.
            LoadProduct();
            AnalyticsService.PageView("ATP", "ATP");
            return atpView;
        }

        public override void OnStart()
        {
            base.OnStart();
            if (null != recommendationList)
            {
                // LoadProduct assigns headerText and atp_action before its first await, so they
                // normally hold the current line's texts by now; the null checks cover a
                // LoadProduct that returned early.
                recommendationList.ContentDescription = $"{headerText?.Text}{atp_action?.Text}";
            }

        }

        /// <summary>
        /// Keeps keepPartial and the continue label in step. LoadProduct calls this with true for
        /// each line that still has stock, so a remove choice made on one line doesn't carry over
        /// to the next.
        /// </summary>
        private void ToggleKeep(bool keep)
        {
            keepPartial = keep;
            if (keep)
            {
                continueButton.Text = "REDUCE & CONTINUE";
            }
            else
            {
                continueButton.Text = "REMOVE & CONTINUE";
            }
        }

        private ReplaceLineItem product;
        private LineItem cartProduct;
        private bool isContinuing;

        /// <summary>
        /// Applies the current choice to the current line, then advances and shows the next line.
        /// There are three outcomes: with no stock or a remove choice, the line is removed from the
        /// cart; if the cart no longer holds the line, it is skipped; otherwise its quantity is set
        /// to the available amount. Example: 2 available of 5 in the cart, with keep selected, sets
        /// the quantity to 2 and calls UpdateCart.
        /// </summary>
        private async void RemoveContinue()
        {
            // Blocks overlapping runs while a cart call is awaited; the flag is cleared on every
            // exit path so continue works again.
            if (isContinuing) { return; }
            isContinuing = true;
            atp_progressbar.Visibility = ViewStates.Visible;

            if (totalUnavailableItems != null && totalUnavailableItems.Count > 0)
            {
                product = totalUnavailableItems[currentItem];
                // FirstOrDefault leaves cartProduct null if the cart no longer holds this line, as
                // in LoadProduct.
                cartProduct = cart.GetAllLineItems().FirstOrDefault(a => a.CartLineId == product.CartLineId);
            }

            // Removal goes by CartLineId, so it runs even when cartProduct is null; only the
            // analytics call needs the cart line, which is why it uses null-conditional access.
            if (product.AvailableQuantity == 0 || keepPartial == false)
            {
                AnalyticsService.RemoveFromCart(cartProduct?.ProductConfiguration?.CachedProduct);
                CartRemoveSingleItemResponse items = await CartService.Instance.Remove(product.CartLineId);
                // On error the index isn't advanced and the progress bar is hidden, so the same
                // line stays on screen and the user can tap continue again.
                if (items.HasErrors)
                {
                    FdAlertHelper.ShowResponseAlert(items);
                    atp_progressbar.Visibility = ViewStates.Gone;
                    isContinuing = false;
                    return;
                }
                ++this.currentItem;

            }
            else if (cartProduct == null)
            {
                ++this.currentItem;
            }
            else
            {
                // The quantity is written into the line's configuration before sending, because
                // UpdateCart takes the whole configuration.
                cartProduct.ProductConfiguration.Quantity = product.AvailableQuantity;
                CartUpdateResponse items = await CartService.Instance.UpdateCart(cartProduct.ProductConfiguration, product.CartLineId);
                if (items.HasErrors)
                {
                    FdAlertHelper.ShowResponseAlert(items);
                    atp_progressbar.Visibility = ViewStates.Gone;
                    isContinuing = false;
                    return;
                }
                ++this.currentItem;
            }
            // The flag is cleared before LoadProduct so the next line's continue tap is accepted;
            // once the index has passed the last line, LoadProduct finishes the activity instead.
            isContinuing = false;
            LoadProduct();
        }

        /// <summary>
        /// Shows a one-based counter in the host's toolbar: with currentItem 1 and 5 lines, the
        /// title reads ITEM ALERTS (2 of 5). The host activity must have a toolbar with this id.
        /// </summary>
        private void LoadCases()
        {
            var toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            toolbar.Title = "ITEM ALERTS" + " (" + (Convert.ToInt16(currentItem + 1)).ToString() + " of " + (totalUnavailableItems.Count).ToString() + ")";
        }

        private async void LoadProduct()
        {
            // Returns when the fragment is detached, because the views below need the activity for
            // colors, images and the toolbar.
            if (Activity == null) { return; }
            // Reached after the last line has been handled, or at once when the list is empty.
            if (currentItem >= totalUnavailableItems.Count)
            {
                Activity?.Finish();
                Activity?.OverridePendingTransition(Resource.Animation.activity_out, Resource.Animation.stay_in);
                return;
            }

            // These views belong to the single product row, which is refilled for each line rather
            // than recreated.
            TextView ProductName = atpProcuctNew.FindViewById<TextView>(Resource.Id.cartitem_name);
            TextView ProductQty = atpProcuctNew.FindViewById<TextView>(Resource.Id.row_cart_listview_qtyText);
            TextView ProductSubtotal = atpProcuctNew.FindViewById<TextView>(Resource.Id.cartitem_subtotal);
            ImageView ProductImage = atpProcuctNew.FindViewById<ImageView>(Resource.Id.cartitem_image);
            TextView BrandName = atpProcuctNew.FindViewById<TextView>(Resource.Id.cartitem_brand);
            TextView ProductUnitDesc = atpProcuctNew.FindViewById<TextView>(Resource.Id.cartitem_sales_unit_desc);
            TextView ProductUnitPrice = atpProcuctNew.FindViewById<TextView>(Resource.Id.cartitem_unit_price);
            TextView ProductPrice = atpProcuctNew.FindViewById<TextView>(Resource.Id.product_price);
            TextView ProductBasePrice = atpProcuctNew.FindViewById<TextView>(Resource.Id.baseprice);
            LinearLayout unavailableView = atpProcuctNew.FindViewById<LinearLayout>(Resource.Id.row_cart_listview_unavailable_layout);
            if (BusinessPlatform.IsFDR)
            {
                this.continueButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.fdr_accent, Activity));
                ProductQty.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.off_white, Activity));
                ProductQty.SetTextColor(HelperMethods.GetColor(Resource.Color.fdr_accent, Activity));
            }
            // Picks the same line that RemoveContinue will act on, so both methods work on the
            // line at currentItem.
            if (totalUnavailableItems != null && totalUnavailableItems.Count > 0)
            {
                product = totalUnavailableItems[currentItem];
                cartProduct = cart.GetAllLineItems().FirstOrDefault(a => a.CartLineId == product.CartLineId);
            }
            headerText = atpHeader.FindViewById<TextView>(Resource.Id.atp_header_text);
            atp_action = atpHeader.FindViewById<TextView>(Resource.Id.atp_action);
            // If the cart no longer holds the line, this block is skipped and only the
            // recommendations and the counter are refreshed.
            if (cartProduct != null)
            {
                // Partial stock: with 2 available and 5 in the cart, the header reads Sorry, we
                // only have 2 of those left., and the choices read Keep 2 available and Remove all
                // 5 items.
                if (product.AvailableQuantity > 0)
                {
                    this.headerText.Text = $"Sorry, we only have {product.AvailableQuantity.ToString()} of those left.";
                    this.continueButton.Text = $"Keep {product.AvailableQuantity.ToString()} & Continue";
                    ToggleKeep(true);
                    this.atpPartial.Visibility = ViewStates.Visible;
                    this.atp_action.Visibility = ViewStates.Visible;
                    this.keepButton.Text =
                        $"Keep {product.AvailableQuantity.ToString()} available";
                    this.removeButton.Text =
                        $"Remove all {Convert.ToInt16(cartProduct.ProductConfiguration.Quantity).ToString()} items";
                    this.atp_action.Text = "You can keep some, or remove them all.";
                }
                else
                {
                    // With no stock there is nothing to keep, and RemoveContinue removes the line
                    // whatever keepPartial holds.
                    this.headerText.Text = "Oops, we're out of that!";
                    this.continueButton.Text = "REMOVE & CONTINUE";
                    this.atpPartial.Visibility = ViewStates.Visible;
                    this.atp_action.Visibility = ViewStates.Visible;
                    this.atp_action.Text = "This item will be removed from your cart:";
                    this.do_you_want.Visibility = ViewStates.Gone;
                    this.do_you_want_container.Visibility = ViewStates.Gone;
                }

                this.headerText.Typeface = FontHelper.PrimaryTypeface;
                this.atp_action.Typeface = FontHelper.PrimaryTypeface;

                // Awaited before the row is filled; the non-FDR subtotal below shows this
                // calculated total.
                var calcPricing = await cartProduct.ProductConfiguration.CalcTotalPrice(true);

                if (cartProduct.ProductConfiguration.CachedProduct.Available)
                {
                    unavailableView.Visibility = ViewStates.Gone;
                }
                else
                {
                    unavailableView.Visibility = ViewStates.Visible;
                }

                ProductName.Typeface = FontHelper.SecondaryTypeface;
                ProductName.Text = cartProduct.ProductConfiguration.CachedProduct.CleanName;
                ProductQty.Typeface = FontHelper.SecondaryTypeface;

                // Shows up to two decimals with no trailing zeros: 2 prints 2, 1.5 prints 1.5 and
                // 1.256 prints 1.26.
                ProductQty.Text = string.Format("{0:0.##}", cartProduct.ProductConfiguration.Quantity);
                ProductSubtotal.SetTypeface(FontHelper.SecondaryTypeface, Android.Graphics.TypefaceStyle.Bold);
                // Only one marker is appended, checked in the order tax, then estimated price,
                // then deposit (FDR only). Strings ignore the C format, so the marker is added as
                // written: a taxed 4.99 prints as 4.99 in the current culture's currency, followed
                // by ᵀ.
                if (!BusinessPlatform.IsFDR)
                {
                    if (cartProduct.HasTax)
                    {
                        ProductSubtotal.Text = string.Format("{0:C}{1:C}", calcPricing, "ᵀ");
                    }
                    else if (cartProduct.EstimatedPrice)
                    {
                        ProductSubtotal.Text = string.Format("{0:C}{1:C}", calcPricing, "❊");
                    }
                    else
                    {
                        ProductSubtotal.Text = string.Format("{0:C}", calcPricing);
                    }
                }
                else
                {
                    // FDR shows the line's own Price rather than the calculated total, and has
                    // deposit as a third marker case.
                    if (cartProduct.HasTax)
                    {
                        ProductSubtotal.Text = string.Format("{0:C}{1:C}", cartProduct.Price, "ᵀ");
                    }
                    else if (cartProduct.EstimatedPrice)
                    {
                        ProductSubtotal.Text = string.Format("{0:C}{1:C}", cartProduct.Price, "❊");
                    }
                    else if (cartProduct.HasDepositValue)
                    {
                        ProductSubtotal.Text = string.Format("{0:C}{1:C}", cartProduct.Price, "₫");
                    }
                    else
                    {
                        ProductSubtotal.Text = string.Format("{0:C}", cartProduct.Price);
                    }

                }

                Picasso.With(this.Activity).Load(cartProduct.ProductConfiguration.CachedProduct.PrimaryImage)
                    .Tag(this.Activity).Into(ProductImage);

                BrandName.SetTypeface(FontHelper.SecondaryTypeface, Android.Graphics.TypefaceStyle.Bold);
                BrandName.Text = cartProduct.ProductConfiguration.CachedProduct.BrandName;
                // The brand row is shown only when the brand name is non-empty.
                if (cartProduct.ProductConfiguration.CachedProduct.BrandName != "" && cartProduct.ProductConfiguration.CachedProduct.BrandName != null)
                {
                    BrandName.Visibility = ViewStates.Visible;
                }
                else
                {
                    BrandName.Visibility = ViewStates.Gone;
                }

                // Visibility is decided by ProductName, while the text shown is CleanName.
                if (cartProduct.ProductConfiguration.CachedProduct.ProductName != "" && cartProduct.ProductConfiguration.CachedProduct.ProductName != null)
                {
                    ProductName.Visibility = ViewStates.Visible;
                }
                else
                {
                    ProductName.Visibility = ViewStates.Gone;
                }
                ProductUnitDesc.Typeface = FontHelper.SecondaryTypeface;
                ProductUnitDesc.Text = cartProduct.ProductConfiguration.CachedProduct.SalesUnitDesc;
                // When UnitPriceText is empty, the view keeps whatever text it already had.
                if(cartProduct.ProductConfiguration.CachedProduct.UnitPriceText != null && cartProduct.ProductConfiguration.CachedProduct.UnitPriceText != "")
                {
                    ProductUnitPrice.Text = "(" + cartProduct.ProductConfiguration.CachedProduct.UnitPriceText + ")";
                }
                ProductPrice.SetTypeface(FontHelper.SecondaryTypeface, Android.Graphics.TypefaceStyle.Bold);
                ProductPrice.Text = cartProduct.ProductConfiguration.CachedProduct.PriceText;
                // The base price is shown only when it is above the current price, for example
                // 5.99 against 4.99; the strike-through set below marks it as the old price.
                if (cartProduct.ProductConfiguration.CachedProduct.BasePrice > cartProduct.ProductConfiguration.CachedProduct.CurrentPrice)
                {
                	ProductBasePrice.Text = cartProduct.ProductConfiguration.CachedProduct.BasePriceText;
                }
                else
                {
                	ProductBasePrice.Text = "";
                }
                
            }
            
            ProductUnitPrice.Typeface = FontHelper.SecondaryTypeface;
            ProductBasePrice.Typeface = FontHelper.SecondaryTypeface;
            // Assigning PaintFlags replaces the view's other paint flags with strike-through
            // alone.
            ProductBasePrice.PaintFlags = Android.Graphics.PaintFlags.StrikeThruText;
            
            // Recommendations are fetched for every line, including a line that is no longer in
            // the cart.
            List<Product> RecommendedproductList = await product.RecommendedProductList();
            // Checked again because the fragment can be detached while the fetch is awaited.
            if (Activity == null) { return; }
            ProductCardAdapter pregrid = new ProductCardAdapter((AndroidX.AppCompat.App.AppCompatActivity)Activity, RecommendedproductList, this.cart, false, false);
            pregrid.hidePDP = true;
            recommendationList.Adapter = pregrid;
            // With no recommendations, the try-these section and its separator are hidden.
            if (RecommendedproductList.Count == 0)
            {
                this.try_these_Instead.Visibility = ViewStates.Gone;
                this.line_separ.Visibility = ViewStates.Gone;
            }
            else { 
                this.try_these_Instead.Visibility = ViewStates.Visible;
                this.line_separ.Visibility = ViewStates.Visible;
            }

            // The counter and progress bar are updated last, after all awaits, so the spinner
            // stays up until the whole line is rendered.
            LoadCases();
            atp_progressbar.Visibility = ViewStates.Gone;
        }
    }
}
