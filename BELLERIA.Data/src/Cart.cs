using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using SQLite;
using System.Threading.Tasks;
using Talvador.Core;


namespace BELLERIA.Data
{
	/// <summary>
	/// Represents the full commerce cart of a selected delivery store.
	/// </summary>
	public class CartDetail
	{

		/// <summary>
		/// The total of all non-tax, non-charge line items, discounted for line items discounts.
		/// </summary>
		/// <remarks>
		/// For commerce carts, this represents the subtotal, discounted for line items and affiliate discounts.
		/// </remarks>
		public decimal Subtotal { get; set; }

		/// <summary>
		/// A flag indicating if any of the summary line item prices are estimated.
		/// </summary>
		public bool EstimatedPrice { get; set; }

		/// <summary>
		/// The server-provided Coupon available date.
		/// </summary>
		public string ExpCouponDeliveryDate { get; set; }

		/// <summary>
		/// Indicates the DP has been applied to the cart.
		/// </summary>
		public bool DlvPassApplied { get; set; }

		/// <summary>
		/// The total charge after adding or deducting all prices.
		/// </summary> 
		public decimal EstimatedTotal { get; set; }

		/// <summary>
		/// The EBT purchase amount
		/// </summary> 
		public decimal EbtPurchaseAmount { get; set; }

		/// <summary>
		/// Gets the unavailability.
		/// </summary>
		/// <value>The unavailability.</value>
		public Unavailability Unavailability { get; set; }

		/// <summary> Order number of the cart (only for commerce carts). </summary>
		public long OrderNumber { get; set; }

		/// <summary>
		/// The time after which an order is no longer guaranteed to be reserved.
		/// </summary> 
		public DateTime ReservationCutoff { get; set; }

		/// <summary>
		/// The time after which an order is no longer guaranteed to have its line item prices locked.
		/// </summary> 
		public DateTime PriceLockCutoff { get; set; }

		/// <summary>
		/// Number of line items (line items of a bundle count as 1 each). Does not include processing fees, discount line items, tax line items,
		/// taxable charges, or non-taxable charges.
		/// </summary> 
		public long Size { get; set; }

		/// <summary>
		/// The total trip tip amount.
		/// </summary>
		public decimal Tip { get; set; }

		/// <summary>
		/// The total charity amount.
		/// </summary>
		public decimal Donation { get; set; }

		/// <summary>Total saved after line item discounts apply</summary>
		public decimal TotalSavedAmount { get; set; }

		/// <summary>Delivery Pass charge</summary>
		public decimal DlvPassCharge { get; set; }

		/// <summary>Mobile Number of the Driver</summary>
		public string MobileNumber { get; set; }

		/// <summary>
		/// A collection of all line items (including associated products) grouped by affiliate
		/// </summary>
		public List<CartAffiliate> Affiliates { get; set; } = new List<CartAffiliate>();

		/// <summary>
		/// A collection of all remaining line items
		/// </summary>
		public CartRemainingLineItems RemainingLineItems { get; set; } = new CartRemainingLineItems();

		/// <summary>
		/// The data that represents miscelaneous prices and fees.
		/// </summary>
		public List<CartLineCharge> SummaryLineCharges { get; set; } = new List<CartLineCharge>();

		/// <summary>
		/// The collection of discounts (line item discounts, affiliate discounts, coupons, automatic discounts) that have been applied to the order.
		/// </summary>
		public List<CartDiscount> Discounts { get; set; } = new List<CartDiscount>();

		/// <summary>
		/// The list of redemption promotions discounts
		/// </summary>
		public List<CartDiscount> RedemptionPromotions { get; set; } = new List<CartDiscount>();

		public long? DeliveryAddressId { get; set; }
		public long? TimeslotId { get; set; }
		public long? PaymentMethodId { get; set; }
		public bool DlvPassTimeslotNotMatched { get; set; }
		public bool ShowDpFreeTrialPopup { get; set; }
		public bool DpFreeTrialEligible { get; set; }
        public bool DeliveryPassCartOnly { get; set; }
		public decimal? UniqueSkuCount { get; set; }
		public decimal UniqueSkuMaxLimit { get; set; }
		public bool ShowUniqueSkusLimitMsg { get; set; }
		public string UniqueSkuLimitMsg { get; set; }
		public bool DonationRowEnabled { get; set; }
		public bool ExpressReplacementsEnabled { get; set; }

