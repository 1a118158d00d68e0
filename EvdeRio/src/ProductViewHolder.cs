/*
 * Holds one product card's views, looked up once, and runs the card's quick-add flow against
 * CartService. The text of QuickAddCurrentQuantityServer serves as the last confirmed quantity,
 * and QuickAddCurrentQuantity holds the requested one. Error and cancel paths parse the confirmed
 * quantity to choose between showing the quantity badge or the add button. AddToCart may detour
 * through an address prompt for guests, an optional confirmation popup, or, after a health-warning
 * error, an age dialog whose confirmation calls AddToCart again. On IsFDR, both controls stay
 * hidden while a request runs, and isProgressBarLoading tracks that.
 */
using System;
using Android.Net;
using Android.Widget;
using BELLERIA.Data;
using Android.Views;
using static Android.Views.View;
using System.Threading.Tasks;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Talvador.Droid.Shared;
using AndroidX.RecyclerView.Widget;
using Android.Text;
using Square.Picasso;
using Talvador.Core;
using Rg.Plugins.Popup.Services;
using Android.Webkit;
using SharedForms.Views;

namespace EvdeRio
{
    public class ProductViewHolder : RecyclerView.ViewHolder
    {
        public Product product { get; set; }

        public decimal currentQuantity;

        /// <summary>
        /// Assigned only in alcoholDialogBox. closePopupClicked and AlcoholVerify dereference it,
        /// so they must run only after that dialog has been shown.
        /// </summary>
        AlertDialog alcoholDialog;

        /// <summary>
        /// Kept so that AlcoholVerify, which only receives event arguments, can call AddToCart
        /// again with the same activity.
        /// </summary>
        public AppCompatActivity contextForAddToCart;
        
        /// <summary>
        /// Set during an IsFDR add request and cleared when it ends. While it is true,
        /// UpdateBagDisplay keeps the badge or the add button hidden.
        /// </summary>
        public bool isProgressBarLoading;

        public Button ShowMoreButton { get; set; }
        public View ShowMoreShadow { get; set; }
        public TextView BrandName { get; set; }
        public TextView ProductName { get; set; }
        public ImageView ProductImage { get; set; }
        public RelativeLayout InfoFlag { get; set; }
        public TextView InfoFlagText { get; set; }
        public RatingBar ProductRating { get; set; }
        public TextView UnitPrice { get; set; }
        public TextView SalesUnitDesc { get; set; }
        public TextView Price { get; set; }
        public TextView BasePrice { get; set; }
        public TextView ScalePriceDesc { get; set; }

        public RelativeLayout QuickAddSection { get; set; }
        public LinearLayout QuickAddControl { get; set; }
        public TextView QuickAddQuantity { get; set; }
        public ImageView QuickAddButton { get; set; }
        public TextView QuickAddCurrentQuantity { get; set; }
        public ImageView QuickAddDecrement { get; set; }
        public ImageView QuickAddIncrement { get; set; }
        public TextView QuickAddCurrentQuantityServer { get; set; }

        public RelativeLayout RecommendOverlay { get; set; }
        public TextView RecommendButton { get; set; }
        public TextView RecommendHeading { get; set; }
        public TextView RecommendOverlayClose { get; set; }
        public TextView RecommendSmallHeading { get; set; }

        public ImageView WineLogo { get; set; }

        public ImageView YourFavesBadge { get; set; }
        public ImageView ExpressFlag { get; set; }
        public ImageView BundleSelector { get; set; }
        public ProgressBar LoadingProgressBar { get; set; }

        public LinearLayout CardMainView { get; set; }
        public LinearLayout EmptyCardView { get; set; }
        public TextView FirstCardBtn { get; set; }
        public TextView SecondCardBtn { get; set; }
        public LinearLayout OpaqueCardView { get; set; }
        public TextView GroupDescBody { get; set; }
        public ImageView FoodCouponView { get; set; }
        public TextView FeaturedLabel { get; set; }

        public PicassoLoaderTarget target { get; set; }

