/*
 * Each UI test starts the app on a fresh simulated device with a script of commands and gets back
 * the printed screens, where screens[0] is the starting page and screens[n] the page after the
 * n-th command. The assertions compare those screen dumps with the catalog the server serves,
 * loaded here from catalog.json. Shown turns a product id into the name label a screen prints for
 * it. Two tests look past the UI: one checks the catalog database the app installs and searches
 * locally, and one calls the API client directly to check that cart lines are priced as the
 * product price request prices them. The product-details test also borrows the cart tests' account
 * and device helpers for a signed-in run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ApiServer;
using BELLERIA.Data;
using Talvador.Core;
using Xunit;

namespace EvdeRio.Tests
{
	/// <summary>
	/// The browsing jobs: the home feed, the Shop tab's departments, product details, search, and the catalog database,
	/// each from the app's start, showing products of the server's catalog.
	/// </summary>
	public class JobsBrowseTests : IClassFixture<AppHostFixture>
	{
		readonly AppHostFixture _host;
		/// <summary>
		/// Static, so it is loaded once and shared by every test and by Shown.
		/// </summary>
		static readonly Catalog Catalog = Catalog.Load(Path.Combine(AppContext.BaseDirectory, "catalog.json"));

		public JobsBrowseTests(AppHostFixture host)
		{
			_host = host;
		}

		/// <summary>
		/// This matches the name label only, so a product's presence is checked by its catalog name
		/// and never by its id.
		/// </summary>
		static string Shown(string productId) => "Label \"" + Catalog.Product(productId).Name + "\"";

		[Fact]
		public void TheHomeFeedShowsItsSectionsAndViewAllOpensASectionsProducts()
		{
			// The script has one command, so screens[0] is the home page and screens[1] is the
			// page after View All.
			var screens = AppHostFixture.Run(_host.NewDevice(), "tap \"View All\"");

			var first = Catalog.Home["Feed"][0];
			Assert.Contains("Label \"" + first.Title.ToUpperInvariant() + "\"", screens[0]);
			foreach (var module in Catalog.Home.Values.SelectMany(m => m))
				Assert.Contains("Label \"" + module.Subtitle + "\"", screens[0]);
			Assert.Contains("== FDRProductListActivity", screens[1]);
			Assert.Contains("HomeSectionPage (forms)", screens[1]);
			// Each card with its sales unit, the Top-Rated badge only on a rated product.
			string Card(string id) => screens[0].Substring(screens[0].IndexOf(Shown(id))).Split("control AnimationButtonControl")[0];
			Assert.Contains("SalesUnitDesc Label \"" + Catalog.Product("fru_apl_gala").PackageDescription + "\"", Card("fru_apl_gala"));
			Assert.Contains("Label \"Top-Rated\"", Card("fru_apl_gala"));
			Assert.DoesNotContain("Top-Rated", Card("bak_brd_sour"));
			// The section's whole list, not only the two products a phone's home row shows.
			var products = Catalog.ProductsIn(first.CategoryId);
			// Without more than two products, the check below would prove nothing beyond what the
			// home row already shows.
			Assert.True(products.Count > 2);
			Assert.All(products, p => Assert.Contains(Shown(p.Id), screens[1]));
		}

		[Fact]
		public void TheShopTabOpensDepartmentsCategoriesTheirProductsAndFreshDeals()
		{
			var fruit = Catalog.Departments.Single(d => d.Id == "fru");
			var berries = fruit.Categories.Single(c => c.Id == "fru_ber");
			// Screen indices follow the commands: 1 is Shop, 2 is the department, 3 is the
			// category, 7 follows the sort's Apply, 11 follows the brand's Apply, and 14 follows
			// Fresh Deals after two backs.
			var screens = AppHostFixture.Run(_host.NewDevice(), "tap Shop", "tap \"" + fruit.Name + "\"", "tap \"" + berries.Name + "\"",
				"menu Refine", "tap \"SORT BY\"", "tap \"Name (A-Z)\"", "tap Apply", "menu Refine", "tap Brand", "tap \"Berry Farm\"", "tap Apply",
				"back", "back", "tap \"Fresh Deals\"");

			Assert.Contains("ShopPage (forms)", screens[1]);
			Assert.DoesNotContain("error", screens[1]);
			Assert.All(Catalog.Departments, d => Assert.Contains("Label \"" + d.Name + "\"", screens[1]));
			Assert.Contains("DepartmentCategoriesPage (forms)", screens[2]);
			Assert.All(fruit.Categories, c => Assert.Contains("Label \"" + c.Name + "\"", screens[2]));
			Assert.Contains("ProductsPage (forms)", screens[3]);
			Assert.All(Catalog.ProductsIn(berries.Id), p => Assert.Contains(Shown(p.Id), screens[3]));
			// Refined, the list comes back sorted by name, then only the brand's.
			var byName = Catalog.ProductsIn(berries.Id).OrderBy(p => p.Name, StringComparer.Ordinal).Select(p => screens[7].IndexOf(Shown(p.Id))).ToList();
			Assert.DoesNotContain(-1, byName);
			// The positions must already be ascending, which means the screen order matches the
			// name order.
			Assert.Equal(byName.OrderBy(i => i), byName);
			// Each berry must be shown exactly when its brand is Berry Farm, so the filter neither
			// drops matching products nor keeps others.
			Assert.All(Catalog.ProductsIn(berries.Id), p => Assert.Equal(p.Brand == "Berry Farm", screens[11].Contains(Shown(p.Id))));
			Assert.Contains("TextView \"Fresh Deals\"", screens[14]);
			Assert.All(Catalog.Deals(), p => Assert.Contains(Shown(p.Id), screens[14]));
		}

		[Fact]
		public void ProductDetailsPriceTheChosenUnitAndOptionAndClipTheCoupon()
		{
			var chicken = Catalog.Product("mea_chk_brst");
			var milk = Catalog.Product("dai_mlk_whole");
			var coupon = Catalog.CouponFor(milk.Id);
			// Screens 3 to 8 are the chicken list, the product page, the unit pick, the option
			// pick, the ratings popup and the first back. Screens 14 and 15 follow Coupon and Save
			// coupon on the milk.
			var screens = AppHostFixture.Run(_host.NewDevice(), "tap Shop", "tap \"Meat & Seafood\"", "tap Chicken", "tap \"" + chicken.Name + "\"",
				"item SalesUnitsPicker 1", "item VariationPicker 1", "tap Ratings", "back", "back", "back",
				"tap \"Dairy & Eggs\"", "tap \"Milk & Cream\"", "tap \"" + milk.Name + "\"", "tap Coupon", "tap \"Save coupon\"");

			// The category's list: a whole chicken's price by the pound, and its own ("($" is the app's).
			Assert.Contains("UnitPrice Label \"($9.96/about 4 lb each)\"", screens[3]);
			Assert.Contains("ProductDetailsPage (forms)", screens[4]);
			Assert.Contains("Subtotal Label \"EST TOTAL: $6.99 ", screens[4]);
			// The bigger unit, then the cubed preparation's surcharge: the server's price of that choice.
			Assert.Contains("SalesUnitsPicker Picker \"" + chicken.SalesUnits[1].Name + "\"", screens[5]);
			Assert.Contains("Subtotal Label \"EST TOTAL: $13.98 ", screens[5]);
			// The expected subtotal comes from the server's own pricing for the second unit with
			// the cubed option. The trailing space in the expected text stops a longer amount from
			// matching as a prefix.
			var price = ProductRoutes.Price(Catalog, chicken, chicken.SalesUnits[1], 1, new Dictionary<string, string> { ["Preparation"] = "cubed" });
			Assert.Contains("Subtotal Label \"EST TOTAL: " + price.ToString("$0.00") + " ", screens[6]);
			// The ratings popup, over the product page only: gone with it.
			Assert.Contains("popup ProductRatingDetailsPage", screens[7]);
			Assert.DoesNotContain("popup", screens[8]);
			Assert.Contains("Label \"" + coupon.Description + "\"", screens[14]);
			Assert.Contains("CouponSaveButton Button", screens[14]);
			Assert.DoesNotContain("CouponSaveButton Button", screens[15]);
			// Any session may hold the coupon, because the anonymous device's session id is not
			// known to the test.
			Assert.Contains(State.Current.Sessions.Values, s => s.Cart.ClippedCoupons.Contains(coupon.Id));
			// No coupon or group sale where the product has none.
			Assert.DoesNotContain("Label \"Coupon\"", screens[4]);
			Assert.DoesNotContain("Label \"Group sale\"", screens[4]);

			// Signed in, a clipped coupon is no more offered on another product it is for; berries link to their group sale.
			var shopper = JobsCartTests.Shopper();
			string screen = null;
			// PastCallout inserts a tap Ok whenever the last screen shows the express callout, so
			// screen indices can shift. For that reason screens are looked up by their command
			// prefix. The callback keeps screen current for PastCallout's check.
			var signedIn = AndroidHost.Program.Run(new JobsCartTests(_host).DeviceOf(shopper), false, JobsCartTests.PastCallout(() => screen, "tap Shop", "tap \"Dairy & Eggs\"", "tap \"Milk & Cream\"",
				"tap \"" + milk.Name + "\"", "tap Coupon", "tap \"Save coupon\"", "back", "tap \"Fat Free Milk\"", "tap Coupon", "back", "back", "back", "tap Fruit", "tap Berries", "tap Strawberries", "tap \"Group sale\""), s => screen = s);
			// Last picks the second Coupon tap, the one on Fat Free Milk, after the whole-milk
			// coupon was saved.
			var skim = signedIn.Last(s => s.StartsWith("> tap Coupon\n"));
			Assert.Contains("Label \"Fat Free Milk\"", skim);
			Assert.Contains("Label \"" + coupon.Description + "\"", skim);
			Assert.DoesNotContain("CouponSaveButton", skim);
			Assert.Contains("group_desc_body TextView \"" + Catalog.GroupSales.Single(g => g.Id == "GRP_BERRIES").Description + "\"", signedIn.Last());
		}

		[Fact]
		public void SearchSuggestsFindsSortsFiltersAndSaysWhenNothingMatches()
		{
			// Screen 3 follows the milk search, 7 follows the price sort's Apply, 9 follows the
			// berries search, 13 follows the brand's Apply, and 15 follows the unmatched search.
			var screens = AppHostFixture.Run(_host.NewDevice(), "tap Search", "type SearchBar app", "type SearchBar milk\\n",
				"menu Refine", "tap \"SORT BY\"", "tap \"Price: Low to High\"", "tap Apply",
				"back", "type SearchBar berries\\n", "menu Refine", "tap Brand", "tap \"Corner Bakery\"", "tap Apply",
				"back", "type SearchBar xyzzy\\n");

			// Suggestions from the server's catalog.
			Assert.Contains("Label \"gala apples\"", screens[2]);
			Assert.Contains("Label \"honeycrisp apples\"", screens[2]);
			var milks = new[] { "dai_mlk_whole", "dai_mlk_skim", "dai_mlk_cream" };
			Assert.Contains("SearchProductsPage (forms)", screens[3]);
			Assert.All(milks, id => Assert.Contains(Shown(id), screens[3]));
			// Sorted by price, low to high.
			var sorted = screens[7];
			// The milks are put in catalog price order and then mapped to their screen positions.
			// Ascending positions mean the screen is sorted low to high.
			var order = milks.OrderBy(id => Catalog.Product(id).Price).Select(id => sorted.IndexOf(Shown(id))).ToList();
			Assert.DoesNotContain(-1, order);
			Assert.Equal(order.OrderBy(i => i), order);
			// Filtered to a brand: the berries go, the muffins stay.
			Assert.Contains(Shown("fru_ber_blue"), screens[9]);
			Assert.DoesNotContain(Shown("fru_ber_blue"), screens[13]);
			Assert.Contains(Shown("bak_pas_muf"), screens[13]);
			Assert.Contains("Label \"Hmm... Looks like we don't have that.", screens[15]);
		}

		[Fact]
		public async Task TheCatalogDatabaseIsDownloadedInstalledAndSearchedLocally()
		{
			var device = _host.NewDevice();
			// A run with no commands only starts the app. The catalog files are checked after that
			// startup.
			AppHostFixture.Run(device);

			var files = Path.Combine(device, "files");
			Assert.True(File.Exists(Path.Combine(files, DatabaseService.GetZipFileName(Catalog.Store.CatalogKey))));
			Assert.True(File.Exists(Path.Combine(files, DatabaseService.GetUpdateStampFileName(Catalog.Store.CatalogKey))));
			Assert.Equal(Catalog.Store.CatalogKey, DatabaseService.CurrentCatalogKey);
			// The download names the app as the device's analytics provider gives it.
			Assert.StartsWith("EvdeRio/", ApiClient.SharedUserAgent);
			// This search goes through the app's search service rather than the screens, and the
			// product lookup below goes through the product service.
			var found = await SearchService.Instance.SearchProducts(new List<string> { "apples" });
			// Sorting the ids makes the check independent of the order the search returns them in.
			Assert.Equal(new[] { "fru_apl_gala", "fru_apl_honey" }, found.Select(p => p.ProdId).OrderBy(id => id));
			Assert.Equal(Catalog.Product("fru_apl_gala").Name, ProductService.Instance.GetProductById("fru_apl_gala").ProductName);
		}

		[Fact]
		public async Task ACartLineCostsWhatTheProductPageAsksForIt()
		{
			AppHostFixture.Run(_host.NewDevice());
			// Options stays null when a product has no choices. Sales units are named by the same
			// names the catalog uses, for example EA or PK2.
			ProductConfiguration Config(string id, string unit, decimal quantity, Dictionary<string, string> options = null) => new ProductConfiguration
			{
				Product = new ProductConfiguration.ProductId { Id = id },
				SalesUnit = new ProductConfiguration.SalesUnitId { Name = unit },
				Quantity = quantity,
				Options = options,
			};
			// One strawberry and two blueberries reach the berries' group sale; the cubed chicken costs more.
			var configs = new[] { Config("fru_ber_straw", "EA", 1), Config("fru_ber_blue", "EA", 2), Config("mea_chk_brst", "PK2", 1, new Dictionary<string, string> { ["Preparation"] = "cubed" }) };
			// Each add is sent through the app's shared API client, after the app was started on a
			// device just above, and each add must come back without errors.
			foreach (var c in configs)
				Assert.False((await FdApiClient.Instance.GetResponse<CartAddResponse>(new CartAddRequest { ProductConfiguration = c })).HasErrors);

			var lines = (await FdApiClient.Instance.GetResponse<CartGetDetailResponse>(new CartGetDetailRequest())).CartDetail.GetAllLineItems();
			foreach (var c in configs)
			{
				// The price endpoint is asked about the same configuration, and the cart line for
				// that product must carry exactly that price.
				var asked = await FdApiClient.Instance.GetResponse<ProductPriceResponse>(new ProductPriceRequest(c));
				Assert.Equal(asked.Price, (decimal)lines.Single(l => l.Id == c.Product.Id).Price);
			}
			// With the group sale reached, two blueberries cost twice the group-sale unit price.
			Assert.Equal(2 * Catalog.GroupSales.Single(g => g.Id == "GRP_BERRIES").Price, (decimal)lines.Single(l => l.Id == "fru_ber_blue").Price);
			Assert.Equal(14.98m, (decimal)lines.Single(l => l.Id == "mea_chk_brst").Price);
		}
	}
}