		/// <summary>
		/// Return true if this cart contains any coupon products that are
		/// clipped but not applied.
		/// </summary>
		/// <returns>true, if has unapplied coupons was wased, false otherwise.</returns>
		public bool HasUnappliedCoupons()
		{
			// Looks two levels deep (affiliate, then section, then line) and stops at the first
			// line whose SKU coupon is clippable and displayable. A null Sku on a configured
			// product throws here.
			if (Affiliates != null)
			{
				foreach (var aff in Affiliates)
				{
					foreach (var line in aff.LineItems)
					{
						if (line != null)
						{
							foreach (var line2 in line.LineItems)
							{
								if (line2.ProductConfiguration != null 
									&& line2.ProductConfiguration.Product != null
									&& line2.ProductConfiguration.Product.Sku.Coupon != null
									&& line2.ProductConfiguration.Product.Sku.Coupon.AllowClip
									&& line2.ProductConfiguration.Product.Sku.Coupon.CanDisplay)
								{
									return true;
								}
							}
						}
					}
				}
			}
			return false;
		}
        
		/// <summary>
		/// Flat list of all line item sections
		/// </summary>
		/// <returns>all line item sections.</returns>
		public List<LineItem> GetAllSections ()
		{
			if (Affiliates != null) {
				// Mutates the sections in place: each section's GroupName is overwritten with its
				// affiliate's name on every call. Throws if an affiliate's LineItems is null.
				return Affiliates.SelectMany (aff => aff.LineItems.Select (i => {
					i.GroupName = aff.Name;
					return i;
				})).ToList ();
			}

			return new List<LineItem> ();
		}

		/// <summary>
		/// Flat list of all line items
		/// </summary>
		/// <returns>all line items, including those inside of sections.</returns>
		public List<LineItem> GetAllLineItems ()
		{
			var sections = GetAllSections ();
			// Child lines are tagged with their section's name, and then the sections themselves
			// are appended after all children. Sections or children with no ProductConfiguration
			// are dropped, so header-only sections never show up as items.
			return sections.SelectMany (section => section.LineItems.Select (i => {
				i.GroupName = section.Name;
				return i;
			})).Concat (sections).Where (p => p.ProductConfiguration != null).ToList ();
		}

		public bool ContainsAlcoholOrBeer ()
		{
			return GetAllLineItems ().Any(i => i.ProductConfiguration.CachedProduct?.IsAlcoholOrBeer ?? false);
		}

		/// <summary>
		/// Finds a line item belonging in this cart belonging to a product.
		/// </summary>
		/// <returns>A line item that represents a product, or null if not found.</returns>
		/// <param name="productId">Product identifier.</param>
		public LineItem FindItem (string productId)
		{
			// Uses the flattened list, so a section that carries its own ProductConfiguration can
			// be returned as well as a child line. If several lines match, the first child in
			// affiliate order wins.
			return GetAllLineItems ().FirstOrDefault (li => li.ProductConfiguration?.Product.Id == productId);
		}

		/// <summary>
		/// Finds line items in this cart belonging to the given products.
		/// </summary>
		/// <returns>A list matching line items in this cart that contain the given product.</returns>
		/// <param name="products">Collection of products to look for.</param>
		public List<LineItem> FindItems(IEnumerable<Product> products) {
			// One lookup per product, so a product with several matching lines still adds only its
			// first line. Products not in the cart are dropped, and the result can hold the same
			// line twice if the input repeats a product.
			return products.Select(p => FindItem(p.ProdId)).Where(i => i != null).ToList();
		}

		/// <summary>
		/// Finds the line items belonging in this cart belonging to a product.
		/// </summary>
		/// <returns>All line items that belong to given product.</returns>
		/// <param name="productId">Product identifier.</param>
		public List<LineItem> FindItemsforProd (string productId)
		{
            return GetAllLineItems ().Where (li => li.ProductConfiguration?.Product.Id == productId).ToList ();
		}

		/// <summary>
		/// Gets the unavailable line items.
		/// </summary>
		/// <returns>The unavailable line items.</returns>
		public List<LineItem> GetUnavailableLineItems() {
			// Throws when Unavailability or its InvalidLines is null, so call this only after the
			// server has filled in unavailability data. Matching is by CartLineId, and a duplicate
			// id in InvalidLines still yields each cart line at most once.
			var unavailableCartLineIds = Unavailability
				.InvalidLines
				.Select (x => x.CartLineId);

			return GetAllLineItems ().Where(x => unavailableCartLineIds.Contains(x.CartLineId)).ToList();
		}

