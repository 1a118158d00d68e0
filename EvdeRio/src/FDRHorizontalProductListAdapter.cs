/*
 * Feeds a horizontal RecyclerView of small product cards. The constructor keeps only available
 * products, puts out-of-stock ones last, and moves featured products to slots taken from the
 * shared HookLogicHelper index list. The resulting list backs both allProducts and shownProducts.
 * OnCreateViewHolder sizes every card from the screen width, and OnBindViewHolder fills each card
 * with name, prices, flags, cart quantity and image, and wires the quick-add and recommendation
 * clicks. A tap on a card reaches OnClick, which opens the product detail through the
 * AddToCartProduct made by the latest bind and then raises ItemClick with the position.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using EvdeRio;
using Java.Util;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Window = Android.Views.Window;

namespace EvdeRio
{
    class FDRHorizontalProductListAdapter : RecyclerView.Adapter
    {
        AndroidX.AppCompat.App.AppCompatActivity context;
        /// <summary>
        /// The constructor assigns this same list object to shownProducts, so a reorder of one
        /// shows in the other. ItemCount, binding and clicks all read shownProducts.
        /// </summary>
        List<Product> allProducts;
        List<Product> shownProducts;

        public BELLERIA.Data.Refine.FilterOption CurrentFilter { get; set; }
        public event EventHandler<int> ItemClick;
        CartDetail cartDetail;
        /// <summary>
        /// Both flags are read only inside OnBindViewHolder, so a change reaches a card only on its
        /// next bind; NotifyDataSetChanged rebinds all of them.
        /// </summary>
        public bool HideDetails = false;
        public bool HideForDiffAddress = false;
        /// <summary>
        /// Replaced on every bind. OnClick and the quick-add handlers read this field when they
        /// run, so they use whichever instance the most recent bind created.
        /// </summary>
        AddToCartProduct addTocartObj;
        /// <summary>
        /// -1 means nothing has been tapped yet; OnClick sets it to the tapped position.
        /// </summary>
        int selectedProduct;
        bool fromGroupScaleFrag = false;
        LoginClickHelper loginClickHelper;
        /// <summary>
        /// Stays 0 until the first OnCreateViewHolder computes it, and is then reused for every
        /// later card.
        /// </summary>
        int itemWidth;

        /// <summary>
        /// A View's Tag must be a Java object, so the managed Product is wrapped in this
        /// Java.Lang.Object to be stored on QuickAddSection.
        /// </summary>
        private class QuickAddProductHolder : Java.Lang.Object
        {
            public Product product;
        }

        public FDRHorizontalProductListAdapter(AndroidX.AppCompat.App.AppCompatActivity context, List<Product> products, CartDetail cartDetail, bool fromGroupScaleFrag = false)
        {
            this.context = context;
            this.cartDetail = cartDetail;
            this.fromGroupScaleFrag = fromGroupScaleFrag;

            // A null product list gives an empty adapter rather than an exception.
            if (products != null)
            {
                //Filter out unavailable items.
                allProducts = new List<Product>(products.Where(p => p.Available));
            }
            else
            {
                allProducts = new List<Product>();
            }
            // Order matters: stock ordering runs first, and featured placement runs on its result
            // so the featured slots are final.
            SortAvailableToBottom();
            SortAdproducts();
            selectedProduct = -1;
            shownProducts = allProducts;
            
            loginClickHelper = new LoginClickHelper(context);
        }
        /// <summary>
        /// Keeps products that are available or not limited-quantity, then moves the unavailable
        /// ones to the end. FindAll keeps their order, so [A, x, B, y] with x and y unavailable
        /// becomes [A, B, x, y].
        /// </summary>
        public void SortAvailableToBottom()
        {
            allProducts = new List<Product>(allProducts.Where(p => p.Available || !p.SkuInfo.LimitedQuantity));
            List<Product> outstockedProducts = allProducts.FindAll(p => !p.Available);
            allProducts.RemoveAll(p => !p.Available);
            allProducts.AddRange(outstockedProducts);
        }
        public void SortAdproducts()
        {
            // RemoveAt below takes indices out of this list from HookLogicHelper.instance, so each
            // placement consumes one index.
            var Featuredindexes = HookLogicHelper.instance.featuredIndices;
            var allProductsTemp = allProducts;
            var featuredProducts = allProductsTemp.Where(p => p.IsFeatured).ToList();
            // Example: list [A, B, F1, C, F2] with indices [0, 3]. F1 moves to 0, giving [F1, A,
            // B, C, F2] and indices [3]. F2 then moves to 3, giving [F1, A, B, F2, C]. If the
            // first remaining index is past the end, no later featured product moves either.
            for (int i = 0; i < featuredProducts.Count; i ++)
            {
                // The target index must fall within the list, otherwise the item stays where it
                // is. Featured products are taken from a snapshot in their original order, so
                // each one is moved at most once.
                if (Featuredindexes.Count != 0 && Featuredindexes.First() < allProducts.Count)
                {
                    var objadd = featuredProducts[i];
                    // The item is removed before it is inserted, so the target index counts
                    // positions in the list without it.
                    allProducts.RemoveAt(allProducts.IndexOf(objadd));
                    allProducts.Insert(Featuredindexes.First(), objadd);
                    Featuredindexes.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Reloads the cart from CartService's cache and redraws every card. OnBindViewHolder reads
        /// quantities from CartService.Instance._cachedCartDetail rather than from this field.
        /// </summary>
        async void GetCart()
        {
            cartDetail = await CartService.Instance.GetCartDetailCached(false);
            NotifyDataSetChanged();
        }

        public override int ItemCount
        {
            get { return shownProducts.Count; }
        }


        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Returning the position gives every row its own view type, so RecyclerView only reuses a
        /// holder for the same position.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            try
            {
                // Any exception in this body lands in the catch at the end, so the card keeps
                // whatever was set before the throw.
                var viewHolder = holder as ProductViewHolder;
                Product product = shownProducts[position];
                addTocartObj = new AddToCartProduct(context);
                viewHolder.product = product;

                HelperMethods.DisplayCouponView(viewHolder.FoodCouponView, viewHolder.product);

                // Reset first; the cart quantity lookup near the end of the bind supplies the real
                // value.
                viewHolder.QuickAddCurrentQuantity.Text = "0";

                // The HasOnClickListeners checks attach each handler only once per holder. The
                // handlers read viewHolder.product when clicked, so they act on whichever product
                // was bound last.
                if (viewHolder.RecommendButton != null && viewHolder.RecommendButton.HasOnClickListeners == false)
                {
                    viewHolder.RecommendButton.Click += (sender, e) =>
                    {
                        viewHolder.RecommendOverlay.Visibility = Android.Views.ViewStates.Gone;
                        viewHolder.RecommendSmallHeading.Visibility = Android.Views.ViewStates.Visible;
                        HelperMethods.LoadRecommendedProducts(viewHolder.product, context);
                    };
                }
                if (viewHolder.RecommendOverlayClose != null && viewHolder.RecommendOverlayClose.HasOnClickListeners == false)
                {
                    viewHolder.RecommendOverlayClose.Click += (sender, e) =>
                    {
                        viewHolder.RecommendOverlay.Visibility = Android.Views.ViewStates.Gone;
                        viewHolder.RecommendSmallHeading.Visibility = Android.Views.ViewStates.Visible;
                    };
                }
                if (viewHolder.RecommendSmallHeading != null && viewHolder.RecommendSmallHeading.HasOnClickListeners == false)
                {
                    viewHolder.RecommendSmallHeading.Click += (sender, e) =>
                    {
                        HelperMethods.LoadRecommendedProducts(viewHolder.product, context);
                    };
                }

                addTocartObj.fromGroupScaleFrag = fromGroupScaleFrag;
                // Each new AddToCartProduct gets its own subscription, which forwards login
                // requests to the shared loginClickHelper.
                addTocartObj.LoginBtnClick += (sender, mode) =>
                {
                    loginClickHelper.AddTocartObj_LoginBtnClick(sender, mode);
                };

                if (viewHolder.QuickAddButton.HasOnClickListeners == false)
                {
                    viewHolder.QuickAddButton.Click += (a, b) =>
                    {
                        addTocartObj.ShowAddToCart(viewHolder, holder.ItemView,true);
                    };
                }
                if (viewHolder.QuickAddQuantity.HasOnClickListeners == false)
                {
                    viewHolder.QuickAddQuantity.Click += (a, b) =>
                    {
                        addTocartObj.ShowAddToCart(viewHolder, holder.ItemView, true);
                    };
                }

                // The recommendation overlay and its small heading start hidden on every bind; the
                // recommend button later shows the heading.
                if (viewHolder.RecommendOverlay != null)
                {
                    viewHolder.RecommendOverlay.Visibility = Android.Views.ViewStates.Gone;
                    viewHolder.RecommendSmallHeading.Visibility = Android.Views.ViewStates.Gone;
                }
                var quickAddProduct = new QuickAddProductHolder();
                quickAddProduct.product = product;
                viewHolder.QuickAddSection.Tag = quickAddProduct;

                if (viewHolder.product.IsAlcohol)
                {
                    viewHolder.WineLogo.Visibility = Android.Views.ViewStates.Visible;
                }
                else
                {
                    viewHolder.QuickAddButton.Enabled = true;
                    viewHolder.WineLogo.Visibility = Android.Views.ViewStates.Gone;
                }

                if (product.BrandName != null)
                {
                    viewHolder.BrandName.SetMaxLines(1);
                    viewHolder.BrandName.Text = product.BrandName;
                    viewHolder.BrandName.Visibility = Android.Views.ViewStates.Visible;
                }
                else
                {
                    viewHolder.BrandName.Visibility = Android.Views.ViewStates.Gone;
                }
                viewHolder.ProductName.Ellipsize = TextUtils.TruncateAt.End;
                viewHolder.ProductName.SetMaxLines(3);
                viewHolder.ProductName.Text = product.ProductName;


                // A rating of 0 is treated like no rating. The nullable value goes through decimal
                // before float because the bar takes a float.
                if (product.ExpertRating != null && product.ExpertRating != 0)
                {
                    viewHolder.ProductRating.Visibility = Android.Views.ViewStates.Visible;
                    viewHolder.ProductRating.Rating = (float)(decimal)product.ExpertRating;
                }
                else
                {
                    viewHolder.ProductRating.Visibility = Android.Views.ViewStates.Gone;
                }

                // Example: UnitPriceText "2.99/lb" shows as "($2.99/lb)".
                if (product.UnitPriceText != null && product.UnitPriceText != "")
                {
                    string u_price = "($" + product.UnitPriceText + ")";
                    viewHolder.UnitPrice.Text = u_price;
                    viewHolder.UnitPrice.ContentDescription = "Unit Price" + viewHolder.UnitPrice.Text;
                }

                // The unit price is hidden when it is missing or is the same text as the main
                // price, so the same figure is not shown twice.
                if (product.UnitPriceText == null || product.UnitPriceText == product.PriceText)
                {
                    viewHolder.UnitPrice.Visibility = Android.Views.ViewStates.Gone;
                }
                else
                {
                    viewHolder.UnitPrice.Visibility = Android.Views.ViewStates.Visible;
                }


                if (product.SalesUnitDesc != null)
                {                  
                    viewHolder.SalesUnitDesc.Text = product.SalesUnitDesc;
                    viewHolder.SalesUnitDesc.Visibility = Android.Views.ViewStates.Visible;
                }
                else
                {
                    viewHolder.SalesUnitDesc.Visibility = Android.Views.ViewStates.Gone;
                }

                viewHolder.Price.Typeface = Talvador.Droid.Shared.FontHelper.PrimaryTypeface;


                // Without a promo, "{0:$0.00}" prints a literal dollar sign and two decimals:
                // CurrentPrice 3.5 with SalesUnitText "/ea" gives "$3.50/ea". The struck-through
                // base price is hidden.
                if (product.PromoPrice == null)
                {
                    
                    string price = string.Format("{0:$0.00}", product.CurrentPrice);
                    string price_sales_unit_text = product.SalesUnitText;
                    viewHolder.Price.Text = price + price_sales_unit_text;
                    viewHolder.Price.SetTextColor(HelperMethods.GetColor(Resource.Color.price_text, context));
                    viewHolder.BasePrice.Visibility = Android.Views.ViewStates.Gone;
                    viewHolder.Price.ContentDescription = "Price" + viewHolder.Price.Text;
                }
                else
                {
                    // With a promo, the current price is shown in red and the base price is shown
                    // struck through beside it.
                    if (product.CurrentPriceWithUnit != null && product.BasePriceSimpleText != null)
                    {
                        viewHolder.Price.Text = product.CurrentPriceWithUnit;
                        viewHolder.Price.SetTextColor(HelperMethods.GetColor(Resource.Color.red2, context));
                        viewHolder.BasePrice.Text = product.BasePriceSimpleText;
                        viewHolder.BasePrice.Visibility = Android.Views.ViewStates.Visible;
                        viewHolder.BasePrice.PaintFlags = PaintFlags.StrikeThruText;
                    }
                    viewHolder.Price.ContentDescription = "New Price" + viewHolder.Price.Text;
                    viewHolder.BasePrice.ContentDescription = "Old Price" + viewHolder.BasePrice.Text;
                }

                // ScalePriceDesc is only updated when the SKU has a non-empty sales unit.
                if(product.SkuInfo != null && product.SkuInfo.SalesUnit != "" && product.SkuInfo.SalesUnit != null) 
                {
                    viewHolder.ScalePriceDesc.Text = product.SkuInfo.ScalePriceDesc;
                    if (string.IsNullOrEmpty(product.SkuInfo.ScalePriceDesc))
                    {
                        viewHolder.ScalePriceDesc.Visibility = Android.Views.ViewStates.Gone;
                    }
                    else
                    {
                        viewHolder.ScalePriceDesc.Visibility = Android.Views.ViewStates.Visible;
                    }
                }

                // A flag other than kosher or organic hides the info flag. Kosher, organic or
                // empty flags fall through to the limited-quantity check. The badge appears only
                // when details are not hidden and BusinessPlatform.IsFDR is false.
                if (product.FlagText?.Length > 0 && !IsFlagKosherOrOrganic(product.FlagText))
                {
                    viewHolder.InfoFlag.Visibility = Android.Views.ViewStates.Gone;
                }

                else if (product.SkuInfo?.LimitedQuantity == true && HideDetails == false && !BusinessPlatform.IsFDR)
                {
                    viewHolder.InfoFlagText.Text = Talvador.Core.Constants.LIMITED_QUANTITY;
                    viewHolder.InfoFlag.Visibility = Android.Views.ViewStates.Visible;
                }
                else
                {
                    viewHolder.InfoFlag.Visibility = Android.Views.ViewStates.Gone;
                    viewHolder.InfoFlagText.Text = "";
                }

                

                if (product.GroupDesc != null)
                {
                    viewHolder.GroupDescBody.Visibility = Android.Views.ViewStates.Visible;
                    viewHolder.GroupDescBody.Text = product.GroupDesc;
                }
                else
                {
                    viewHolder.GroupDescBody.Visibility = Android.Views.ViewStates.Gone;
                }

                if (viewHolder.GroupDescBody.HasOnClickListeners == false)
                {
                    viewHolder.GroupDescBody.Click += (a, b) =>
                    {
                        var fragment = new ProductDetailGroupScaleFragment(viewHolder.product, context,false);
                        AlertHelperAndroid.DisplayAlertFragment(fragment);
                    };
                }
                decimal cartQuantity = 0;
                // Quantity comes from the cart cache held by CartService. If the product is not in
                // the cart, 0 is passed to UpdateBagDisplay.
                var item = CartService.Instance._cachedCartDetail?.FindItem(product.ProdId);

                if (item != null)
                {
                    cartQuantity = item.ProductConfiguration.Quantity;
                    viewHolder.currentQuantity = cartQuantity;
                }

                viewHolder.UpdateBagDisplay(cartQuantity);
                viewHolder.QuickAddControl.Visibility = Android.Views.ViewStates.Gone;

                // Cancelling any earlier load into this target first keeps a slow image for a
                // previous bind from landing on this card.
                Picasso.With(context).CancelRequest(viewHolder.target);
                Picasso.With(context).Load(product.PrimaryImageHighQuality).Into(viewHolder.target);

                // Unavailable products get the opaque cover and a disabled quick-add button.
                if (product.Available == false)
                {   
                    viewHolder.OpaqueCardView.Visibility = Android.Views.ViewStates.Visible;
                    viewHolder.QuickAddButton.Enabled = false;
                }
                else if (viewHolder.OpaqueCardView != null)
                {
                    viewHolder.OpaqueCardView.Visibility = Android.Views.ViewStates.Gone;
                }

                // These overrides run after every other visibility step, so they win.
                // HideForDiffAddress runs second, so with both flags set the price stays visible
                // and the cover is hidden.
                if(HideDetails)
                {
                    viewHolder.ProductRating.Visibility = Android.Views.ViewStates.Gone;
                    viewHolder.QuickAddSection.Visibility = Android.Views.ViewStates.Gone;
                    viewHolder.Price.Visibility = Android.Views.ViewStates.Gone;
                    viewHolder.BasePrice.Visibility = Android.Views.ViewStates.Gone;
                }
                
                if(HideForDiffAddress)
                {
                    viewHolder.ProductRating.Visibility = Android.Views.ViewStates.Gone;
                    viewHolder.QuickAddSection.Visibility = Android.Views.ViewStates.Gone;
                    viewHolder.Price.Visibility = Android.Views.ViewStates.Visible;
                    viewHolder.BasePrice.Visibility = Android.Views.ViewStates.Gone;
                    viewHolder.OpaqueCardView.Visibility = Android.Views.ViewStates.Gone;
                }
                // The express badge shows only when the user is express-eligible, the item is an
                // express item, and express context is not already on.
                if (ExpressService.Instance.ExpressEligible && ExpressService.Instance.CheckIfExpressItem(viewHolder.product.ProdId) && ExpressService.Instance.ExpressContextEnabled == false)
                {
                    viewHolder.ExpressFlag.Visibility = Android.Views.ViewStates.Visible;
                }
                else
                {
                    viewHolder.ExpressFlag.Visibility = Android.Views.ViewStates.Gone;
                }
            }
            catch (System.Exception e)
            {
                // Only the line number of the throwing frame is written to the console; the
                // exception is not rethrown.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(e, true);
                System.Console.WriteLine("Line: " + st.GetFrame(0).GetFileLineNumber());
            }
        }
        /// <summary>
        /// Case-insensitive exact match: "Organic" and "KOSHER" return true, "organic produce"
        /// returns false, and null or empty returns false.
        /// </summary>
        public static bool IsFlagKosherOrOrganic(string flag)
        {
            if (string.IsNullOrEmpty(flag)) return false;
            return "kosher".Equals(flag.ToLowerInvariant()) || "organic".Equals(flag.ToLowerInvariant());

        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
        {
            // Inflated with no parent, so the layout parameters are set explicitly below.
            var itemView = Android.Views.LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.product_card_layout_small, null);
            if (itemWidth == 0)
            {
                var display = (context as AndroidX.AppCompat.App.AppCompatActivity).WindowManager.DefaultDisplay;
                var size = new Android.Graphics.Point();
                display.GetSize(size);
                var width = size.X;
                // Screen width less 15 dp, divided by 2.5, so about two and a half cards fit
                // across. Example: 1080 px wide at 3 px per dp gives (1080 − 45) / 2.5 = 414 px.
                itemWidth = (int)((width - HelperMethods.ConvertDPToPixel(context, 15))/2.5);
            }

            itemView.LayoutParameters = new RecyclerView.LayoutParams(itemWidth, RecyclerView.LayoutParams.MatchParent);


            var vh = new ProductViewHolder(itemView, OnClick);
            // The Picasso target gets the same width, so loaded images match the card size.
            vh.target = new PicassoLoaderTarget(context, vh, itemWidth);
            return vh;
        }

        /// <summary>
        /// Ignores positions past the end of shownProducts. It relies on a bind having already set
        /// addTocartObj, which opens the detail in product_details_fragment_container.
        /// </summary>
        void OnClick(int position)
        {
            if (shownProducts != null && position < shownProducts.Count)
            {
                addTocartObj.ShowProduct(shownProducts[position], Resource.Id.product_details_fragment_container);
                selectedProduct = position;

                if (ItemClick != null)
                    ItemClick(this, position);
            }
        }

        /// <summary>
        /// Returns null until a card has been tapped; after that it returns the product at the last
        /// tapped position.
        /// </summary>
        public Product GetSelectedProduct()
        {
            if (selectedProduct >= 0)
                return shownProducts[selectedProduct];
            return null;
        }
    }
}
