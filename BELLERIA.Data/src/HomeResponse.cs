using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Talvador.Core;

namespace BELLERIA.Data
{
	public class HomeResponse : FdResponse
	{
		public Dictionary<string, HomeSection> Data { get; set; }

        public List<HomeDetail> Config { get; set; }

        /// <summary>
        /// Mutates and returns the same Config list each time, not a copy. Each ModuleId in Config
        /// must be a key of Data, or the indexer throws KeyNotFoundException. If Config is null
        /// while Data is set, this throws as well.
        /// </summary>
        public List<HomeDetail> CompleteConfig
        {
            get
            {
				var ret = Config;
				if (Data != null)
				{
					ret.Each((HomeDetail obj) => { obj.HomeSection = Data[obj.ModuleId]; });
					// Products is copied from the section onto the detail; AdProducts is not
					// copied.
					ret.Each((HomeDetail obj) => { obj.Products = Data[obj.ModuleId].Products; });
				}
				return ret;

            }
        }
	}

    public class HomeDetail
    {
        public string EventSource { get; set; }
        public string ModuleId { get; set; }
        public string SourceType { get; set; }
        public string ContentTitle { get; set; }
        public bool HideViewAllButton { get; set; }
        public bool HideProductName { get; set; }
        public bool HideProductyPrice { get; set; }
        public bool HidePrtoductBadge { get; set; }
        public string ModuleContainerId { get; set; }
        public bool HideModuleGroupViewAllButton { get; set; }
        public bool UseViewAllPopup { get; set; }
        public string ModuleVirtualCategory { get; set; }
        public bool ShowViewAllOverlayOnImages { get; set; }
        public bool LazyLoadImages { get; set; }
		public HomeSection HomeSection { get; set; }
		public List<HomeProduct> Products { get; set; }
        public List<HomeProduct> AdProducts { get; set; }

        public SectionContainer SectionContainer { get; set; } = new SectionContainer();

        /// <summary>
        /// Returns false when ModuleVirtualCategory is null. The match is case-sensitive.
        /// </summary>
        [IgnoreDataMember]
        public bool IsTodaysPick => (ModuleVirtualCategory?.Contains("TodaysPick") == true) ? true : false;

    }

    public class SectionContainer
    {
        public string HeroTitle { get; set; }
        public string HeroSubtitle { get; set; }
        public string HeroGraphic { get; set; }
        public string HeroLink { get; set; }
        public string Content { get; set; }
        public string CaptionText { get; set; }

		public string Type { get; set; }
		/// <summary>
		/// HeroGraphic is expected to be a site-relative path; when it is null the result is just
		/// the host.
		/// </summary>
		[IgnoreDataMember]
		public string HeroImage => "https://www.grocer.example" + HeroGraphic;
    }

	public class HomeProduct
	{
		public string ProductId { get; set; }
		public string ProductName { get; set; }
		public string ProductNameNoBrand { get; set; }
		public string BrandName { get; set; }
		public string ProductImage { get; set; }
		public string ProductDetailImage { get; set; }
		public string ProductZoomImage { get; set; }
		public string ProductJumboImage { get; set; }
		public string ProductImagePackage { get; set; }
		public string ProductPageUrl { get; set; }
		public string ProductPagePrimaryHomeUrl { get; set; }
		public bool Alcoholic { get; set; }
		public bool Usq { get; set; }
		public bool BazaarVoice { get; set; }
		public string AkaName { get; set; }
		public string QuantityText { get; set; }
		public string PackageDescription { get; set; }
		public bool SoldBySalesUnit { get; set; }
		public string SavingString { get; set; }
        public bool MixNMatch { get; set; }
        public string DealInfo { get; set; }
        public string GrpShortDesc { get; set; }
        public string GrpLongDesc { get; set; }
        public string GrpLink { get; set; }
        public string GrpPrice { get; set; }
        public string GrpId { get; set; }
        public long? GrpVersion { get; set; }		
        public long InCartAmount { get; set; }
		public bool CouponDisplay { get; set; }
		public bool CouponClipped { get; set; }
		public bool HasTerms { get; set; }
		public string ProductAltText { get; set; }
		public bool ExpressEligible { get; set; }
		public string SkuCode { get; set; }
		public string CatId { get; set; }
		public string DepartmentId { get; set; }
		public bool CustomizePopup { get; set; }
		public bool Available { get; set; }
		public long AvailableQty { get; set; }
		public bool Incomplete { get; set; }
		public QuantityClass Quantity { get; set; }
		public bool MaxProductSampleQuantityReached { get; set; }
		public List<HomeSalesUnit> SalesUnit { get; set; }
		public bool ShowMsg { get; set; }
		public long Deal { get; set; }
		public bool NewProduct { get; set; }
		public long WineRating { get; set; }
		public long CustomerRating { get; set; }
		public long CustomerRatingReviewCount { get; set; }
		/// <summary>
		/// Kept as sent, out of 10 (a sent 8 reads back as 8), so a value read and written back
		/// stays the same.
		/// </summary>
		private decimal expertRating = 0;
		public decimal ExpertRating
		{
			get
			{
				return expertRating;
			}
			set
			{
				expertRating = value;
			}
		}
		public bool ShowRatings { get; set; }
		public long HeatRating { get; set; }
		public string HeatRatingScale { get; set; }
		public long Frequency { get; set; }
		public long Recency { get; set; }
		public double Price { get; set; }
		public string ScaleUnit { get; set; }
		public string TaxAndDeposit { get; set; }
		public string AboutPriceText { get; set; }
		public string UtPrice { get; set; }
		public string UtSalesUnit { get; set; }
		public double WasPrice { get; set; }
		public List<AvailMatPrice> AvailMatPrices { get; set; }
		public List<object> CvPrices { get; set; }
		public List<SuRatio> SuRatios { get; set; }
		public List<GroupPrice> GrpPrices { get; set; }
		public string ConfigDescr { get; set; }
		public string SalesUnitDescrPdp { get; set; }
		public double ConfiguredPrice { get; set; }
		public string Description { get; set; }
		public string DepartmentDesc { get; set; }
		public string Label { get; set; }
		public string SalesUnitLabel { get; set; }
		public bool HasSalesUnitDescription { get; set; }
		public List<object> Variations { get; set; }
		public bool VariationDisplay { get; set; }
		public object HolidayMealBundleContainer { get; set; }
		public long ErpCatPosition { get; set; }
		public long Priority { get; set; }
		public long TimeToComplete { get; set; }
		public bool Discontinued { get; set; }
		public bool OutOfSeason { get; set; }
		public bool Featured { get; set; }
		public bool ContentBeaconFired { get; set; }
		public string ImageBeacon { get; set; }
		public string ClickBeacon { get; set; }
		public double? UnitPrice { get; set; }
		public bool ConfigInvalid { get; set; }
		public bool FreeSamplePromoProduct { get; set; }
		public string Cmskey { get; set; }
		public string Uuid { get; set; }
		public string MsgEarliestAvailability { get; set; }