        public ProductViewHolder(View itemView, Action<int> listener) : base(itemView)
        {

            ProductName = itemView.FindViewById<TextView>(Resource.Id.product_name);
            BrandName = itemView.FindViewById<TextView>(Resource.Id.brand_name);
            ProductImage = itemView.FindViewById<ImageView>(Resource.Id.product_image);
            InfoFlag = itemView.FindViewById<RelativeLayout>(Resource.Id.info_flag);
            InfoFlagText = itemView.FindViewById<TextView>(Resource.Id.info_flag_text);
            ProductRating = itemView.FindViewById<RatingBar>(Resource.Id.product_rating);
            UnitPrice = itemView.FindViewById<TextView>(Resource.Id.unit_price);
            SalesUnitDesc = itemView.FindViewById<TextView>(Resource.Id.sales_unit_desc);
            Price = itemView.FindViewById<TextView>(Resource.Id.price);
            BasePrice = itemView.FindViewById<TextView>(Resource.Id.ebt_base_price);
            ScalePriceDesc = itemView.FindViewById<TextView>(Resource.Id.scale_price_desc);
            ShowMoreButton = itemView.FindViewById<Button>(Resource.Id.show_more);
            ShowMoreShadow = itemView.FindViewById<View>(Resource.Id.show_more_shadow);
            QuickAddSection = itemView.FindViewById<RelativeLayout>(Resource.Id.quick_add_section);
            QuickAddQuantity = itemView.FindViewById<TextView>(Resource.Id.quick_add_quantity);
            QuickAddButton = itemView.FindViewById<ImageView>(Resource.Id.quick_add_button);
            QuickAddControl = itemView.FindViewById<LinearLayout>(Resource.Id.quick_add_control);
            QuickAddCurrentQuantity = itemView.FindViewById<TextView>(Resource.Id.quick_add_current_quantity);
            QuickAddDecrement = itemView.FindViewById<ImageView>(Resource.Id.quick_add_decrement);
            QuickAddDecrement.ContentDescription = "Decrease Quantity";
            QuickAddIncrement = itemView.FindViewById<ImageView>(Resource.Id.quick_add_increment);
            QuickAddIncrement.ContentDescription = "Increase Quantity";
            QuickAddCurrentQuantityServer = itemView.FindViewById<TextView>(Resource.Id.quick_add_current_quantity_server);
            LoadingProgressBar = itemView.FindViewById<ProgressBar>(Resource.Id.pbLoading);

            RecommendOverlay = itemView.FindViewById<RelativeLayout>(Resource.Id.recommend_overlay);
            RecommendButton = itemView.FindViewById<TextView>(Resource.Id.ro_fypbutton);
            RecommendHeading = itemView.FindViewById<TextView>(Resource.Id.ro_fypheading);
            RecommendOverlayClose = itemView.FindViewById<TextView>(Resource.Id.ro_fypclose);
            RecommendSmallHeading = itemView.FindViewById<TextView>(Resource.Id.ro_small_heading);

            WineLogo = itemView.FindViewById<ImageView>(Resource.Id.wine_logo);
            YourFavesBadge = itemView.FindViewById<ImageView>(Resource.Id.your_faves_badge);
            ExpressFlag = itemView.FindViewById<ImageView>(Resource.Id.express_flag);
            BundleSelector = itemView.FindViewById<ImageView>(Resource.Id.bundle_selector);

            CardMainView = itemView.FindViewById<LinearLayout>(Resource.Id.card_main_view);
            EmptyCardView = itemView.FindViewById<LinearLayout>(Resource.Id.empty_card_view);
            FirstCardBtn = itemView.FindViewById<TextView>(Resource.Id.first_card_btn);
            SecondCardBtn = itemView.FindViewById<TextView>(Resource.Id.second_card_btn);
            OpaqueCardView = itemView.FindViewById<LinearLayout>(Resource.Id.opaque_card_view);
            FoodCouponView = itemView.FindViewById<ImageView>(Resource.Id.food_coupon_view);
            
            // These two views exist only in some card layouts, and the properties stay null when
            // the layout lacks them.
            if(itemView.FindViewById<TextView>(Resource.Id.group_desc_body) != null)
            {
                GroupDescBody = itemView.FindViewById<TextView>(Resource.Id.group_desc_body);
            }


            if (itemView.FindViewById<TextView>(Resource.Id.featured_txt) != null)
            {
                FeaturedLabel = itemView.FindViewById<TextView>(Resource.Id.featured_txt);
            }
            


            QuickAddButton.ContentDescription = "Add To Cart"; 
            ProductImage.ContentDescription = product?.ProductName;
            itemView.ContentDescription = product?.ProductName;

            if (listener != null)
            {
                // Before the listener runs, the holder and its view are stored in CartHelper's
                // static fields so the handling code can reach the card that was tapped.
                itemView.Click += (sender, e) =>
                {
                    CartHelper.ProductViewHolder = this;
                    CartHelper.convertView = itemView;
                    // The position is read at click time, so a recycled holder reports the item it
                    // currently shows.
                    listener(base.AdapterPosition);
                };
            }

            // Each view set here is used without a null check, so the inflated layout must contain
            // all of them.
            SetFonts();
        }

