/*
 * Binds a list of cart line items to the rows of a list view, reusing row views through a holder
 * object stored in each row's Tag. GetView inflates one of two row layouts depending on
 * BusinessPlatform.IsFDR and looks up every child view once. On every call it rebinds text, fonts,
 * visibility, price styling, quantity controls, the image and the greyed-out state from the line
 * item. Rows are recycled, so most properties are set on every path to stop a row keeping an
 * earlier item's look. Any exception during binding is logged, and the row is returned as it
 * stands.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Square.Picasso;
using BELLERIA.Data;
using Android;
using Android.Content;
using Android.Content.Res;
using AndroidX.AppCompat.App;
using Talvador.Core;
using Talvador.Droid.Shared;
using Android.Graphics;
using Java.Lang;
using Android.Animation;

namespace EvdeRio
{
    public class NonExpressCartAdapter : BaseAdapter<LineItem>
    {
        /// <summary>
        /// The activity supplies the layout inflater, color lookups, and the context and tag used
        /// for Picasso.
        /// </summary>
        AppCompatActivity context;
        /// <summary>
        /// The list is held by reference, not copied, so each call reads whatever the caller's list
        /// holds at that moment.
        /// </summary>
        List<LineItem> nonExpLineItems;

        public NonExpressCartAdapter(AppCompatActivity context, List<LineItem> nonExpLineItems)
        {
            this.context = context;
            this.nonExpLineItems = nonExpLineItems;
        }

        public override LineItem this[int position]
        {
            get { return nonExpLineItems[position]; }
        }

        public override int Count
        {
            // A null list counts as zero rows, so the list view requests no positions. The indexer
            // itself does no null or range check.
            get { return nonExpLineItems == null ? 0 : nonExpLineItems.Count; }
        }

        public override long GetItemId(int position)
        {
            // Ids are the positions themselves, so an item's id changes when items before it are
            // added or removed.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            CartViewHolder cartViewHolder;
            // This is read before the try block, so a position outside the list throws to the
            // caller instead of being logged below.
            var lineItem = nonExpLineItems[position];

            try
            {
                // On first use of a row the layout is inflated and its child views are cached.
                // Later calls for a recycled row take the holder from Tag and skip the lookups.
                if (convertView == null)
                {
                    cartViewHolder = new CartViewHolder();
                    // Both row layouts must contain every id looked up below. A missing id leaves
                    // a null holder field, and binding then fails into the catch.
                    if (BusinessPlatform.IsFDR)
                    {
                        convertView = context.LayoutInflater.Inflate(Resource.Layout.CartRowView, null);
                    }
                    else
                    {
                        convertView = context.LayoutInflater.Inflate(Resource.Layout.CartRowViewPeapod, null);
                    }
                    // The cast yields null if the layout's root is not a LinearLayout, and the
                    // later LayoutTransition assignment would then fail into the catch.
                    cartViewHolder.RowLayout = convertView as LinearLayout;
                    cartViewHolder.DeleteButton = convertView.FindViewById<TextView>(Resource.Id.cartItemDelete);
                    cartViewHolder.ProductName = convertView.FindViewById<TextView>(Resource.Id.productName);
                    cartViewHolder.ProductQty = convertView.FindViewById<TextView>(Resource.Id.productQty);
                    cartViewHolder.ProductSubtotal = convertView.FindViewById<TextView>(Resource.Id.lblSubrow);
                    cartViewHolder.ProductImage = convertView.FindViewById<ImageView>(Resource.Id.productImage);
                    cartViewHolder.Minus = convertView.FindViewById<TextView>(Resource.Id.minus);
                    cartViewHolder.Plus = convertView.FindViewById<TextView>(Resource.Id.plus);
                    cartViewHolder.BrandName = convertView.FindViewById<TextView>(Resource.Id.brandName);
                    cartViewHolder.ProductUnitDesc = convertView.FindViewById<TextView>(Resource.Id.productUnitDesc);
                    cartViewHolder.ProductUnitPrice = convertView.FindViewById<TextView>(Resource.Id.lblUnitSingle);
                    cartViewHolder.ProductPrice = convertView.FindViewById<TextView>(Resource.Id.lblUnitLarger);
                    cartViewHolder.ProductBasePrice = convertView.FindViewById<TextView>(Resource.Id.lblSaleHandler);
                    cartViewHolder.ScalePriceDescText = convertView.FindViewById<TextView>(Resource.Id.lblscalePrice);
                    cartViewHolder.ProductDataLayout = convertView.FindViewById<LinearLayout>(Resource.Id.productData);
                    cartViewHolder.QuickAddQuantity = convertView.FindViewById<TextView>(Resource.Id.quickAddQuantity);
                    cartViewHolder.QuickAddProgress = convertView.FindViewById<ProgressBar>(Resource.Id.quickAddProgress);
                    cartViewHolder.UnavailableView = convertView.FindViewById<LinearLayout>(Resource.Id.unavailableView);
                    cartViewHolder.CouponHeaderSection = convertView.FindViewById<RelativeLayout>(Resource.Id.offerHeaderSection);
                    cartViewHolder.CouponBodySection = convertView.FindViewById<LinearLayout>(Resource.Id.offerBodySection);
                    cartViewHolder.CouponHeaderImage = convertView.FindViewById<ImageView>(Resource.Id.offerHeaderImage);
                    cartViewHolder.CouponExpand = convertView.FindViewById<ImageView>(Resource.Id.imgExpandMyOffer);
                    cartViewHolder.CouponCollapse = convertView.FindViewById<ImageView>(Resource.Id.imgCollapseMyOffer);
                    cartViewHolder.CouponBodyDesc = convertView.FindViewById<TextView>(Resource.Id.couponBodyDesc);
                    cartViewHolder.CouponExpiryDate = convertView.FindViewById<TextView>(Resource.Id.couponBodyExpirydate);
                    cartViewHolder.CouponTapToSave = convertView.FindViewById<TextView>(Resource.Id.txtClip);
                    cartViewHolder.SaveCouponAmount = convertView.FindViewById<TextView>(Resource.Id.couponBodyAmount);
                    cartViewHolder.MainItemViewholder = convertView.FindViewById<RelativeLayout>(Resource.Id.mainItemViewholder);
                    cartViewHolder.CartProductQuickAddSection = convertView.FindViewById<LinearLayout>(Resource.Id.quantitySection);
                    cartViewHolder.ReplaceableRowItemView = convertView.FindViewById<View>(Resource.Id.replaceableCartItem);
                    cartViewHolder.MainListContainer = convertView.FindViewById<RelativeLayout>(Resource.Id.mainListContainer);
                    cartViewHolder.ItemDivider = convertView.FindViewById<View>(Resource.Id.divider);

                    // Storing the holder in Tag is what lets the else branch reuse these lookups
                    // on later calls.
                    convertView.Tag = cartViewHolder;
                    // These accessibility labels do not depend on the item, so they are set once
                    // at inflation.
                    cartViewHolder.Plus.ContentDescription = "Increase Quantity";
                    cartViewHolder.Minus.ContentDescription = "Decrease Quantity";
                }
                else
                {
                    cartViewHolder = convertView.Tag as CartViewHolder;
                }

                cartViewHolder.ProductUnitDesc.Typeface = FontHelper.SecondaryTypeface;
                cartViewHolder.ProductUnitPrice.Typeface = FontHelper.SecondaryTypeface;
                cartViewHolder.ProductBasePrice.Typeface = FontHelper.SecondaryTypeface;
                cartViewHolder.ScalePriceDescText.Typeface = FontHelper.SecondaryTypeface;

                // FDR rows use Newslab fonts for quantity, subtotal and price. The other layout
                // uses the secondary typeface, with the subtotal in bold.
                if (BusinessPlatform.IsFDR)
                {
                    cartViewHolder.ProductQty.Typeface = FontHelper.NewslabBold;
                    cartViewHolder.ProductSubtotal.Typeface = FontHelper.NewslabBold;
                    cartViewHolder.ProductPrice.Typeface = FontHelper.Newslab;
                }
                else
                {
                    cartViewHolder.ProductQty.Typeface = FontHelper.SecondaryTypeface;
                    cartViewHolder.ProductSubtotal.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Bold);
                }

                // The holder records which item the row currently shows, and every read below goes
                // through it.
                cartViewHolder.lineItem = lineItem;
                // These three visibilities are reset on each bind. A recycled row therefore always
                // shows its main content and divider and hides the replaceable view.
                cartViewHolder.ItemDivider.Visibility = ViewStates.Visible;
                cartViewHolder.ReplaceableRowItemView.Visibility = ViewStates.Gone;
                cartViewHolder.MainListContainer.Visibility = ViewStates.Visible;

                // Only the no-coupon case is handled: both coupon sections are hidden. When a
                // coupon exists, the sections keep whatever visibility they already had.
                if (cartViewHolder.lineItem.ProductConfiguration.CachedProduct.Coupon == null)
                {
                    cartViewHolder.CouponHeaderSection.Visibility = ViewStates.Gone;
                    if (cartViewHolder.CouponBodySection.Visibility == ViewStates.Visible)
                    {
                        cartViewHolder.CouponBodySection.Visibility = ViewStates.Gone;
                    }
                }

                cartViewHolder.CouponBodyDesc.Typeface = FontHelper.SecondaryTypeface;
                cartViewHolder.CouponExpiryDate.Typeface = FontHelper.PrimaryTypeface;
                cartViewHolder.SaveCouponAmount.Typeface = FontHelper.PrimaryTypeface;
                cartViewHolder.ProductName.Typeface = FontHelper.SecondaryTypeface;

                cartViewHolder.ProductName.Text = cartViewHolder.lineItem.ProductConfiguration.CachedProduct.ProductName;
                cartViewHolder.BrandName.Text = cartViewHolder.lineItem.ProductConfiguration.CachedProduct.BrandName;
                cartViewHolder.BrandName.Typeface = FontHelper.SecondaryTypeface;

                // A null or empty brand or product name collapses its view, and a non-empty one
                // makes it visible again for recycled rows.
                if (string.IsNullOrEmpty(cartViewHolder.lineItem.ProductConfiguration.CachedProduct.BrandName))
                {
                    cartViewHolder.BrandName.Visibility = ViewStates.Gone;
                }
                else
                {
                    cartViewHolder.BrandName.Visibility = ViewStates.Visible;
                }

                if (string.IsNullOrEmpty(cartViewHolder.lineItem.ProductConfiguration.CachedProduct.ProductName))
                {
                    cartViewHolder.ProductName.Visibility = ViewStates.Gone;
                }
                else
                {
                    cartViewHolder.ProductName.Visibility = ViewStates.Visible;
                }

                // ConfigurationDescription is used whenever it is non-null, even when empty. Only
                // null falls back to the product's SalesUnitDesc.
                if (cartViewHolder.lineItem.ProductConfiguration.ConfigurationDescription != null)
                {
                    cartViewHolder.ProductUnitDesc.Text = cartViewHolder.lineItem.ProductConfiguration.ConfigurationDescription;
                }
                else
                {
                    cartViewHolder.ProductUnitDesc.Text = cartViewHolder.lineItem.ProductConfiguration.CachedProduct.SalesUnitDesc;
                }

                // The unit price is set only when text exists and is cleared otherwise, so a
                // recycled row does not keep the previous item's unit price.
                if (cartViewHolder.lineItem.ProductConfiguration.CachedProduct.UnitPriceText != null && cartViewHolder.lineItem.ProductConfiguration.CachedProduct.UnitPriceText != "")
                {
                    cartViewHolder.ProductUnitPrice.Text = "(" + cartViewHolder.lineItem.ProductConfiguration.CachedProduct.UnitPriceText + ")";
                }
                else
                {
                    cartViewHolder.ProductUnitPrice.Text = "";
                }

                // Zero maps to "FREE". Otherwise the custom format writes a literal dollar sign
                // and two decimals, so 2.5 gives "$2.50". This string only drives the FREE check
                // below; the displayed price comes from the line item's UnitPrice.
                var productPrice = cartViewHolder.lineItem.ProductConfiguration.CachedProduct.CurrentPrice == 0m ? "FREE" : string.Format("{0:$0.00}", cartViewHolder.lineItem.ProductConfiguration.CachedProduct.CurrentPrice);
                cartViewHolder.ProductPrice.Text = cartViewHolder.lineItem.UnitPrice;

                if (BusinessPlatform.IsFDR)
                {
                    // A sale is any current price below the base price, for example 2.99 against
                    // 3.49. The price turns orange and the base price text is shown struck
                    // through. The SubSkuStatus block further down sets ProductPrice's color again
                    // on both its paths, so that later color is the one shown.
                    if (cartViewHolder.lineItem.ProductConfiguration.CachedProduct.CurrentPrice < cartViewHolder.lineItem.ProductConfiguration.CachedProduct.BasePrice)
                    {
                        cartViewHolder.ProductPrice.SetTextColor(HelperMethods.GetColor(Resource.Color.orange, this.context));
                        cartViewHolder.ProductBasePrice.Text = cartViewHolder.lineItem.ProductConfiguration.CachedProduct.BasePriceText;
                        cartViewHolder.ProductBasePrice.Visibility = ViewStates.Visible;
                        cartViewHolder.ProductBasePrice.PaintFlags = PaintFlags.StrikeThruText;
                    }
                    else
                    {
                        cartViewHolder.ProductPrice.SetTextColor(HelperMethods.GetColor(Resource.Color.greenseafood, this.context));
                        cartViewHolder.ProductBasePrice.Visibility = ViewStates.Gone;
                    }
                    
                    // Scale pricing is shown only when the SKU has a non-empty sales unit. The
                    // view is hidden otherwise, so a recycled row does not keep a scale text
                    // that no longer applies.
                    if (cartViewHolder.lineItem.ProductConfiguration.CachedProduct.SkuInfo != null && cartViewHolder.lineItem.ProductConfiguration.CachedProduct.SkuInfo.SalesUnit != "" && cartViewHolder.lineItem.ProductConfiguration.CachedProduct.SkuInfo.SalesUnit != null)
                    {
                        cartViewHolder.ScalePriceDescText.Visibility = ViewStates.Visible;
                        cartViewHolder.ScalePriceDescText.Text = cartViewHolder.lineItem.ProductConfiguration.CachedProduct.SkuInfo.ScalePriceDesc;
                    }
                    else
                    {
                        cartViewHolder.ScalePriceDescText.Visibility = ViewStates.Gone;
                    }
                }
                else
                {
                    // The other layout has three exclusive cases. A sale shows the base price and
                    // hides the scale text. A non-empty sales unit shows the scale description and
                    // hides the base price. Otherwise both are cleared and hidden.
                    if (cartViewHolder.lineItem.ProductConfiguration.CachedProduct.CurrentPrice < cartViewHolder.lineItem.ProductConfiguration.CachedProduct.BasePrice)
                    {
                        cartViewHolder.ProductBasePrice.Text = cartViewHolder.lineItem.ProductConfiguration.CachedProduct.BasePriceText;
                        cartViewHolder.ScalePriceDescText.Text = "";
                        cartViewHolder.ScalePriceDescText.Visibility = ViewStates.Gone;
                        cartViewHolder.ProductBasePrice.Visibility = ViewStates.Visible;
                    }
                    else if (cartViewHolder.lineItem.ProductConfiguration.CachedProduct.SkuInfo != null && cartViewHolder.lineItem.ProductConfiguration.CachedProduct.SkuInfo.SalesUnit != "" && cartViewHolder.lineItem.ProductConfiguration.CachedProduct.SkuInfo.SalesUnit != null)
                    {
                        cartViewHolder.ProductBasePrice.Text = "";
                        cartViewHolder.ScalePriceDescText.Text = cartViewHolder.lineItem.ProductConfiguration.CachedProduct.SkuInfo.ScalePriceDesc;
                        cartViewHolder.ScalePriceDescText.Visibility = ViewStates.Visible;
                        cartViewHolder.ProductBasePrice.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        cartViewHolder.ProductBasePrice.Text = "";
                        cartViewHolder.ScalePriceDescText.Text = "";
                        cartViewHolder.ScalePriceDescText.Visibility = ViewStates.Gone;
                        cartViewHolder.ProductBasePrice.Visibility = ViewStates.Gone;
                    }

                    // This assignment replaces all paint flags with strike-through alone. It runs
                    // even when the base price is hidden, so the text is already struck through
                    // whenever it shows.
                    cartViewHolder.ProductBasePrice.PaintFlags = PaintFlags.StrikeThruText;
                }

                // With no layout transition, visibility and size changes during rebinding are
                // applied without animation.
                cartViewHolder.RowLayout.LayoutTransition = null;
                // In a horizontal LinearLayout parent, a width of 0 with weight 6 makes this
                // column's width come from its weight share, not from its content.
                cartViewHolder.ProductDataLayout.LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent, 6);
                // The "0.##" format drops trailing zeros and keeps at most two decimals, so 1.0
                // gives "1" and 2.50 gives "2.5". The single-unit check below compares against
                // this formatted text.
                var quantity = string.Format("{0:0.##}", cartViewHolder.lineItem.ProductConfiguration.Quantity);
                cartViewHolder.ProductQty.Text = quantity;
                cartViewHolder.ProductQty.ContentDescription = quantity + cartViewHolder.ProductName.Text;
                // Only an exact "1" gets the outline minus icon and the minus_outline id. Other
                // quantities get the regular icon and keep the view's current id.
                if (quantity == "1")
                {
                    cartViewHolder.Minus.SetBackgroundResource(Resource.Drawable.remove_product_icon_outline);
                    cartViewHolder.Minus.Id = Resource.Id.minus_outline;
                }
                else
                {
                    cartViewHolder.Minus.SetBackgroundResource(Resource.Drawable.remove_product_icon);
                }
                cartViewHolder.ProductQty.Enabled = false;
                // Tagging the request with the activity groups this image load with the activity's
                // other loads, so Picasso can pause or cancel them together by that tag.
                Picasso.With(context).Load(cartViewHolder.lineItem.ProductConfiguration.CachedProduct.PrimaryImage).Tag(context).Into(cartViewHolder.ProductImage);
                
                // A zero price replaces the UnitPrice text with "FREE", clears the unit price and
                // colors the price orange. The color block below then sets that color again.
                if (productPrice == "FREE")
                {
                    cartViewHolder.ProductPrice.Text = productPrice;
                    cartViewHolder.ProductUnitPrice.Text = "";
                    cartViewHolder.ProductPrice.SetTextColor(HelperMethods.GetColor(Resource.Color.orange, this.context));
                }
                
                // The delete control is hidden on every row of this list.
                cartViewHolder.DeleteButton.Visibility = ViewStates.Gone;

                // The quantity colors depend on the layout here, but the SubSkuStatus block below
                // sets the quantity text and background color again on both its branches.
                if (BusinessPlatform.IsFDR)
                {                    
                    cartViewHolder.ProductQty.SetBackgroundColor(Color.ParseColor("#c2ddc5"));
                    cartViewHolder.ProductQty.SetTextColor(Color.ParseColor("#408245"));
                }
                else
                {
                    cartViewHolder.ProductQty.SetTextColor(Color.White);
                    cartViewHolder.ProductQty.SetBackgroundResource(Resource.Drawable.quantity_outline);
                }

                // A width of 0 with weight 1 lets the main item area take a weighted share of the
                // row width.
                var mainItemViewLayout = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 0);
                mainItemViewLayout.Weight = 1;
                cartViewHolder.MainItemViewholder.LayoutParameters = mainItemViewLayout;
                var colorMatrix = new ColorMatrix();
                ColorMatrixColorFilter filter = null;

                // A non-empty SubSkuStatus greys out the row. The text turns grey, and the image
                // is drawn at half opacity with saturation 0, which renders it in grayscale.
                if (lineItem != null && !string.IsNullOrEmpty(lineItem.SubSkuStatus))
                {
                    cartViewHolder.BrandName.SetTextColor(HelperMethods.GetColor(Resource.Color.meteorgrey, null));
                    cartViewHolder.ProductName.SetTextColor(HelperMethods.GetColor(Resource.Color.meteorgrey, null));
                    cartViewHolder.ProductSubtotal.SetTextColor(HelperMethods.GetColor(Resource.Color.meteorgrey, null));
                    cartViewHolder.ProductPrice.SetTextColor(HelperMethods.GetColor(Resource.Color.meteorgrey, null));
                    cartViewHolder.ProductQty.SetTextColor(HelperMethods.GetColor(Resource.Color.lightsilvergrey, null));
                    cartViewHolder.ProductQty.SetBackgroundColor(Color.ParseColor("#E6E6FF"));
                    cartViewHolder.ProductUnitPrice.SetTextColor(HelperMethods.GetColor(Resource.Color.meteorgrey, null));
                    cartViewHolder.ProductUnitDesc.SetTextColor(HelperMethods.GetColor(Resource.Color.meteorgrey, null));
                    cartViewHolder.ProductImage.Alpha = 0.5f;
                    colorMatrix.SetSaturation(0);
                    filter = new ColorMatrixColorFilter(colorMatrix);
                    cartViewHolder.ProductImage.SetColorFilter(filter);
                }
                else
                {
                    cartViewHolder.BrandName.SetTextColor(HelperMethods.GetColor(Resource.Color.FDBlue, null));
                    cartViewHolder.ProductName.SetTextColor(HelperMethods.GetColor(Resource.Color.FDBlack, null));
                    cartViewHolder.ProductSubtotal.SetTextColor(Color.Black);
                    cartViewHolder.ProductPrice.SetTextColor(HelperMethods.GetColor(Resource.Color.FDBlack, null));
                    cartViewHolder.ProductQty.SetBackgroundColor(Color.ParseColor("#c2ddc5"));
                    cartViewHolder.ProductQty.SetTextColor(Color.ParseColor("#408245"));
                    cartViewHolder.ProductUnitPrice.SetTextColor(HelperMethods.GetColor(Resource.Color.lightsilvergrey, null));
                    cartViewHolder.ProductUnitDesc.SetTextColor(HelperMethods.GetColor(Resource.Color.lightsilvergrey, null));
                    cartViewHolder.ProductImage.Alpha = 1f;
                    // Saturation 1 gives the identity color matrix, so this filter restores full
                    // color to a row that an earlier bind greyed out.
                    colorMatrix.SetSaturation(1);
                    filter = new ColorMatrixColorFilter(colorMatrix);
                    cartViewHolder.ProductImage.SetColorFilter(filter);
                }

                cartViewHolder.ProductQty.Enabled = false;

                //Bind Unavailability View
                cartViewHolder.UnavailableView.Visibility = ViewStates.Visible;
            }
            catch (System.Exception exc)
            {
                // A failure while binding is logged as a warning and not rethrown, so one bad item
                // does not stop the list from drawing.
                InsightsHelper.Warn(exc);
            }

            // Returns the row as far as it was bound. If inflation itself failed, convertView is
            // still the value that was passed in.
            return convertView;
        }
    }
}