		public List<Product> GetProductsInCart ()
		{
			// Never yields null entries, because CachedProduct falls back to a new empty Product
			// when nothing can be fetched.
			return GetAllLineItems().Select (item => item.ProductConfiguration?.CachedProduct).ToList ();
		}

		/// <summary>Determines whether a coupon has been chosen to be applied for a given product, given the items in the current cart.</summary>
		/// <returns>true if is chosen product for coupon the specified couponId productId; otherwise, false.</returns>
		/// <param name="couponId">Coupon identifier.</param>
		/// <param name="productId">Product identifier.</param>
		public bool IsChosenProductForCoupon(string couponId, string productId) {

			// Find all the products in the cart with the coupon:
			List<Product> products = FindProductsWithCoupon (couponId);

			// If there are no products with this coupon, then true:
			if (products == null || products?.Count == 0) {
				// An empty or missing match list counts as allowed, so a coupon with no products
				// in the cart never blocks the product.
				return true;
			}

			// If there is only one product with the coupon in the cart, and it's the requested
			// product, then true:
			int productsWithClipOrMessage = 0;
			int numProductsWithCoupon = 0;
			Product productForCoupon = null;
			// Products with null SkuInfo are skipped entirely and count toward neither tally. Only
			// the other products with the coupon are counted, and only their messages feed the
			// clip-message tally.
			foreach (Product product in products) {
				if (product!=null && product.SkuInfo != null) {

					// If we find the desired product, check all the conditions in order,
					// then return:
					if (product.ProdId == productId) {
						productForCoupon = product;
					} else {
						numProductsWithCoupon++;
						if (!string.IsNullOrEmpty (product?.Coupon?.Message)) {
							productsWithClipOrMessage++;
						}
					}
				}
			}
			// The requested product is accepted in any of three cases: its coupon is already
			// clipped and applied, it is the only product with the coupon, or it carries its own
			// message.
			if (productForCoupon != null) {
				if (productForCoupon.Coupon != null && productForCoupon.Coupon.ClippedAndApplied) {
					return true;
				}
				if (numProductsWithCoupon == 0) {
					return true;
				}
				if (!string.IsNullOrEmpty (productForCoupon?.Coupon?.Message)) {
					return true;
				}
			}

			// If no products in the cart have a clip message, then any
			// product can be chosen:
			if (productsWithClipOrMessage == 0) {
				// Reached when the requested product is missing or fails the checks above. It is
				// still accepted when none of the other products has a message. Example: three
				// other products with no message gives true, but one of them with a message gives
				// false.
				return true;
			}

			// The product is not an automatic choice to apply the coupon, so 
			// return false:
			return false;
		}

		/// <summary>
		/// Finds the products that have a given coupon attached.
		/// </summary>
		/// <returns>A list of products that exist in the cart matching the given coupon.</returns>
		/// <param name="couponId">A coupon code corresponding to a possible product in the cart.</param>
		public List<Product> FindProductsWithCoupon (string couponId)
		{
			var products = new List<Product> ();
			var cartProducts = GetProductsInCart ();
			foreach (Product p in cartProducts) {
				// When the product carries no coupon, the service is asked for one, and a match is
				// written back onto the product. This means the call mutates the cached products
				// it returns.
				ECoupon coupon = p?.Coupon;
				if (coupon == null)
					coupon = ProductService.Instance.GetCouponForProduct (p);
				if (coupon != null && coupon.Id == couponId ) {
					p.Coupon = coupon;
					products.Add (p);
				}
			}
			return products;
		}

	}

	public class Unavailability
	{
		public string DeliveryDate { get; set; }
		public  string DeliveryTimeSlot { get; set; }
		public List<ReplaceLineItem> ReplaceableLines { get; set; }
		public List<ReplaceLineItem> NonReplaceableLines { get; set; }
		public List<ReplaceLineItem> InvalidLines { get; set; }
	}

	public class ReplaceLineItem
	{
		public string CartLineId { get; set; }
		public decimal AvailableQuantity { get; set; }
		public List<ProductConfiguration.ProductId> RecommendedProducts { get; set; }
		/// <summary>
		/// Every call queries the service again; the result is not stored on this object.
		/// </summary>
		public async Task<List<Product>> RecommendedProductList() {
			return await ProductService.Instance.GetProductsFromProductIdList(RecommendedProducts,"ATP Replacement");
		}
		public string Description { get; set; }
	}

