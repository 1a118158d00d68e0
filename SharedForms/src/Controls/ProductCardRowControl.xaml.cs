/*
 * Shows one cart line item as a product card and keeps ad-beacon and analytics reporting in step
 * with it. When a new LineItem is bound, the coupon details are collapsed and an impression beacon
 * is posted, unless the product id is already recorded in the shared HookLogicHelper.instance
 * dictionary. Bindable flags let the host page choose which parts of the card are shown. Tapping
 * the card tracks a product click using the parent page's analytics fields, then posts a content
 * beacon if the product is featured. Saving a coupon clips it, refreshes coupon and cart data, and
 * marks the card as saved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using BELLERIA.Data;
using Xamarin.Forms;
using SharedForms.Views;
using Xamarin.Forms.Xaml;
using SharedForms.Helpers;
using Talvador.Core;

namespace SharedForms.Controls
{    
    public partial class ProductCardRowControl : ContentView
    {
        private Dictionary<string, string> ImpressionBeaconsSent = new Dictionary<string, string>(); // To make sure we do not send impressions multiple times on the same page lifetime.
        public ProductCardRowControl()
        {           
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            CouponDetails.IsVisible = false; // Collapse coupon terms details if it was expanded so that when user scroll away and come back, we always show collapsed coupon.
            var lineItem = BindingContext as LineItem;
            // The ProdId check uses the dictionary on the HookLogicHelper singleton, not this
            // control's own field. The dedupe therefore covers every row sharing that instance,
            // and it also covers this row when it is rebound to the same product, for example when
            // a list recycles it. If that shared dictionary is null, no impression is posted at
            // all.
            if (lineItem != null && lineItem?.ProductConfiguration?.CachedProduct != null && lineItem != null && lineItem.ProductConfiguration?.CachedProduct.ImpressionBeacon != null && BELLERIA.Data.HookLogicHelper.instance.ImpressionBeaconsSent != null && !BELLERIA.Data.HookLogicHelper.instance.ImpressionBeaconsSent.ContainsKey(lineItem?.ProductConfiguration?.CachedProduct.ProdId))
            {
                // Only send an impression once per page lifetime - does not need to be sent every time BindingContext is set.
                HookLogicHelper.instance.PostImpressionBeacon(lineItem?.ProductConfiguration?.CachedProduct.ImpressionBeacon);
                // The id is recorded right after posting, and the ContainsKey guard above keeps
                // this Add from seeing a key twice. ProdId serves as both the key and the value.
                HookLogicHelper.instance.ImpressionBeaconsSent.Add(lineItem?.ProductConfiguration?.CachedProduct.ProdId, lineItem?.ProductConfiguration?.CachedProduct.ProdId);

            }
        }

        #region Bindable Properties
        /// <summary>
        /// Defaults: add-to-cart, total price and the quantity control start visible; replace,
        /// rating, coupon and DoNotApplyChanges start false; ReplaceCommand starts null.
        /// </summary>
        public static readonly BindableProperty IsAddToCartVisibleProperty = BindableProperty.Create(nameof(IsAddToCartVisible), typeof(bool), typeof(ProductCardRowControl), true);
        public static readonly BindableProperty IsReplaceVisibleProperty = BindableProperty.Create(nameof(IsReplaceVisible), typeof(bool), typeof(ProductCardRowControl), false);
        public static readonly BindableProperty ReplaceCommandProperty = BindableProperty.Create(nameof(ReplaceCommand), typeof(ICommand), typeof(ProductCardRowControl), null);
        public static readonly BindableProperty IsRatingVisibleProperty = BindableProperty.Create(nameof(IsRatingVisible), typeof(bool), typeof(ProductCardRowControl), false);
        public static readonly BindableProperty IsTotalPriceVisibleProperty = BindableProperty.Create(nameof(IsTotalPriceVisible), typeof(bool), typeof(ProductCardRowControl), true);
        public static readonly BindableProperty IsQuantityControlVisibleProperty = BindableProperty.Create(nameof(IsQuantityControlVisible), typeof(bool), typeof(ProductCardRowControl), true);
        //When this is true, it means, user cannot change quantity in this component. It is decided by Master Page. 
        //So the list will be in view-only mode. Mostly it's becasue the time is expired and not availalbe for edit
        public static readonly BindableProperty DoNotApplyChangesProperty = BindableProperty.Create(nameof(DoNotApplyChanges), typeof(bool), typeof(ProductCardRowControl), false);
        public static readonly BindableProperty IsCouponVisibleProperty = BindableProperty.Create(nameof(IsCouponVisible), typeof(bool), typeof(ProductCardRowControl), false);

        /// <summary>
        /// XAML bindings write through SetValue on the static property, so these setters run only
        /// when code assigns the CLR property directly. Each setter returns early when the value is
        /// unchanged; otherwise it stores the value and raises OnPropertyChanged with the property
        /// name.
        /// </summary>
        public bool IsAddToCartVisible
        {
            get => (bool)GetValue(IsAddToCartVisibleProperty);
            set { if (IsAddToCartVisible == value) return; SetValue(IsAddToCartVisibleProperty, value); OnPropertyChanged(nameof(IsAddToCartVisible)); }
        }
        
        public bool IsReplaceVisible
        {
            get => (bool)GetValue(IsReplaceVisibleProperty);
            set { if (IsReplaceVisible == value) return; SetValue(IsReplaceVisibleProperty, value); OnPropertyChanged(nameof(IsReplaceVisible)); }
        }

        public ICommand ReplaceCommand
        {
            get => (ICommand)GetValue(ReplaceCommandProperty);
            // ICommand has no value equality, so Equals here compares the command objects
            // themselves.
            set { if (Equals(ReplaceCommand, value)) return; SetValue(ReplaceCommandProperty, value); OnPropertyChanged(nameof(ReplaceCommand)); }
        }

        public bool IsRatingVisible
        {
            get => (bool)GetValue(IsRatingVisibleProperty);
            set { if (IsRatingVisible == value) return; SetValue(IsRatingVisibleProperty, value); OnPropertyChanged(nameof(IsRatingVisible)); }
        }
        public bool IsTotalPriceVisible
        {
            get => (bool)GetValue(IsTotalPriceVisibleProperty);
            set { if (IsTotalPriceVisible == value) return; SetValue(IsTotalPriceVisibleProperty, value); OnPropertyChanged(nameof(IsTotalPriceVisible)); }
        }
        public bool IsQuantityControlVisible
        {
            get => (bool)GetValue(IsQuantityControlVisibleProperty);
            set { if (IsQuantityControlVisible == value) return; SetValue(IsQuantityControlVisibleProperty, value); OnPropertyChanged(nameof(IsQuantityControlVisible)); }
        }

        public bool DoNotApplyChanges
        {
            get => (bool)GetValue(DoNotApplyChangesProperty);
            set { if (DoNotApplyChanges == value) return; SetValue(DoNotApplyChangesProperty, value); OnPropertyChanged(nameof(DoNotApplyChanges)); }
        }

        public bool IsCouponVisible
        {
            get => (bool)GetValue(IsCouponVisibleProperty);
            set
            {
                if (IsCouponVisible == value)
                {
                    return;
                }
                SetValue(IsCouponVisibleProperty, value);
                OnPropertyChanged(nameof(IsCouponVisible));
            }
        }
        #endregion
        /// <summary>
        /// Raised only by AddToCartControl_QuantityChanged.
        /// </summary>
        public event EventHandler QuantityChanged;

        #region Feature Products
        /// <summary>
        /// Feature Product
        /// </summary>
        BELLERIA.Data.Product featuredProduct;

        #endregion
        
        private void AddToCartControl_QuantityChanged(object sender, EventArgs e)
        {
            // The inner control's sender and args are passed on unchanged, so subscribers receive
            // that control as sender rather than this row.
            QuantityChanged?.Invoke(sender, e);
        }

        void ProductCardRowTapped(object sender, EventArgs e)
        {
            // The product comes from the tapped Grid's own BindingContext, so the handler expects
            // the sender to be a Grid.
            var productCardLayout = sender as Grid;
            var lineitems = productCardLayout.BindingContext as LineItem;
            var clickedProduct = lineitems?.ProductConfiguration?.CachedProduct;
            var parentPage = FormsPageHelper.GetParentPage(this);
            // GetType() == typeof(...) matches the exact type only, so a subclass of any of these
            // pages falls through and no click is tracked. Each branch passes the matched page's
            // channel, location and title.
            if (parentPage?.GetType() == typeof(ShopFromOrderPage))
            {
                var shopFromOrderPage = (ShopFromOrderPage)parentPage;
                AnalyticsService.TrackProductClick(lineitems?.ProductConfiguration?.CachedProduct, shopFromOrderPage?.AnalyticsChannel, shopFromOrderPage?.AnalyticsLocation, shopFromOrderPage?.AnalyticsTitle);
            }
            else if (parentPage?.GetType() == typeof(ATPPage))
            {
                var atpPage = (ATPPage)parentPage;
                AnalyticsService.TrackProductClick(lineitems?.ProductConfiguration?.CachedProduct, atpPage?.AnalyticsChannel, atpPage?.AnalyticsLocation, atpPage?.AnalyticsTitle);
            }
            else if (parentPage?.GetType() == typeof(UnavailableProductListOverlay))
            {
                var parentPageTemp = (UnavailableProductListOverlay)parentPage;
                AnalyticsService.TrackProductClick(lineitems?.ProductConfiguration?.CachedProduct, parentPageTemp?.AnalyticsChannel, parentPageTemp?.AnalyticsLocation, parentPageTemp?.AnalyticsTitle);
            }
            else if (parentPage?.GetType() == typeof(UnavailableProductReplacementOverlay))
            {
                var parentPageTemp = (UnavailableProductReplacementOverlay)parentPage;
                AnalyticsService.TrackProductClick(lineitems?.ProductConfiguration?.CachedProduct, parentPageTemp?.AnalyticsChannel, parentPageTemp?.AnalyticsLocation, parentPageTemp?.AnalyticsTitle);
            }
            //Post Content beacon for featured product
            if (clickedProduct != null && HookLogicHelper.instance.featuredProductSet != null && HookLogicHelper.instance.featuredProductSet.ContainsKey(clickedProduct.ProdId) && HookLogicHelper.instance.featuredProductSet.TryGetValue(clickedProduct.ProdId, out featuredProduct) && featuredProduct.ContentBeacon != null)
            {
                // TryGetValue writes into the featuredProduct field, so that field keeps the last
                // looked-up product between taps. This beacon is posted whichever page branch ran
                // above, including when none matched.
                HookLogicHelper.instance.PostContentBeacon(featuredProduct.ContentBeacon);
            }
        }

        void ExpandCouponDetailsClicked(object sender, EventArgs e)
        {
            // Toggles the details: collapsed becomes expanded and expanded becomes collapsed.
            // OnBindingContextChanged always resets them to collapsed.
            CouponDetails.IsVisible = !CouponDetails.IsVisible;
        }

        /// <summary>
        /// async void, so an exception from the service calls is not caught by the caller; it is
        /// caught here and the spinner is hidden either way.
        /// </summary>
        async void SaveCouponTapped(object sender, EventArgs e)
        {
            // Nothing happens unless the sender is a Button bound to a LineItem.
            if (sender is Button button && button.BindingContext is LineItem lineItem)
            {
                // With a null or empty coupon id, no spinner is shown and no service is called.
                if (!String.IsNullOrEmpty(lineItem?.ProductConfiguration?.CachedProduct?.Coupon?.Id))
                {
                    // The spinner is created before the try block, so the finally block can always
                    // hide it.
                    var spinner = ProgressHelper.ShowGlobalProgressSpinner();
                    try
                    {
                    // The coupon refresh and the detail-cache clear below run whatever the clip
                    // response was, even a failure status, because they come before the status
                    // check.
                    var response = await CartService.Instance.ClipCoupon(lineItem?.ProductConfiguration?.CachedProduct?.Coupon?.Id);
                    // Prepare Coupon Data.
                    await ProductService.Instance.GetAllProductCoupons();
                    BELLERIA.Data.Product.ClearDetailCache();
                    // The UI changes only on a SUCCESS status. On a null or failed response the
                    // button stays visible, so the user can retry.
                    if (response != null && response.Status == ResponseStatus.SUCCESS)
                    {
                        // Get most recent cart data.
                        await CartService.Instance.GetCartDetailCached(true);  // do not disable the HORIZONTAL PROGRESS BAR here - it breaks the iPhone main page rendering
                        // Hiding the button blocks a second clip from this card until it is
                        // rebound, since rebinding does not restore the button.
                        TapToSaveButton.IsVisible = false;
                        CouponHeaderImage.Source = "Coupon/scissor-coupon-saved";
                        // Reuses the toggle, so details that were collapsed open to show the saved
                        // coupon, and details already open close.
                        ExpandCouponDetailsClicked(sender, e);
                    }
                    }
                    catch (Exception)
                    {
                        // The coupon stays unsaved in the UI, so the user can tap again.
                    }
                    finally
                    {
                        // Runs on success, on failure status and after a caught exception alike,
                        // so the global spinner is never left showing.
                        spinner.HideSpinner();
                    }
                }
            }
        }
    }
}
