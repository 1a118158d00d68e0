// Stand-in for the shop's mobile API server, which can't be had here: the shop's catalog key, departments, their categories and products, with sort and filter options.
using BELLERIA.Data;
using Microsoft.AspNetCore.Builder;

namespace ApiServer
{
	public static class BrowseRoutes
	{
		/// <summary>
		/// The catalog areas (browse, products, search, my items, lists) in one call from Program.cs,
		/// with the catalog database downloads mapped on the app itself.
		/// </summary>
		public static void Map(Api api, WebApplication app)
		{
			Map(api);
			ProductRoutes.Map(api);
			SearchRoutes.Map(api);
			MyItemsRoutes.Map(api);
			ListsRoutes.Map(api);
			CatalogDatabase.Map(api, app);
		}

		public static void Map(Api api)
		{
			api.On<GetDepartmentsRequest>(call => new GetDepartmentsResponse
			{
				Departments = call.Catalog.Departments.Select(d => new Department
				{
					Id = d.Id,
					Name = d.Name,
					ItemType = GroupItemType.GroupItemTypeDepartment,
					Icon = new Image { Type = "icon", Source = d.Icon },
				}).ToList(),
			});

			// One catalog serves every address here; the app downloads its database by this key.
			api.On<GetCatalogKeyForAddressRequest>(call => new GetCatalogKeyForAddressResponse { Key = call.Catalog.Store.CatalogKey });

			// BrowseCategoryRequest shares this route and reads the same Categories. A category has
			// no subcategories here, nor have the app's own ones (past purchases, for you today, fresh deals).
			api.On<BrowseDepartmentCategoriesRequest>(call =>
			{
				var id = call.Request.Department ?? "";
				var department = call.Catalog.Departments.FirstOrDefault(d => d.Id == id);
				if (department == null && call.Catalog.Category(id) == null && id != CategoryIds.FreshDeals
					&& !call.Catalog.Departments.Any(d => id == d.Id + Category.PastPurchasesSuffix || id == d.Id + Category.ForYouTodaySuffix))
					return Api.Error<BrowseDepartmentCategoriesResponse>("ERR_NOT_FOUND", "This department is not available.");
				return new BrowseDepartmentCategoriesResponse
				{
					Categories = (department?.Categories ?? new List<CatalogCategory>()).Select(c => new DepartmentCategory { Id = c.Id, Name = c.Name }).ToList(),
				};
			});

			api.On<SortOptionsForCategoryRequest>(call =>
			{
				var products = call.Catalog.ProductsIn(call.Request.Id ?? "");
				if (products.Count == 0)
					return Api.Error<SortOptionsForCategoryResponse>("ERR_NOT_FOUND", "This category is not available.");
				return new SortOptionsForCategoryResponse
				{
					SortOptionInfo = new SortOptionInfo
					{
						SortOptions = SortNames.Keys.ToList(),
						SortOptionsLookup = SortNames.Select(s => new FilterName { Code = s.Key, Name = s.Value }).ToList(),
						NutritionSortOptions = new List<string>(),
						FilterGroups = FilterGroups(call, products, new List<string>()),
					},
				};
			});

			// The category's (or department's) products, filtered then sorted; ids only, the app
			// reads the products from its catalog database.
			api.On<GetProductsEXRequest>(call =>
			{
				var request = call.Request;
				var products = call.Catalog.ProductsIn(request.Id ?? "");
				if (products.Count == 0)
					return Api.Error<GetProductsEXResponse>("ERR_NOT_FOUND", "This category is not available.");
				if (!string.IsNullOrEmpty(request.SortBy) && !SortNames.ContainsKey(request.SortBy))
					return Api.Error<GetProductsEXResponse>("ERR_SORT", "Products can't be sorted by " + request.SortBy + ".");
				var shown = Filter(call.Catalog, products.Where(p => !request.Express || p.ExpressEligible), request.FilterByIds ?? new List<string>());
				return new GetProductsEXResponse
				{
					ProductIds = Sort(shown, request.SortBy).Select(p => p.Id).ToList(),
					AdProducts = new List<AdProductInfo>(),
				};
			});
		}

