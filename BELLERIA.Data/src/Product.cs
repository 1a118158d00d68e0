/*
 * Models a catalog product stored in a SQLite table keyed by ProdId, holding raw columns plus many
 * unmapped computed members used for display. Price, availability, alcohol, rating and group
 * members all read SkuInfo, which is fetched lazily from ProductService on first access, so
 * reading them can cause a service call. Comma-separated columns for images, tags and brands are
 * exposed as arrays, and the image members prefix them with ImageBaseUri. Extended detail is
 * loaded on demand through GetDetail. It first looks in a static queue of up to ten recently
 * loaded products, then asks ProductService, with one load at a time per instance; RefreshDetail
 * and ClearDetailCache reset that state.
 */
using System;
using Talvador.Core;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Threading;

namespace BELLERIA.Data
{
	[DatabaseMapped]
	public class Product
    {
        public static readonly string WineSpirits = "wls";
        /// <summary>
        /// Static and writable, so a change affects every image URL built afterwards by all
        /// products; image paths are appended directly with no separator added.
        /// </summary>
        public static string ImageBaseUri = "https://www.grocer.example/media";

		private static Queue<ProductDetail> detailCacheLite = new Queue<ProductDetail> ();

        /// <summary>
        /// List of all sku's
        /// </summary>
        [Ignore]
        [DontCompareForUpdate]
        public List<Variation> Variations { get; set; } = new List<Variation>();

        public string CatId;

        [PrimaryKey]
        public string ProdId { get; set; }

        public string FullName { get; set; }

        public string BrandTags { get; set; }

        public string Tags { get; set; }

