/*
 * Displays one cart line item and reacts to user actions on it. Tapping the item opens the product
 * page, but only when the product exists and is available. The coupon panel toggles open and
 * closed, and saving a coupon clips it through the cart service, refreshes coupon and cart data,
 * then updates the coupon UI. A new binding context always collapses the coupon panel, and the
 * replace flag switches the product image between grayscale and normal.
 */
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using System;
using System.Linq;
using Talvador.Core;
using BELLERIA.Data;
using SharedForms.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CartItemControl : ContentView
    {
        public bool IsAddToCartVisible
        {
            get => (bool)GetValue(IsAddToCartVisibleProperty);
            set
            {
                // Returning early on an unchanged value avoids a redundant SetValue and a
                // duplicate change notification.
                if (IsAddToCartVisible == value) return;
                SetValue(IsAddToCartVisibleProperty, value);
                OnPropertyChanged();
            }
        }

        public bool IsReplaceVisible
        {
            get => (bool)GetValue(IsReplaceVisibleProperty);
            set
            {
                // Same guard as IsAddToCartVisible, so listeners are notified only when the flag
                // actually flips.
                if (IsReplaceVisible == value) return;
                SetValue(IsReplaceVisibleProperty, value);
                OnPropertyChanged();
            }
        }

        public CartItemControl()
        {
            InitializeComponent();
        }

        void CartItemTapped(System.Object sender, System.EventArgs e)
        {
            // The tapped Grid carries the LineItem as its BindingContext. Missing configuration,
            // product or availability simply leaves the tap ignored.
            var container = sender as Grid;
            var lineItem = container.BindingContext as LineItem;
            Product product = lineItem?.ProductConfiguration?.CachedProduct;

            if (product != null && product.Available)
            {
                FormsHelperMethods.FormsHelper.ShowPDP(product, 0, false, lineItem, false);
            }
        }

        void ExpandCouponDetailsClicked(System.Object sender, System.EventArgs e)
        {
            CouponDetails.IsVisible = !CouponDetails.IsVisible;

            // UWP loads icons by image file path, while the other platforms use named image
            // resources.
            var isUwp = Device.RuntimePlatform == "UWP";
            if (CouponDetails.IsVisible)
            {
                ExpandCouponDetailsButton.Source = isUwp ? "Images/ic_minus.png" : "iconMinus";
            }
            else
            {
                ExpandCouponDetailsButton.Source = isUwp ? "Images/ic_plus.png" : "iconPlus";
            }
        }

        async void SaveCouponTapped(System.Object sender, System.EventArgs e)
        {
            var couponButton = sender as Button;
            if (couponButton is Button button && button?.BindingContext is LineItem lineItem)
            {
                var couponId = lineItem?.ProductConfiguration?.CachedProduct?.Coupon?.Id;
                if (!String.IsNullOrEmpty(couponId))
                {
                    // The spinner is shown before any network call; the finally block hides it
                    // whether the calls succeed, fail or throw.
                    var spinner = ProgressHelper.ShowGlobalProgressSpinner();
                    try
                    {
                    var saveCouponCompleted = await CartService.Instance.ClipCoupon(couponId);
                    // The coupon list is re-fetched and the detail cache cleared even when the
                    // clip response is not OK.
                    await ProductService.Instance.GetAllProductCoupons();

                    Product.ClearDetailCache();

                    // Only an OK clip refreshes the cart, hides the save button and marks the
                    // header as saved.
                    if (saveCouponCompleted != null && saveCouponCompleted.Status == ResponseStatus.OK)
                    {
                        await CartService.Instance.GetCartDetailCached(true);
                        TapToSaveButton.IsVisible = false;
                        CouponHeaderImage.Source = "ScissorCouponSaved";
                        // This toggles the panel, so its new state and icon are the opposite of
                        // what was shown before the save.
                        ExpandCouponDetailsClicked(sender, e);
                    }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged as warnings and swallowed; because the handler is
                        // async void, nothing would otherwise observe them.
                        InsightsHelper.Warn(ex);
                    }
                    finally
                    {
                        // Also reached if one of the awaited calls throws.
                        spinner?.HideSpinner();
                    }
                }
            }
        }

        /// <summary>
        /// Resets the panel to the same collapsed state and plus icon that
        /// ExpandCouponDetailsClicked produces when closing.
        /// </summary>
        private void HideCouponDetails()
        {
            CouponDetails.IsVisible = false;
            ExpandCouponDetailsButton.Source = Device.RuntimePlatform == "UWP" ? "Images/ic_plus.png" : "iconPlus";
        }
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            //Hide this message when binding context changes, otherwise it stays expanded if you go from cart page to checkout page
            HideCouponDetails();
        }

        /// <summary>
        /// Non-bool values are ignored. True adds a grayscale transformation to the product image,
        /// and false clears every transformation on it, not only the grayscale one.
        /// </summary>
        static void OnReplaceVisibilityChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue is bool isReplaceVisible)
            {
                var cartItem = (CartItemControl)bindable;

                if (isReplaceVisible)
                {
                    var transformation = new GrayscaleTransformation();
                    cartItem.productImage.Transformations.Add(transformation);
                }
                else
                {
                    cartItem.productImage.Transformations.Clear();
                }
            }
        }
    }
}
