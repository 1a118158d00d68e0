/*
 * Shows the products of one home-feed section and flags its sponsored items as featured.
 * OnAppearing resets the analytics fields and starts LoadHomeSectionAsync. That method fetches the
 * section by the module ids passed to the constructor, showing a spinner while it waits. It then
 * posts the module's page beacon, loads full records for the ad products, binds the first config
 * entry and marks ads through SortAdProducts. Featured sponsored products go into the shared
 * HookLogicHelper featuredProductSet, which OnDisappearing clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using EvdeRio.IOS.Forms;
using SharedForms.Controls;
using SharedForms.Converters;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views.Home
{
    public partial class HomeSectionPage : ContentPage
    {
        /// <summary>
        /// Starts as an empty instance so bindings have an object before the load finishes.
        /// </summary>
        private HomeDetail _homeDetail = new HomeDetail();
        public HomeDetail HomeDetail
        {
            get => _homeDetail;
            set
            {
                // Reassigning the same instance raises no change notification.
                if (Equals(_homeDetail, value))
                {
                    return;
                }

                _homeDetail = value;
                OnPropertyChanged(nameof(HomeDetail));
            }
        }
		
		/// <summary>
		/// Supplies the module ids for the fetch, and its ModuleVirtualCategory is copied onto the
		/// loaded detail.
		/// </summary>
		public HomeDetail _sectionDetails;
		public string AnalyticsChannel;
		public string AnalyticsLocation;
		public string AnalyticsTitle;
		
		private List<Product> sponsoredProducts;
		private ICommand _cartClickCommand;
		
		public ICommand CartClickCommand
		{
			get => _cartClickCommand;
			set
			{
				if(Equals(_cartClickCommand, value)) return;
				_cartClickCommand = value;
				OnPropertyChanged(nameof(CartClickCommand));
			}
		}
		
		public HomeSectionPage(HomeDetail sectionDetails)
		{
			InitializeComponent();
			
			this._sectionDetails = sectionDetails;
			// Lets XAML buttons pass their AnimationButtonParams through to AddToCartClick.
			CartClickCommand = new Command<AnimationButtonParams>(AddToCartClick);
			this.BindingContext = this;
		}
		
		protected override void OnAppearing()
		{
			base.OnAppearing();
			// These are reset each time the page appears, so the title from a previous visit is
			// dropped.
			AnalyticsTitle = null;
			AnalyticsChannel = "Home View All Products";
			AnalyticsLocation = "Home View All";
			LoadHomeSectionAsync();
		}
		
		/// <summary>
		/// Being async void, callers cannot await it. The spinner is hidden both when the config is
		/// empty and after a normal load.
		/// </summary>
		public async void LoadHomeSectionAsync() {
			var show = ProgressHelper.ShowGlobalProgressSpinner();
			var result = await FeedService.Instance?.GetHomeSectionDetails(_sectionDetails?.ModuleId , _sectionDetails?.ModuleContainerId);
			var response = result;
			
			if(response != null) {
				// Only the first config entry is used.
				var homeDetail = response?.CompleteConfig?.FirstOrDefault();
				if(homeDetail == null) {
					show.HideSpinner();
					return;
				}
				// The beacon is posted only when Data holds an entry keyed by this module's id.
				if(response.Data != null && response.Data.TryGetValue(homeDetail.ModuleId, out var moduleData))
					HookLogicHelper.instance.PostPageBeacon(moduleData.PageBeacon);
				if(homeDetail.AdProducts != null && homeDetail.AdProducts.Any()) {
					var sponsoredProducts = await ProductService.Instance.GetProductsFromProductIdList(
						homeDetail.AdProducts.Select(p => p.ProductId).ToList(), "Home Fresh Deals");
					this.sponsoredProducts = sponsoredProducts;
				}
				
				if(homeDetail != null) {
					homeDetail.ModuleVirtualCategory = this._sectionDetails?.ModuleVirtualCategory;
					HomeDetail = homeDetail;
				}
				// SortAdProducts updates items in place and returns the same list, keeping its
				// order.
				homeDetail.Products = SortAdProducts(homeDetail);
			}
			
			show.HideSpinner();
		}
		
		/// <summary>
		/// Relies on sponsoredProducts, which the load fills whenever AdProducts is non-empty. For
		/// example, an ad with ProductId 42 that matches a product gets Featured set and its
		/// beacons copied, and ContentBeaconFired is reset to false.
		/// </summary>
		public List<HomeProduct> SortAdProducts(HomeDetail homeDetail)
		{
			if (homeDetail.AdProducts?.Count > 0)
			{
				foreach (var adProduct in homeDetail.AdProducts)
				{
					if (adProduct != null)
					{
						var product = homeDetail.Products.Find(p => p.ProductId == adProduct.ProductId);
						if (product != null)
						{
							product.Featured = true;
							product.ImageBeacon = adProduct.ImageBeacon;
							product.ClickBeacon = adProduct.ClickBeacon;
							product.ContentBeaconFired = false;
						}
						
						var sponsProduct = sponsoredProducts.Find(p => p.ProdId == adProduct.ProductId);
						if (sponsProduct != null)
						{
							sponsProduct.IsFeatured = true;
							sponsProduct.ImpressionBeacon = adProduct.ImageBeacon;
							sponsProduct.ContentBeacon = adProduct.ClickBeacon;
							sponsProduct.ContentBeaconFired = false;

							// The ContainsKey check means an id that is already registered keeps
							// its first entry.
							if(HookLogicHelper.instance.featuredProductSet != null &&
							!HookLogicHelper.instance
								.featuredProductSet.ContainsKey(sponsProduct.ProdId))
							{
								HookLogicHelper.instance.featuredProductSet.Add(sponsProduct.ProdId, sponsProduct);
							}
						}
					}
				}
			}
			return homeDetail.Products;
		}
		
		public void AddToCartClick(AnimationButtonParams buttonParams)
        {
            FormsHelper.AddToCart(buttonParams);
		}
		
		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// Empties the shared set so this section's featured products do not carry over after
			// the page is left.
			HookLogicHelper.instance.featuredProductSet?.Clear();
		}
	}
}