        private void SetFonts()
        {
            ProductName.Typeface = FontHelper.SecondaryTypeface;
            BrandName.Typeface = FontHelper.PrimaryTypeface;
            UnitPrice.Typeface = FontHelper.SecondaryTypeface;
            SalesUnitDesc.Typeface = FontHelper.SecondaryTypeface;
            Price.Typeface = FontHelper.SecondaryTypeface;
            BasePrice.Typeface = FontHelper.SecondaryTypeface;
            ScalePriceDesc.Typeface = FontHelper.SecondaryTypeface;
            QuickAddCurrentQuantityServer.Typeface = FontHelper.PrimaryTypeface;
            QuickAddCurrentQuantity.Typeface = FontHelper.SecondaryTypeface;
            QuickAddQuantity.Typeface = FontHelper.SecondaryTypeface;
        }

        /// <summary>
        /// Shows either the quantity badge, for a positive quantity, or the add button, for zero or
        /// below, and mirrors the value into the confirmed-quantity text. The "0.##" format drops
        /// trailing zeros, so 2.50 shows as "2.5" and 3.00 as "3".
        /// </summary>
        public void UpdateBagDisplay(decimal quantity)
        {          
            if (quantity > 0)
            {
                QuickAddButton.Visibility = ViewStates.Gone;
                QuickAddQuantity.Text = quantity.ToString("0.##");
                if (BusinessPlatform.IsFDR && isProgressBarLoading == true)
                {
                    QuickAddQuantity.Visibility = ViewStates.Gone;
                }
                else
                {
                    QuickAddQuantity.Visibility = ViewStates.Visible;
                }

                if (QuickAddCurrentQuantityServer != null)
                    QuickAddCurrentQuantityServer.Text = quantity.ToString("0.##");
            }
            else
            {
                // Negative values are stored as 0, so the confirmed-quantity text never shows a
                // negative number.
                quantity = 0;
                QuickAddCurrentQuantityServer.Text = quantity.ToString("0.##");
                if (BusinessPlatform.IsFDR && isProgressBarLoading == true)
                {
                    QuickAddButton.Visibility = ViewStates.Gone;
                }
                else
                {
                    QuickAddButton.Visibility = ViewStates.Visible;
                }
                QuickAddQuantity.Visibility = ViewStates.Gone;
            }

            // Refreshes the cart count after every display change.
            CartHelper.SetCartItemCount(false);
        }

        public void ShowQuickAdd()
        {
            // Seeds the stepper with the badge value so edits start from the quantity already in
            // the cart.
            QuickAddCurrentQuantity.Text = QuickAddQuantity.Text;
            QuickAddControl.Visibility = ViewStates.Visible;
        }

