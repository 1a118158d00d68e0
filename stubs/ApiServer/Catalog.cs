// Stand-in for the shop's mobile API server, which can't be had here: the shop's catalog, read at start from catalog.json beside the server.
using BELLERIA.Data;
using Talvador.Core;

namespace ApiServer
{
	public class Catalog
	{
		/// <summary>
		/// The catalog of the server started last, for a test in the same process to reach.
		/// </summary>
		public static Catalog Current { get; set; }

		public StoreInfo Store;
		/// <summary>
		/// The alert every caller gets from globalalerts; none when null.
		/// </summary>
		public AlertText GlobalAlert;
		public List<CatalogDepartment> Departments = new List<CatalogDepartment>();
		public List<CatalogProduct> Products = new List<CatalogProduct>();
		public List<CatalogCoupon> Coupons = new List<CatalogCoupon>();
		public List<CatalogDeliveryPass> DeliveryPasses = new List<CatalogDeliveryPass>();
		/// <summary>
		/// "Buy any N of these for $X each" offers over several products.
		/// </summary>
		public List<CatalogGroupSale> GroupSales = new List<CatalogGroupSale>();
		/// <summary>
		/// The lists every new account starts with, and the shop's own pick lists.
		/// </summary>
		public List<CatalogList> StarterLists = new List<CatalogList>();
		public List<CatalogList> PicksLists = new List<CatalogList>();
		public HelpData Help;
		/// <summary>
		/// Home feed modules by page type ("Feed", "TodaysPick").
		/// </summary>
		public Dictionary<string, List<HomeModule>> Home = new Dictionary<string, List<HomeModule>>();
		/// <summary>
		/// The shop's customers from before the server started (Shoppers.Seed).
		/// </summary>
		public List<CatalogShopper> Shoppers = new List<CatalogShopper>();

		public static Catalog Load(string path)
		{
			return JsonHelper.Deserialize<Catalog>(File.ReadAllText(path));
		}

		public CatalogProduct Product(string id)
		{
			return Products.FirstOrDefault(p => p.Id == id);
		}

		public CatalogDepartment DepartmentOf(CatalogProduct product)
		{
			return Departments.FirstOrDefault(d => d.Categories.Any(c => c.Id == product.CatId));
		}

		/// <summary>
		/// The products of a category, or of every category of a department.
		/// </summary>
		public List<CatalogProduct> ProductsIn(string id)
		{
			var department = Departments.FirstOrDefault(d => d.Id == id);
			return Products.Where(p => p.CatId == id || (department != null && department.Categories.Any(c => c.Id == p.CatId))).ToList();
		}

		public CatalogCoupon CouponFor(string productId)
		{
			return Coupons.FirstOrDefault(c => c.ProductIds.Contains(productId));
		}

		public CatalogGroupSale GroupSaleFor(string productId)
		{
			return GroupSales.FirstOrDefault(g => g.ProductIds.Contains(productId));
		}

		public CatalogCategory Category(string id)
		{
			return Departments.SelectMany(d => d.Categories).FirstOrDefault(c => c.Id == id);
		}

		/// <summary>
		/// Products on sale (a was-price above the price), in catalog order.
		/// </summary>
		public List<CatalogProduct> Deals()
		{
			return Products.Where(p => p.OnSale).ToList();
		}
	}

	public class StoreInfo
	{
		public string Name, CatalogKey, CustomerServicePhone, ApiCodeVersion, StoreVersion;
		/// <summary>
		/// Cards and bank accounts are added through the shop's hosted form; when off, through the app's own fields.
		/// </summary>
		public bool HostedPaymentForm = true;
	}

	public class AlertText
	{
		public string Message, Detail;
	}

	public class CatalogDepartment
	{
		public string Id, Name, Icon;
		public List<CatalogCategory> Categories = new List<CatalogCategory>();
	}

	public class CatalogCategory
	{
		public string Id, Name;
	}

	public class CatalogProduct
	{
		public string Id, CatId, Name, Brand, Sku, Image, PackageDescription;
		/// <summary>
		/// Price of one unit of ScaleUnit ("ea", "lb"); WasPrice above it shows a sale.
		/// </summary>
		public decimal Price, WasPrice;
		public string ScaleUnit = "ea";
		public List<CatalogSalesUnit> SalesUnits = new List<CatalogSalesUnit>();
		public bool Available = true, ExpressEligible, Alcoholic;
		/// <summary>
		/// "Beer" or "WineSpirits" for alcoholic products.
		/// </summary>
		public string AlcoholType;
		public string Description, Ingredients;
		/// <summary>
		/// Shown as flags and offered as filters: "Organic", "Gluten Free", "Kosher", "Local".
		/// </summary>
		public List<string> Tags = new List<string>();
		/// <summary>
		/// Expert rating out of 10 (the app shows half of it as stars); 0 for none.
		/// </summary>
		public int Rating;
		public List<CatalogVariation> Variations = new List<CatalogVariation>();
		/// <summary>
		/// Products that go well with this one ("pair it with").
		/// </summary>
		public List<string> PairIts = new List<string>();

