/*
 * Defines the GET request for one product's details and the data that comes back. GetFullEndpoint
 * puts the product id into the route and fixes the category segment to none. ProductDetail carries
 * the product fields plus derived read-only values: a joined allergen string, a default sales unit
 * name, a coupon shown only when displayable, and image paths prefixed with a fixed host.
 * ProductData and ProductWarningMessage are plain field holders used by the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/product/catid/{catid}/Id/{prodid}", HttpMethod.Get)]
    public class ProductDetailsRequest : FdRequest
    {
        public string ProductId
        {
            get;
            set;
        }

        protected override string GetFullEndpoint(string endpointUri)
        {
            // ValidatePropertyFilled runs before substitution. Example: ProductId "123" turns the
            // template into /product/catid/none/Id/123.
            ValidatePropertyFilled(ProductId, "ProductId");

            return endpointUri
                .Replace("{catid}", "none")
                .Replace("{prodid}", ProductId);
        }
	   
    }

    public class ProductDetail : FdResponse
    {
        public string Id { get; set; }
        public string FullName { get; set; }
        public bool Available { get; set; }
        public string AkaName { get; set; }
        public string Ingredients { get; set; }
        public string Description { get; set; }
        public int HighestDealPercentage { get; set; }
        public List<string> Allegerns { get; set; }

        public string AllegernsDisplayString
        {
            get
            {
                // Joins with an HTML line break, so ["Milk", "Eggs"] becomes Milk<BR>Eggs; an
                // empty list gives an empty string and null stays null.
                return Allegerns == null ? null : string.Join("<BR>", Allegerns);
            }
        }

        public List<Variation> Variations { get; set; }
        public string Nutrition { get; set; }
        public string FoodNutritionPanelUrl { get; set; }
        public string HeatingInstructions { get; set; }
        public List<string> GreatAdditions { get; set; }
        public BrowseCategoryResponse.BrowseCategoryResponseProduct.SkuInfo Sku { get; set; }
        public List<SalesUnit> SalesUnits { get; set; }
        public string AutoConfiguredSalesUnit { get; set; }
        public string SalesUnitsDescription { get; set; }
        public List<ProductWarningMessage> ProductWarningMessages { get; set; }
        public bool PricedByWeight { get; set; }
        public bool NewProduct { get; set; }
        public double  QuantityMaximum { get; set; }
        public double QuantityMinimum { get; set; }
        public double QuantityIncrement { get; set; }

        /// <summary>
        /// Name of the first sales unit marked DefaultSalesUnit; falls back to EA when SalesUnits
        /// is null, has no default, or that unit's Name is null.
        /// </summary>
        public string BasePriceSalesUnitName => SalesUnits?.FirstOrDefault(u => u.DefaultSalesUnit)?.Name ?? "EA";
        public string LayoutType { get; set; }
        public ProductExtraData ProductExtraData { get; set; }
        public ProductData ProductData { get; set; }
        public List<AdProductInfo> AdProductList { get; set; }

        private string kosherImageUrl;
        public string KosherImageUrl
        {
            get
            {
                return kosherImageUrl;
            }

            // Non-empty paths get a fixed host prefix; null and empty values are stored unchanged.
            private set
            {
                kosherImageUrl = string.IsNullOrEmpty(value) ? value : "https://www.shop.example" + value;
            }
        }

        /// <summary>
        /// Returns SKU eCoupon if it is non-null and CanDisplay is true.
        /// </summary>
        public ECoupon Coupon
        {
            get
            {
                var eCoupon = Sku?.Coupon;
                if (eCoupon == null || !eCoupon.CanDisplay)
                {
                    eCoupon = null;
                }

                return eCoupon;
            }
        }

        public string ProductImagePackage
        {
            get 
            {
                // Returns null when there is no package image or its path contains "clear"
                // (case-sensitive match); otherwise adds a fixed host with no scheme, unlike
                // KosherImageUrl.
                if (ProductData?.ProductImagePackage != null && !ProductData.ProductImagePackage.Contains("clear"))
                {
                    return "www.shop.example" + ProductData?.ProductImagePackage;
                }

                return null;
            }
        }
    }

    public class ProductData
    {
        public string ProductId;
        public string ProductImagePackage;
        public string MsgEarliestAvailability;
        public int AvailableQty;
        public bool ExpressEligible;
        public bool Alcoholic;
        public int ExpertRating;
        public bool ShowRatings;

        public string ProductImage;
        public string ProductDetailImage;
        public string ProductZoomImage;
        public string ProductJumboImage;
        public double wasPrice;
        public double price;
        public bool Discontinued;
        public bool OutOfSeason;
    }

    public class ProductWarningMessage
    {
        public string Type;
        public string Description;
    }

}