        public async void RemoveFromCart(AppCompatActivity context, CartDetail cartDetail)
        {
            QuickAddCurrentQuantityServer.Visibility = ViewStates.Gone;
            LoadingProgressBar.Visibility = ViewStates.Visible;

            // The cart line is matched by the product's configuration id. If cartDetail is null or
            // has no such line, the remove call gets a null line id.
            var item = cartDetail?.FindItem(product.GetProdConfigId().Id);
            var response = await CartService.Instance.Remove(item?.CartLineId);
            if (!response.HasErrors)
            {
                if (RecommendSmallHeading != null)
                {
                    RecommendSmallHeading.Visibility = ViewStates.Gone;
                }
                // Forces a fresh cart fetch before the card is reset to zero.
                cartDetail = await CartService.Instance.GetCartDetailCached(true);
                UpdateBagDisplay(0);
                Toast.MakeText(context, Resource.String.cart_add_confirmation_remove, ToastLength.Short).Show();
            }
            else
                Toast.MakeText(context, Resource.String.generico_error_message, ToastLength.Short).Show();

            // The spinner is swapped back for the quantity text whether the removal succeeded or
            // failed.
            LoadingProgressBar.Visibility = ViewStates.Gone;
            QuickAddCurrentQuantityServer.Visibility = ViewStates.Visible;
        }

        public async void AddToCart(AppCompatActivity context, CartDetail cartDetail)
        {
            contextForAddToCart = context;
            
            QuickAddCurrentQuantityServer.Visibility = ViewStates.Gone;
            LoadingProgressBar.Visibility = ViewStates.Visible;
            if (BusinessPlatform.IsFDR)
            {
                isProgressBarLoading = true;
                QuickAddButton.Visibility = ViewStates.Gone;
                QuickAddQuantity.Visibility = ViewStates.Gone;
                
            }

            // A guest with no saved address gets the address locator slid into parentSortLayout
            // and added to the back stack. No cart request is made, so the loading state is reset
            // right away.
            if (!AccountService.Instance.IsLoggedIn && AddressService.Instance.CurrentAddress == null && !context.IsFinishing)
            {
                
                var locatorDialog = new AddressLocatorFragment(true);

                context.SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.slide_in, Resource.Animation.slide_out, Resource.Animation.slide_in, Resource.Animation.slide_out).Replace(Resource.Id.parentSortLayout, locatorDialog).AddToBackStack(null).Commit();
                ResetLoadingState();
            }
            else
            {
                var productConfig = new ProductConfiguration(product);

                // Empty or unparseable stepper text leaves 0. For example, an empty field gives 0,
                // which the check below raises to QuantityMinimumOrDefault.
                decimal curQty = 0;
                if (!String.IsNullOrEmpty(QuickAddCurrentQuantity.Text))
                {
                    decimal.TryParse(QuickAddCurrentQuantity.Text, out curQty);
                }

                productConfig.Quantity = curQty;

                // A value above QuantityMaximumOrDefault triggers an alert that states the limit.
                if (productConfig.Quantity < product.QuantityMinimumOrDefault)
                    productConfig.Quantity = product.QuantityMinimumOrDefault;
                else if (productConfig.Quantity > product.QuantityMaximumOrDefault)
                {
                    AlertHelper.ShowAlert("Sorry, you can't stock up on this! The max limit is " + product.QuantityMaximumOrDefault.ToString() + " per order.");
                }

                if (await ModifyAddToOrderOverlay.ShouldShow())
                {
                    var overlayPopup = new ModifyAddToOrderOverlay(productConfig);
                    // The popup's answer decides the outcome: true sends the cart request, and
                    // false undoes the loading display without contacting the server.
                    overlayPopup.UpdateCart += async (bool shouldUpdateCart) =>
                    {
                        if (shouldUpdateCart)
                        {
                            await AddProductToCart(context, cartDetail, productConfig);
                        }
                        else
                        {
                            ResetLoadingState();
                        }
                    };
                    await PopupNavigation.Instance.PushAsync(overlayPopup);
                }
                else
                {
                    await AddProductToCart(context, cartDetail, productConfig);
                }
            }
        }