		public bool OnSale => WasPrice > Price;
		public string FullName => string.IsNullOrEmpty(Brand) ? Name : Brand + " " + Name;

		/// <summary>
		/// The unit the app's price text and cart lines use when none is chosen: the first listed.
		/// </summary>
		public CatalogSalesUnit DefaultSalesUnit => SalesUnits.FirstOrDefault() ?? new CatalogSalesUnit { Id = ScaleUnit.ToUpperInvariant(), Name = ScaleUnit };

		public CatalogSalesUnit SalesUnit(string id)
		{
			return string.IsNullOrEmpty(id) ? DefaultSalesUnit : SalesUnits.FirstOrDefault(u => string.Equals(u.Id, id, StringComparison.OrdinalIgnoreCase));
		}
	}

	/// <summary>
	/// A choice to make before the product goes in the cart (a cut, slicing...); a required one
	/// must be chosen.
	/// </summary>
	public class CatalogVariation
	{
		public string Name, Description;
		public bool Optional;
		public List<CatalogVariationOption> Options = new List<CatalogVariationOption>();
	}

	public class CatalogVariationOption
	{
		public string Name, Description;
		/// <summary>
		/// Added to the price of each ScaleUnit when chosen.
		/// </summary>
		public decimal Price;
	}

	public class CatalogGroupSale
	{
		public string Id, Description;
		/// <summary>
		/// Price of each item when at least MinQty of the group's products are bought.
		/// </summary>
		public decimal Price;
		public int MinQty;
		public List<string> ProductIds = new List<string>();
	}

	public class CatalogList
	{
		public string Id, Name, Caption, Image;
		public List<CatalogListItem> Items = new List<CatalogListItem>();
	}

	public class CatalogListItem
	{
		public string ProductId, SalesUnit;
		public int Quantity = 1;
		public Dictionary<string, string> Options = new Dictionary<string, string>();
	}

	/// <summary>
	/// A way the product is sold; Ratio is how many ScaleUnits one of it holds.
	/// </summary>
	public class CatalogSalesUnit
	{
		public string Id, Name;
		public decimal Ratio = 1;
	}

	public class CatalogCoupon
	{
		public string Id, Description;
		public decimal Value;
		public List<string> ProductIds = new List<string>();
		public string ExpiresOn;
	}

	public class CatalogDeliveryPass
	{
		public string Id, Title, Saving;
		public int Duration;
		public decimal TotalPrice, PricePerMonth;
		public bool MidWeek;
	}

	public class HelpData
	{
		public List<HelpTopic> Topics = new List<HelpTopic>();
		/// <summary>
		/// Named texts: termsOfUse, smsTermsOfUse, foodSafety, aboutUs, alcoholAgeVerification...
		/// </summary>
		public Dictionary<string, string> Texts = new Dictionary<string, string>();
	}

	public class HelpTopic
	{
		public string Title, Path;
		public List<HelpEntry> Entries = new List<HelpEntry>();
	}

	public class HelpEntry
	{
		public string Title, Text;
	}

	/// <summary>
	/// One home feed module: the products of a category, or the listed ones.
	/// </summary>
	public class HomeModule
	{
		public string Id, Title, Subtitle, CategoryId;
		public List<string> ProductIds = new List<string>();
	}

	/// <summary>
	/// A customer as their own app set them up (the requests it sent), with what the shop's own
	/// service records of them, and the orders they placed before.
	/// </summary>
	public class CatalogShopper
	{
		public RegistrationRequest Registration;
		public AddressSaveRequest Address;
		public CheckoutPaymentMethodAddRequest Card;
		public SetMobilePreferencesRequest Mobile;
		public bool TermsAcknowledged = true, ChefTable, FreeTrialUsed;
		public List<CatalogPastOrder> Orders = new List<CatalogPastOrder>();
	}

	public class CatalogPastOrder
	{
		/// <summary>
		/// How long before the server's start the order was placed; it went to the first open window from then.
		/// </summary>
		public int DaysAgo;
		public List<CatalogListItem> Items = new List<CatalogListItem>();
	}
}