		[IgnoreDataMember]
		public string ProductImageSource => "https://www.grocer.example" + ProductDetailImage;

		[SQLite.Ignore]
		[DontCompareForUpdate]
		public string WasPriceText => (WasPrice > 0) ? String.Format("{0:$0.00}", WasPrice) : "";

		[SQLite.Ignore]
		[DontCompareForUpdate]
		public string PriceText => String.Format("{0:$0.00}", Price);

		[SQLite.Ignore]
		[DontCompareForUpdate]
		public string ScaleUnitText => (!string.IsNullOrEmpty(ScaleUnit) && !ScaleUnit.ToLower().Equals("ea")) ? String.Format("{0}", "/" + ScaleUnit) : "";

		[SQLite.Ignore]
		[DontCompareForUpdate]
		public string PriceTextWithUnit => String.Format("{0}", PriceText + ScaleUnitText);

		[SQLite.Ignore]
		[DontCompareForUpdate]
		public string UtPriceTextWithUnit => String.Format("{0:$0.00}", UtPrice);

		[SQLite.Ignore]
		[DontCompareForUpdate]
		public string UtPriceTextWithBrackets => String.Format("{0}", "(" + UtPriceTextWithUnit + "/" + UtSalesUnit + ")");
	}

    public class QuantityClass
    {
        public long Quantity { get; set; }
        public long QMin { get; set; }
        public long QMax { get; set; }
        public long QInc { get; set; }
    }

    public class HomeSalesUnit
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool Selected { get; set; }
    }

    public class AvailMatPrice
    {
        public double Price { get; set; }
        public string PricingUnit { get; set; }
        public long ScaleLowerBound { get; set; }
        public string ScaleUpperBound { get; set; }
        public string ScaleUnit { get; set; }
        public double PromoPrice { get; set; }
        public double OriginalPrice { get; set; }
        public double ScaledPrice { get; set; }
        public string ScaleDisplay { get; set; }
    }

    public class SuRatio
    {
        public string AlternateUnit { get; set; }
        public string SalesUnit { get; set; }
        public double Ratio { get; set; }
    }

    public class GroupPrice
    {
        public double Price { get; set; }
        public string PricingUnit { get; set; }
        public long ScaleLowerBound { get; set; }
        public string ScaleUpperBound { get; set; }
        public string ScaleUnit { get; set; }
        public double PromoPrice { get; set; }
        public double OriginalPrice { get; set; }
        public double ScaledPrice { get; set; }
        public string ScaleDisplay { get; set; }
    }

    public class HomeSection
	{
		public List<HomeProduct> Products { get; set; }
        public List<HomeProduct> AdProducts { get; set; }
        public string PageBeacon { get; set; }
	}

    /// <summary>
    /// The generic parameter is named HomeSection and hides the HomeSection class inside this type.
    /// </summary>
    public class HomeProductsSection<HomeSection> : List<HomeSection>
    {
        public List<HomeSection>HomeSections { get { return this; } }

		[IgnoreDataMember]
		public HomeDetail HomeDetail { get; set; }
    }
}
