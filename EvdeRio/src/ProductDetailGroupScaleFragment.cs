/*
 * Lists every product that shares the given product's group id, with the group description as the
 * header body and a running total of those products in the cart. LoadFeed fetches the products,
 * sets the total label and subscribes to CartService.CartUpdated, storing an unsubscribe action
 * that OnDestroyView and any later LoadFeed call invoke. Each cart update recomputes the total on
 * the main thread from the cached cart detail. The close button removes the fragment, and on
 * destroy it can ask the shared forms helper to show an overlay.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Talvador.Core;
using Talvador.Droid;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using System.Linq;

namespace EvdeRio
{

    public class ProductDetailGroupScaleFragment : Fragment
    {
        ListView feedList;
        Product product;
        AppCompatActivity context;
        bool reloadOverlayAfterDismiss;
        TextView groupHeader;
        TextView groupBody;
        TextView closeButton;
        TextView cartTotal;
        /// <summary>
        /// Removes the current CartUpdated subscription; null when none is active.
        /// </summary>
        Action unsubscribeCartUpdated;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
        }

        /// <summary>
        /// Used when Android recreates the fragment; product is then null, so LoadFeed throws
        /// inside its try and logs instead of showing a list.
        /// </summary>
        public ProductDetailGroupScaleFragment()
        {
        }

        public ProductDetailGroupScaleFragment(Product product, AppCompatActivity context = null, bool reloadOverlayAfterDismiss = false)
        {
            this.product = product;
            this.context = context;
            this.reloadOverlayAfterDismiss = reloadOverlayAfterDismiss;
            // Writes false to the shared "isPDPOpen" flag at construction, using the context
            // passed in.
            HelperMethods.PutSharedBooleanData("isPDPOpen", false, context);
        }
        

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.product_detail_group_scale_feed, container, false);
            feedList = view.FindViewById<ListView>(Resource.Id.product_detail_group_scale_list);
            groupHeader = view.FindViewById<TextView>(Resource.Id.product_detail_header_title);
            groupBody = view.FindViewById<TextView>(Resource.Id.product_detail_header_body);
            cartTotal = view.FindViewById<TextView>(Resource.Id.addToCartTextView);
            closeButton = view.FindViewById<TextView>(Resource.Id.close_icon);
            groupBody.Text = product?.GroupDesc;
            closeButton.ContentDescription = "Close";
            closeButton.Click += CloseFragment;
            cartTotal.Typeface = FontHelper.PrimaryTypeface;
            // LoadFeed is async void, so the view is returned before the adapter is set.
            LoadFeed();
            AnalyticsService.PageView(GlobalTabSection.Shop.ToString(), "Global");
            HasOptionsMenu = true;
            return view;
        }

        async void LoadFeed()
        {
            try
            {
                // A null GroupInfo passes a null group id to the product lookup.
                var products = ProductService.Instance.GetAllProductsForGroupSaleId(product.GroupInfo?.GroupId);

                cartTotal.Text = TotalLabelString(products);

                // The handler is removed when the view is destroyed or the feed is loaded again.
                unsubscribeCartUpdated?.Invoke();
                CartService.Instance.CartUpdated += UpdateCartValue;
                unsubscribeCartUpdated = () => CartService.Instance.CartUpdated -= UpdateCartValue;

                // The local function captures this load's product list, so each cart update totals
                // the same products.
                void UpdateCartValue()
                {
                    // The label is a view, so the update is moved onto the main thread when the
                    // event arrives on another thread.
                    MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                    {
                         cartTotal.Text = TotalLabelString(products);
                    });

                }
                if (products != null)
                {
                    feedList.Adapter = new ProductCardAdapter(((AppCompatActivity)Activity), products, await CartService.Instance.GetCartDetailCached(), false, true) { hidePDP = true };
                }
                
            }
            catch(Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        void CloseFragment(object sender = null, EventArgs e = null)
        {
            // Skips the transaction when detached or finishing, where there is no fragment manager
            // to use.
            if((Activity != null && !Activity.IsFinishing))
            {
                Activity.SupportFragmentManager.BeginTransaction().Remove(this).Commit();
            }
        }

        /// <summary>
        /// Sums Price over cached cart items matching the products and formats it as currency for
        /// the current culture; items priced 2.50 and 4.00 give "TOTAL IN CART: $6.50" under en-US.
        /// </summary>
        static string TotalLabelString(System.Collections.Generic.List<Product> prods)
        {
            var total = CartService.Instance._cachedCartDetail.FindItems(prods).Sum(p => p.Price);
            return $"TOTAL IN CART: {total.ToString("C")}";
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Hides each existing item instead of clearing, so the items stay in the menu.
            int count = menu.Size();

            for (int i = 0; i < count; i++)
            {
                menu.GetItem(i).SetVisible(false);
            }
            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override void OnDestroyView()
        {
            unsubscribeCartUpdated?.Invoke();
            // Nulling after invoking makes a second call a no-op.
            unsubscribeCartUpdated = null;
            base.OnDestroyView();
        }

        public override void OnDestroy()
        {
            if (reloadOverlayAfterDismiss)
            {
                // The null-conditional call does nothing when no overlay callback is set.
                SharedForms.Interfaces.FormsHelperMethods.FormsHelper.ShowOverlay?.Invoke();
            }
            base.OnDestroy();
        }
    }
}
