/*
 * Handles clipping a product's coupon from the details page and builds the cell template for
 * product cards. The coupon handler calls the cart service, refreshes cached coupon data, then
 * shows or hides the save button based on the result. Each generated card sends its cart command
 * to the page's binding context rather than to the item it displays.
 */
using BELLERIA.Data;
using FFImageLoading.Forms;
using SharedForms.Controls;
using SharedForms.Views;
using System;
using Talvador;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SharedForms.Controls;
using SharedForms.Converters;
using BELLERIA.Data;
using Rg.Plugins.Popup.Contracts;
using SharedForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace SharedForms.Views
{
    public partial class ProductDetailsPage : ContentPage
    {
        async void OnCouponSaveClicked(System.Object sender, System.EventArgs e)
        {
            // Without a coupon id nothing is clipped and the button is left as it is.
            if (ProductDetail.Coupon != null && !String.IsNullOrEmpty(ProductDetail.Coupon.Id))
            {
                var response = await CartService.Instance.ClipCoupon(ProductDetail.Coupon.Id);

                // The cache clear and coupon reload run whatever the clip response was.
                Product.ClearDetailCache();

                await ProductService.Instance.GetAllProductCoupons();

                // The button is hidden only on an OK status, so a null or failed response leaves
                // it available for another try.
                if (response != null && response.Status == ResponseStatus.OK)
                {
                    //disable clip coupon button
                    CouponSaveButton.IsVisible = false;
                }
                else
                {
                    CouponSaveButton.IsVisible = true;
                }
                return;
            }
        }

        DataTemplate CreateProductCardTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid { BackgroundColor = Color.FromHex("#F8F7F6") };
                var card = new ProductCardColumnControl();
                // The source is the page itself, so the command comes from the page's view model
                // while the card's own binding context stays the list item.
                card.SetBinding(ProductCardColumnControl.CartCommandProperty, new Binding("BindingContext.CartClickCommand", source: page));
                grid.Children.Add(card);
                return grid;
            });
        }
    }
}
