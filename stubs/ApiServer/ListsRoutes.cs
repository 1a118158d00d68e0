// Stand-in for the shop's mobile API server, which can't be had here: the caller's shopping lists and their products, and the shop's pick lists.
using BELLERIA.Data;

namespace ApiServer
{
	public class ShoppingList
	{
		public string Id, Name, Caption;
		public DateTime Created;
		public List<CatalogListItem> Items = new List<CatalogListItem>();
	}

	public partial class Account
	{
		List<ShoppingList> _lists;

		/// <summary>
		/// The account's shopping lists; a new account starts with the catalog's starter lists.
		/// </summary>
		public List<ShoppingList> Lists(State state, Catalog catalog)
		{
			return _lists ??= catalog.StarterLists.Select(list => new ShoppingList
			{
				Id = state.NextId().ToString(),
				Name = list.Name,
				Caption = list.Caption,
				Created = state.Now,
				Items = list.Items.Where(i => catalog.Product(i.ProductId) != null).ToList(),
			}).ToList();
		}
	}

	public static class ListsRoutes
	{
		/// <summary>
		/// A list entry as PicksListResponse reads it (a ProductConfiguration's fields); the app's
		/// own class would look its product up in the app's database when written.
		/// </summary>
		public class ListProduct
		{
			public ProductConfiguration.ProductId Product;
			public decimal Quantity;
			public ProductConfiguration.SalesUnitId SalesUnit;
			public Dictionary<string, string> Options;
			public string ConfigurationDescription;
		}

		public class PicksListAnswer : FdResponse
		{
			public List<ListProduct> Products;
		}

		public static void Map(Api api)
		{
			// Lists belong to accounts: nobody signed in has none.
			api.On<MyShoppingListsRequest>(call => new MyShoppingListsResponse
			{
				Lists = call.User == null ? new List<MyShoppingListItem>() : call.User.Lists(call.State, call.Catalog).Select(list => new MyShoppingListItem
				{
					Id = list.Id,
					Label = list.Name,
					Caption = list.Caption,
					DateCreated = list.Created.ToString("MM/dd/yyyy"),
					ProductCount = (uint)list.Items.Count,
				}).ToList(),
			});

			api.On<MyShoppingListProductsRequest>(call =>
			{
				var list = call.User?.Lists(call.State, call.Catalog).FirstOrDefault(l => l.Id == call.Route("listid"));
				if (list == null)
					return Api.Error<MyShoppingListProductsResponse>("ERR_LIST_NOT_FOUND", "This shopping list is not available.");
				return new MyShoppingListProductsResponse
				{
					Products = list.Items.Select(item =>
					{
						var product = call.Catalog.Product(item.ProductId);
						var unit = product.SalesUnit(item.SalesUnit) ?? product.DefaultSalesUnit;
						return new ShoppingListResponseProduct
						{
							Product = ProductRoutes.BrowseProduct(call, product),
							ProductId = product.Id,
							SkuCode = product.Sku,
							CategoryId = product.CatId,
							Quantity = item.Quantity,
							Options = item.Options,
							SalesUnit = new BrowseCategoryResponse.BrowseCategoryResponseProduct.SalesUnit { name = unit.Id, description = unit.Name, defaultSalesUnit = unit == product.DefaultSalesUnit },
							ConfigurationDescription = Describe(product, unit, item.Options),
						};
					}).Where(p => ProductRoutes.Shown(call, call.Catalog.Product(p.ProductId))).ToList(),
				};
			});

			api.On<PicksListGetAllResidentialRequest>(call => new PicksListGetAllResidentialResponse
			{
				PicksList = call.Catalog.PicksLists.Select((list, i) => new PicksListBanner
				{
					DestinationId = list.Id,
					PrimaryText = list.Name,
					SecondaryText = list.Caption,
					FeatureText = list.Name,
					FeatureImage = new FeatureImage { Source = list.Image, Width = 640, Height = 320 },
					position = i + 1,
				}).ToList(),
			});

			// A pick list's products: its own items, or the deals, department or category it names.
			api.On<PicksListRequest>(call =>
			{
				var id = call.Route("listid");
				var list = call.Catalog.PicksLists.Concat(call.Catalog.StarterLists).FirstOrDefault(l => l.Id == id);
				if (list == null)
					return Api.Error<PicksListAnswer>("ERR_LIST_NOT_FOUND", "This list is not available.");
				var items = list.Items.Count > 0 ? list.Items
					: (id == CategoryIds.FreshDeals ? call.Catalog.Deals() : call.Catalog.ProductsIn(id)).Select(p => new CatalogListItem { ProductId = p.Id }).ToList();
				return new PicksListAnswer
				{
					Products = items.Select(item => (Item: item, Product: call.Catalog.Product(item.ProductId)))
						.Where(x => x.Product != null && ProductRoutes.Shown(call, x.Product)).Select(x =>
						{
							var unit = x.Product.SalesUnit(x.Item.SalesUnit) ?? x.Product.DefaultSalesUnit;
							return new ListProduct
							{
								Product = new ProductConfiguration.ProductId { Id = x.Product.Id, CategoryId = x.Product.CatId, Sku = new ProductConfiguration.Sku { Code = x.Product.Sku } },
								Quantity = x.Item.Quantity,
								SalesUnit = new ProductConfiguration.SalesUnitId { Name = unit.Id, Description = unit.Name },
								Options = x.Item.Options,
								ConfigurationDescription = Describe(x.Product, unit, x.Item.Options),
							};
						}).ToList(),
				};
			});
		}

		/// <summary>
		/// "3-pack, Sliced": the chosen unit when there is a choice, and the chosen options.
		/// </summary>
		static string Describe(CatalogProduct product, CatalogSalesUnit unit, Dictionary<string, string> options)
		{
			var parts = new List<string>();
			if (product.SalesUnits.Count > 1)
				parts.Add(unit.Name);
			foreach (var option in options ?? new Dictionary<string, string>())
				parts.Add(product.Variations.FirstOrDefault(v => v.Name == option.Key)?.Options.FirstOrDefault(o => o.Name == option.Value)?.Description ?? option.Value);
			return string.Join(", ", parts);
		}
	}
}
