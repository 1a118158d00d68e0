/*
 * Adapts an order's line items to an ExpandableListView, with one group per distinct GroupName and
 * each item drawn as a product card. The constructor takes the items from the order's cart detail
 * and FillData groups them. With a null order no groups exist and GroupCount is 0. GetChildView
 * binds a ProductViewHolder per card from the cached product and the cached cart quantity. It also
 * wires quick-add buttons that change the cart through the holder's AddToCart and RemoveFromCart.
 * showingQuickAdd records the card whose quick-add control is open, and HideCurrentQuickAdd closes
 * it before another opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Talvador.Core;
using BELLERIA.Data;
using SharedForms.Interfaces;
using Square.Picasso;

namespace EvdeRio {
    public class ShopOrderExpandableAdapter : BaseExpandableListAdapter {

        /// <summary>
        /// Flat list from the order's cart detail. Groups are built from it only when FillData
        /// runs, so FillData must follow any change to it.
        /// </summary>
        public List<LineItem> lineitems;
        AppCompatActivity compatContext;
        /// <summary>
        /// When true, cards hide rating, quick-add, price and base price, and new cards open the
        /// product page on tap. The tap handler is attached only when a card is first inflated.
        /// </summary>
        public bool hideDetails = false;
        /// <summary>
        /// When true, cards hide rating, quick-add, base price and the unavailable overlay but keep
        /// the price visible. Row taps then don't open the product page.
        /// </summary>
        public bool hideForDiffAddress = false;
        public OrderDetail orderDetail;
        /// <summary>
        /// Picks the address locator's container: addressLocatorDynamicContent when true,
        /// frame_container otherwise.
        /// </summary>
        private bool fromGroupScaleFrag = false;
        /// <summary>
        /// The card whose quick-add control was last opened, or null before any.
        /// HideCurrentQuickAdd hides its control.
        /// </summary>
        private ProductViewHolder showingQuickAdd = null;
        /// <summary>
        /// Reloaded from CartService's cached cart before each quantity change and passed to the
        /// holder's add and remove calls.
        /// </summary>
        private CartDetail cartDetail;
        /// <summary>
        /// One entry per distinct GroupName in first-seen order. It is null until FillData runs,
        /// which GroupCount treats as zero groups.
        /// </summary>
        private List<FDRShopOrderDataList> expandListData;

        /// <summary>
        /// Rows are inflated, images loaded and fragments shown through compatContext, so the list
        /// needs it to draw cards.
        /// </summary>
        public ShopOrderExpandableAdapter(OrderDetail orderDetail, AppCompatActivity compatContext = null) {
            this.compatContext = compatContext;
            this.orderDetail = orderDetail;
            if (orderDetail != null) {
            lineitems = orderDetail.CartDetail.GetAllLineItems();
            FillData();
            }
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition) {
            return null;
        }

        public override Java.Lang.Object GetGroup(int groupPosition) {
            return null;
        }

        /// <summary>
        /// Example: items with GroupName A, B, A give two groups, A holding the first and third
        /// items and B the second. Items with a null GroupName form a group too, since Distinct
        /// keeps one null and == matches null to null.
        /// </summary>
        public void FillData() {
            expandListData = new List<FDRShopOrderDataList>();
            FDRShopOrderDataList headerData = null;
            foreach (var name in lineitems.Select(x => x.GroupName).Distinct().ToList()) {
                headerData = new FDRShopOrderDataList();
                headerData.SectionTitle = name;
                headerData.LineItems = lineitems.Where(s => s.GroupName == name).ToList();
                expandListData.Add(headerData);
            }
        }

        public override long GetChildId(int groupPosition, int childPosition) {
            return childPosition;
        }

        public override long GetGroupId(int groupPosition) {
            return groupPosition;
        }

        /// <summary>
        /// Indexes expandListData directly, so FillData must have run before the list asks for
        /// children.
        /// </summary>
        public override int GetChildrenCount(int groupPosition) {
            return expandListData[groupPosition].LineItems.Count;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition) {
            return true;
        }

        public override int GroupCount {
            get {
                if (expandListData != null)
                    return expandListData.Count;
                return 0;
            }
        }

        public override bool HasStableIds {
            get {
                return true;
            }
        }


        /// <summary>
        /// A new header is inflated on every call, whether or not convertView is given. The
        /// header's nested ListView is hidden so only the title shows.
        /// </summary>
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent) {
            View view = convertView;

            try {
                view = compatContext.LayoutInflater.Inflate(Resource.Layout.order_header_row, null);
                var tvTitle = view.FindViewById<TextView>(Resource.Id.orderHeaderTitleTextView);
                var listview = view.FindViewById<ListView>(Resource.Id.orderRowListView);
                listview.Visibility = ViewStates.Gone;
                if (tvTitle != null) {
                    tvTitle.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.brandPink, compatContext));
                    tvTitle.Typeface = Talvador.Droid.Shared.FontHelper.SecondaryTypeface;
                    tvTitle.Text = expandListData[groupPosition].SectionTitle;
                    tvTitle.SetAllCaps(false);
                    tvTitle.SetTextColor(HelperMethods.GetColor(Resource.Color.newWhiteColor, compatContext));
                    tvTitle.SetTextSize(Android.Util.ComplexUnitType.Sp, 13);
                }
                // Each group expands itself as its header is drawn, so every section shows its
                // items. This needs parent to be the ExpandableListView; a failed cast is caught
                // and logged below.
                var elv = (ExpandableListView)parent;
                elv.ExpandGroup(groupPosition);
            }
            catch (Exception ex) {
                // On failure the warning is logged and whichever view was reached is returned.
                InsightsHelper.Warn(ex);
            }
            return view;
        }

        /// <summary>
        /// Reuses convertView only when its Tag already holds a ProductViewHolder; otherwise it
        /// inflates a new card. Click handlers are attached only at inflation, so a recycled card
        /// doesn't gain duplicate handlers. Every visible field is then rebound for the product at
        /// this position.
        /// </summary>
        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent) {
            try {
                ProductViewHolder holder;
                Product product = expandListData[groupPosition].LineItems[childPosition].ProductConfiguration.CachedProduct;

                if (convertView == null || !(convertView.Tag is ProductViewHolder)) {
                    convertView = compatContext.LayoutInflater.Inflate(Resource.Layout.product_card, null);
                    if (hideDetails) {
                        // Tap-to-open is attached only if hideDetails is true when the card is
                        // inflated.
                        convertView.Click += (sender, e) => { ProductRowClick(sender, e); };
                    }
                    holder = new ProductViewHolder(convertView, null);
                    if (holder.RecommendButton != null) {
                        // Handlers read holder.product when clicked. Since that is reassigned on
                        // each bind, a recycled card acts on the product it currently shows.
                        holder.RecommendButton.Click += (sender, e) => {
                            holder.RecommendOverlay.Visibility = ViewStates.Gone;
                            holder.RecommendSmallHeading.Visibility = ViewStates.Visible;
                            HelperMethods.LoadRecommendedProducts(holder.product, compatContext);
                        };
                    }

                    if (holder.RecommendOverlayClose != null) {
                        holder.RecommendOverlayClose.Click += (sender, e) => {
                            holder.RecommendOverlay.Visibility = ViewStates.Gone;
                            holder.RecommendSmallHeading.Visibility = ViewStates.Visible;
                        };
                    }

                    if (holder.RecommendSmallHeading != null) {
                        holder.RecommendSmallHeading.Click += (sender, e) => {
                            HelperMethods.LoadRecommendedProducts(holder.product, compatContext);
                        };
                    }

                    holder.QuickAddButton.Click += (sender, e) => { ShowAddToCart(holder, convertView); };
                    holder.QuickAddQuantity.Click += (sender, e) => { ShowAddToCart(holder, convertView); };
                    holder.QuickAddDecrement.Click += (sender, e) => { QuickDecrementFromCart(holder); };
                    holder.QuickAddIncrement.Click += (sender, e) => { QuickIncrementCart(holder); };
                }
                else {
                    holder = convertView.Tag as ProductViewHolder;
                }

                // Set on both paths so ProductRowClick and later binds can recover the holder from
                // the view.
                convertView.Tag = holder;
                holder.product = product;
                // The recommendation overlay and its heading start hidden on every bind; the
                // recommend buttons reveal the heading.
                if (holder.RecommendOverlay != null) {
                    holder.RecommendOverlay.Visibility = ViewStates.Gone;
                    holder.RecommendSmallHeading.Visibility = ViewStates.Gone;
                }

                // A new tag object per bind ties the quick-add section to the current product.
                var quickAddProductHolder = new QuickAddProductHolder();
                quickAddProductHolder.product = product;
                holder.QuickAddSection.Tag = quickAddProductHolder;

                // Only the non-alcohol branch sets QuickAddButton.Enabled to true. For alcohol it
                // keeps the state set earlier on this card.
                if (holder.product.IsAlcohol) {
                    holder.WineLogo.Visibility = ViewStates.Visible;
                }
                else {
                    holder.QuickAddButton.Enabled = true;
                    holder.WineLogo.Visibility = ViewStates.Gone;
                }

                if (product.BrandName != null) {
                    holder.BrandName.SetMaxLines(1);
                    holder.BrandName.Text = product.BrandName;
                    holder.BrandName.Visibility = ViewStates.Visible;
                }
                else {
                    holder.BrandName.Visibility = ViewStates.Gone;
                }

                holder.ProductName.Ellipsize = TextUtils.TruncateAt.End;
                holder.ProductName.SetMaxLines(3);
                holder.ProductName.Text = product.ProductName;

                // Hidden when the rating is null or 0. Otherwise the value is converted through
                // decimal to the float the rating bar takes.
                if (product.ExpertRating != null && product.ExpertRating != 0) {
                    holder.ProductRating.Visibility = ViewStates.Visible;
                    holder.ProductRating.Rating = (float)(decimal)product.ExpertRating;
                }
                else {
                    holder.ProductRating.Visibility = ViewStates.Gone;
                }

                string priceText;
                
                // UnitPrice and SalesUnitDesc are cleared when no value is present. Price is written
                // only when a value is present, so a recycled row whose product lacks it keeps the
                // text from the product it showed before.
                if (product.UnitPriceText != null && product.UnitPriceText != "") {
                    // Example: UnitPriceText 2.50 is shown as ($2.50).
                    priceText = "($" + product.UnitPriceText + ")";
                    holder.UnitPrice.Text = priceText;
                }
                else {
                    holder.UnitPrice.Text = "";
                }

                if (product.SalesUnitDesc != null) {
                    holder.SalesUnitDesc.Text = product.SalesUnitDesc;
                }
                else {
                    holder.SalesUnitDesc.Text = "";
                }

                if (product.PriceText != null) {
                    holder.Price.Text = product.PriceText;
                }



                // A lower current price shows the struck-through base price. Otherwise a scale
                // price description is shown only when the SKU has a sales unit. When neither
                // applies, both views are hidden.
                if (product.CurrentPrice < product.BasePrice) {
                    holder.BasePrice.Text = product.BasePriceText;
                    holder.ScalePriceDesc.Visibility = ViewStates.Gone;
                    holder.BasePrice.Visibility = ViewStates.Visible;
                    // PaintFlags is replaced, not combined, so any other paint flags on that view
                    // are cleared.
                    holder.BasePrice.PaintFlags = PaintFlags.StrikeThruText;
                }
                else if (product.SkuInfo != null && product.SkuInfo.SalesUnit != "" && product.SkuInfo.SalesUnit != null) {
                    holder.ScalePriceDesc.Visibility = ViewStates.Visible;
                    holder.BasePrice.Visibility = ViewStates.Gone;
                    holder.ScalePriceDesc.Text = product.SkuInfo.ScalePriceDesc;
                }
                else {
                    holder.ScalePriceDesc.Visibility = ViewStates.Gone;
                    holder.BasePrice.Visibility = ViewStates.Gone;
                }


                // Any flag other than kosher or organic hides the info flag. With no flag, or a
                // kosher or organic one, the limited quantity notice may show instead. That branch
                // is skipped when SkuInfo is null.
                if (product.FlagText?.Length > 0 && !IsFlagKosherOrOrganic(product.FlagText)) {
                    holder.InfoFlag.Visibility = ViewStates.Gone;
                }
                else if (product.SkuInfo != null && product.SkuInfo.LimitedQuantity && !hideDetails && !BELLERIA.Data.BusinessPlatform.IsFDR) {
                    holder.InfoFlagText.Text = Talvador.Core.Constants.LIMITED_QUANTITY;
                    holder.InfoFlag.Visibility = ViewStates.Visible;
                }
                else {
                    holder.InfoFlag.Visibility = ViewStates.Gone;
                    holder.InfoFlagText.Text = "";
                }

                // The cart quantity comes from CartService's cached cart, not from the card. It is
                // 0 when no cart is cached or the product isn't in it. holder.currentQuantity is
                // written only when the item is found.
                decimal currentQuantity = 0;

                var lineItem = CartService.Instance._cachedCartDetail?.FindItem(product.ProdId);


                if (lineItem != null) {
                    currentQuantity = lineItem.ProductConfiguration.Quantity;
                    holder.currentQuantity = currentQuantity;
                }

                holder.UpdateBagDisplay(currentQuantity);

                // The quick-add control closes on every bind, so a recycled card never shows
                // another product's open control.
                holder.QuickAddControl.Visibility = ViewStates.Gone;

                // Requests are tagged with the activity, so Picasso can pause or cancel them by
                // that tag.
                Picasso.With(compatContext).Load(product.PrimaryImage).Tag(compatContext).Into(holder.ProductImage);
                

                // An unavailable product gets the opaque overlay and a disabled quick-add button.
                if (!product.Available) {
                    holder.OpaqueCardView.Visibility = ViewStates.Visible;
                    holder.QuickAddButton.Enabled = false;
                }
                else if (holder.OpaqueCardView != null) {
                    holder.OpaqueCardView.Visibility = ViewStates.Gone;
                }

                // These two blocks run after the other visibility settings and override them.
                // hideForDiffAddress runs last, so with both flags set the price ends visible.
                if (hideDetails) {
                    holder.ProductRating.Visibility = ViewStates.Gone;
                    holder.QuickAddSection.Visibility = ViewStates.Gone;
                    holder.Price.Visibility = ViewStates.Gone;
                    holder.BasePrice.Visibility = ViewStates.Gone;
                }

                if (hideForDiffAddress) {
                    holder.ProductRating.Visibility = ViewStates.Gone;
                    holder.QuickAddSection.Visibility = ViewStates.Gone;
                    holder.Price.Visibility = ViewStates.Visible;
                    holder.BasePrice.Visibility = ViewStates.Gone;
                    holder.OpaqueCardView.Visibility = ViewStates.Gone;
                }

                // The express flag shows only when the user is express-eligible, the product is an
                // express item, and the express context is off.
                if(ExpressService.Instance.ExpressEligible && ExpressService.Instance.CheckIfExpressItem(holder.product.ProdId) && !ExpressService.Instance.ExpressContextEnabled) {
                    holder.ExpressFlag.Visibility = ViewStates.Visible;
                }
                else {
                    holder.ExpressFlag.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception e) {
                // Errors are written to the console with the location of the first stack frame.
                // The possibly partly bound view is still returned.
                var st = new System.Diagnostics.StackTrace(e, true);
                Console.WriteLine("Line: " + st.GetFrame(0).GetFileLineNumber());
            }
            return convertView;
        }

        public static bool IsFlagKosherOrOrganic(string flag) {
            if (string.IsNullOrEmpty(flag)) {
                return false;
            }

            // Whole-string, case-insensitive match: "Organic" and "KOSHER" match, "organic
            // produce" doesn't. Null or empty returns false.
            return "kosher".Equals(flag.ToLowerInvariant()) || "organic".Equals(flag.ToLowerInvariant());
        }

        /// <summary>
        /// Reads the displayed quantity, which is 0 if empty or unparsable. At the product minimum
        /// the item is removed, the server quantity is shown as 0 and the open quick-add is closed.
        /// Otherwise one increment is subtracted and the cart updated. Example: with minimum 1 and
        /// increment 1, showing 3 gives 2, and showing 1 removes the item.
        /// </summary>
        private async void QuickDecrementFromCart(ProductViewHolder holder) {
            cartDetail = await CartService.Instance.GetCartDetailCached();
            decimal qty = 0;
            if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantity.Text)) {
                decimal.TryParse(holder.QuickAddCurrentQuantity.Text, out qty);
            }

            // Only a quantity exactly equal to the minimum removes the item; any other value is
            // decremented.
            if (qty == holder.product.QuantityMinimumOrDefault) {
                holder.RemoveFromCart(compatContext, cartDetail);
                holder.QuickAddCurrentQuantityServer.Text = "0";
                HideCurrentQuickAdd();
            }
            else {
                qty -= holder.product.QuantityIncrementOrDefault;
                holder.QuickAddDecrement.SetImageResource(Resource.Drawable.carat_qty_left);
                holder.QuickAddCurrentQuantity.Text = string.Format("{0:0.##}", qty);
                holder.AddToCart(compatContext, cartDetail);
            }

            holder.UpdateBagDisplay(qty);
        }

        /// <summary>
        /// Adds one increment to the displayed quantity. If the result passes the maximum, an alert
        /// names the limit and nothing changes. Example: with maximum 6 and increment 1, showing 6
        /// gives 7 and the alert, while showing 5 gives 6 and updates the cart.
        /// </summary>
        private async void QuickIncrementCart(ProductViewHolder holder) {
            cartDetail = await CartService.Instance.GetCartDetailCached();
            decimal qty = 0;
            if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantity.Text)) {
                decimal.TryParse(holder.QuickAddCurrentQuantity.Text, out qty);
            }
            qty += holder.product.QuantityIncrementOrDefault;
            if (qty > holder.product.QuantityMaximumOrDefault) {
                AlertHelper.ShowAlert("Sorry, you can't stock up on this! The max limit is " + holder.product.QuantityMaximumOrDefault + " per order.");
                return;
            }
            if (qty <= holder.product.QuantityMaximumOrDefault) {
                holder.QuickAddCurrentQuantity.Text = string.Format("{0:0.##}", qty);
                holder.AddToCart(compatContext, cartDetail);
            }
            // The decrement button shows an arrow above the minimum and a remove icon at it. In
            // the remove case its Id is set to the delete string resource id.
            if (qty > holder.product.QuantityMinimumOrDefault) {
                holder.QuickAddDecrement.SetImageResource(Resource.Drawable.carat_qty_left);
            }
            else if (qty == holder.product.QuantityMinimumOrDefault) {
                holder.QuickAddDecrement.SetImageResource(Resource.Drawable.remove_from_cart);
                holder.QuickAddDecrement.Id = Resource.String.delete;
            }
        }

        /// <summary>
        /// Without a current address, the holder is stored in CartHelper and the address locator is
        /// opened as a popup, where login and sign-up both go back. With an address, products that
        /// have variations or are alcohol open the product page instead. Any other product opens
        /// its quick-add control at no less than the product minimum.
        /// </summary>
        public async void ShowAddToCart(ProductViewHolder holder, View convertView) {
            holder.QuickAddDecrement.Visibility = ViewStates.Visible;
            holder.QuickAddCurrentQuantity.Visibility = ViewStates.Visible;
            holder.QuickAddIncrement.Visibility = ViewStates.Visible;

            if (AddressService.Instance.CurrentAddress == null) {
                AndroidX.Fragment.App.Fragment addressLocatorFragment;

                addressLocatorFragment = compatContext?.SupportFragmentManager?.FindFragmentByTag("AddressLocator");

                // An existing locator is removed first, so the new one is the only fragment tagged
                // AddressLocator.
                if (addressLocatorFragment != null && addressLocatorFragment.GetType() == typeof(AddressLocatorModuleFragment) && !compatContext.IsFinishing) {
                    compatContext.SupportFragmentManager.BeginTransaction()
                    .SetCustomAnimations(Resource.Animation.animation_enter, Resource.Animation.animation_leave, Resource.Animation.animation_enter, Resource.Animation.animation_leave)
                    .Remove(addressLocatorFragment).Commit();
                }

                CartHelper.ProductViewHolder = holder;
                AddressLocatorModuleFragment fragment = AddressLocatorModuleFragment.newInstance(AddressLocatorModuleEnum.POPUP, true, compatContext);
                fragment.LoginClick += OnClickLogin;
                fragment.SignUpClick += OnClickLogin;
                fragment.disableMenu = true;
                int containerId = Resource.Id.frame_container;
                if (fromGroupScaleFrag) {
                    containerId = Resource.Id.addressLocatorDynamicContent;
                }
                else {
                    containerId = Resource.Id.frame_container;
                }
                if (!compatContext.IsFinishing) {
                    compatContext.SupportFragmentManager.BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.animation_enter, Resource.Animation.animation_leave, Resource.Animation.animation_enter, Resource.Animation.animation_leave)
                        .Replace(containerId, fragment, "AddressLocator").AddToBackStack("AddressLocator").Commit();
                    // Raises the container above its siblings so the popup is drawn on top.
                    compatContext.FindViewById(containerId).BringToFront();
                }
            }
            else {
                // The detail is loaded first, and any variation sends the user to the product
                // page.
                var productDetail = await holder.product.GetDetail();
                if (productDetail.Variations != null && productDetail.Variations.Any()) {
                    ShowProduct(holder.product, Resource.Id.frame_container);
                    return;
                }

                cartDetail = await CartService.Instance.GetCartDetailCached();
                // Closes the previously open card before this one is recorded as showingQuickAdd.
                HideCurrentQuickAdd();
                showingQuickAdd = holder;

                if (!holder.product.IsAlcohol) {
                    holder.ShowQuickAdd();
                }
                else {
                    ShowProduct(holder.product, Resource.Id.frame_container);
                    return;
                }

                decimal qty = 0;
                if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantity.Text)) {
                    decimal.TryParse(holder.QuickAddCurrentQuantity.Text, out qty);
                }

                if (qty < holder.product.QuantityMinimumOrDefault) {
                    // Example: an empty field with minimum 1 gives qty 1.
                    qty = holder.product.QuantityMinimumOrDefault;
                }

                if (qty > holder.product.QuantityMinimumOrDefault) {
                    holder.QuickAddDecrement.SetImageResource(Resource.Drawable.carat_qty_left);
                }
                else {
                    holder.QuickAddDecrement.SetImageResource(Resource.Drawable.remove_from_cart);
                    holder.QuickAddDecrement.Id = Resource.String.delete;
                }

                decimal currentQty = 0;
                if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantityServer.Text)) {
                    decimal.TryParse(holder.QuickAddCurrentQuantityServer.Text, out currentQty);
                }

                // When the server quantity is 0 or differs from qty, the stepper is hidden and the
                // cart is updated. Example: a field of 1 with a server value of 0 adds the item. A
                // field of 2 with a server value of 2 sends nothing.
                if (currentQty == 0 || qty != currentQty) {
                    holder.QuickAddDecrement.Visibility = ViewStates.Invisible;
                    holder.QuickAddCurrentQuantity.Visibility = ViewStates.Invisible;
                    holder.QuickAddIncrement.Visibility = ViewStates.Invisible;
                    holder.AddToCart(compatContext, cartDetail);
                }
                holder.QuickAddCurrentQuantity.Text = string.Format("{0:0.##}", qty);
                // The quantity badge and the bag display show the server quantity, not the
                // requested one.
                holder.QuickAddQuantity.Text = string.Format("{0:0.##}", currentQty);
                holder.UpdateBagDisplay(currentQty);
                if (holder.RecommendOverlay != null) {
                    // Sizes the overlay to the card's current height.
                    holder.RecommendOverlay.LayoutParameters = new RelativeLayout.LayoutParams(new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, convertView.Height));
                }
            }

        }

        /// <summary>
        /// Hides the recorded card's quick-add control and recommendation overlay. showingQuickAdd
        /// keeps pointing at that card until ShowAddToCart replaces it.
        /// </summary>
        public void HideCurrentQuickAdd() {
            if (showingQuickAdd != null) {
                showingQuickAdd.QuickAddControl.Visibility = ViewStates.Gone;
                if (showingQuickAdd.RecommendOverlay != null) {
                    showingQuickAdd.RecommendOverlay.Visibility = ViewStates.Gone;
                }
            }

            if (showingQuickAdd != null) {
                showingQuickAdd.QuickAddControl.Visibility = ViewStates.Gone;
                if (showingQuickAdd.RecommendOverlay != null) {
                    showingQuickAdd.RecommendOverlay.Visibility = ViewStates.Gone;
                }
            }
        }

        private void ProductRowClick(object sender, EventArgs e) {
            // The holder is recovered from the tapped card's Tag and stored in CartHelper, even
            // when hideForDiffAddress keeps the product page closed.
            CartHelper.ProductViewHolder = ((View)sender).Tag as ProductViewHolder;
            if (!hideForDiffAddress)
                ShowProduct((((View)sender).Tag as ProductViewHolder).product, Resource.Id.containerLayout);
        }

        /// <summary>
        /// Wraps a Product in a Java object, since a View's Tag takes Java.Lang.Object.
        /// </summary>
        class QuickAddProductHolder : Java.Lang.Object {
            public Product product;
        }

        /// <summary>
        /// Opens the product page through the Forms helper. A null product is ignored, and
        /// containerId isn't read.
        /// </summary>
        private void ShowProduct(Product product, int containerId) {
            if (product != null) {
                FormsHelperMethods.FormsHelper.ShowPDP(product);
            }
        }

        /// <summary>
        /// Login and sign-up from the address locator both just press back. Failures are written to
        /// the console.
        /// </summary>
        private void OnClickLogin() {
            try {
                compatContext.OnBackPressed();
            }
            catch (Exception ex) {
                Console.WriteLine(ex);
            }
        }
    }
}