        public string Images { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// A null quantity column means the default applied by the matching OrDefault wrapper
        /// below: minimum 1, maximum 99, increment 1.
        /// </summary>
        public int? QuantityMinimum { get; set; }

        public int? QuantityMaximum { get; set; }

        public int? QuantityIncrement { get; set; }

        public string QuantityText { get; set; }

        public string WineAttributesJsonText { get; set; }

        public int? ProductLayout { get; set; }

        public int? HighestDealPercentage { get; set; }

        public int? AvailableQty { get; set; }

        public string MsgEarliestAvailability { get; set; }

        public string AnalyticsChannel { get; set; }
        public string AnalyticsLocation { get; set; }
        public string AnalyticsTitle { get; set; }

        /// <summary>
        /// Reading this goes through the SkuInfo property and may trigger its lazy load; it is
        /// false when no SkuInfo can be obtained.
        /// </summary>
        [Ignore]
        [DontCompareForUpdate]
        public bool Available => (this.SkuInfo?.AvailableEnum) == AvailableEnum.Available;

        [Ignore]
        [DontCompareForUpdate]
        public bool Selected { get; set; }

        [Ignore]
        [DontCompareForUpdate]
        public ProductConfiguration ProductConfiguration { get; set; }

        /// <summary>
        /// Halves the SKU rating, so a Rating of 9 gives 4.5; it yields null when there is no
        /// SkuInfo or no rating.
        /// </summary>
        [Ignore]
        [DontCompareForUpdate]
        public decimal? ExpertRating => this.SkuInfo != null && this.SkuInfo.Rating.HasValue ? this.SkuInfo.Rating.HasValue ? (decimal?)SkuInfo.Rating / 2.0M : null : null;

        [Ignore]
        [DontCompareForUpdate]
        public string CMSource { get; set; }
        [Ignore]
        [DontCompareForUpdate]
        public string CategoryName { get; set; }
        [Ignore]
        [DontCompareForUpdate]
        public bool IsFave { get; set; }
        [Ignore]
        [DontCompareForUpdate]
        public bool IsFeatured { get; set; }

        public bool ContentBeaconFired { get; set; }

        public string ImpressionBeacon { get; set; }

        public string ContentBeacon { get; set; }

        /// <summary>
        /// Shared by all products: holds the instances whose detail was most recently loaded so
        /// another instance with the same ProdId can reuse that detail instead of calling the
        /// service.
        /// </summary>
        private static Queue<Product> _detailCacheLite = new Queue<Product>();
        /// <summary>
        /// Per instance, so two Product objects with the same ProdId can still load detail at the
        /// same time.
        /// </summary>
        private SemaphoreSlim detailLoadLock = new SemaphoreSlim(1);

        /// <summary>
        /// Decodes HTML entities in the stored name, so "Salt &amp;amp; Pepper" becomes "Salt &amp;
        /// Pepper".
        /// </summary>
        [Ignore]
        [DontCompareForUpdate]
        public string CleanName => WebUtility.HtmlDecode(this.FullName);

        /// <summary>
        /// Takes the first brand tag with surrounding whitespace trimmed, or null when there are no
        /// brand tags.
        /// </summary>
        [Ignore]
        [DontCompareForUpdate]
        public string BrandName => this.BrandTagsArray?.FirstOrDefault()?.Trim();

        [Ignore]
        [DontCompareForUpdate]
        public int QuantityMinimumOrDefault
        {
            get
            {
                return this.QuantityMinimum ?? 1;
            }
            set
            {
                // Storing the default as null keeps the column empty: setting 1 stores null and
                // reading returns 1, while setting 4 stores 4.
                this.QuantityMinimum = (value == 1) ? (int?)null : value;
            }
        }

        [Ignore]
        [DontCompareForUpdate]
        public int QuantityMaximumOrDefault
        {
            get
            {
                return this.QuantityMaximum ?? 99;
            }
            set
            {
                // Same scheme with 99 as the default: setting 99 stores null, and any other value
                // is stored as given.
                this.QuantityMaximum = (value == 99) ? (int?)null : value;
            }
        }

        [Ignore]
        [DontCompareForUpdate]
        public int QuantityIncrementOrDefault
        {
            get
            {
                return this.QuantityIncrement ?? 1;
            }
            set
            {
                this.QuantityIncrement = (value == 1) ? (int?)null : value;
            }
        }

        [Ignore]
        [DontCompareForUpdate]
        public bool IsAlcohol => (this.SkuInfo?.AlcoholType) == AlcoholType.WineSpirits;

        [Ignore]
        [DontCompareForUpdate]
        public bool IsAlcoholOrBeer => (this.SkuInfo?.AlcoholType) == AlcoholType.WineSpirits || (this.SkuInfo?.AlcoholType) == AlcoholType.Beer;

        [Ignore]
        [DontCompareForUpdate]
        public ProductFlagTypes FlagType
        {
            // Out of stock wins whenever there is no SkuInfo or no base price; otherwise the first
            // tag in stored order that exactly matches one of the three labels decides, so tags
            // "Kosher,Organic" give KOSHER.
            get
            {
                if (this.SkuInfo == null || this.SkuInfo.BasePrice == null)
                {
                    return ProductFlagTypes.OUTOFSTOCK;
                }
                if (this.TagsArray?.Length > 0)
                {
                    foreach (var tag in this.TagsArray)
                    {
                        switch (tag)
                        {
                            case "Organic":
                                return ProductFlagTypes.ORGANIC;
                            case "Gluten Free":
                                return ProductFlagTypes.GLUTENFREE;
                            case "Kosher":
                                return ProductFlagTypes.KOSHER;
                        }
                    }
                }
                return ProductFlagTypes.NONE;
            }
        }

        [Ignore]
        [DontCompareForUpdate]
        public string FlagText
        {
            get
            {
                // Maps each flag to its banner text; NONE falls through to null.
                if (FlagType == ProductFlagTypes.OUTOFSTOCK) return "SOLD OUT";
                if (FlagType == ProductFlagTypes.ORGANIC) return "ORGANIC";
                if (FlagType == ProductFlagTypes.GLUTENFREE) return "GLUTEN FREE";
                if (FlagType == ProductFlagTypes.KOSHER) return "KOSHER";
                return null;
            }
        }

        [Ignore]
        [DontCompareForUpdate]
        public string[] ImagesArray
        {
            get
            {
                return this.Images.FromCommaList();
            }
            set
            {
                this.Images = value.AsCommaList();
            }
        }

        [Ignore]
        [DontCompareForUpdate]
        public string PrimaryImage
        {
            get
            {
                // Prefers an image whose name contains "_p.", then "_z.", then "_c.", and
                // otherwise takes the first one, so ["a_c.jpg","a_z.jpg"] picks "a_z.jpg".
                string[] images = this.ImagesArray;
                if (images != null && images.Any())
                {
                    var keyProduct = images.FirstOrDefault(p => p.Contains("_p.")) ??
                                     images.FirstOrDefault(p => p.Contains("_z.")) ??
                                     images.FirstOrDefault(p => p.Contains("_c.")) ??
                                         images.First();
                    return ImageBaseUri + keyProduct;
                }
                return null;
            }
        }

        [Ignore]
        [DontCompareForUpdate]
        public string PrimaryImageHighQuality
        {
            get
            {
                string[] images = this.ImagesArray;
                if (images != null && images.Any())
                {
                    // Uses the first image as stored, with no preference by suffix.
                    return ImageBaseUri + images[0];
                }
                return null;
            }
        }

        [Ignore]
        [DontCompareForUpdate]
        public string PrimaryImageJumboQuality
        {
            get
            {
                string[] images = this.ImagesArray;
                if (images != null && images.Any())
                {
                    // Swaps the "_z.jpg" size marker for "_j.jpg" and drops any query string, so
                    // "/x_z.jpg?v=2" becomes "/x_j.jpg"; names without "_z.jpg" keep their size
                    // marker.
                    var baseImage = images[0].Replace("_z.jpg", "_j.jpg");
                    //remove query params if they exists
                    var queryIndex = baseImage.IndexOf('?');
                    if (queryIndex >= 0) baseImage = baseImage.Substring(0, queryIndex);
                    return ImageBaseUri + baseImage;
                }
                return null;
            }
        }

        [Ignore]
        [DontCompareForUpdate]
        public string ProductName
        {
            get
            {
                var cleanName = CleanName;
                if (!string.IsNullOrEmpty(this.BrandName))
                {
                    // Removes every occurrence of the brand followed by a space, so FullName
                    // "Alpha Oats" with brand "Alpha" yields "Oats"; a brand not followed by a
                    // space is left in place.
                    cleanName = cleanName.Replace(this.BrandName + " ", "");
                }
                return cleanName;
            }
        }

        private string GetUnitSuffix()
        {
            // Uses the base-price unit when ExpressService exists and its express context is on,
            // and the sales unit otherwise.
            string unit = ExpressService.Instance != null && ExpressService.Instance.ExpressContextEnabled
                ? this.SkuInfo?.BasePriceUnit
                : this.SkuInfo?.SalesUnit;
            // Compares case-insensitively through ToLower, so "EA" or a null unit give an empty
            // suffix, while "LB" gives "/lb".
            return unit == null || unit.ToLower() == "ea" ? "" : "/" + unit.ToLower();
        }

        /// <summary>
        /// The "$0.00" custom format puts a literal dollar sign before two decimals, so 3.5 with
        /// unit "LB" renders "$3.50/lb"; a null price renders only the suffix.
        /// </summary>
        [Ignore]
        [DontCompareForUpdate]
        public string BasePriceText => $"{this.BasePrice:$0.00}{this.GetUnitSuffix()}";

        [Ignore]
        [DontCompareForUpdate]
        public string BasePriceSimpleText => $"{this.BasePrice:$0.00}";
        [Ignore]
        [DontCompareForUpdate]
        public string PriceText => $"{this.CurrentPrice:$0.00}{this.GetUnitSuffix()}";
        [Ignore]
        [DontCompareForUpdate]
        public string SalesUnitText => $"{this.GetUnitSuffix()}";

        /// <summary>
        /// The promotional price takes precedence whenever SkuInfo carries one; otherwise the base
        /// price is used.
        /// </summary>
        [Ignore]
        [DontCompareForUpdate]
        public decimal? CurrentPrice => this.PromoPrice ?? this.BasePrice;

        /// <summary>
        /// Formats PromoPrice specifically, with a space before the unit suffix, so it is empty
        /// apart from the suffix when there is no promotion.
        /// </summary>
        [Ignore]
        [DontCompareForUpdate]
        public string CurrentPriceWithUnit => $"{this.PromoPrice:$0.00} {this.GetUnitSuffix()}";

        [Ignore]
        [DontCompareForUpdate]
        public decimal? BasePrice => this.SkuInfo?.BasePrice;

        [Ignore]
        [DontCompareForUpdate]
        public decimal? PromoPrice => this.SkuInfo?.PromoPrice;
        [Ignore]
        [DontCompareForUpdate]
        public string UnitPriceText => this.SkuInfo?.UnitPriceText;
        [Ignore]
        [DontCompareForUpdate]
        public string SalesUnitDesc => this.SkuInfo?.SalesUnitDesc;

        [Ignore]
        [DontCompareForUpdate]
        public ProductLayoutEnum? ProductLayoutEnum => (ProductLayoutEnum?)this.ProductLayout;

        [Ignore]
        [DontCompareForUpdate]
        public string SustainabilityRating => this.SkuInfo?.SustainabilityRating.HasValue == true ? this.SkuInfo.SustainabilityRating.ToString() : null;

        [Ignore]
        [DontCompareForUpdate]
        public string[] TagsArray
        {
            get
            {
                return this.Tags.FromCommaList();
            }
            set
            {
                this.Tags = value.AsCommaList();
            }
        }

        [Ignore]
        [DontCompareForUpdate]
        public string[] BrandTagsArray
        {
            get
            {
                return this.BrandTags.FromCommaList();
            }
            set
            {
                this.BrandTags = value.AsCommaList();
            }
        }

        #region Display Override

        [Ignore]
        [DontCompareForUpdate]
        public GroupInfo GroupInfo
        {
            get
            {
                // Looked up from ProductService by the SKU's group id on every read rather than
                // stored, and null when SkuInfo is null.
                return this.SkuInfo != null ? ProductService.Instance.GetGroupInfo(SkuInfo.GroupId) : null;
            }
        }


        [Ignore]
        [DontCompareForUpdate]
        public string GroupDesc => this.GroupInfo?.Description;


        [Ignore]
        [DontCompareForUpdate]
        public string Sku => this.SkuInfo?.Sku;


        [Ignore]
        [DontCompareForUpdate]
        public string ConfigurationDescription { get; set; }

        [Ignore]
        [DontCompareForUpdate]
        public Dictionary<string, string> Options { get; set; }

        [Ignore]
        [DontCompareForUpdate]
        public BrowseCategoryResponse.BrowseCategoryResponseProduct.SalesUnit SalesUnit { get; set; }
        [Ignore]
        [DontCompareForUpdate]
        public int ConfiguredQuantity { get; set; }

#endregion
        /// <summary>
        /// Packs ProdId and the current SKU code into the configuration id; the code is null when
        /// no SkuInfo is available.
        /// </summary>
        public ProductConfiguration.ProductId GetProdConfigId()
        {
            return new ProductConfiguration.ProductId
            {
                Id = ProdId,
                Sku = new ProductConfiguration.Sku
                {
                    Code = this.SkuInfo?.Sku
                }
            };
        }

        private SkuInfo _skuInfo;
        [Ignore]
        [DontCompareForUpdate]
        public SkuInfo SkuInfo
        {
            get
            {
                // Loads from ProductService only while the cached value is null, so a null result
                // is requested again on the next read; the setter lets callers supply the value
                // and skip the lookup.
                if (_skuInfo == null)
                {
                    _skuInfo = ProductService.Instance.GetSkuInfo(ProdId);
                }
                return _skuInfo;
            }
            set
            {
                _skuInfo = value;
            }
        }

        [Ignore]
        [DontCompareForUpdate]
        public ECoupon Coupon
        {
            get
            {
                ECoupon coupon = null;
                // Reads the backing field rather than the property, so it never triggers a SkuInfo
                // load, and it hides coupons whose CanDisplay is false.
                if (_skuInfo != null && _skuInfo.Coupon != null && _skuInfo.Coupon.CanDisplay)
                {
                    coupon = _skuInfo.Coupon;
                }
                return coupon;
            }
            set
            {
                // Assigning while no SkuInfo has been loaded or set has no effect.
                if (_skuInfo != null)
                {
                    _skuInfo.Coupon = value;
                }
            }
        }
        private WineAttributes _wineAttributes;
        [Ignore]
        [DontCompareForUpdate]
        public WineAttributes WineAttributes
        {
            get
            {
                // Parsed once and cached; later changes to WineAttributesJsonText are not picked
                // up once a value has been produced.
                if (this._wineAttributes == null && !string.IsNullOrEmpty(this.WineAttributesJsonText))
                {
                    this._wineAttributes = JsonHelper.Deserialize<WineAttributes>(this.WineAttributesJsonText);
                }
                return this._wineAttributes;
            }
        }

        /// <summary>
        /// Set by RefreshDetailInner or borrowed from a queued product in GetDetail, and reset to
        /// null by RefreshDetail and ClearDetailCache.
        /// </summary>
        ProductDetail detail;


        /// <summary>
        /// Returns only what is already held and never starts a load, so callers get null before
        /// GetDetail has finished.
        /// </summary>
        public ProductDetail GetDetailIfLoaded()
        {
            return detail;
        }

        public async Task RefreshDetail()
        {
            // Drops this instance's detail before acquiring the semaphore, so the check inside the
            // lock always reloads from the service.
            this.detail = null;
            await this.detailLoadLock.WaitAsync();
            // Emptying the shared queue stops GetDetail from borrowing stale detail from other
            // instances; those instances keep their own loaded detail.
            lock (_detailCacheLite) _detailCacheLite.Clear();
            try {
                if (this.detail == null) {
                    await RefreshDetailInner();
                }
            } finally {
                this.detailLoadLock.Release();
            }
        }

        public async Task<ProductDetail> GetDetail()
        {
            // Fast path: when detail is already held, no semaphore is taken.
            if (this.detail == null)
            {
                await this.detailLoadLock.WaitAsync();
                try
                {
                    // Checked again after acquiring the semaphore because a concurrent caller may
                    // have finished loading while this one waited.
                    if (this.detail == null)
                    {
                        // Borrows the detail of a queued product with the same ProdId, possibly a
                        // different instance, before falling back to the service.
                        lock (_detailCacheLite) this.detail = _detailCacheLite?.FirstOrDefault(p => p != null && p.ProdId == this.ProdId)?.detail;
                        if (this.detail == null) {
                            await RefreshDetailInner();
                        }
                    }
                }
                finally
                {
                    this.detailLoadLock.Release();
                }
            }

            return this.detail;

        }

        async Task RefreshDetailInner()
        {
            // The service result is stored as is, and this product is queued for reuse even when
            // the result is null.
            this.detail = await ProductService.Instance.GetProductDetailsById(ProdId);
            // The queue is static and shared by every Product, and detailLoadLock is per instance,
            // so access to the queue is guarded by a lock on the queue itself.
            lock (_detailCacheLite)
            {
                _detailCacheLite.Enqueue(this);
                // Caps the queue at ten entries: the eleventh enqueue removes the oldest product,
                // so the count stays at ten.
                if (_detailCacheLite.Count > 10)
                {
                    _detailCacheLite.Dequeue();
                }
            }
        }

        public static void ClearDetailCache()
        {
            lock (_detailCacheLite)
            {
                // Nulls the detail of each queued product before emptying the queue, so they
                // reload on their next GetDetail; products no longer in the queue keep their
                // detail.
                foreach (var prod in _detailCacheLite) {
                    prod.detail = null;
                }
                _detailCacheLite?.Clear();
            }
        }

        public override string ToString()
        {
            // PriceText reads SkuInfo, so formatting a product can trigger the lazy SKU lookup.
            return string.Format("[Product: ProdId={0}, FullName={1}, PriceText={2}]", ProdId, FullName, PriceText);
        }
    }
}
