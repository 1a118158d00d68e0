/*
 * A product card view that opens a product detail page or group-sale overlay when tapped, and
 * sends an impression beacon when bound to a featured product. ProductCellClick turns a bound
 * HomeProduct into a Product, using the local product service first and
 * ProductService.CreateProductFromApi as a fallback. It then adjusts sales units in express
 * context, posts a content beacon for featured products, shows the detail page, dismisses the
 * replacement overlay and records the click by parent page type. OnBindingContextChanged uses the
 * shared featured-product set and sent-beacon dictionary, and subscribes to cart updates so the
 * animated button's count refreshes.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Helpers;
using SharedForms.Views.Home;
using Talvador.Core;
using Rg.Plugins.Popup.Animations;
using SharedForms.Views;
namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductCardControl : ContentView
    {
        /// <summary>
        /// Bindable command with a null default, bound one-way from the source into the control.
        /// </summary>
        public static readonly BindableProperty CartCommandProperty =
             BindableProperty.Create(
               "CartCommand",
               typeof(ICommand),
               typeof(ProductCardControl),
               null,
               BindingMode.OneWay
           );

        public ICommand CartCommand
        {
            get
            {
                return (ICommand)GetValue(CartCommandProperty);
            }
            set
            {
                // An unchanged value returns early, so no property-change notification is raised.
                if (object.Equals(CartCommand, value))
                    return;

                SetValue(CartCommandProperty, value);
                OnPropertyChanged(nameof(CartCommand));
            }
        }

        /// <summary>
        /// Filled by TryGetValue in ProductCellClick; OnBindingContextChanged uses its own local of
        /// the same name instead.
        /// </summary>
        Product featuredProduct;

        /// <summary>
        /// True while a detail page is being opened, so repeated taps during the awaited lookup
        /// return early instead of opening several pages.
        /// </summary>
        bool _displayingPDP = false;
        public ProductCardControl()
        {
            InitializeComponent();
        }

        async void ProductCellClick(object sender, System.EventArgs e)
        {
            // The sender must be a Grid, and its BindingContext decides the branch: Product or
            // HomeProduct.
            var button = sender as Grid;
            var product = button.BindingContext as Product;
            var homeProduct = button.BindingContext as HomeProduct;

            if (product != null)
            {
                var updatedProduct = ProductService.Instance.GetProductByIdIfAvailable(product.ProdId);
            }
            else if (homeProduct != null)
            {
                if (_displayingPDP) return;
                _displayingPDP = true;
                Product CurrentProduct = ProductService.Instance.GetProductByIdIfAvailable(homeProduct.ProductId);
                if (CurrentProduct == null)
                {
                    CurrentProduct = await ProductService.CreateProductFromApi(homeProduct.ProductId);
                }
                // If neither lookup produced a product, the flag is cleared so a later tap can try
                // again.
                if (CurrentProduct == null)
                {
                    _displayingPDP = false;
                    return;
                }
                if (ExpressService.Instance.ExpressContextEnabled &&  CurrentProduct != null)
                {
                    var array = homeProduct?.SalesUnit;
                    // The sales unit is only replaced when the first entry's Id is not "EA"; an
                    // empty or null list, or a first entry of "EA", leaves the product's unit as
                    // it was.
                    if (array != null && array.Count > 0 && array[0].Id != "EA")
                    {
                        CurrentProduct.SalesUnit = new BELLERIA.Data.BrowseCategoryResponse.BrowseCategoryResponseProduct.SalesUnit();
                        CurrentProduct.SalesUnit.name =  array[0].Id;
                    }
                    // Runs in express context whether or not the sales unit was replaced.
                    CurrentProduct.SkuInfo.BasePriceUnit = homeProduct?.ScaleUnit;
                }


                // Both the set and the product id must be present before the content beacon is
                // considered.
                if (HookLogicHelper.instance.featuredProductSet != null && HookLogicHelper.instance.featuredProductSet.ContainsKey(CurrentProduct.ProdId))
                {
                    HookLogicHelper.instance.featuredProductSet.TryGetValue(CurrentProduct.ProdId, out featuredProduct);

                    if (featuredProduct != null && featuredProduct.ContentBeacon != null
                       )
                    {
                        HookLogicHelper.instance.PostContentBeacon(featuredProduct.ContentBeacon);
                    }
                }
                FormsHelper.ShowPDP(CurrentProduct, 0, UnavailableProductReplacementOverlay.IsOverlayOpen, null, false);

                // The replacement overlay is closed after the detail page is requested; if no
                // dismiss action is set, nothing happens.
                UnavailableProductReplacementOverlay.DismissOverlay?.Invoke();
                // Cleared before analytics, so the guard covers only the lookup and page display.
                _displayingPDP = false;

                var page = FormsPageHelper.GetParentPage(this);
                var pageType = page?.GetType();

                // Exact type comparison: a page subclassing one of these types, or any other page,
                // records no click.
                if (pageType == typeof(HomePage))
                {
                    var parentPage = (HomePage)page;
                    AnalyticsService.TrackProductClick(CurrentProduct, parentPage?.AnalyticsChannel, parentPage?.AnalyticsLocation, parentPage?.AnalyticsTitle);
                }
                else if (pageType == typeof(HomeSectionPage))
                {
                    var parentPage = (HomeSectionPage)page;
                    AnalyticsService.TrackProductClick(CurrentProduct, parentPage?.AnalyticsChannel, parentPage?.AnalyticsLocation, parentPage?.AnalyticsTitle);
                }
                else if (pageType == typeof(UnavailableProductReplacementOverlay))
                {
                    var parentPage = (UnavailableProductReplacementOverlay)page;
                    AnalyticsService.TrackProductClick(CurrentProduct, parentPage?.AnalyticsChannel, parentPage?.AnalyticsLocation, parentPage?.AnalyticsTitle);
                }
            }
        }

        /// <summary>
        /// Only a HomeProduct already held by the product service opens the overlay; there is no
        /// API fallback and no repeat-tap guard here.
        /// </summary>
        void GroupSaleTapped(object sender, System.EventArgs e)
        {
            var button = sender as StackLayout;
            var product = button.BindingContext as Product;
            var homeProduct = button.BindingContext as HomeProduct;

            if (homeProduct != null)
            {
                Product CurrentProduct = ProductService.Instance.GetProductByIdIfAvailable(homeProduct.ProductId);
                if (CurrentProduct != null)
                {
                    FormsHelper.ShowGroupSaleOverlay(CurrentProduct, UnavailableProductReplacementOverlay.IsOverlayOpen);
                    UnavailableProductReplacementOverlay.DismissOverlay?.Invoke();
                }
            }
        }

        private void OnCartUpdated()
        {
            // Refreshes the animated cart button's count whenever the cart service reports an
            // update.
            AnimationButtonControl.CountChanged(animationButtonControl, null, null);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var product = BindingContext as HomeProduct;
            if (product != null)
            {
                if (product != null)
                {
                    if (HookLogicHelper.instance.featuredProductSet != null)
                    {
                        Product featuredProduct;
                        HookLogicHelper.instance.featuredProductSet.TryGetValue(product.ProductId, out featuredProduct);

                        // Sends the impression only if the product has a beacon and its id is not
                        // yet in the sent dictionary, so each featured product is reported once.
                        if (featuredProduct != null && featuredProduct.ImpressionBeacon != null
                            && HookLogicHelper.instance.ImpressionBeaconsSent != null
                            && !HookLogicHelper.instance.ImpressionBeaconsSent.ContainsKey(featuredProduct.ProdId))
                        {
                            HookLogicHelper.instance.PostImpressionBeacon(featuredProduct.ImpressionBeacon);
                            // The id is stored as both key and value; recording it here is what
                            // blocks repeat impressions on later bindings.
                            HookLogicHelper.instance.ImpressionBeaconsSent.Add(featuredProduct.ProdId, featuredProduct.ProdId);
                        }
                    }

                }
            }

            // Runs on every binding-context change, including to null, so each change adds another
            // cart handler.
            CartService.Instance.CartUpdated +=  Talvador.Core.WeakRefHelper.MakeWeakAction(OnCartUpdated);
        }
    }
}
