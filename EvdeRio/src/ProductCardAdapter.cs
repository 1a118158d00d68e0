/*
 * Adapts a product list into grid or list cards for an Android adapter view, and drives quick
 * add-to-cart from each card. The constructor reorders the incoming products: featured items go to
 * slots taken from HookLogicHelper, then unavailable items move to the end. shownProducts starts
 * as that list, and the filter methods replace it with ProductRefineSorting results, ordered
 * available-first, before redrawing. GetView reuses or inflates a card and keeps its
 * ProductViewHolder in the view Tag. It binds every field of the current product and reads its
 * quantity from the cached cartDetail. The quick-add methods refresh cartDetail from CartService
 * and send quantity changes through the holder's AddToCart and RemoveFromCart, while
 * showingQuickAdd tracks which card's control is open.
 */
using System;
using Android.Widget;
using System.Collections.Generic;
using System.Linq;
using AndroidX.AppCompat.App;
using Android.Graphics;
using AndroidX.Fragment.App;
using Android.Text;
using AndroidX.Core.View;
using Android.Views;
using Android.Content;
using Talvador.Core;
using Android.Views.InputMethods;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using static BELLERIA.Data.Refine;
using Product = BELLERIA.Data.Product;
using Constants = Talvador.Core.Constants;
using Square.Picasso;
using Debug = System.Diagnostics.Debug;
using Context = Android.Content.Context;

namespace EvdeRio
{
    /// <summary>
    /// allProducts is the ordered full set, and shownProducts is the filtered view that Count, the
    /// indexer and GetView read.
    /// </summary>
    public class ProductCardAdapter : BaseAdapter<Product>
    {
        /// <summary>
        /// Full product set after constructor reordering; the filter methods pass it to
        /// ProductRefineSorting and show it directly when there is no filter.
        /// </summary>
        public List<Product> allProducts;
        /// <summary>
        /// Products currently displayed; this is the same list instance as allProducts whenever no
        /// filter is applied.
        /// </summary>
        public List<Product> shownProducts;
        /// <summary>
        /// Cart snapshot used to look up each card's quantity; it may be null, which GetView
        /// tolerates, and it is replaced by NotifyDataSetChanged and each quick-add action.
        /// </summary>
        public CartDetail cartDetail;
        readonly AppCompatActivity context;
        /// <summary>
        /// Holder whose quick-add control was opened last, so HideCurrentQuickAdd can close it
        /// before another card opens its own.
        /// </summary>
        private ProductViewHolder showingQuickAdd;
        public FilterOption CurrentFilter { get; set; }
        public bool isGridView;
        /// <summary>
        /// Passed to each AddToCartProduct, and chooses the fragment container that the address
        /// locator replaces in ShowAddToCart.
        /// </summary>
        public bool fromGroupScaleFrag;
        /// <summary>
        /// When true, GetView attaches no card click that opens the product page.
        /// </summary>
        public bool hidePDP;
        /// <summary>
        /// When true, cards hide rating, price, base price and quick add and skip the
        /// limited-quantity flag; on non-FDR it also adds a row click to new views.
        /// </summary>
        public bool hideDetails;
        /// <summary>
        /// When true, cards hide rating, quick add, base price and the opaque overlay but keep the
        /// price, and ProductRowClick does not open the product.
        /// </summary>
        public bool hideForDiffAddress;
        /// <summary>
        /// Reassigned each time GetView inflates a new view; the click lambdas read this field when
        /// they fire, so they use the most recently created instance.
        /// </summary>
        AddToCartProduct addTocartObj;
        LoginClickHelper loginClickHelper;
        /// <summary>
        /// Measured once from the first inflated card, converted with ConvertDPToPixel, and shared
        /// by every Picasso target created afterwards.
        /// </summary>
        int itemWidth;
        /// <summary>
        /// Keyed by ProdId so each product's impression beacon is posted at most once for the life
        /// of this adapter.
        /// </summary>
        Dictionary<string, string> ImpressionBeaconsSent = new Dictionary<string, string>();
        /// <summary>
        /// A null product list becomes an empty one, so Count, filtering and sorting never see
        /// null.
        /// </summary>
        public ProductCardAdapter(AppCompatActivity context, List<Product> products, CartDetail cartDetail, bool isGridView = true, bool fromGroupScaleFrag = false)
        {
            this.context = context;
            this.cartDetail = cartDetail;
            this.isGridView = isGridView;
            this.fromGroupScaleFrag = fromGroupScaleFrag;

            allProducts = products ?? new List<Product>();
            // Featured placement runs before the availability sort, so a featured product that is
            // unavailable still ends up in the bottom group.
            SortAdproducts();
            SortAvailableToBottom();
            // Both fields now point at one list, so later changes to allProducts are visible on
            // screen until a filter assigns a new list.
            shownProducts = allProducts;
            loginClickHelper = new LoginClickHelper(context);
        }

