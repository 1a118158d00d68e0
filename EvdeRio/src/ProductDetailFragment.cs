/*
 * Defines a WebViewClient that adds a viewport meta tag after each page load, and two
 * product-detail fragments built on BaseProductDetailFragment, which supplies the product, toolbar
 * and coupon views used here. The FDR fragment sets the toolbar title on every resume based on
 * whether the product is alcohol, can hide the bottom cart section, and logs a product view. In
 * OnCreateView it fills a warning line from already-loaded detail, then fetches detail
 * asynchronously to fill the coupon header and wire a clip action. On destroy it can ask the
 * shared forms helper to show an overlay. The plain fragment sets its title once in OnCreate.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Talvador.Core;
using Talvador.Droid;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using FFImageLoading;

namespace EvdeRio
{
	internal class JSInjectedWebViewClient : Android.Webkit.WebViewClient
	{
		/// <summary>
		/// The base call runs first, then the script appends the meta element to the first head
		/// element; a page with no head makes the script throw inside the page, and the view stays
		/// as loaded.
		/// </summary>
		public override void OnPageFinished (Android.Webkit.WebView view, string url)
		{
			base.OnPageFinished (view, url);
			// This javascript will ensure the webview zooms out. This is the equivalent of running
			// "meta" tags in iOS, which cause the site to scale down to fit the webview when it loads.
			// That is why I had to insert a "meta" tag.
			view.LoadUrl ("javascript:(function() { " +
								"var meta = document.createElement('meta'); " +
								"meta.setAttribute('name', 'viewport'); " +
								"meta.setAttribute('content', 'width=device-width'); " +
								"document.getElementsByTagName('head')[0].appendChild(meta);" +
								"})()"); 
		}

		/// <summary>
		/// Defers entirely to the base handler, which on Android cancels the load on an SSL error.
		/// </summary>
		public override void OnReceivedSslError (Android.Webkit.WebView view, Android.Webkit.SslErrorHandler handler, Android.Net.Http.SslError error)
		{
			// This should be safe since webview is just used for terms and conditions which are on the internet
			base.OnReceivedSslError (view, handler, error);
		}
	}
/// <summary>
/// Product detail variant with warning notices, coupon clipping and an optional overlay reload on
/// destroy.
/// </summary>
public class FDRProductDetailFragment : BaseProductDetailFragment
	{
		/// <summary>
		/// Set by DisplayCouponView; the clip handler reads its Coupon at tap time, not at
		/// subscription time.
		/// </summary>
		ProductDetail productDetail;
		/// <summary>
		/// When true, OnResume hides the bottom cart section.
		/// </summary>
		bool hideCartSection;
		/// <summary>
		/// When true, OnDestroy invokes the shared ShowOverlay callback.
		/// </summary>
		bool ReloadOverlayAfterDismiss;
		/// <summary>
		/// Used when Android recreates the fragment; both flags then stay false.
		/// </summary>
		public FDRProductDetailFragment() { }

		/// <summary>
		/// Product, context and the line item being edited go to the base; only the two flags are
		/// kept here.
		/// </summary>
		public FDRProductDetailFragment(Product product, AppCompatActivity context = null, bool hideCartSection = false, bool reloadOverlayAfterDismiss = false, LineItem updateCartLineItem = null) : base(product, context, updateCartLineItem)
		{
			this.hideCartSection = hideCartSection;
			this.ReloadOverlayAfterDismiss = reloadOverlayAfterDismiss;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);			
			// Needed so OnPrepareOptionsMenu is called, where the menu is cleared.
			HasOptionsMenu = true;
		}

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
		}

		/// <summary>
		/// Title and analytics run on every resume, so returning to this screen logs another
		/// product view.
		/// </summary>
		public override void OnResume()
		{
			base.OnResume();

			// The type image is only ever made visible here; for non-alcohol products its
			// visibility is left as the layout has it.
			if (product != null && product.IsAlcohol) {
				productTypeImg.Visibility = ViewStates.Visible;
				toolbar.Title = "EVDERIO WINES AND SPIRITS";
			} else {
				toolbar.Title = "SHOP";
            }

			// Hide bottom cart if opened from cart product ticker options
			if (hideCartSection)
			{
				productBottomCartSection.Visibility = ViewStates.Gone;
            }
			
			if (product != null)
			{
				AnalyticsService.ProductView(product);
			}
		}		

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);
            // Clearing on each prepare leaves this fragment with no menu entries, whatever the
            // activity added.
            menu.Clear();
        }

        /// <summary>
        /// Concatenates up to four message types in a fixed order, skipping absent or empty
        /// descriptions and joining with newlines; Find takes only the first message of each type.
        /// Example: only DELIVERY_NOTE "Leave at door" and EARLIEST_AVAILABILITY_NOTICE "Fri" gives
        /// "Leave at door\nEarliest Delivery: Fri". A null detail or list returns an empty string.
        /// </summary>
        public string GetWarningMsg(ProductDetail detail)
        {
            string warningMessage = "";
            if (detail != null && (detail.ProductWarningMessages != null)) {
                
                string timeCardMessage = detail.ProductWarningMessages
                .Find(wm => wm.Type == "PLATTER_CUTOFF_NOTICE")?.Description;
                if (!string.IsNullOrEmpty(timeCardMessage))
                {
                    warningMessage += timeCardMessage;
                }

                timeCardMessage = detail.ProductWarningMessages
                .Find(wm => wm.Type == "DELIVERY_NOTE")?.Description;
                if (!string.IsNullOrEmpty(timeCardMessage))
                {
                    // A newline is added only between entries, so the result never starts or ends
                    // with one.
                    if(!string.IsNullOrEmpty(warningMessage)){
                        warningMessage += "\n";
                    }
                    warningMessage += timeCardMessage;
                }

                timeCardMessage = detail.ProductWarningMessages
              .Find(wm => wm.Type == "DAY_OF_THE_WEEK_NOTICE")?.Description;
                if (!string.IsNullOrEmpty(timeCardMessage))
                {
                    if (!string.IsNullOrEmpty(warningMessage))
                    {
                        warningMessage += "\n";
                    }
                    warningMessage += timeCardMessage;
                }

                timeCardMessage = detail.ProductWarningMessages
              .Find(wm => wm.Type == "EARLIEST_AVAILABILITY_NOTICE")?.Description;
                if (!string.IsNullOrEmpty(timeCardMessage))
                {
                    if (!string.IsNullOrEmpty(warningMessage))
                    {
                        warningMessage += "\n";
                    }
                    // Only this notice type gets a label prefix.
                    string earliestDelivery = "Earliest Delivery: " + timeCardMessage;
                    warningMessage += earliestDelivery;
                }
            }
            return warningMessage;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            try
            {
                TextView productNow = view.FindViewById<TextView>(Resource.Id.product_now);
                ImageView productNowIcon = view.FindViewById<ImageView>(Resource.Id.product_now_icon);
                // The warning row is filled only on the FDR platform and only from detail that
                // GetDetailIfLoaded returns; with null detail the row keeps its layout state.
                if (BusinessPlatform.IsFDR)
                {
                    // A null product throws here; the catch logs it and the view is returned
                    // without coupon setup.
                    ProductDetail detail = product.GetDetailIfLoaded();
                    if (detail != null)
                    {
                        string warningMsg = GetWarningMsg(detail);
                        if (!string.IsNullOrEmpty(warningMsg))
                        {
                            productNow.Visibility = ViewStates.Visible;
                            productNow.Text = warningMsg;
                            productNowIcon.Visibility = ViewStates.Visible;
                            productNow.Typeface = FontHelper.SecondaryTypeface;
                        }
                    }
                }
                // DisplayCouponView is async void, so it returns at its first await and the view
                // is returned before coupon data arrive; exceptions after that await are not
                // caught by this try.
                DisplayCouponView(additionalInfoCouponsHeader);
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
            return view;
        }

        /// <summary>
        /// Awaits product detail, then shows or hides the given header and, when a coupon exists,
        /// fills its text, picks the icon from the clipped state and login, and attaches the clip
        /// handler.
        /// </summary>
        private async void DisplayCouponView(View view)
        {
            // A null product gives no detail here, so the coupon header is hidden.
            productDetail = product == null ? null : await product.GetDetail();
            if ((productDetail != null) && (productDetail.Coupon != null))
            {
                view.Visibility = ViewStates.Visible;
                saveCouponAmount.Text = productDetail.Coupon.Desc;
                saveCouponBodyDesc.Text = productDetail.Coupon.Details;
                saveCouponExpiryDate.Text = productDetail.Coupon.ExpirationDate;

                if (!productDetail.Coupon.Clipped)
                {
                    couponTapToSave.Visibility = ViewStates.Visible;
                    couponHeaderImage.SetImageResource(Resource.Drawable.coupon_available);
                }
                else
                {
                    couponTapToSave.Visibility = ViewStates.Gone;
                    couponHeaderImage.SetImageResource(Resource.Drawable.coupon_saved);
                }

                // Logged-out users always see the available icon and no tap-to-save, overriding
                // the clipped branch above.
                if (!AccountService.Instance.IsLoggedIn)
                {
                    couponTapToSave.Visibility = ViewStates.Gone;
                    couponHeaderImage.SetImageResource(Resource.Drawable.coupon_available);
                }

                // The detail cache is cleared before coupons are refetched so later detail loads
                // reflect the clipped state; the loading bar is hidden before the response is
                // checked.
                couponTapToSave.Click += async (sender, e) =>
                {
                    if ((productDetail.Coupon != null) && !String.IsNullOrEmpty(productDetail.Coupon.Id))
                    {
                        loadingBar.Visibility = ViewStates.Visible;
                        // Clip Coupon. This method also fetches coupons for user
                        var response = await CartService.Instance.ClipCoupon(productDetail.Coupon.Id);
                        Product.ClearDetailCache();
                        // refetch product for updated coupon.Clipped
                        await ProductService.Instance.GetAllProductCoupons();
                        loadingBar.Visibility = ViewStates.Gone;
                        // A null or non-success response keeps tap-to-save visible so the user can
                        // try again.
                        if ((response != null) && (response.Status == ResponseStatus.SUCCESS))
                        {
                            couponTapToSave.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            couponTapToSave.Visibility = ViewStates.Visible;
                        }
                    }
                };
            }
            else
            {
                view.Visibility = ViewStates.Gone;
            }
            // Typefaces are applied whether or not a coupon was found.
            couponTapToSave.Typeface = FontHelper.PrimaryTypeface;
            saveCouponAmount.Typeface = FontHelper.PrimaryTypeface;
            saveCouponBodyDesc.Typeface = FontHelper.SecondaryTypeface;
            saveCouponExpiryDate.Typeface = FontHelper.PrimaryTypeface;
        }

        public override void OnDestroy()
        {
            if (ReloadOverlayAfterDismiss)
            {
                // The null-conditional call does nothing when no overlay callback is set.
                SharedForms.Interfaces.FormsHelperMethods.FormsHelper.ShowOverlay?.Invoke();
            }
            base.OnDestroy();
        }
    }

    /// <summary>
    /// Plain variant with no warnings or coupons; no cart line item is passed to the base.
    /// </summary>
    public class ProductDetailFragment : BaseProductDetailFragment
    {
        public ProductDetailFragment() { }

        public ProductDetailFragment(Product product, AppCompatActivity context = null) : base(product, context, null)
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The early return keeps the alcohol title from being overwritten with SHOP.
            if (product != null && product.IsAlcohol)
            {
                toolbar.Title = "EVDERIO WINES AND SPIRITS";
                productTypeImg.Visibility = ViewStates.Visible;
                return;
            }
            toolbar.Title = "SHOP";
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }
    }
}
