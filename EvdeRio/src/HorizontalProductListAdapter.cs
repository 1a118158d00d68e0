/*
 * A horizontal RecyclerView adapter that shows products as fixed-width cards, with an optional
 * last card holding up to two shop buttons that open a category list. Binding fills each card from
 * its Product and takes the in-cart quantity from CartService's cached cart. Taps on the quick-add
 * controls go through ShowAddToCart, QuickDecrementFromCart and QuickIncrementCart. These read
 * quantities from the holder's text fields and call the holder's AddToCart or RemoveFromCart with
 * a freshly fetched cartDetail. showingQuickAdd and selectedProduct are shared state: the first
 * holds the holder whose quick-add control was last opened, the second the tapped index that
 * bundle mode marks with a radio image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Fragment = AndroidX.Fragment.App.Fragment;
using FragmentActivity = AndroidX.Fragment.App.FragmentActivity;
using Picasso = Square.Picasso.Picasso;
using static SharedForms.Interfaces.FormsHelperMethods;
using AndroidX.RecyclerView.Widget;
using AndroidX.AppCompat.App;

namespace EvdeRio 
{
    public class HorizontalProductListAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Null until a quick-add control is first opened; HideCurrentQuickAdd acts only on this
        /// holder.
        /// </summary>
        ProductViewHolder showingQuickAdd;
        AppCompatActivity context;
        /// <summary>
        /// Positions 0 to Count-1 map directly to this list, and any position at or past Count is
        /// bound as the shop-button card.
        /// </summary>
        public List<Product> products;
        /// <summary>
        /// Null or empty means no extra card; binding reads entry 0, and reads entry 1 only when
        /// the list holds exactly two.
        /// </summary>
        public List<FeedButton> shopButtons;
        /// <summary>
        /// Cart snapshot passed to the holder's add and remove calls; each quick-add handler
        /// fetches it again before use.
        /// </summary>
        CartDetail cartDetail;
        bool bundleMode;
        /// <summary>
        /// Index into products, or -1 for no selection.
        /// </summary>
        int selectedProduct;
        /// <summary>
        /// Raised with the tapped position after selectedProduct has been updated.
        /// </summary>
        public event EventHandler<int> ItemClick;

        public HorizontalProductListAdapter(List<Product> products, AppCompatActivity context, bool bundleMode = false, List<FeedButton> shopButtons = null)
        {
            this.products = products;
            this.context = context;
            this.bundleMode = bundleMode;
            this.shopButtons = shopButtons;
            // Starting at -1 makes GetSelectedProduct return null until a tap or
            // SetSelectedProduct.
            this.selectedProduct = -1;
            // Not awaited, so the constructor returns before cartDetail is filled and cartDetail
            // can be null until the fetch completes.
            LoadCart();
        }

        private async void LoadCart()
        {
            this.cartDetail = await CartService.Instance.GetCartDetailCached();
        }

        public override int ItemCount
        {
            get
            {
                // Example: 5 products with a non-empty shopButtons gives 6 rows; an empty or null
                // shopButtons gives 5.
                if (this.shopButtons != null)
                {
                    return this.products.Count + (this.shopButtons.Any() ? 1 : 0);
                }
                else
                {
                    return this.products.Count;
                }
            }
        }

        public override long GetItemId(int position)
        {
            // The id is the position, so ids follow row order, not product identity.
            return position;
        }

        public Product GetSelectedProduct()
        {
            // Returns the product at the selected index, or null while the index is -1.
            if (this.selectedProduct >= 0)
            {
                return this.products[this.selectedProduct];
            }

            return null;
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Inflated with a null root, so the layout parameters set just below are the ones the
            // card gets.
            var view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.AvailableProduct, null);
            DisplayMetrics metrics = parent.Context.Resources.DisplayMetrics;
            // Cards are 142 dp wide converted to pixels, e.g. a density of 2.0 gives 284 px, and
            // they fill the parent's height.
            view.LayoutParameters = new RecyclerView.LayoutParams((int)(142 * metrics.Density), ViewGroup.LayoutParams.MatchParent);

            // Handlers are attached once per created holder, not per bind, so recycling a holder
            // does not stack duplicate handlers. The lambdas capture viewHolder, whose product
            // field is reset on every bind.
            ProductViewHolder viewHolder = new ProductViewHolder(view, OnClick);
            viewHolder.FirstCardBtn.Click += EmptyCardButtonsClick;
            viewHolder.SecondCardBtn.Click += EmptyCardButtonsClick;
            view.Tag = viewHolder;

            // Both the quick-add button and its quantity label start the same add-to-cart flow.
            viewHolder.QuickAddButton.Click += (object sender, EventArgs e) =>
            {
                ShowAddToCart(viewHolder);
            };
            viewHolder.QuickAddQuantity.Click += (object sender, EventArgs e) =>
            {
                ShowAddToCart(viewHolder);
            };

            viewHolder.QuickAddDecrement.Click += (object sender, EventArgs e) =>
            {
                QuickDecrementFromCart(viewHolder);
            };
            viewHolder.QuickAddIncrement.Click += (object sender, EventArgs e) =>
            {
                QuickIncrementCart(viewHolder);
            };

            // Each recommend view is checked for null, and when it is absent no handler is
            // attached to it.
            if (viewHolder.RecommendButton != null)
            {
                viewHolder.RecommendButton.Click += (object sender, EventArgs e) =>
                {
                    // Hides the overlay, leaves the small heading visible, and loads
                    // recommendations for whichever product the holder shows at click time.
                    viewHolder.RecommendOverlay.Visibility = ViewStates.Gone;
                    viewHolder.RecommendSmallHeading.Visibility = ViewStates.Visible;
                    HelperMethods.LoadRecommendedProducts(viewHolder.product, context);
                };
            }

            if (viewHolder.RecommendOverlayClose != null)
            {
                viewHolder.RecommendOverlayClose.Click += (object sender, EventArgs e) =>
                {
                    viewHolder.RecommendOverlay.Visibility = ViewStates.Gone;
                    viewHolder.RecommendSmallHeading.Visibility = ViewStates.Visible;
                };
            }

            if (viewHolder.RecommendSmallHeading != null)
            {
                viewHolder.RecommendSmallHeading.Click += (object sender, EventArgs e) =>
                {
                    HelperMethods.LoadRecommendedProducts(viewHolder.product, context);
                };
            }

            return viewHolder;
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder viewHolder, int position)
        {
            // The cast relies on every holder coming from OnCreateViewHolder above.
            ProductViewHolder holder = (ProductViewHolder)viewHolder;

            // A position within the product list binds a product card; any other position binds
            // the shop-button card.
            if (this.products.Count > position)
            {
                Product product = this.products[position];
                holder.ProductName.Text = product.ProductName;
                if (product.BrandName != null)
                {
                    holder.BrandName.Text = product.BrandName;
                    holder.BrandName.SetTypeface(FontHelper.PrimaryTypeface, TypefaceStyle.Bold);
                    holder.BrandName.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.BrandName.Visibility = ViewStates.Gone;
                }
                // When UnitPriceText is empty the unit price text is cleared on a recycled
                // holder.
                if (product.UnitPriceText != null && product.UnitPriceText != "")
                {
                    // Example: UnitPriceText "1.99/oz" is shown as "($1.99/oz)".
                    string unitPriceText = "($" + product.UnitPriceText + ")";
                    holder.UnitPrice.Text = unitPriceText;
                }
                else
                {
                    holder.UnitPrice.Text = "";
                }
                holder.SalesUnitDesc.Text = product.SalesUnitDesc;
                holder.Price.Text = product.PriceText;
                // A discount takes precedence over the scale-price description; if neither branch
                // applies, BasePrice and ScalePriceDesc are both hidden.
                if (product.CurrentPrice < product.BasePrice)
                {
                    //show base price with strikethrough
                    holder.BasePrice.Text = product.BasePriceText;
                    holder.ScalePriceDesc.Visibility = ViewStates.Gone;
                    holder.BasePrice.Visibility = ViewStates.Visible;
                    holder.BasePrice.PaintFlags = PaintFlags.StrikeThruText;
                }
                else if (!String.IsNullOrEmpty(product.SkuInfo?.SalesUnit))
                {
                    //show sales unit
                    holder.ScalePriceDesc.Visibility = ViewStates.Visible;
                    holder.BasePrice.Visibility = ViewStates.Gone;
                    holder.ScalePriceDesc.Text = product.SkuInfo.ScalePriceDesc;
                }
                else
                {
                    holder.ScalePriceDesc.Visibility = ViewStates.Gone;
                    holder.BasePrice.Visibility = ViewStates.Gone;
                }
                // A null or zero expert rating hides the rating bar.
                if (product.ExpertRating != null && product.ExpertRating != 0)
                {
                    holder.ProductRating.Visibility = ViewStates.Visible;
                    holder.ProductRating.Rating = (float)product.ExpertRating;
                }
                else
                {
                    holder.ProductRating.Visibility = ViewStates.Gone;
                }

                // Storing the product lets the click lambdas set up in OnCreateViewHolder act on
                // the product now bound.
                holder.product = product;

                // The image request is tagged with the activity, so Picasso can pause or cancel
                // requests by that tag.
                Picasso.With(context)
                    .Load(product.PrimaryImage)
                    .Tag(context)
                    .Into(holder.ProductImage);

                holder.CardMainView.Visibility = ViewStates.Visible;
                holder.EmptyCardView.Visibility = ViewStates.Gone;

                // Non-empty flag text that is not kosher or organic hides InfoFlag without
                // checking limited quantity. Empty text, or kosher or organic text, falls through
                // to the limited-quantity check.
                if (product.FlagText?.Length > 0 && !ProductCardAdapter.IsFlagKosherOrOrganic(product.FlagText))
                {
                    holder.InfoFlag.Visibility = ViewStates.Gone;
                }
                else if (product.SkuInfo != null && product.SkuInfo.LimitedQuantity && !BusinessPlatform.IsFDR)
                {
                    holder.InfoFlagText.Text = Constants.LIMITED_QUANTITY;
                    holder.InfoFlag.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.InfoFlag.Visibility = ViewStates.Gone;
                    // Clearing the text keeps a recycled holder from carrying the previous
                    // product's flag.
                    holder.InfoFlagText.Text = "";
                }

                if (holder.RecommendOverlay != null)
                {
                    // The overlay and small heading start hidden on every bind and appear only
                    // through the recommend handlers.
                    holder.RecommendOverlay.Visibility = ViewStates.Gone;
                    holder.RecommendSmallHeading.Visibility = ViewStates.Gone;
                }

                // The radio image is set only while binding, so a change to selectedProduct shows
                // up after the row is bound again.
                if(selectedProduct == position)
                {
                    holder.BundleSelector.SetImageResource(Resource.Drawable.newradioblue);
                }
                else
                {
                    holder.BundleSelector.SetImageResource(Resource.Drawable.newradio);
                }

                // Bundle mode hides rating, prices and quick-add and shows the selector radio.
                if(bundleMode)
                {
                    holder.ProductRating.Visibility = ViewStates.Gone;
                    holder.QuickAddSection.Visibility = ViewStates.Gone;
                    holder.Price.Visibility = ViewStates.Gone;
                    holder.BasePrice.Visibility = ViewStates.Gone;
                    holder.SalesUnitDesc.Visibility = ViewStates.Gone;
                    holder.UnitPrice.Visibility = ViewStates.Gone;
                    holder.QuickAddSection.Visibility = ViewStates.Gone;
                    holder.BundleSelector.Visibility = ViewStates.Visible;
                }
                else
                {
                    // For alcohol the wine logo is shown, and ShowAddToCart sends these products
                    // to the product page rather than quick add.
                    if (!product.IsAlcohol)
                    {
                        holder.QuickAddButton.Enabled = true;
                        holder.WineLogo.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        holder.WineLogo.Visibility = ViewStates.Visible;
                    }
                }

                var currentQuantity = 0M;
                // Reads the cached cart synchronously; with no cache or no matching item the
                // quantity stays 0.
                var cartItem = CartService.Instance._cachedCartDetail?.FindItem(product.ProdId);
                if (cartItem != null)
                {
                    currentQuantity = cartItem.ProductConfiguration.Quantity;
                    holder.currentQuantity = currentQuantity;
                }

                // The express flag needs all three conditions: the user is express-eligible, the
                // item is an express item, and the express context is not already on.
                if (ExpressService.Instance.ExpressEligible && ExpressService.Instance.CheckIfExpressItem(holder.product.ProdId) && !ExpressService.Instance.ExpressContextEnabled)
                {
                    holder.ExpressFlag.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.ExpressFlag.Visibility = ViewStates.Gone;
                }

                holder.UpdateBagDisplay(currentQuantity);
                // The quick-add control is collapsed on every bind; ShowAddToCart opens it.
                holder.QuickAddControl.Visibility = ViewStates.Gone;
            }
            else
            {               
                // Safe to index 0 here because this row exists only when shopButtons has an entry.
                // TargetId is stored in Tag for EmptyCardButtonsClick to read as a category id.
                holder.FirstCardBtn.Text = shopButtons[0].LinkText;
                holder.FirstCardBtn.Tag = shopButtons[0].TargetId;
                holder.FirstCardBtn.SetTypeface(FontHelper.PrimaryTypeface, TypefaceStyle.Bold);
                

                // Exactly two buttons shows the second; one button, or more than two, hides it,
                // and entries past index 1 are never shown.
                if (shopButtons.Count == 2)
                {
                    holder.SecondCardBtn.Text = shopButtons[1].LinkText;
                    holder.SecondCardBtn.Tag = shopButtons[1].TargetId;
                    holder.SecondCardBtn.SetTypeface(FontHelper.PrimaryTypeface, TypefaceStyle.Bold);
                    holder.SecondCardBtn.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.SecondCardBtn.Visibility = ViewStates.Gone;
                }

                holder.CardMainView.Visibility = ViewStates.Gone;
                holder.EmptyCardView.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Without a current address, opens the address popup and stops. Otherwise, a product with
        /// variations or an alcohol product opens the product page. Any other product opens quick
        /// add and syncs its quantity with the cart.
        /// </summary>
        public async void ShowAddToCart(ProductViewHolder holder)
        {
            if(AddressService.Instance.CurrentAddress == null)
            {
                var locatorFragment = ((FragmentActivity)this.context)?.SupportFragmentManager?.FindFragmentByTag("AddressLocator");
                // An existing AddressLocator fragment is removed first, so the popup added below
                // is the only fragment under that tag.
                if(locatorFragment != null && locatorFragment.GetType() == typeof(AddressLocatorModuleFragment))
                {
                    ((FragmentActivity)this.context).SupportFragmentManager.BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.slideup, Resource.Animation.slidedown, Resource.Animation.slideup, Resource.Animation.slidedown)
                        .Remove(locatorFragment)
                        .Commit();    
                }

                // The tapped holder is stored in the static CartHelper.ProductViewHolder before
                // the popup opens.
                CartHelper.ProductViewHolder = holder;
                var addressLocator = AddressLocatorModuleFragment.newInstance(AddressLocatorModuleEnum.POPUP, true, this.context, null, null, null);
                // Login and sign-up both go to OnClickLogin, which presses back.
                addressLocator.LoginClick += OnClickLogin;
                addressLocator.SignUpClick += OnClickLogin;
                addressLocator.disableMenu = true;             
                ((FragmentActivity)this.context).SupportFragmentManager.BeginTransaction()
                    .SetCustomAnimations(Resource.Animation.slideup, Resource.Animation.slidedown, Resource.Animation.slideup, Resource.Animation.slidedown)
                    .Replace(Resource.Id.fragment_content, addressLocator, "AddressLocator")
                    .AddToBackStack("AddressLocator")
                    .Commit();
                // Brings the fragment container in front of sibling views so the popup is drawn on
                // top.
                this.context.FindViewById(Resource.Id.fragment_content).BringToFront();

                // Quick add is not opened on this tap.
                return;
            }

            // Product detail is awaited on every tap, and any variations send the user to the
            // product page instead.
            ProductDetail productDetail = await holder.product.GetDetail();
            if (productDetail.Variations != null && productDetail.Variations.Any())
            {
                ShowProduct(holder.product);
                return;
            }

            this.cartDetail = await CartService.Instance.GetCartDetailCached();
            // The previous control is hidden before this holder is recorded, so through this
            // adapter only one quick-add control is open at a time.
            HideCurrentQuickAdd();
            this.showingQuickAdd = holder;

            if (!holder.product.IsAlcohol)
            {
                holder.ShowQuickAdd();
            }
            else
            {
                ShowProduct(holder.product);
                return;
            }


            decimal currentQuantity = 0;
            if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantity.Text))
            {
                // A failed parse leaves currentQuantity at 0.
                decimal.TryParse(holder.QuickAddCurrentQuantity.Text,out currentQuantity);
            }

            // Example with a minimum of 1: quantity 2 shows the plain decrement icon, while
            // quantity 1 shows the delete icon and changes the button's Id to the delete id.
            if (currentQuantity > holder.product.QuantityMinimumOrDefault)
            {
                holder.QuickAddDecrement.SetImageResource(Resource.Drawable.qt_dec);
            }
            else
            {
                holder.QuickAddDecrement.SetImageResource(Resource.Drawable.qt_dec_delete);
                holder.QuickAddDecrement.Id = Resource.Id.quick_add_decrement_delete;
            }

            decimal currentQuantityServer = 0;
            if(!string.IsNullOrEmpty(holder.QuickAddCurrentQuantityServer.Text))
            {
                decimal.TryParse(holder.QuickAddCurrentQuantityServer.Text, out currentQuantityServer);
            }

            // Example: on first open both texts are empty, both values are 0, and AddToCart runs.
            if(currentQuantityServer == 0 || currentQuantity != currentQuantityServer)
            {
                holder.AddToCart(context, cartDetail);
            }

            // "{0:0.##}" keeps up to two decimals: 1.5 shows as "1.5" and 2 as "2".
            holder.QuickAddCurrentQuantity.Text = string.Format("{0:0.##}", currentQuantity);
            holder.QuickAddQuantity.Text = string.Format("{0:0.##}", currentQuantityServer);

            holder.UpdateBagDisplay(currentQuantityServer);
        }

        async void QuickDecrementFromCart(ProductViewHolder holder)
        {
            // The cart is fetched again before every decrement, so the holder works on the latest
            // cached snapshot.
            cartDetail = await CartService.Instance.GetCartDetailCached();

            decimal currentQuantity = 0;
            if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantity.Text))
            {
                decimal.TryParse(holder.QuickAddCurrentQuantity.Text, out currentQuantity);
            }

            // At the minimum the item is removed, the server quantity text becomes "0" and the
            // control is hidden. Example: minimum 1, increment 0.5, quantity 2 becomes 1.5 and is
            // sent with AddToCart. Below the minimum nothing happens.
            if (currentQuantity == holder.product.QuantityMinimumOrDefault)
            {
                holder.RemoveFromCart(context,cartDetail);
                holder.QuickAddCurrentQuantityServer.Text = "0";
                HideCurrentQuickAdd();
            }
            else if(currentQuantity > holder.product.QuantityMinimumOrDefault)
            {
                currentQuantity -= holder.product.QuantityIncrementOrDefault;
                holder.QuickAddCurrentQuantity.Text = string.Format("{0:0.##}", currentQuantity);
                holder.AddToCart(context,cartDetail);
                holder.QuickAddDecrement.SetImageResource(Resource.Drawable.qt_dec);
            }
        }

        async void QuickIncrementCart(ProductViewHolder holder)
        {
            cartDetail = await CartService.Instance.GetCartDetailCached();

            decimal currentQuantity = 0;
            if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantity.Text))
            {
                decimal.TryParse(holder.QuickAddCurrentQuantity.Text, out currentQuantity);
            }

            // Example: maximum 10, increment 1, quantity 10 gives 11, so the alert shows and the
            // text stays at 10.
            currentQuantity += holder.product.QuantityIncrementOrDefault;
            if (currentQuantity > holder.product.QuantityMaximumOrDefault)
            {
                AlertHelper.ShowAlert("Sorry, you can't stock up on this! The max limit is " + holder.product.QuantityMaximumOrDefault + " per order.");
                return;
            }

            if(currentQuantity <= holder.product.QuantityMaximumOrDefault)
            {
                // Within the maximum, the new quantity is written to the text field before
                // AddToCart, so the holder reads the updated value.
                holder.QuickAddCurrentQuantity.Text = string.Format("{0:0.##}", currentQuantity);
                holder.AddToCart(context, cartDetail);
            }
            else if (currentQuantity > holder.product.QuantityMinimumOrDefault)
            {
                holder.QuickAddDecrement.SetImageResource(Resource.Drawable.qt_dec);
            }
            else if (currentQuantity == holder.product.QuantityMinimumOrDefault)
            {
                holder.QuickAddDecrement.SetImageResource(Resource.Drawable.qt_dec_delete);
                holder.QuickAddDecrement.Id = Resource.Id.quick_add_decrement_delete;
            }

        }

        void ShowProduct(Product product)
        {
            // The product page opens only when the shared flag isPDPOpen is false, the product is
            // non-null and the adapter is not in bundle mode.
            if (!HelperMethods.GetSharedBooleanData("isPDPOpen",this.context) && product != null && !this.bundleMode)
            {
                FormsHelper.ShowPDP(product,0,false,null,false);
            }                
        }

        void OnClick(int position)
        {
            // In bundle mode ShowProduct does nothing, so a tap only records the selection and
            // raises ItemClick.
            ShowProduct(products[position]);
            this.selectedProduct = position;
            if (this.ItemClick != null)
            {
                this.ItemClick(this, position);
            }
        }

        public void SetSelectedProduct(int position)
        {
            this.selectedProduct = position;
        }

        public void HideCurrentQuickAdd()
        {
            // Only hides the control; showingQuickAdd still refers to the holder afterwards.
            if (this.showingQuickAdd != null)
            {
                this.showingQuickAdd.QuickAddControl.Visibility = ViewStates.Gone;
            }
        }

        void OnClickLogin()
        {
            try
            {
                // Pressing back dismisses the address popup; any exception is written to the
                // console and not rethrown.
                context.OnBackPressed();
            }
            catch(Exception e)
            {
                Console.WriteLine(e);
            }
        }

        async void EmptyCardButtonsClick(object sender, EventArgs e)
        {
            // Tag holds the TargetId set in OnBindViewHolder and is used as the category id.
            string categoryId = ((sender as TextView).Tag.ToString());
            Category category = ProductService.Instance.GetCategory(categoryId);
            List<Product> prods = await ProductService.Instance.GetAllProducts(categoryId, 0);
            // The fetched products and the category name as header are shown in a list fragment,
            // which replaces the content area and is added to the back stack.
            ProductListFragment prodListFragment = new ProductListFragment(true, prods, false, null, FilterType.SHOP, null, false, true, false);
            prodListFragment.HeaderText = category.Name;
            ((FragmentActivity)context).SupportFragmentManager.BeginTransaction()
                .SetCustomAnimations(Resource.Animation.slideup, Resource.Animation.slidedown, Resource.Animation.slideup, Resource.Animation.slidedown)
                .Replace(Resource.Id.fragment_content, prodListFragment)
                .AddToBackStack(null).Commit();
        }

        public void UpdateCart(Product products)
        {
            // Rebinding all rows makes each card read its quantity again from the cached cart.
            this.NotifyDataSetChanged();
        }

    }
}