		/// <summary>
		/// Sort codes and their names, the shop's own order first (the app's default).
		/// </summary>
		public static readonly Dictionary<string, string> SortNames = new Dictionary<string, string>
		{
			{ "POPULARITY", "Popularity" },
			{ "NAME", "Name (A-Z)" },
			{ "PRICE_LOW", "Price: Low to High" },
			{ "PRICE_HIGH", "Price: High to Low" },
			{ "DEAL", "Biggest Savings" },
			{ "RATING", "Expert Rating" },
		};

		public static IEnumerable<CatalogProduct> Sort(IEnumerable<CatalogProduct> products, string sortBy)
		{
			switch (sortBy)
			{
				case "NAME": return products.OrderBy(p => p.Name, StringComparer.OrdinalIgnoreCase);
				case "PRICE_LOW": return products.OrderBy(p => p.Price * p.DefaultSalesUnit.Ratio);
				case "PRICE_HIGH": return products.OrderByDescending(p => p.Price * p.DefaultSalesUnit.Ratio);
				case "DEAL": return products.OrderByDescending(ProductRoutes.Deal);
				case "RATING": return products.OrderByDescending(p => p.Rating);
				default: return products;
			}
		}

		public const string BrandGroup = "brandFilterGroup", TagGroup = "tagFilterGroup", DealGroup = "dealFilterGroup";

		/// <summary>
		/// Filter item ids carry their group ("brand_...", "tag_...", "deal_..."), since browse
		/// sends them as one list.
		/// </summary>
		static string ItemId(string prefix, string label)
		{
			return prefix + "_" + new string(label.ToLowerInvariant().Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray());
		}

		/// <summary>
		/// The filter items a product answers to.
		/// </summary>
		static IEnumerable<(string Group, string Id, string Label)> FilterItems(Catalog catalog, CatalogProduct product)
		{
			if (!string.IsNullOrEmpty(product.Brand))
				yield return (BrandGroup, ItemId("brand", product.Brand), product.Brand);
			foreach (var tag in product.Tags)
				yield return (TagGroup, ItemId("tag", tag), tag);
			if (product.OnSale)
				yield return (DealGroup, "deal_sale", "On Sale");
			if (catalog.CouponFor(product.Id) != null)
				yield return (DealGroup, "deal_coupon", "With Coupon");
			if (product.ExpressEligible)
				yield return (DealGroup, "deal_express", "Express Delivery");
		}

		/// <summary>
		/// Keeps the products with every chosen group: one of the group's chosen items at least.
		/// </summary>
		public static List<CatalogProduct> Filter(Catalog catalog, IEnumerable<CatalogProduct> products, IEnumerable<string> itemIds)
		{
			var chosen = itemIds.Where(id => !string.IsNullOrEmpty(id)).ToList();
			return products.Where(p =>
			{
				var items = FilterItems(catalog, p).Select(i => i.Id).ToList();
				return chosen.GroupBy(id => id.Split('_')[0]).All(group => group.Any(items.Contains));
			}).ToList();
		}

		/// <summary>
		/// Brand, dietary and deal groups over the products, with their hit counts; the chosen
		/// items come back Selected.
		/// </summary>
		public static List<FilterGroup> FilterGroups<T>(Call<T> call, List<CatalogProduct> products, List<string> chosen)
		{
			var names = new Dictionary<string, string> { { BrandGroup, "Brand" }, { TagGroup, "Dietary & Lifestyle" }, { DealGroup, "Deals" } };
			var items = products.SelectMany(p => FilterItems(call.Catalog, p)).ToList();
			return names.Where(n => items.Any(i => i.Group == n.Key)).Select(n => new FilterGroup
			{
				Id = n.Key,
				Name = n.Value,
				FilterGroupItems = items.Where(i => i.Group == n.Key).GroupBy(i => i.Id).Select(g => new FilterGroupItem
				{
					Id = g.Key,
					Label = g.First().Label,
					HitCount = g.Count(),
					Selected = chosen.Contains(g.Key),
				}).OrderBy(i => i.Label).ToList(),
			}).ToList();
		}
	}
}