        public async Task AddProductToCart(AppCompatActivity context, CartDetail cartDetail, ProductConfiguration productConfig)
        {
            //get existing lineitem if any, if the product has already been added to cart, update it.
            var existingLineItem = cartDetail?.FindItem(productConfig.Id);

            FdResponse response;
            if (existingLineItem?.CartLineId == null)
            {
                response = await CartService.Instance.AddToCart(productConfig);
            }
            else
            {
                response = await CartService.Instance.UpdateCart(productConfig, existingLineItem.CartLineId);
            }

            if (!response.HasErrors)
            {

                cartDetail = await CartService.Instance.GetCartDetailCached(true);
                // The toast is chosen by matching this exact server text. Any other successful
                // reply is treated as a quantity change.
                if (response.ErrorString.Contains("Item has been added to cart successfully."))
                    Toast.MakeText(context, Resource.String.cart_add_confirmation, ToastLength.Short).Show();
                else
                    Toast.MakeText(context, Resource.String.cart_add_confirmation_change_quantity, ToastLength.Short).Show();
                UpdateBagDisplay(productConfig.Quantity);
                
                if (BusinessPlatform.IsFDR)
                {
                    QuickAddQuantity.Visibility = ViewStates.Visible;
                }
                

                if (!BusinessPlatform.IsFDR)
                {
                    // The shared flag works as a one-shot: if it is set, it is cleared and the
                    // recommendation overlay is skipped for this add.
                    if (HelperMethods.GetSharedBooleanData("isFromRecommendationFragment", context))
                    {
                        HelperMethods.PutSharedBooleanData("isFromRecommendationFragment", false, context);
                    }
                    else if (existingLineItem?.CartLineId == null && RecommendOverlay != null)
                    {
                        // Pair-it suggestions are fetched only for a newly created line on a card
                        // that has the overlay. The overlay opens only when at least one product
                        // id comes back.
                        var recommendedProd = await ProductService.Instance.GetPairIts(product?.ProdId);
                        if (recommendedProd != null && !recommendedProd.HasErrors && recommendedProd.PairItProductIds.Count > 0)
                        {
                            RecommendOverlay.Visibility = ViewStates.Visible;
                            RecommendHeading.Text = recommendedProd.Heading;
                            RecommendHeading.SetTypeface(FontHelper.PrimaryTypeface, Android.Graphics.TypefaceStyle.Bold);
                        }
                    }
                }
            }
            else if (response.Errors.ContainsKey(ApiErrors.HealthWarning))
            {
                // Puts the stepper back to the confirmed quantity, so a retry after the age check
                // starts from that value and not from the rejected one.
                QuickAddCurrentQuantity.Text = QuickAddCurrentQuantityServer.Text;
                alcoholDialogBox(context);
            }
            else
            {
                Toast.MakeText(context, Resource.String.generico_error_message, ToastLength.Short).Show();
                if (BusinessPlatform.IsFDR)
                {
                    decimal currentQuantity = 0;
                    if (!String.IsNullOrEmpty(QuickAddCurrentQuantityServer.Text))
                    {
                        decimal.TryParse(QuickAddCurrentQuantityServer.Text, out currentQuantity);
                    }
                    if (currentQuantity > 0)
                    {
                        QuickAddQuantity.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        QuickAddButton.Visibility = ViewStates.Visible;
                    }
                }
            }
            
            // This block runs after every outcome, ending the loading state that AddToCart
            // started.
            if (QuickAddControl != null)
            {
                QuickAddCurrentQuantityServer.Visibility = ViewStates.Visible;
            }
            LoadingProgressBar.Visibility = ViewStates.Gone;
            QuickAddCurrentQuantityServer.Visibility = ViewStates.Visible;
            isProgressBarLoading = false;
        }