	public class CartRemainingLineItems
	{
		public string Name { get; set; }
		public bool EstimatedPrice { get; set; }
		public decimal DepositValue { get; set; }
		public decimal Subtotal { get; set; }
		public decimal Tax { get; set; }
		public List<LineItem> LineItems { get; set; } = new List<LineItem>();
	}

	public class CartAffiliate
	{
		public string Name { get; set; }
		public bool EstimatedPrice { get; set; }
		public decimal DepositValue { get; set; }
		public decimal Subtotal { get; set; }
		public decimal Tax { get; set; }
		public List<LineItem> LineItems { get; set; } = new List<LineItem>();
	}

	/// <summary>
	/// A collection of configuration data 
	/// </summary>
	public class ProductConfiguration
		: System.ComponentModel.INotifyPropertyChanged
	{
		public class SalesUnitId
		{
			public string Name { get; set; }
			public string Description { get; set; }
		}

		public class ProductId
		{
			//Wgen we are deserializing from JSON for requirement of basket, this
			//svariable caused the Product desrialization from Json to fail
			[SQLite.Ignore]
			[IgnoreDataMember]
			public Product _cached { get; set; }

			public string Id { get; set; }
			public string CategoryId { get; set; }
			public Sku Sku { get; set; }

			/// <summary>
			/// Fetches a product for this object's product id.
			/// </summary>
			/// <returns>The product.</returns>
			Product GetProduct ()
			{
				return ProductService.Instance.GetProductById (Id);
			}

			/// <summary>
			/// Gets the cached Product, or possibly fetches the Product
			/// for this product configuration.
			/// </summary>
			/// <value>The product.</value>

			[SQLite.Ignore]
			[IgnoreDataMember]
			public Product Cached {
				get {
					// Fetches lazily on the first read and keeps the result, but a failed fetch
					// leaves the field null, so the next read tries the service again.
					if (_cached == null) {
						//If product is null, then fetch the product for 
						_cached = GetProduct ();
					}
					if (_cached != null) {
						// Re-applies the SKU coupon on every read, so this object's Sku coupon
						// always overrides whatever coupon the cached product held. A null Sku
						// throws here.
						_cached.Coupon = Sku.Coupon;
					}
					return _cached;
				}
			}
		    
			public override string ToString ()
			{
				return string.Format ("[ProductId: Id={0}, Sku={1}]", Id, Sku);
			}
		}

		public class Sku
		{
			public string Code { get; set; }
			public ECoupon Coupon { get; set; }
			public string GroupLongDesc { get; set; }
		}

        /// <summary>
        /// Price Response
        /// </summary>
		public class ProductConfigurationTotalPrice
		{
            /// <summary>
            /// Price of Product
            /// </summary>
			public decimal? Price;
            /// <summary>
            /// Quantity Estimate
            /// </summary>
			public decimal? EstimatedQuantity;
            /// <summary>
            /// Price of *Per Unit
            /// </summary>
			public decimal? TotalPrice;
		}

		/// <summary>
		/// Occurs when quantity is changed in ProductConfiguration
		/// </summary>
		public event Action QuantityChanged;

		/// <summary>
		/// Occurs when property is changed in ProductConfiguration
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Invokes the quantity changed.
		/// </summary>
		public void InvokeQuantityChanged ()
		{
			QuantityChanged?.Invoke ();
		}

		/// <summary>
		/// Clears the quantity changed event.
		/// </summary>
		public void ClearQuantityChangedEvent ()
		{
			QuantityChanged = null;
		}

		ProductId product;
		/// <summary>Gets or sets the product.</summary>
		public ProductId Product {
			get { 
				return product;

			}
			set {
				// Compares by reference, because ProductId does not override Equals, so assigning
				// an equal but new instance still raises notifications. The notifications go out
				// for every dependent property, including CachedProduct and SkuCode, which are
				// derived from Product.
				if (object.Equals (product, value)) {
					return;
				}
				product = value;

				OnPropertyChanged(nameof(CachedProduct));
				// nameof(Product.Id) yields "Id", which is the name of this class's Id property,
				// so listeners bound to Id are refreshed too.
				OnPropertyChanged(nameof(Product.Id));
				OnPropertyChanged(nameof(SkuCode));
				OnPropertyChanged(nameof(Product));
			

			}
		}

		SalesUnitId salesUnit = new SalesUnitId ();
		/// <summary>Gets or sets the units of measurement in which this product is ordered.</summary>
		public SalesUnitId SalesUnit {
			get { 
				return salesUnit; 
			}
			set {
				if (object.Equals (salesUnit, value)) {
					return;
				}
				salesUnit = value;
				OnPropertyChanged(nameof(SalesUnit));
			}
		}

		string configurationDescription;
		/**
		   * Returns manual configuration description that is set by user
		*/
		public string ConfigurationDescription {
			get { 
				return configurationDescription;

			}
			set {
				if (string.Equals (configurationDescription, value, StringComparison.Ordinal)) {
					return;
				}
				configurationDescription = value;
				OnPropertyChanged(nameof(ConfigurationDescription));

			}
		}

		Dictionary<string,string> options = new Dictionary<string, string>();
		/// <summary>Gets or sets the options.</summary>
		public Dictionary<string,string> Options {
			get {
				return options;
			}
			set {
				if (object.Equals (options, value)) {
					return;
				}
				options = value;
				OnPropertyChanged(nameof(Options));
			}
		}
        
		decimal quantity;
		/**
		   * Returns quantity
		*/
		public decimal Quantity {
			get {
				return quantity;
			}
			set {
				// A same-value assignment returns early, so neither PropertyChanged nor
				// QuantityChanged fires.
				if (decimal.Equals (quantity, value)) {
					return;
				}
				quantity = value;
				OnPropertyChanged(nameof(Quantity));
				// Keeping this invoke here instead of onset for this event 
				QuantityChanged?.Invoke ();
			}
		}

		/**
		   * To be Depricated properties
		*/
		List<ProductConfiguration> greatAdditions;
		[SQLite.Ignore]
		[IgnoreDataMember]
		public List<ProductConfiguration> GreatAdditions {
			get {
				return greatAdditions;
			}
			set {
				if (object.Equals (greatAdditions, value)) {
					return;
				}
				greatAdditions = value;
				OnPropertyChanged(nameof(GreatAdditions));
			}
		}

		public ProductConfiguration ()
		{
		}

		public ProductConfiguration (Product product)
		{
			Product = new ProductId {
				Id = product?.ProdId,
				Sku = new Sku { Code = product?.SkuInfo?.Sku },
				_cached = product
			};
			// The product-level sales unit takes precedence, and the SKU's sales unit is used only
			// when the product has none. With a null product, the sales unit Name is null.
			SalesUnit = product?.SalesUnit != null ? new SalesUnitId { Name = product?.SalesUnit?.name } : new SalesUnitId() { Name = product?.SkuInfo?.SalesUnit };
			if (product != null) {
				// ConfiguredQuantity is cast to decimal. Options is shared by reference with the
				// product rather than copied.
				Quantity = (decimal)product.ConfiguredQuantity;
				Options = product.Options;
			}
		}

		public ProductConfiguration (string prodId, string sku, decimal quantity = 1)
		{
			Product = new ProductId {
				Id = prodId,
				Sku = new Sku { Code = sku }
			};
			Quantity = quantity;
		}

		/// <summary>The latest fetched product corresponding to this configuration's product.</summary>

		[SQLite.Ignore]
		[IgnoreDataMember]
		public Product CachedProduct => Product?.Cached ?? new Product ();

		public ProductConfiguration Clone (decimal? quantity = null)
		{
			// A shallow copy: Product, SalesUnit, GreatAdditions, the cached variations and the
			// event handlers are all shared with the original. Only Options gets its own
			// dictionary further down.
			var clone = (ProductConfiguration)this.MemberwiseClone ();
			if (quantity != null) {
				// The quantity is set on the clone before the maximum check below, so the clone's
				// QuantityChanged handlers, which are copied from this object, fire even when the
				// call then throws.
				clone.Quantity = (decimal)quantity;
			}

			// If maximum quantity is exceeded, Exception will be thrown.
			if ((quantity != null) && ((decimal)quantity > (decimal)CachedProduct.QuantityMaximumOrDefault)) {
				throw new System.Exception ("Quantity Maximum Exeeded");
			}
			// Copy the options dictionary if needed.
			if (Options != null) {
				clone.Options = new Dictionary<string, string> (Options);
			}

			return clone;
		}

		/// <summary>Gets the product identifier of the corresponding product.</summary>
		[SQLite.Ignore]
		[IgnoreDataMember]
		public string Id => this.Product.Id;

		/// <summary>Gets or sets the SKU code of of this possible corresponding product.</summary>
		public string SkuCode {
			get {
				// Returns null if Product or its Sku is null, while the setter below creates a
				// Product and Sku on demand.
				return this.Product?.Sku?.Code;
			}
			set {
				if (string.Equals (SkuCode, value, StringComparison.Ordinal)) {
					return;
				}

				this.Product = this.Product ?? new ProductId ();
				this.Product.Sku = this.Product.Sku ?? new Sku ();
				this.Product.Sku.Code = value;
				OnPropertyChanged(nameof(SkuCode));
			}
		}

		/// <summary>
		/// Flag for configurable product indicating if only forced variation
		/// are selected or optional variations are also selected.
		/// </summary>
		[SQLite.Ignore]
		[IgnoreDataMember]
		public Dictionary<string, string > CheckVariations {
			get {
				return checkVariations;
			}
			set {
				if (object.Equals (checkVariations, value)) {
					return;
				}
				checkVariations = value;
				OnPropertyChanged(nameof(CheckVariations));
			}
		}

		/// <summary>
		/// Calculates the total price of this configuration, possibly fetching the price
		/// from a service.
		/// </summary>
		/// <returns>The total price.</returns>
		/// <param name="includeGreatAdditions">If set to <c>true</c> includes great additions.</param>
        public async Task<ProductConfigurationTotalPrice> CalcTotalPrice (bool includeGreatAdditions = true)
		{
			// No price is calculated if product is currently unavailable.
			if (CachedProduct?.Available != true) {
				// The availability check runs before any service call. Because CachedProduct is
				// never null, a missing product appears as unavailable and returns null here.
				return null;
			}
			ProductPriceResponse results = await ProductService.Instance.GetProductPrice (this);
			// Price is null if product is not available
			if (results.HasErrors) {
				return null;
			}

			var totalPrice = new ProductConfigurationTotalPrice { 
				Price = results.Price, 
				TotalPrice = results.Price,
				EstimatedQuantity = results.EstimatedQuantity
			};
			// Then add up the costs of all great additions.
			if (includeGreatAdditions && GreatAdditions?.Any () == true) {
				foreach (ProductConfiguration addition in GreatAdditions) {											
					// Each addition is priced with its own great additions included. An addition
					// that is unavailable or returns an error adds 0 instead of failing the whole
					// total. The total stays null only if Price was null.
					totalPrice.TotalPrice += (await addition.CalcTotalPrice ())?.TotalPrice ?? 0;
					}
            }
			return totalPrice;
		}

		/// <summary>
		/// Returns a representation of this product configuration for logging.
		/// </summary>
		/// <returns>a representation of this product configuration.</returns>
		public override string ToString ()
		{
			return $"[{nameof (ProductConfiguration)}: {nameof (Product)}={Id}, {nameof (Quantity)}={Quantity}, {nameof (SkuCode)}={SkuCode}]";
		}

		///<summary>
		/// Checking whether if all the products forced products are selected or not
		///</summary>
		///<returns>bool</returns>
		public bool IsAllConfigDataAvailable ()
		{			
			var prodDetail = CachedProduct.GetDetailIfLoaded ();

			if (prodDetail == null) {
				// Returns false, not true, when the detail is not loaded yet, so callers treat an
				// unloaded product as not fully configured.
				return false; // For some products we wont get productDetail to check whether their configurable product or not.
			}
			// The configuration is rejected only when the detail lists sales units and the
			// selected name is not among them. An empty SalesUnits list accepts any name.
			if (prodDetail.SalesUnits != null && prodDetail.SalesUnits.Any() 
				&& prodDetail.SalesUnits.Find (s => s.Name == SalesUnit.Name) == null)
				return false;

			// All compulsory variations are required.
			if (prodDetail.Variations?.Any () == true) {
				var compulsoryOptions = prodDetail.Variations.FindAll (v => v.Optional == false);
				if (compulsoryOptions.Any ()) {
					if (Options != null) {
						// The count check is only a shortcut. Extra optional keys are allowed, but
						// every compulsory variation name must be present as a key.
						if (Options.Count >= compulsoryOptions.Count) {
							foreach (var v in compulsoryOptions) {
								if (!Options.ContainsKey (v.VariationName))
									return false;
							}
						} else {
							return false;
						}
					} else {
						return false;
					}
				}
			}
		    
			return true;
		}

		/// <summary>
		/// Checks whether the product is configurable product or not
		/// </summary>
		/// <returns>True/False</returns>
		public async Task<bool> IsConfigurableProduct()
		{
			var prodDetail =await CachedProduct.GetDetail();
			if (prodDetail != null) {
				// A product counts as configurable when it has more than one sales unit or at
				// least one compulsory variation. Optional-only variations do not count.
				if (prodDetail.SalesUnits != null && prodDetail.SalesUnits.Count > 1) {
					return true;
				}
				if (prodDetail.Variations != null &&
					prodDetail.Variations.FindAll(v => v.Optional == false).Any())
				{
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// Determines whether a product configuration provided options are equal to this product configuration's options.
		/// </summary>
		/// <returns><c>true</c> if both product configuration's options are equal; otherwise, <c>false</c>.</returns>
		/// <param name="options">Product configuration options</param>
		public bool OptionsAreEqual(Dictionary<string,string> options) {
		    if (options == null && Options == null)
				return true;
			// Null and empty options are treated as equal to each other.
			if ((options?.Count ?? 0) == 0)
				if ((Options?.Count ?? 0) == 0)
					return true;
			
			// Both must hold the same number of entries, and every key in this object's Options
			// must be in the argument with the same value. Example: {a:1} against {a:1,b:2}
			// gives false, and so does the reverse.
			return options != null && Options != null && options.Count == Options.Count && Options.All(o => options.ContainsKey(o.Key) && options[o.Key] == o.Value);
	    
		}

		/// <summary>
		/// Gets the product variations for this product configuration.
		/// This method stores and caches the product data for this configuration
		/// as well as all of its variation options with that of this object.
		/// </summary>
		/// <returns>A list of variations found in this product configuration's
		/// corresponding product.</returns>
		/// <remarks>This method will always return the same list as it is
		/// not updated unless this instance is mutated before calling.</remarks>
		public async Task<List<Variation>> GetProductVariations() {

			// When this product configuration's product has not yet had
			// product variations initialized, invoke a list of products from a service,
			// populating the variation options.
			if (_productVariations == null) {
				// The detail is fetched only on the first call. After that the cached list is
				// reused, and only the selections are refreshed from Options.
				ProductDetail detail = await CachedProduct.GetDetail();
				if (detail != null) {
					_productVariations = detail.Variations;
					if (_productVariations == null) {
						// A product whose detail has no variations caches an empty list, so later
						// calls never fetch it again.
						return (_productVariations = new List<Variation>());
					}
					/*
					 * The rest of this chunk populates variation options with a list of products matching the
					 * product id of the variation options of this configuration's
					 * product variations.
					 */
					// First create a list of unique product ids that exist in the VariationOptions
					var productIdList = _productVariations.SelectMany(v => v.VariationOptions.Select(p => p.ProductId)).ToList ();

					// Query the service for a list of matching products
					List<Product> prods = await ProductService.Instance.GetProductsByPidList(productIdList, "Product Variations: " + CachedProduct.ProdId);

					// And assign them to those in the variation option.
					_productVariations.Each(variation => 
					variation.VariationOptions.Each (option => 
							option.Product = prods.FirstOrDefault (p => p.ProdId ==	option.ProductId) 
						));
					// logic to enable default selection for single options
					// Set the selected option if VariationOptions has only one element
					_productVariations.Each(variation => 
						{
							// Runs before Options is applied, so a saved option can still override
							// the automatic single choice. A name that matches no option sets
							// SelectedOption to null.
							if (variation.VariationOptions.Count == 1)
							{
							    variation.SelectedOption = variation.VariationOptions[0];
                                variation.IsSingleOption = true;
                            }
						});

					// Configure the variation option to be selected based on this configuration's
					// list of options.
					Options?.Each (option => {
						var foundProductVariation = _productVariations.FirstOrDefault (o => o.VariationName == option.Key);

						if (foundProductVariation != null) {
							foundProductVariation.SelectedOption = foundProductVariation.VariationOptions.FirstOrDefault (o => o.Name == option.Value);
							if (foundProductVariation.SelectedOption?.Product != null) {
								// Selected is set but never cleared, so a product selected earlier
								// keeps its flag after Options changes.
								foundProductVariation.SelectedOption.Product.Selected = true;
							}
						}
					});
				} else {
					// A missing detail is also cached as an empty list. Variations therefore never
					// load for this instance, even if the detail becomes available later.
					_productVariations = new List<Variation>();
				}
			} else {
				// When a product variation list is cached and will be returned, make sure to update
				// the product variations, since they may have changed since last query.
				Options?.Each (option => {
					var foundProductVariation = _productVariations.FirstOrDefault (o => o.VariationName == option.Key);
                   
					if (foundProductVariation != null) {
						foundProductVariation.SelectedOption = foundProductVariation.VariationOptions.FirstOrDefault (o => o.Name == option.Value);
                       
						if (foundProductVariation.SelectedOption?.Product != null) {
							foundProductVariation.SelectedOption.Product.Selected = true;
						}
					}
				});
			}
			return _productVariations;

		}

		/// <summary>
		/// Determines if all the on demand forced options are selected
		///</summary>
		public bool CheckVariationSelectionValid ()
		{
			/* 
			 * Check if all the Forced product options present in the already cached dictionary*/
			int forcedOptions = 0;
			var productDetail = CachedProduct?.GetDetailIfLoaded ();
			if (productDetail != null) {
				if (productDetail.Variations != null) {
					foreach (var variation in productDetail.Variations) {
						// Counts a variation as forced when it has more than one option, and does
						// the same for sales units. This differs from IsAllConfigDataAvailable,
						// which uses the Optional flag instead.
						if (variation.VariationOptions != null && variation.VariationOptions.Count > 1) {
							forcedOptions++;
						}
					} 
				}
				if (productDetail?.SalesUnits != null && productDetail != null) {
					if (productDetail.SalesUnits?.Count > 1) {
						forcedOptions++;
					}
				}
			}
			// When the detail is not loaded, nothing is counted, so the selection is treated as
			// valid.
			if (forcedOptions == 0)
				return true;
			var configCount = 0;
			if (CheckVariations != null) {
				foreach (var varKind in CheckVariations) {
					configCount++;
				}
			}
			// Only the number of entries is compared, not their keys. Example: two forced choices
			// and two unrelated entries in CheckVariations still give true.
			return configCount == forcedOptions;
		}

		List<Variation> _productVariations = null;
		Dictionary<string, string> checkVariations = null;

		/// <summary>
		/// otherNames is ignored; only propName is raised.
		/// </summary>
		protected void OnPropertyChanged(string propName, params string[] otherNames)
		{
			OnPropertyChanged (new System.ComponentModel.PropertyChangedEventArgs (propName));
		}

		protected void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs eventArgs)
		{
			if (PropertyChanged != null)
				PropertyChanged (this, eventArgs);
		}
	}

	/// <summary>
	/// Represents a discount made to a cart.
	/// </summary>
	public class CartDiscount {
	
		public bool Automatic { get; set; }

		/// <summary>
		/// The user's description of the discount
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// The user's coupon code.
		/// </summary>
		public string Code { get; set; }
		/// <summary>
		/// Optional message to display. Can only be returned when FollowUpCouponAvailable is true for the order's sales.
		/// </summary>
		public string WarningMessage { get; set; }
		/// <summary>
		/// The type of discount (FD_Basic, vendor_coupon, manufacturer_coupon, redemption, paymethod_promotion)
		/// </summary>
		public DiscountType Type { get; set; }

		/// <summary>
		/// The amount of the discount.
		/// </summary>
		public decimal Amount { get; set; }
		/// <summary>
		/// When this discount was created by activation of a BB coupon this field will contain the redemption code.
		/// </summary>
		public string RedemptionCode { get; set; }
		/// <summary>
		/// Exposed to support flexible implementations, similar to 'line item label'.
		/// </summary>
		public string Label { get; set; }
	}

	/// <summary>
	/// Summary line item 
	/// This class defines NonTaxable Charges, DiscountLI, Tax LI, Order level charges which are applied to complete cart
	/// </summary>
	public class CartLineCharge {
		public decimal Amount { get; set; }
		public bool Taxable { get; set; }
		public bool Waived { get; set; }
		public bool Discount { get; set; }
		public bool DisplayAmount { get; set; }
		public string Label { get; set; }
		public string Description { get; set; }
	}

	/// <summary>
	/// Caontains a collection of Image information
	/// </summary>
	public class ImageInfo {
		public string Type { get; set; }
		public string Source { get; set; }
		public string Width { get; set; }
		public string Height { get; set; }
		[IgnoreDataMember]
		public string Source_Small { get { if (Source != null) return Source.Replace ("_c", "_p"); else return null; } }
		[IgnoreDataMember]
		public string Source_Big { get { if (Source != null) return Source.Replace ("_c", "_z"); else return null; } }
	}
}