        /// <summary>
        /// Drops nulls and unavailable items flagged LimitedQuantity, then moves the remaining
        /// unavailable items to the end while keeping their relative order. A product with a null
        /// SkuInfo counts as not flagged.
        /// </summary>
        public void SortAvailableToBottom()
        {
            allProducts = new List<Product>(allProducts.Where(p => p != null && (p.Available || p.SkuInfo?.LimitedQuantity != true)));
            // The FindAll, RemoveAll and AddRange steps form a stable partition; for example [A
            // available, B unavailable, C available] becomes [A, C, B].
            List<Product> tempAllProducts = allProducts.FindAll(p => p != null && p.Available == false);
            allProducts.RemoveAll(p => p != null && p.Available == false);
            allProducts.AddRange(tempAllProducts);
        }

        /// <summary>
        /// Moves each featured product to the next index in HookLogicHelper's featuredIndices,
        /// consuming that shared list from the front, so a later call finds fewer indices left.
        /// tempAllProducts is the same list as allProducts, so each move is visible to the loop.
        /// Trace: [F, A, B] with indices [2] removes F to give [A, B], inserts at 2 to give [A, B,
        /// F], then steps i back so A is checked again.
        /// </summary>
        public void SortAdproducts()
        {
            List<int> fi = HookLogicHelper.instance.featuredIndices;
            List<Product> tempAllProducts = allProducts;
            HashSet<Product> placed = new HashSet<Product>();
            for (int i = 0; i < allProducts.Count; i++)
            {
                // Placement stops once the indices run out or the head index is not below the
                // count; an index too large stays at the head, so no later featured item moves
                // either.
                if (tempAllProducts[i] != null && tempAllProducts[i].IsFeatured == true && !placed.Contains(tempAllProducts[i]) && fi.Count != 0 && fi.First() < allProducts.Count())
                {
                    Product p = allProducts[i];
                    allProducts.RemoveAt(i);
                    // When the target index is above i, the next item shifts into i, so i is
                    // stepped back; a featured item already placed is not moved again.
                    int target = fi.First();
                    allProducts.Insert(target, p);
                    fi.RemoveAt(0);
                    placed.Add(p);
                    if (target > i)
                    {
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Each position is its own view type, and ViewTypeCount matches Count, so the framework
        /// hands GetView only convertViews built for the same position.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return (position);
        }

        /// <summary>
        /// With no items it falls back to the base value, because an adapter must report at least
        /// one view type.
        /// </summary>
        public override int ViewTypeCount
        {
            get
            {
                if (Count > 0)
                {
                    return Count;
                }

                return base.ViewTypeCount;
            }
        }

        /// <summary>
        /// Reads shownProducts, so the count follows the current filter; a null list counts as
        /// empty.
        /// </summary>
        public override int Count
        {
            get
            {
                if (shownProducts != null)
                {
                    return shownProducts.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Indexes shownProducts, so an index outside the filtered range throws like any List
        /// access.
        /// </summary>
        public override Product this[int index]
        {
            get
            {
                return this.shownProducts[index];
            }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// The Java-object path yields null; callers that need the product use the typed indexer
        /// instead.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        /// <summary>
        /// Gives the same number as Count: the filtered list size, or 0 when the list is null or
        /// empty.
        /// </summary>
        public int GetItemsCount()
        {
            if (shownProducts != null && shownProducts.Count > 0)
            {
                return shownProducts.Count;
            }
            return 0;
        }

        /// <summary>
        /// Records the filter in CurrentFilter, then shows allProducts for a null filter or else
        /// the results of SortAscending with that single option. Because this is async void,
        /// control returns to the caller at the await, before shownProducts changes.
        /// </summary>
        public async void FilterProducts(FilterOption filter = null, string catId = null)
        {
            this.CurrentFilter = filter;
            List<FilterOption> filteroptions = new List<FilterOption>();
            if (filter == null)
            {
                shownProducts = allProducts;
            }
            else
            {
                filteroptions.Add(filter);
                shownProducts = await ProductRefineSorting.SortAscending(filteroptions, catId, this.allProducts, filter);
            }
            if (shownProducts != null)
            {
                // OrderByDescending on the bool puts true (available) first and is stable, so [A
                // available, B unavailable, C available] becomes [A, C, B].
                shownProducts = shownProducts.OrderByDescending(p => p.Available).ToList() ?? new List<Product>();
                // NotifyDataSetChanged touches views, so it is posted to the main thread if this
                // continuation runs elsewhere.
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    NotifyDataSetChanged();
                });
            }
        }

        /// <summary>
        /// Null and empty option lists both show allProducts; otherwise every option goes to
        /// SortAscending with no single filter, and CurrentFilter is left as it was. When
        /// refineCount is given, it shows the result count, for example 12 becomes "12" followed by
        /// a line break and " RESULTS".
        /// </summary>
        public async void FilterMultiOptions(List<FilterOption> filter = null, string catId = null, TextView refineCount = null)
        {
            if (filter == null)
            {
                shownProducts = allProducts;
            }
            else if (filter != null && filter.Count == 0)
            {
                shownProducts = allProducts;
            }
            else
            {
                shownProducts = await ProductRefineSorting.SortAscending(filter, catId, this.allProducts, null);
            }
            // Same stable available-first ordering as FilterProducts, applied to whichever list
            // was chosen above.
            shownProducts = shownProducts.OrderByDescending(p => p.Available).ToList();
            if (refineCount != null)
                refineCount.Text = shownProducts.Count.ToString() + "\n RESULTS";
            MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
            {
                NotifyDataSetChanged();
            });
        }

        /// <summary>
        /// Refreshes the cached cart before redrawing so quantities shown on cards match the cart.
        /// The base notify runs at once and again after the cart fetch completes.
        /// </summary>
        public async override void NotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
            try
            {
                cartDetail = await CartService.Instance.GetCartDetailCached(false);
            }
            catch (Exception ex)
            {
                // On a failed fetch the first notify has already run, and the previous cartDetail
                // stays in use.
                Console.WriteLine(ex);
                return;
            }
            // The second notify redraws the cards, so quantities bound in GetView come from the
            // fresh cart.
            base.NotifyDataSetChanged();
        }
        /// <summary>
        /// Binds one card. A new view gets its own AddToCartProduct, a layout chosen by platform
        /// and isGridView, a holder with a Picasso target, and the holder stored in Tag; a reused
        /// view takes its holder from Tag. Each field is then set on both its visible and gone
        /// branches, so a reused holder keeps nothing from an earlier bind. Any exception is logged
        /// with its line number, and the view is returned even if binding stopped partway.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            try
            {
                ProductViewHolder holder;
                Product p = shownProducts[position];
                int cellLayout = 0;

                if (convertView == null)
                {
                    // The login event is forwarded to loginClickHelper so an access-mode prompt
                    // from add-to-cart opens the shared login flow.
                    addTocartObj = new AddToCartProduct(context);
                    addTocartObj.fromGroupScaleFrag = fromGroupScaleFrag;
                    addTocartObj.LoginBtnClick += (object sender, HelperMethods.AccessMode mode) =>
                    {
                        loginClickHelper.AddTocartObj_LoginBtnClick(sender, mode);
                    };
                    if (BusinessPlatform.IsFDR)
                    {
                        cellLayout = isGridView ? Resource.Layout.card_fdr_grid : Resource.Layout.card_fdr_list;
                    }
                    else
                    {
                        cellLayout = isGridView ? Resource.Layout.card_frecship_grid : Resource.Layout.card_frecship_list;
                    }
                    // Inflated with a null root, so the card's own layout sizes apply until the
                    // adapter view attaches it.
                    convertView = context.LayoutInflater.Inflate(cellLayout, null);
                    // This row handler runs later and reads the holder from Tag, which is set
                    // further below before any click can happen.
                    if (!BusinessPlatform.IsFDR && hideDetails)
                    {
                        convertView.Click += delegate (object sender, EventArgs e)
                        {
                            ProductRowClick(sender, e);
                        };
                    }
                    holder = new ProductViewHolder(convertView, null);
                    // Measure(0, 0) uses unspecified specs, giving the card's natural width; this
                    // runs only on the first inflation while itemWidth is still 0.
                    if (itemWidth == 0)
                    {
                        holder.ItemView.Measure(0, 0);
                        itemWidth = HelperMethods.ConvertDPToPixel(context, holder.ItemView.MeasuredWidth);
                    }

                    holder.target = new PicassoLoaderTarget(context, holder, itemWidth);
                    convertView.Tag = holder;
                }
                else
                    holder = convertView.Tag as ProductViewHolder;

                // Click lambdas read holder.product when they fire, so handlers attached on the
                // first bind act on whichever product is bound now.
                holder.product = p;

                // Cancelling the target's pending request first keeps a slow load for the previous
                // product from landing on this reused card.
                Picasso.With(context).CancelRequest(holder.target);
                Picasso.With(context).Load(p.PrimaryImageHighQuality).Into(holder.target);
                // Posted only for products that carry a beacon and whose ProdId is not yet
                // recorded.
                if (holder.product.ImpressionBeacon != null && !ImpressionBeaconsSent.ContainsKey(holder.product.ProdId))
                {
                    HookLogicHelper.instance.PostImpressionBeacon(holder.product.ImpressionBeacon);
                    ImpressionBeaconsSent.Add(holder.product.ProdId, holder.product.ProdId);
                }
                // Reset because a reused holder still shows the previous product's quick-add
                // count.
                holder.QuickAddCurrentQuantity.Text = "0";
                // The HasOnClickListeners checks attach each handler once per view; without them
                // every rebind would add another handler, and one tap would fire several times.
                if (!holder.ItemView.HasOnClickListeners && !hidePDP)
                {
                    holder.ItemView.Click += (a, b) =>
                    {
                        addTocartObj.ShowProduct(holder.product, 0);
                        // ContentBeaconFired is set on the product object, so the content beacon
                        // is posted once per product instance however many times it is opened.
                        if (holder.product.ContentBeacon != null && !holder.product.ContentBeaconFired)
                        {
                            HookLogicHelper.instance.PostContentBeacon(holder.product.ContentBeacon);
                            holder.product.ContentBeaconFired = true;
                        }
                    };
                }

                HelperMethods.DisplayCouponView(holder.FoodCouponView, holder.product);
                // The recommend views are null-checked because some card layouts do not contain
                // them.
                if (holder.RecommendButton != null && !holder.RecommendButton.HasOnClickListeners)
                {
                    holder.RecommendButton.Click += (object sender, EventArgs e) =>
                    {
                        holder.RecommendOverlay.Visibility = ViewStates.Gone;
                        holder.RecommendSmallHeading.Visibility = ViewStates.Visible;
                        HelperMethods.LoadRecommendedProducts(holder.product, context);
                    };
                }
                if (holder.RecommendOverlayClose != null && !holder.RecommendOverlayClose.HasOnClickListeners)
                {
                    holder.RecommendOverlayClose.Click += (object sender, EventArgs e) =>
                    {
                        holder.RecommendOverlay.Visibility = ViewStates.Gone;
                        holder.RecommendSmallHeading.Visibility = ViewStates.Visible;
                    };
                }
                if (holder.RecommendSmallHeading != null && !holder.RecommendSmallHeading.HasOnClickListeners)
                {
                    holder.RecommendSmallHeading.Click += (object sender, EventArgs e) =>
                    {
                        HelperMethods.LoadRecommendedProducts(holder.product, context);
                    };
                }

                if (!holder.QuickAddButton.HasOnClickListeners)
                {
                    holder.QuickAddButton.Click += (a, b) =>
                    {
                        addTocartObj.ShowAddToCart(holder, holder.ItemView);
                    };
                }
                if (!holder.QuickAddQuantity.HasOnClickListeners)
                {
                    // FDR grid cards use AddToCartProduct's quick add, while the others use this
                    // adapter's ShowAddToCart, passing the convertView captured at the first bind.
                    if (isGridView && BusinessPlatform.IsFDR)
                    {
                        holder.QuickAddQuantity.Click += (a, b) =>
                        {
                            addTocartObj.ShowAddToCart(holder, holder.ItemView);
                        };
                    }
                    else
                    {
                        holder.QuickAddQuantity.Click += (sender, e) =>
                        {
                            ShowAddToCart(holder, convertView);
                        };
                    }
                }
                if (!holder.QuickAddDecrement.HasOnClickListeners)
                {
                    holder.QuickAddDecrement.Click += (sender, e) =>
                    {
                        QuickDecrementFromCart(holder);
                    };
                }
                if (!holder.QuickAddIncrement.HasOnClickListeners)
                {
                    holder.QuickAddIncrement.Click += (sender, e) =>
                    {
                        QuickIncrementCart(holder);
                    };
                }
                // The recommend overlay and heading start hidden on every bind and are shown only
                // by the recommend handlers above.
                if (holder.RecommendOverlay != null)
                {
                    holder.RecommendOverlay.Visibility = ViewStates.Gone;
                    holder.RecommendSmallHeading.Visibility = ViewStates.Gone;
                }

                // The product is wrapped in a Java.Lang.Object so it can be stored as a View Tag
                // on the quick-add section.
                QuickAddProductHolder quickAddProductHolder = new QuickAddProductHolder();
                quickAddProductHolder.product = p;
                holder.QuickAddSection.Tag = quickAddProductHolder;
                if (holder.product.IsAlcohol)
                {
                    holder.WineLogo.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.QuickAddButton.Enabled = true;
                    holder.WineLogo.Visibility = ViewStates.Gone;
                }

                if (p.BrandName != null)
                {
                    holder.BrandName.SetMaxLines(1);
                    holder.BrandName.Text = p.BrandName;
                    holder.BrandName.Visibility = ViewStates.Visible;
                }
                else {
                    holder.BrandName.Visibility = ViewStates.Gone;
                }
                holder.ProductName.Ellipsize = TextUtils.TruncateAt.End;
                holder.ProductName.SetMaxLines(3);
                holder.ProductName.Text = p.ProductName;

                // A null rating and a zero rating are both treated as having no rating.
                if (p.ExpertRating != null && p.ExpertRating != 0)
                {
                    holder.ProductRating.Visibility = ViewStates.Visible;
                    holder.ProductRating.Rating = (float)p.ExpertRating;
                }
                else
                {
                    holder.ProductRating.Visibility = ViewStates.Gone;
                }
                if (p.UnitPriceText != null && p.UnitPriceText != "")
                {
                    // For example, a UnitPriceText of "0.25/oz" is shown as "($0.25/oz)".
                    string UnitPriceText = "($" + p.UnitPriceText + ")";
                    holder.UnitPrice.Text = UnitPriceText;
                    holder.UnitPrice.ContentDescription = "Unit Price" + holder.UnitPrice.Text;
                }
                // Hidden when absent or identical to the main price text, so a single price is not
                // shown twice.
                if (p.UnitPriceText == null || p.UnitPriceText == p.PriceText)
                {
                    holder.UnitPrice.Visibility = ViewStates.Gone;
                }
                else {
                    holder.UnitPrice.Visibility = ViewStates.Visible;
                }
                if (p.SalesUnitDesc != null)
                {
                    holder.SalesUnitDesc.Text = p.SalesUnitDesc;
                    holder.SalesUnitDesc.Visibility = ViewStates.Visible;
                }
                else { holder.SalesUnitDesc.Visibility = ViewStates.Gone; }
                if (holder.product.IsFave && holder.YourFavesBadge != null)
                {
                    holder.YourFavesBadge.Visibility = ViewStates.Visible;
                }
                else if (holder.YourFavesBadge != null)
                {
                    holder.YourFavesBadge.Visibility = ViewStates.Gone;
                }
                if (holder.FeaturedLabel != null)
                {
                    if (holder.product.IsFeatured)
                    {
                        holder.FeaturedLabel.Typeface = FontHelper.VERDANA_BOLD;
                        holder.FeaturedLabel.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        holder.FeaturedLabel.Visibility = ViewStates.Gone;
                    }
                }

                // FDR pricing with no promo: a CurrentPrice of 0 shows "FREE" in green, and any
                // other price is formatted with a literal dollar sign, so 3.5 becomes "$3.50",
                // followed by SalesUnitText in the primary color.
                if (BusinessPlatform.IsFDR)
                {
                    if (p.PromoPrice == null)
                    {
                        string sp = p.CurrentPrice == 0 ? "FREE" : string.Format("{0:$0.00}", p.CurrentPrice);
                        string sculabel = p.SalesUnitText;
                        if ("FREE" == sp)
                        {
                            holder.Price.Text = sp;
                            holder.Price.SetTextColor(HelperMethods.GetColor(Resource.Color.green, context));
                        }
                        else
                        {
                            holder.Price.Text = sp + sculabel;
                            holder.Price.SetTextColor(HelperMethods.GetColor(Resource.Color.colorPrimary, context));
                        }
                        holder.BasePrice.Visibility = ViewStates.Gone;
                        holder.Price.ContentDescription = "Price" + holder.Price.Text;
                    }
                    else
                    {
                        // With a promo, the sale price shows in green next to a struck-through
                        // base price, but only when both texts are present.
                        if (p.CurrentPriceWithUnit != null && p.BasePriceSimpleText != null)
                        {
                            holder.Price.Text = p.CurrentPriceWithUnit;
                            holder.Price.SetTextColor(HelperMethods.GetColor(Resource.Color.green, context));
                            holder.BasePrice.Text = p.BasePriceSimpleText;
                            holder.BasePrice.Visibility = ViewStates.Visible;
                            holder.BasePrice.PaintFlags = PaintFlags.StrikeThruText;
                        }
                        holder.Price.ContentDescription = "New Price" + holder.Price.Text;
                        holder.BasePrice.ContentDescription = "Old Price" + holder.BasePrice.Text;
                    }
                    // The scale price description is shown only for products with a non-empty
                    // sales unit, and it is hidden when that description is empty.
                    if (p.SkuInfo != null && p.SkuInfo.SalesUnit != "" && p.SkuInfo.SalesUnit != null)
                    {
                        holder.ScalePriceDesc.Text = p.SkuInfo.ScalePriceDesc;
                        if (string.IsNullOrEmpty(p.SkuInfo.ScalePriceDesc))
                        {
                            holder.ScalePriceDesc.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            holder.ScalePriceDesc.Visibility = ViewStates.Visible;
                        }
                    }
                }
                else
                {
                    if (p.PriceText != null)
                        holder.Price.Text = p.PriceText;
                    // Non-FDR cards strike through the base price only when the current price is
                    // lower; otherwise products with a sales unit show the scale description
                    // instead.
                    if (p.CurrentPrice < p.BasePrice && p.CurrentPrice != null && p.BasePrice != null)
                    {
                        holder.BasePrice.Text = p.BasePriceText;
                        holder.ScalePriceDesc.Visibility = ViewStates.Gone;
                        holder.BasePrice.Visibility = ViewStates.Visible;
                        holder.BasePrice.PaintFlags = PaintFlags.StrikeThruText;
                    }
                    else if (p.SkuInfo != null && p.SkuInfo.SalesUnit != "" && p.SkuInfo.SalesUnit != null)
                    {
                        holder.ScalePriceDesc.Visibility = ViewStates.Visible;
                        holder.BasePrice.Visibility = ViewStates.Gone;
                        holder.ScalePriceDesc.Text = p.SkuInfo.ScalePriceDesc;
                    }
                }

                // A non-empty flag other than kosher or organic hides the info flag; the
                // limited-quantity label appears only on non-FDR cards with details shown.
                if (p.FlagText?.Length > 0 && !IsFlagKosherOrOrganic(p.FlagText))
                {
                    holder.InfoFlag.Visibility = ViewStates.Gone;
                }
                else if (p.SkuInfo != null && p.SkuInfo.LimitedQuantity && !hideDetails && !BusinessPlatform.IsFDR)
                {
                    holder.InfoFlagText.Text = Constants.LIMITED_QUANTITY;
                    holder.InfoFlag.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.InfoFlag.Visibility = ViewStates.Gone;
                    holder.InfoFlagText.Text = "";
                }
                // The group description opens the group-scale detail fragment, which is not shown
                // as a full product page.
                if (BusinessPlatform.IsFDR && holder.GroupDescBody != null)
                {
                    if (p.GroupDesc != null)
                    {
                        holder.GroupDescBody.Visibility = ViewStates.Visible;
                        holder.GroupDescBody.Text = p.GroupDesc;
                    }
                    else
                    {
                        holder.GroupDescBody.Visibility = ViewStates.Gone;
                    }

                    if (!holder.GroupDescBody.HasOnClickListeners)
                    {
                        holder.GroupDescBody.Click += (a, b) =>
                        {
                            AlertHelperAndroid.DisplayAlertFragment(new ProductDetailGroupScaleFragment(holder.product, context, false));
                        };
                    }
                }
                decimal qty = 0;
                // Quantity comes from the cart line matching ProdId; holder.currentQuantity
                // changes only when such a line exists.
                LineItem li = cartDetail?.FindItem(p.ProdId);
                if (li != null)
                {
                    qty = li.ProductConfiguration.Quantity;
                    holder.currentQuantity = qty;
                }
                holder.UpdateBagDisplay(qty);
                // The quick-add control is hidden on every bind, so an open control does not carry
                // over to another product on a reused card.
                holder.QuickAddControl.Visibility = ViewStates.Gone;
                // hideForDiffAddress is applied after hideDetails, so when both are set the price
                // ends up visible.
                if (hideDetails)
                {
                    holder.ProductRating.Visibility = ViewStates.Gone;
                    holder.QuickAddSection.Visibility = ViewStates.Gone;
                    holder.Price.Visibility = ViewStates.Gone;
                    holder.BasePrice.Visibility = ViewStates.Gone;
                }
                if (hideForDiffAddress)
                {
                    holder.ProductRating.Visibility = ViewStates.Gone;
                    holder.QuickAddSection.Visibility = ViewStates.Gone;
                    holder.Price.Visibility = ViewStates.Visible;
                    holder.BasePrice.Visibility = ViewStates.Gone;
                    holder.OpaqueCardView.Visibility = ViewStates.Gone;
                }
                // Quantity is enabled here and disabled again for unavailable products, whose
                // cards also get the opaque overlay and a disabled add button.
                holder.QuickAddQuantity.Enabled = true;
                if (!p.Available)
                {
                    holder.OpaqueCardView.Visibility = ViewStates.Visible;
                    holder.QuickAddButton.Enabled = false;
                    holder.QuickAddQuantity.Enabled = false;
                }
                else if (holder.OpaqueCardView != null)
                {
                    holder.OpaqueCardView.Visibility = ViewStates.Gone;
                }
                // The express flag shows only when the user is express eligible, the product is an
                // express item, and express context is not already enabled.
                if (ExpressService.Instance.ExpressEligible && ExpressService.Instance.CheckIfExpressItem(holder.product.ProdId) && !ExpressService.Instance.ExpressContextEnabled)
                {
                    holder.ExpressFlag.Visibility = ViewStates.Visible;
                }
                else 
                {
                    holder.ExpressFlag.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                // Frame 0 of the exception's trace gives the line inside GetView that threw.
                var st = new System.Diagnostics.StackTrace(ex, true);
                Console.WriteLine("Line: " + st.GetFrame(0).GetFileLineNumber().ToString());
            }
            return convertView;
        }

        /// <summary>
        /// With no current address, it removes any existing locator fragment, records the holder on
        /// CartHelper, and pushes a fresh locator onto the back stack in the chosen container. With
        /// an address set, it fetches the product detail and opens the product page instead of
        /// quick add for variations, more than one sales unit, a warning message or alcohol.
        /// Otherwise it refreshes the cart, closes the previous quick add and opens this card's.
        /// </summary>
        public async void ShowAddToCart(ProductViewHolder holder, View convertView)
        {
            holder.QuickAddDecrement.Visibility = ViewStates.Visible;
            holder.QuickAddCurrentQuantity.Visibility = ViewStates.Visible;
            holder.QuickAddIncrement.Visibility = ViewStates.Visible;
            if (AddressService.Instance.CurrentAddress == null)
            {
                Fragment oldAdlocator = context?.SupportFragmentManager?.FindFragmentByTag("AddressLocator");
                if (oldAdlocator != null && oldAdlocator.GetType() == typeof(AddressLocatorModuleFragment))
                {
                    context.SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.FromRightAnimation, Resource.Animation.ToRightAnimation, Resource.Animation.FromRightAnimation, Resource.Animation.ToRightAnimation).Remove(oldAdlocator).Commit();
                }

                CartHelper.ProductViewHolder = holder;
                AddressLocatorModuleFragment addressLocatorMake = AddressLocatorModuleFragment.newInstance(AddressLocatorModuleEnum.POPUP, true, context, null, null, null);
                addressLocatorMake.LoginClick += OnClickLogin;
                addressLocatorMake.SignUpClick += OnClickLogin;
                addressLocatorMake.disableMenu = true;

                Int32 id = Resource.Id.LayoutContainerBrowse;
                // Inside the group-scale fragment, the locator replaces that fragment's container
                // instead of the browse container.
                if (fromGroupScaleFrag)
                {
                    id = Resource.Id.group_scale_fragment_container;
                }
                else
                {
                    id = Resource.Id.LayoutContainerBrowse;
                }
                context.SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.FromRightAnimation, Resource.Animation.ToRightAnimation, Resource.Animation.FromRightAnimation, Resource.Animation.ToRightAnimation).Replace(id, addressLocatorMake, "AddressLocator").AddToBackStack("AddressLocator").Commit();
                var addressLocatorContainer = context.FindViewById(id);
                // Brought to front so the locator is drawn above sibling views of the container.
                addressLocatorContainer.BringToFront();
            }
            else
            {
                ProductDetail pdv = await holder.product.GetDetail();
                if (pdv?.Variations != null && pdv.Variations.Any())
                {
                    ShowProduct(holder.product);
                    return;
                }
                if (pdv?.SalesUnits != null && pdv.SalesUnits.Any())
                {
                    List<Tuple<string, string>> scaleTypes = pdv.SalesUnits.Select(su => Tuple.Create(su.Name, su.Description)).ToList();
                    // A single sales unit can still use quick add; only two or more need the
                    // product page to pick one.
                    if (scaleTypes.Any() && scaleTypes.Count > 1)
                    {
                        ShowProduct(holder.product);
                        return;
                    }
                }
                if (pdv != null && !string.IsNullOrEmpty(HelperMethods.GetProductWarningMsg(pdv)))
                {
                    ShowProduct(holder.product);
                    return;
                }
                cartDetail = await CartService.Instance.GetCartDetailCached(false);
                HideCurrentQuickAdd();
                showingQuickAdd = holder;
                if (!holder.product.IsAlcohol)
                {
                    holder.ShowQuickAdd();
                }
                else
                {
                    ShowProduct(holder.product);
                    return;
                }
                // The displayed count is raised to the minimum, so a card showing "0" with a
                // minimum of 1 starts at 1.
                decimal qty = default(decimal);
                if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantity.Text))
                {
                    decimal.TryParse(holder.QuickAddCurrentQuantity.Text, out qty);
                }
                if (qty < holder.product.QuantityMinimumOrDefault)
                {
                    qty = holder.product.QuantityMinimumOrDefault;
                }

                // At the minimum the decrement button shows the delete icon, because the next
                // decrement removes the item instead of lowering it.
                if (qty > holder.product.QuantityMinimumOrDefault)
                {
                    holder.QuickAddDecrement.SetImageResource(Resource.Drawable.QuickAdd_MinusButton_Active);
                }
                else
                {
                    holder.QuickAddDecrement.SetImageResource(Resource.Drawable.QuickAdd_DeleteButton_Active);
                    holder.QuickAddDecrement.Id = Resource.Id.tvCart;
                }
                decimal serverQty = default(decimal);
                if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantityServer.Text))
                {
                    decimal.TryParse(holder.QuickAddCurrentQuantityServer.Text, out serverQty);
                }
                // The cart is written only when the server has no quantity or differs from the
                // displayed one, which avoids re-adding an unchanged amount.
                if (serverQty == decimal.Zero || qty != serverQty)
                {
                    holder.AddToCart(context, cartDetail);
                }

