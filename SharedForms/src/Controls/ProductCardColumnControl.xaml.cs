/*
 * Drives a product card bound to a Product: a tap on the card opens the product detail page and a
 * tap on the group-sale area opens the group-sale overlay. Before the detail page opens, the tap
 * posts a content beacon if the product is in the featured set and records an analytics click
 * using the channel, location and title of the page that hosts the card. Setting a product as the
 * binding context posts its impression beacon once per ProdId. Cart updates redraw the animation
 * button's count.
 */
using System;
using FFImageLoading.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BELLERIA.Data;
using Talvador.Core;
using EvdeRio.IOS.Forms;
using SharedForms.Converters;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Views;
using SharedForms.Helpers;


namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductCardColumnControl : ContentView
    {
        /// <summary>
        /// Bindable backing store for CartCommand, so the command can be bound from XAML.
        /// </summary>
        public static readonly BindableProperty CartCommandProperty = BindableProperty.Create("CartCommand", typeof(System.Windows.Input.ICommand), typeof(ProductCardColumnControl));
        /// <summary>
        /// Reused output slot for the featured-set lookup; each featured tap overwrites it.
        /// </summary>
        private BELLERIA.Data.Product featuredProduct;
        /// <summary>
        /// Set while a tap is being handled, so a second tap on the card returns early instead of
        /// opening another detail page.
        /// </summary>
        bool _displayingPDP = false;
        public System.Windows.Input.ICommand CartCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(CartCommandProperty); }
            set
            {
                // Assigning the command already held skips SetValue and the extra change
                // notification.
                if (Object.Equals(this.CartCommand, value))
                    return;

                SetValue(CartCommandProperty, value);
                OnPropertyChanged("CartCommand");
            }
        }
        public ProductCardColumnControl()
        {
            InitializeComponent();
        }

        async void ProductCellClick(object sender, EventArgs e)
        {
            // The handler expects the tapped view to be a Grid whose BindingContext is the
            // product; a card bound to anything else does nothing.
            Grid button = sender as Grid;
            var product = button.BindingContext as BELLERIA.Data.Product;
            if (product != null)
            {
                if (_displayingPDP)
                    return;
                _displayingPDP = true;

                var CurrentProduct = product;

                // The content beacon is sent only when the featured set exists, holds this ProdId
                // and the featured entry has a ContentBeacon; otherwise the tap goes straight to
                // analytics.
                if (HookLogicHelper.instance.featuredProductSet != null
                    && HookLogicHelper.instance.featuredProductSet.ContainsKey(CurrentProduct.ProdId))
                {
                    if (HookLogicHelper.instance.featuredProductSet.TryGetValue(CurrentProduct.ProdId, out featuredProduct))
                    {
                        if (featuredProduct.ContentBeacon != null)
                        {
                            HookLogicHelper.instance.PostContentBeacon(
                                featuredProduct.ContentBeacon);
                        }
                    }
                }

                // Analytics fields come from the hosting page, found by walking up from this
                // control.
                var parentPage = FormsPageHelper.GetParentPage(this);
                var typeOfParentPage = (parentPage?.GetType());
                // The exact-type comparisons mean a subclass of these pages, or any page not
                // listed, opens the detail page without tracking a click.
                if (typeOfParentPage == typeof(Views.ProductsPage))
                {
                    var page = (Views.ProductsPage)parentPage;
                    AnalyticsService.TrackProductClick(CurrentProduct, page?.AnalyticsChannel, page?.AnalyticsLocation, page?.AnalyticsTitle);
                }
                else if (typeOfParentPage == typeof(Views.SearchProductsPage))
                {
                    var page = (Views.SearchProductsPage)parentPage;
                    AnalyticsService.TrackProductClick(CurrentProduct, page?.AnalyticsChannel, page?.AnalyticsLocation, page?.AnalyticsTitle);
                }
                else if (typeOfParentPage == typeof(Views.SearchPage))
                {
                    var page = (Views.SearchPage)parentPage;
                    AnalyticsService.TrackProductClick(CurrentProduct, page?.AnalyticsChannel, page?.AnalyticsLocation, page?.AnalyticsTitle);
                }
                else if (typeOfParentPage == typeof(Views.ShopPage))
                {
                    var page = (Views.ShopPage)parentPage;
                    AnalyticsService.TrackProductClick(CurrentProduct, page?.AnalyticsChannel, page?.AnalyticsLocation, page?.AnalyticsTitle);
                }
                else if (typeOfParentPage == typeof(Views.MePage))
                {
                    var page = (Views.MePage)parentPage;
                    AnalyticsService.TrackProductClick(CurrentProduct, page?.AnalyticsChannel, page?.AnalyticsLocation, page?.AnalyticsTitle);
                }
                else if (typeOfParentPage == typeof(Views.MyItemsForDepartmentPage))
                {
                    var page = (Views.MyItemsForDepartmentPage)parentPage;
                    AnalyticsService.TrackProductClick(CurrentProduct, page?.AnalyticsChannel, page?.AnalyticsLocation, page?.AnalyticsTitle);
                }
                else if (typeOfParentPage == typeof(Views.MyItemsPage))
                {
                    var page = (Views.MyItemsPage)parentPage;
                    AnalyticsService.TrackProductClick(CurrentProduct, page?.AnalyticsChannel, page?.AnalyticsLocation, page?.AnalyticsTitle);
                }

                // Passes whether the replacement overlay is open, read before the dismiss call on
                // the next line runs.
                FormsHelper.ShowPDP(CurrentProduct, 0, UnavailableProductReplacementOverlay.IsOverlayOpen, null, false);
                UnavailableProductReplacementOverlay.DismissOverlay?.Invoke();
                
                // Cleared once ShowPDP returns, which lets the next tap through.
                _displayingPDP = false;
            }
        }

        /// <summary>
        /// Same binding-context contract as the card tap, but the sender must be a StackLayout.
        /// </summary>
        void GroupSaleTapped(object sender, EventArgs e)
        {
            var button = sender as StackLayout;
            var product = button.BindingContext as Product;
            if (product != null)
            {
                FormsHelper.ShowGroupSaleOverlay(product, UnavailableProductReplacementOverlay.IsOverlayOpen);
                UnavailableProductReplacementOverlay.DismissOverlay?.Invoke();
            }
        }

        /// <summary>
        /// Forwards cart changes to the animation button so its count is refreshed.
        /// </summary>
        void OnCartUpdated()
        {
            AnimationButtonControl.CountChanged(animationButtonControl, null, null);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Runs on every binding context change, adding another handler wrapped by
            // WeakRefHelper.MakeWeakAction each time.
            CartService.Instance.CartUpdated += WeakRefHelper.MakeWeakAction(OnCartUpdated);

            if (BindingContext is Product p)
            {
                // ImpressionBeaconsSent maps ProdId to itself and serves as a seen-set, so a
                // recycled card rebound to the same product does not post again; if the set is
                // null, nothing is posted.
                if (p != null &&
                p.ImpressionBeacon != null &&
                HookLogicHelper.instance.ImpressionBeaconsSent != null
                && !HookLogicHelper.instance.ImpressionBeaconsSent.ContainsKey(p.ProdId))
                {
                    HookLogicHelper.instance.PostImpressionBeacon(p.ImpressionBeacon);
                    // Recorded after posting, so the ProdId counts as sent from here on.
                    HookLogicHelper.instance.ImpressionBeaconsSent.Add(p.ProdId, p.ProdId);
                }
            }
            
        }
    }
}
