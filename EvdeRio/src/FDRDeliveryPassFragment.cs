/*
 * Shows the delivery-pass products in a dialog list, with a label giving the cart total for those
 * products. OnCreateView inflates the layout and starts LoadProduct. LoadProduct fetches the
 * cached cart and the products, fills the adapter and subscribes to CartUpdated so the label
 * follows cart changes. Tapping the overlay or pausing dismisses the dialog. OnDestroyView then
 * drops the subscription and asks the cart fragment to refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Talvador.Droid.Shared;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Talvador.Core;
using BELLERIA.Data;
using AndroidX.AppCompat.App;

namespace EvdeRio
{
    public class FDRDeliveryPassFragment : AndroidX.Fragment.App.DialogFragment
    {

        View rootView;
        Android.Widget.ListView mainTextArea;
        Activity context;
        ProductCardAdapter productAdapter;
        TextView deliverychat_bottom_textview;
        TextView delivery_pass;
        TextView delivery_pass_options;
        Action cartUpdatedHandler;

        public FDRDeliveryPassFragment(Activity context)
        {
            this.context = context;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.rootView = inflater.Inflate(Resource.Layout.deliverychatrc, container, false);
            this.mainTextArea = this.rootView.FindViewById<Android.Widget.ListView>(Resource.Id.form_list);
            deliverychat_bottom_textview = this.rootView.FindViewById<TextView>(Resource.Id.deliverychat_bottom_textview);
            delivery_pass = this.rootView.FindViewById<TextView>(Resource.Id.delivery_pass);
            delivery_pass_options = this.rootView.FindViewById<TextView>(Resource.Id.delivery_pass_options);
            delivery_pass.Typeface = FontHelper.SecondaryTypeface;
            delivery_pass_options.Typeface = FontHelper.SecondaryTypeface;
            deliverychat_bottom_textview.Typeface = FontHelper.PrimaryTypeface;
            this.rootView.FindViewById<View>(Resource.Id.overlay).Click += (sender, e) =>
            {
                Dismiss();
            };
            LoadProduct();
            return this.rootView;
        }

        /// <summary>
        /// The handler added to CartUpdated is removed when the view is destroyed. Until then it keeps
        /// refreshing the label from the shared cart cache whenever the service raises the event.
        /// </summary>
        private async void LoadProduct()
        {
            var cartdetails = await CartService.Instance.GetCartDetailCached(false);
            var products = await ProductService.Instance.GetAllProducts("gro_gear_dlvpass", 0);
            // OnDestroyView nulls this field, so null here means the view went away during the
            // awaits; returning early also skips the CartUpdated subscription.
            if (this.mainTextArea == null)
                return;
            productAdapter = new ProductCardAdapter((AppCompatActivity)context, products, cartdetails, false, false);
            productAdapter.hidePDP = true;
            deliverychat_bottom_textview.Text = TotalLabelString(products);
            // The handler captures this products list, so later totals are summed over the same
            // products, and it sets the label through the main-thread helper.
            Action cartUpdated = () =>
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() => { deliverychat_bottom_textview.Text = TotalLabelString(products); });
            };
            CartService.Instance.CartUpdated += cartUpdated;
            cartUpdatedHandler = cartUpdated;
            this.mainTextArea.Adapter = productAdapter;
        }

        static string TotalLabelString(List<Product> prods)
        {
            // Reads the cache at call time and sums Price over the cart items FindItems matches to
            // these products. "C" uses the current culture, so items at 5.99 and 10 give "TOTAL IN
            // CART: $15.99" under en-US.
            var price = CartService.Instance._cachedCartDetail.FindItems(prods).Sum(p => p.Price);
            return "TOTAL IN CART: " + price.ToString("C");
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            RelativeLayout layout = new RelativeLayout(Activity);
            // -1 and -2 are MATCH_PARENT and WRAP_CONTENT: full width, height fitted to content.
            layout.LayoutParameters = new ViewGroup.LayoutParams(-1, -2);

            Dialog dialog = new Dialog(Activity);
            dialog.SetContentView(layout);
            dialog.Window.SetLayout(-1, -2);
            // Outside taps do not cancel the dialog; the overlay click handler does the
            // dismissing.
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }

        public override void OnPause()
        {
            base.OnPause();
            // Dismissing on pause keeps the dialog from outliving the screen being left.
            this.Dismiss();
        }
        public override void OnDestroyView()
        {
            this.rootView = null;
            this.mainTextArea = null;
            if (cartUpdatedHandler != null)
            {
                CartService.Instance.CartUpdated -= cartUpdatedHandler;
                cartUpdatedHandler = null;
            }
            // After the handler is removed, the fragment tagged CartFragment, if present,
            // refreshes to show changes made while the dialog was open.
            var f = (BaseCartFragment)Activity.SupportFragmentManager.FindFragmentByTag("CartFragment");
            if (f != null)
            {
                f.UpdateCart();
            }
            base.OnDestroyView();
        }
    }
}