                // The "0.##" format drops trailing zeros: 2 becomes "2" and 1.5 becomes "1.5".
                holder.QuickAddCurrentQuantity.Text = string.Format("{0:0.##}", qty);
                holder.QuickAddQuantity.Text = string.Format("{0:0.##}", serverQty);
                holder.UpdateBagDisplay(serverQty);
                if (holder.RecommendOverlay != null)
                {
                    // The recommend overlay is sized to the card's current height so it covers the
                    // whole card.
                    holder.RecommendOverlay.LayoutParameters = new RelativeLayout.LayoutParams(new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, convertView.Height));
                }
            }
        }

        /// <summary>
        /// Hides the stepper, refreshes the cart, then works from the displayed count. At the
        /// minimum it removes the line and resets both counts to "0"; above it, it subtracts one
        /// increment, for example 3 with an increment of 1 becomes 2, and writes that to the cart.
        /// </summary>
        private async void QuickDecrementFromCart(ProductViewHolder holder)
        {
            holder.QuickAddDecrement.Visibility = ViewStates.Gone;
            holder.QuickAddCurrentQuantity.Visibility = ViewStates.Gone;
            holder.QuickAddIncrement.Visibility = ViewStates.Gone;
            cartDetail = await CartService.Instance.GetCartDetailCached(false);
            decimal qty = default(decimal);
            if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantity.Text))
            {
                decimal.TryParse(holder.QuickAddCurrentQuantity.Text, out qty);
            }
            if (qty == holder.product.QuantityMinimumOrDefault)
            {
                holder.RemoveFromCart(context, cartDetail);
                holder.QuickAddCurrentQuantityServer.Text = "0";
                holder.QuickAddCurrentQuantity.Text = "0";

            }
            else
            {
                qty = qty - holder.product.QuantityIncrementOrDefault;

                holder.QuickAddDecrement.SetImageResource(Resource.Drawable.QuickAdd_MinusButton_Active);
                holder.QuickAddCurrentQuantity.Text = string.Format("{0:0.##}", qty);
                holder.QuickAddCurrentQuantity.AnnounceForAccessibility(holder.QuickAddCurrentQuantity.Text);
                holder.AddToCart(context, cartDetail);
            }
            holder.UpdateBagDisplay(qty);
        }

        /// <summary>
        /// Hides the stepper, refreshes the cart, then adds one increment to the server-side count
        /// instead of the displayed one; for example 2 with an increment of 0.5 becomes 2.5. A
        /// result above the maximum shows an alert and leaves the cart and the count unchanged.
        /// </summary>
        private async void QuickIncrementCart(ProductViewHolder holder)
        {
            holder.QuickAddDecrement.Visibility = ViewStates.Gone;
            holder.QuickAddCurrentQuantity.Visibility = ViewStates.Gone;
            holder.QuickAddIncrement.Visibility = ViewStates.Gone;
            cartDetail = await CartService.Instance.GetCartDetailCached(false);

            decimal qty = default(decimal);
            if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantityServer.Text))
            {
                decimal.TryParse(holder.QuickAddCurrentQuantityServer.Text, out qty);
            }
            qty = qty + holder.product.QuantityIncrementOrDefault;
            if (qty > holder.product.QuantityMaximumOrDefault)
            {
                AlertHelper.ShowAlert("Sorry, you can't stock up on this! The max limit is " + holder.product.QuantityMaximumOrDefault + " per order.");
                return;
            }
            else if (qty <= holder.product.QuantityMaximumOrDefault)
            {
                holder.QuickAddCurrentQuantity.Text = string.Format("{0:0.##}", qty);
                holder.QuickAddCurrentQuantity.AnnounceForAccessibility(holder.QuickAddCurrentQuantity.Text);
                holder.AddToCart(context, cartDetail);
            }
        }

        private void ProductRowClick(object sender, EventArgs e)
        {
            // The holder is recorded on CartHelper even when hideForDiffAddress stops the product
            // page from opening.
            CartHelper.ProductViewHolder = (sender as View).Tag as ProductViewHolder;
            if (!hideForDiffAddress)
            {
                ShowProduct(((sender as View).Tag as ProductViewHolder).product);
            }
        }

        /// <summary>
        /// Opens the product page through the shared forms helper; a null product does nothing.
        /// </summary>
        private void ShowProduct(Product product, int containerId = Resource.Id.LayoutContainerBrowse)
        {
            if (product != null)
            {
                SharedForms.Interfaces.FormsHelperMethods.FormsHelper.ShowPDP(product, 0, false);
            }
        }

        /// <summary>
        /// Compares the whole flag case-insensitively, so "Organic" matches but "organic food" does
        /// not; null or empty gives false.
        /// </summary>
        public static bool IsFlagKosherOrOrganic(string flag)
        {
            if (string.IsNullOrEmpty(flag))
            {
                return false;
            }
            else
                return (("kosher".Equals(flag.ToLowerInvariant())) || ("organic".Equals(flag.ToLowerInvariant())));

        }
        /// <summary>
        /// Only hides the views; showingQuickAdd keeps its reference until ShowAddToCart replaces
        /// it.
        /// </summary>
        public void HideCurrentQuickAdd()
        {
            if (showingQuickAdd != null)
            {
                showingQuickAdd.QuickAddControl.Visibility = ViewStates.Gone;
                if (showingQuickAdd.RecommendOverlay != null)
                {
                    showingQuickAdd.RecommendOverlay.Visibility = ViewStates.Gone;
                }
            }
        }
        /// <summary>
        /// Used by the locator's login and sign-up events; it performs a back press and only logs
        /// any exception.
        /// </summary>
        void OnClickLogin()
        {
            try
            {
                context.OnBackPressed();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Lets a Product be stored in an Android View Tag, which accepts only Java objects.
        /// </summary>
        class QuickAddProductHolder : Java.Lang.Object
        {
            public Product product;
        }
    }
}