        void alcoholDialogBox(AppCompatActivity context)
        {
            // Builds the age dialog from the health warning HTML. Confirming goes to
            // AlcoholVerify, while declining or dismissing the dialog in any other way goes to
            // closePopupClicked.
            AlertDialog.Builder builder1 = new AlertDialog.Builder(context);

            View dialogView1 = context.LayoutInflater.Inflate(Resource.Layout.alcohol_verification_layout, null);

            WebView webView = dialogView1.FindViewById<WebView>(Resource.Id.alcohol_web_data);
            TextView verify = dialogView1.FindViewById<TextView>(Resource.Id.verify_age);
            TextView decline = dialogView1.FindViewById<TextView>(Resource.Id.decline_to_shop);

            verify.Visibility = ViewStates.Visible;
            decline.Visibility = ViewStates.Visible;

            webView.SetWebViewClient(new WebViewClient());

            webView.Settings.JavaScriptEnabled = true;

            webView.LoadDataWithBaseURL("", AlcoholAcknowledgeHealthWarningRequest.HtmlWarning, "text/html", "UTF-8", "");

            builder1.SetView(dialogView1);

            verify.Click += AlcoholVerify;

            decline.Click += closePopupClicked;

            alcoholDialog = builder1.Show();

            // Subscribed after Show, so the dismiss handler covers every later close, including
            // the Dismiss calls made by both buttons.
            alcoholDialog.DismissEvent += AlcoholDialog_DismissEvent;
        }

        /// <summary>
        /// Undoes the loading display when no request will complete. On IsFDR it brings back the
        /// badge if the confirmed quantity is above 0, and the add button otherwise. Empty text
        /// fails to parse and counts as 0.
        /// </summary>
        private void ResetLoadingState()
        {
            LoadingProgressBar.Visibility = ViewStates.Gone;
            QuickAddCurrentQuantityServer.Visibility = ViewStates.Visible;
            isProgressBarLoading = false;
            if (BusinessPlatform.IsFDR)
            {
                decimal currentQuantity = 0;
                decimal.TryParse(QuickAddCurrentQuantityServer.Text, out currentQuantity);
                if (currentQuantity > 0)
                    QuickAddQuantity.Visibility = ViewStates.Visible;
                else
                    QuickAddButton.Visibility = ViewStates.Visible;
            }
        }

        private void AlcoholDialog_DismissEvent(object sender, EventArgs e)
        {
            closePopupClicked(null, null);
        }

        /// <summary>
        /// Restores the control hidden during loading, using the same confirmed-quantity rule as
        /// ResetLoadingState.
        /// </summary>
        private void closePopupClicked(object sender, EventArgs e)
        {
            if (BusinessPlatform.IsFDR)
            {
                decimal currentQuantity = 0;
                if (!String.IsNullOrEmpty(QuickAddCurrentQuantityServer.Text))
                {
                    decimal.TryParse(QuickAddCurrentQuantityServer.Text, out currentQuantity);
                }
                if (currentQuantity > 0)
                {
                    QuickAddQuantity.Visibility = ViewStates.Visible;
                }
                else
                {
                    QuickAddButton.Visibility = ViewStates.Visible;
                }
            }

            // Dismissing fires DismissEvent, which calls this method again. The IsShowing check
            // makes that second call stop here instead of dismissing twice.
            if (alcoholDialog.IsShowing)
                alcoholDialog.Dismiss();
        }

        public async void AlcoholVerify(object sender, EventArgs e)
        {
            // The dismissal runs closePopupClicked through DismissEvent, so the card controls are
            // restored before the acknowledgement request starts.
            alcoholDialog.Dismiss();
            bool hasAcknowledged = await AlcoholService.Instance.AcknowledgeAlcoholWarning();

            // The retry passes a null cartDetail, so AddProductToCart finds no existing line and
            // sends a plain add. The quantity comes from the stepper text that was reset to the
            // confirmed quantity.
            if (hasAcknowledged)
                AddToCart(contextForAddToCart, null);
        }
    }
}
