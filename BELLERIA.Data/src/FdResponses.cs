/*
 * Request and response data shapes for a store's HTTP API. Each request class carries an Endpoint
 * attribute with a path template and HTTP method, and its properties hold the request's data; the
 * paired response class derives from FdResponse and receives the reply. Paths contain placeholders
 * such as {username}, {0}, {promoCode} and {cartId}. Requests whose path needs a value of their
 * own override GetFullEndpoint, check that value with ValidatePropertyFilled and then substitute
 * it. The payment-list response adds lookups over its two payment lists, and the Smartstore
 * carousel response reuses the browse response's category and product lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talvador.Core;

namespace BELLERIA.Data
{
	#region Cart
	[Endpoint("/{username}/cart/add/", HttpMethod.Post)]
	public class CartAddRequest : FdRequest
	{
		public ProductConfiguration ProductConfiguration { get; set; }
		public bool DlvPassCart { get; set; }

	}

	public class CartAddResponse : FdResponse
	{
	}

    /// <summary>
    /// Named attribute arguments such as HttpMethod = HttpMethod.Post are assigned after the
    /// positional constructor arguments, so any value the constructor gave that property is
    /// replaced by Post; the same pattern recurs on the cart requests below.
    /// </summary>
    [Endpoint("/{username}/cart/getdetail/", HttpMethod.Get, HttpMethod = HttpMethod.Post)]
    public class CartGetDetailRequest : FdRequest
    {
        public bool DlvPassCart { get; set; }
    }

    public class CartGetDetailResponse : FdResponse
    {
        public CartDetail CartDetail { get; set;}
        public List<long> RecentlyAddedItems { get; set; }
        public List<LineItem> FilteredLineItems { get; set; }
    }
	#endregion

		#region "Checkout payment"
	/// <summary>
	/// Card fields (expiry, brand, Csv) and bank-account fields (routing number, account type,
	/// holder) share one shape. BillingRef appears here but not on the edit request, which
	/// otherwise has the same fields. Expiry month and year are strings here, while Payment stores
	/// them as int?.
	/// </summary>
	[Endpoint("/{username}/paymentmethod/addex/", HttpMethod.Post)]
	public class CheckoutPaymentMethodAddRequest : FdRequest
	{
		public long BillingRef { get; set; }
		public long PaymentMethodId { get; set; }
		public string CardExpMonth { get; set; }		
		public string CardExpYear { get; set; }
		public string CardBrand { get; set; }
		public string AccountNumber { get; set; }
		public string AbaRouteNumber { get; set; }
		public string BankName { get; set; }
		public string AccountNumberVerify { get; set; }
		public string BankAccountType { get; set; }
		public string AccountHolder { get; set; }
		public string BillAddress1 { get; set; }
		public string BillAddress2 { get; set; }
		public string BillApt { get; set; }
		public string BillCity { get; set; }
		public string BillState { get; set; }
		public string BillZipCode { get; set; }
		public string PaymentMethodType { get; set; }
		public string Csv { get; set; }
		public string BillingCtry { get; set; }
	}


	/// <summary>
	/// Declares no members of its own, so the reply carries only what FdResponse defines.
	/// </summary>
	public class CheckoutPaymentMethodAddAndSetResponse : FdResponse
	{
	}

	/// <summary>
	/// Unlike the add path, this path sits under /checkout/, and the method to remove is identified
	/// only by PaymentMethodId.
	/// </summary>
	[Endpoint("/{username}/checkout/paymentmethod/deleteex/", HttpMethod.Post)]
	public class CheckoutPaymentMethodDeleteRequest : FdRequest
	{
		public long PaymentMethodId { get; set; }

	}

	public class CheckoutPaymentMethodDeleteResponse : FdResponse
	{
	}

	/// <summary>
	/// Same fields as the add request except BillingRef; PaymentMethodId selects the method being
	/// changed.
	/// </summary>
	[Endpoint("/{username}/checkout/paymentmethod/edit/", HttpMethod.Post)]
	public class CheckoutPaymentMethodEditRequest : FdRequest
	{
		public long PaymentMethodId { get; set; }
		public string CardExpMonth { get; set; }
		public string CardExpYear { get; set; }
		public string CardBrand { get; set; }
		public string AccountNumber { get; set; }
		public string AbaRouteNumber { get; set; }
		public string BankName { get; set; }
		public string AccountNumberVerify { get; set; }
		public string BankAccountType { get; set; }
		public string AccountHolder { get; set; }
		public string BillAddress1 { get; set; }
		public string BillAddress2 { get; set; }
		public string BillApt { get; set; }
		public string BillCity { get; set; }
		public string BillState { get; set; }
		public string BillZipCode { get; set; }
		public string PaymentMethodType { get; set; }
		public string Csv { get; set; }
		public string BillingCtry { get; set; }

	}

	public class CheckoutPaymentMethodEditResponse : FdResponse
	{
	}

	/// <summary>
	/// Sends no fields; the only per-user part is the {username} path segment.
	/// </summary>
	[Endpoint("/{username}/checkout/paymentmethod/getall/", HttpMethod.Post)]
	public class CheckoutPaymentMethodGetAllRequest : FdRequest
	{
	}


	public class CheckoutPaymentMethodGetAllResponse : FdResponse
	{
		/// <summary>
		/// SelectedId and DefaultId are nullable, so a reply can leave either one unset; these and
		/// the two flags below are public fields, not properties.
		/// </summary>
		public long? SelectedId;
		public string DefaultType;
		public long? DefaultId;
                public bool CheckEligible;
				public bool EcheckRestricted;

		public List<Payment> CreditCards { get; set; }
		public List<Payment> ElectronicChecks { get; set; }

		/// <summary>
		/// Index 0 returns CreditCards, and any other value, negatives included, returns
		/// ElectronicChecks; for example, GetSection(1) and GetSection(5) both give
		/// ElectronicChecks. Neither list is initialised here, so the result may be null.
		/// </summary>
		public List<Payment> GetSection(int i)
		{
			if (i == 0)
				return CreditCards;
			else return ElectronicChecks;
		}

		public List<List<Payment>> PaymentLists
		{
			get
			{
				// Builds a new two-entry list on every read, with credit cards at index 0 and
				// e-checks at index 1, matching GetSection's numbering; unlike AllPayments, it
				// keeps null entries as they are.
				var ret = new List<List<Payment>>();
				ret.Add(CreditCards);
				ret.Add(ElectronicChecks);
				return ret;
			}
		}

		public Payment this[long paymentId]
		{
			get
			{
				// Searches both lists, credit cards first. If an Id appears twice, the first match
				// wins; when nothing matches, the result is null, the default for the Payment
				// class.
				return AllPayments.FirstOrDefault(p => p.Id == paymentId);
			}
		}

		public IEnumerable<Payment> AllPayments
		{
			get
			{
				// Each null list is swapped for an empty one so Concat does not throw
				// ArgumentNullException. Concat is lazy, so the lists are read when the sequence
				// is enumerated, not when this getter runs.
				return (CreditCards ?? new List<Payment>()).Concat(ElectronicChecks ?? new List<Payment>()); 
			}
		}

	}
	#endregion
	



	#region Browse
	[Endpoint("/browse/categories/", HttpMethod.Post)]
	public class BrowseCategoryRequest : FdRequest
	{
		public string Department { get; set; }
	}

	public class BrowseCategoryResponse : FdResponse
	{
		/// <summary>
		/// Categories hold the shared Product type, while the flat Products list below uses the
		/// nested BrowseCategoryResponseProduct shape.
		/// </summary>
		public class BrowseCategoryResponseCategory
		{
			public string Id { get; set; }
			public string Name { get; set; }
			public List<Product> Products { get; set; }
		}

		public class BrowseCategoryResponseProduct
		{

			public class SalesUnit
			{
				public string name { get; set; }
				public string description { get; set; }
				public string shortDescription { get; set; }
				public bool defaultSalesUnit { get; set; }
				public decimal unitPriceNumerator { get; set; }
				public decimal unitPriceDenominator { get; set; }
			}
			public class SkuInfo
			{
				public string skuRating { get; set; }
				public string fdContentType { get; set; }
				public string salesUnitDescription { get; set; }
				public string displayAboutPrice { get; set; }
				public decimal price { get; set; }
				public string priceUnit { get; set; }
				public decimal basePrice { get; set; }
				public string basePriceUnit { get; set; }
				public string scaledPrices { get; set; }
				public bool hasWasPrice { get; set; }
				public bool defaultSku { get; set; }
				public string code { get; set; }
				public string groupId { get; set; }
				public string groupVersion { get; set; }
				public decimal groupPrice { get; set; }
				public decimal groupQuantity { get; set; }
				public string groupScaleUnit { get; set; }
				public string groupPricingUnit { get; set; }
				public string groupShortDesc { get; set; }
				public string groupLongDesc { get; set; }
				public string groupLongOfferDescription { get; set; }
				public string groupShortOfferDescription { get; set; }
				public string groupOfferDescriptionText { get; set; }
				public string groupOfferPriceText { get; set; }
				public string sustainabilityRating { get; set; }
				public string sustainabilityRatingDescription { get; set; }
				public ECoupon Coupon { get; set; }
			}

			public bool inCart { get; set; }

			public string formattedUnitPriceLabel { get; set; }
			public string id { get; set; }
			public string categoryId { get; set; }
			public string departmentId { get; set; }
			public string fullName { get; set; }
			public SkuInfo sku { get; set; }
			public bool available { get; set; }
			public ImageInfo rollOverImage { get; set; }
			public ImageInfo image { get; set; }
			public ImageInfo	thumbnail { get; set; }
			public ImageInfo detailImage { get; set; }
			public decimal quantityMinimum { get; set; }
			public decimal quantityMaximum { get; set; }
			public decimal quantityIncrement { get; set; }
			public decimal quantity { get; set; }
			public string quantityLabel { get; set; }
			public string configurationDescription { get; set; }
			public bool platter { get; set; }
			public bool autoConfigurable { get; set; }
			public bool soldByWeight { get; set; }
			public bool pricedByWeight { get; set; }
			public List<string> tags { get; set; }
			public string sashType { get; set; }
			public List<string> productWarningMessages { get; set; }
			public bool soldBySalesUnits { get; set; }
			public string autoConfigurableSalesUnit { get; set; }

			/// <summary>
			/// Starts as an empty list, so it is non-null unless null is assigned to it.
			/// </summary>
			public List<SalesUnit> salesUnits { get; set; } = new List<SalesUnit>();

			public ProductData ProductData { get; set; }

		}

		/// <summary>
		/// Categories and Products are public fields; SmartstoreCarouselResponse inherits both.
		/// </summary>
		public List<BrowseCategoryResponseCategory> Categories;
		public List<BrowseCategoryResponseProduct> Products;
	}

	#endregion

	#region Smartstore



	[Endpoint("/{username}/smartstore/carousel/{0}/", HttpMethod.Post)]
	public class SmartstoreCarouselRequest : FdRequest
	{
		public string DepartmentId { get; set; }
		/// <summary>
		/// Validates DepartmentId, lets the base builder process the template, then fills the {0}
		/// slot with string.Format. A literal {username} still in the text would make string.Format
		/// throw FormatException, since it is not a numeric slot, so the base call comes first.
		/// Example: DepartmentId "fru" turns ".../carousel/{0}/" into ".../carousel/fru/".
		/// </summary>
		protected override string GetFullEndpoint(string endpointUri)
		{
			ValidatePropertyFilled(DepartmentId, "DepartmentId");
			endpointUri = base.GetFullEndpoint(endpointUri);
			return string.Format(endpointUri, DepartmentId);
		}
	}

	[Endpoint("/{username}/smartstore/departmentcarousel/{0}/", HttpMethod.Post)]
	public class SmartstoreDepartmentCarouselRequest : FdRequest
	{
		public string DepartmentId { get; set; }
		/// <summary>
		/// Same three steps as SmartstoreCarouselRequest, applied to the department carousel path.
		/// </summary>
		protected override string GetFullEndpoint(string endpointUri)
		{
			ValidatePropertyFilled(DepartmentId, "DepartmentId");
			endpointUri = base.GetFullEndpoint(endpointUri);
			return string.Format(endpointUri, DepartmentId);
		}
	}

	/// <summary>
	/// Adds a title and a site-feature string to the inherited browse lists, so a carousel reply
	/// can be used wherever a BrowseCategoryResponse is expected.
	/// </summary>
	public class SmartstoreCarouselResponse : BrowseCategoryResponse
	{
		public string Title { get; set; }
		public string SiteFeature { get; set; }
	}
	#endregion

	#region update username and password

	/// <summary>
	/// This path has no {username} segment; old and new credentials are carried only as properties.
	/// </summary>
	[Endpoint("/user/account/update/", HttpMethod.Post)] 
	public class  UserAccountUpdateRequest : FdRequest
	{
		public string OldUserName{ get; set; } 
		public string OldPassword { get; set; } 
		public string NewUserName { get; set; } 
		public string NewPassword { get; set; }
	}

	public class UserAccountUpdateResponse : FdResponse
	{ 
		
	}
	#endregion

	#region Cart apply Promo
	[Endpoint("/{username}/cart/promo/apply/{promoCode}", HttpMethod.Get, HttpMethod = HttpMethod.Post)]
	public class CartApplyPromoCodeRequest : FdRequest
	{
		public string PromoCode { get; set; }
		public CartApplyPromoCodeRequest(string promoCode)
		{
			PromoCode = promoCode;
		}

		/// <summary>
		/// Builds the path without calling the base builder. Plain string Replace fills {promoCode}
		/// and then {username}, taking the user from AccountService.Instance.CurrentUserName.
		/// Example: PromoCode "SAVE10" for current user "user1" gives
		/// "/user1/cart/promo/apply/SAVE10", with no trailing slash.
		/// </summary>
		protected override string GetFullEndpoint(string endpointUri)
		{
			ValidatePropertyFilled(PromoCode, "PromoCode");
			return endpointUri.Replace("{promoCode}", PromoCode).Replace("{username}", AccountService.Instance.CurrentUserName);
		}
	}

	public class CartApplyPromoCodeResponse : FdResponse
	{
		public string PromoCode { get; set; }
	}


	#endregion

	#region REMOVE ALL ITEMS CART

	[Endpoint("/{username}/cart/removeallitems/", HttpMethod.Get, HttpMethod= HttpMethod.Post)]
	public class CartRemoveAllItemsRequest : FdRequest
	{
	}

	public class CartRemoveAllItemsResponse : FdResponse
	{
		public CartDetail CartDetail { get; set;}
	}

	#endregion


	#region REMOVE MULTILPLE ITEMS CART

	[Endpoint("/{username}/cart/removemultipleitems/", HttpMethod.Get, HttpMethod = HttpMethod.Post)]
	public class CartRemoveSelectedItemsRequest : FdRequest
	{
		public List<string> Ids { get; set; }

		/// <summary>
		/// Keeps the caller's list reference, not a copy, so later changes to that list are seen by
		/// this request.
		/// </summary>
		public CartRemoveSelectedItemsRequest(List<string> ids)
		{
			Ids = ids;
		}

	}

	public class CartRemoveSelectedItemsResponse: FdResponse
	{
		public CartDetail CartDetail { get; set; }
	}

	#endregion

	#region REMOVE SINGLE ITEMS CART

	[Endpoint("/{username}/cart/remove/{cartId}", HttpMethod.Get, HttpMethod = HttpMethod.Post)]
	public class CartRemoveSingleItemRequest : FdRequest
	{
		public string CartItemId { get; set; }

		public CartRemoveSingleItemRequest(string cartItemId)
		{
			CartItemId = cartItemId;
		}

		/// <summary>
		/// The base builder fills {username}, as for the other cart requests.
		/// </summary>
		protected override string GetFullEndpoint(string endpointUri)
		{
			ValidatePropertyFilled(CartItemId, "CartItemId");
			// Uses plain Replace rather than string.Format, so other braces in the text are left
			// alone; CartItemId "42" yields ".../cart/remove/42".
			return base.GetFullEndpoint(endpointUri).Replace("{cartId}", CartItemId);
		}
	}

	public class CartRemoveSingleItemResponse : FdResponse
	{
		public CartDetail CartDetail { get; set; }
	}

	#endregion

	#region UPDATE ITEMS CART


	[Endpoint("/{username}/cart/update/", HttpMethod.Get, HttpMethod = HttpMethod.Post)]
	public class CartUpdateRequest : FdRequest
	{
		public string CartLineId { get; set; }
		public ProductConfiguration ProductConfiguration { get; set; }
		/// <summary>
		/// Leaves both properties null, for callers that set them afterwards.
		/// </summary>
		public CartUpdateRequest(){}

		public CartUpdateRequest(string cartLineId, ProductConfiguration productConfiguration)
		{
			CartLineId = cartLineId;
			ProductConfiguration = productConfiguration;
		}
	}

	public class CartUpdateResponse: FdResponse
	{
		public CartDetail CartDetail { get; set; }
		public CartUpdateResponse(){ }
	}

	#endregion

	#region Contact Us

	[Endpoint("/{username}/contactus/send/", HttpMethod.Post)]
	public class ContactUsSendRequest : FdRequest
	{
		/// <summary>
		/// An int, the same key type as ContactUsGetOptionsResponse.Subjects, so a key from that
		/// dictionary fits here directly.
		/// </summary>
		public int Subject { get; set; }
		public string OrderId { get; set; }
		public string Message { get; set; }
		public string Firstname { get; set; }
		public string Lastname { get; set; }
		public string Email { get; set; }
		public string HomePhone { get; set; }

	}

	[Endpoint("/{username}/contactus/get/", HttpMethod.Get)]
	public class ContactUsGetOptionsRequest : FdRequest
	{
	}

	public class ContactUsGetOptionsResponse : FdResponse
	{
		public Dictionary<int, string> Subjects;
		public List<Dictionary<string, string>> PreviousOrders;
	}

	#endregion

}
