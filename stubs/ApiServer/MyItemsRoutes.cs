// Stand-in for the shop's mobile API server, which can't be had here: the caller's top items and past purchases by department, from the orders they placed.
using BELLERIA.Data;

namespace ApiServer
{
	public static class MyItemsRoutes
	{
		/// <summary>
		/// MyItemsRequest (GET) and MyItemsWithCategoriesRequest (POST) share a route: one answer
		/// carries what each reads.
		/// </summary>
		public class MyItemsAnswer : MyItemsWithCategoriesResponse
		{
			public List<string> ProductIds;
		}

		public static void Map(Api api)
		{
			api.On<MyItemsWithCategoriesRequest>(call =>
			{
				var products = Ordered(call).Select(o => o.Product).ToList();
				return new MyItemsAnswer
				{
					ProductIds = products.Select(p => p.Id).ToList(),
					ProductCatDeptList = products.Select(p => new MyItem { ProductId = p.Id, CategoryId = p.CatId, DepartmentId = call.Catalog.DepartmentOf(p)?.Id }).ToList(),
					AdProducts = new List<AdProductInfo>(),
				};
			});

			api.On<MyDepartmentsRequest>(call => new MyDepartmentsResponse
			{
				Departments = Ordered(call).Select(o => call.Catalog.DepartmentOf(o.Product)).Where(d => d != null).Distinct()
					.OrderBy(d => d.Name).Select(d => new MyDepartment { Id = d.Id, Label = d.Name }).ToList(),
			});

			// PastPurchasesRequest (POST, reads Product.id) and MyProductsForDepartmentRequest (GET,
			// reads ProductId) share this route; each entry carries both. Sorted by name, as the route says.
			api.On<PastPurchasesRequest>("/{username}/quickshop/dept/id/{deptid}/filterdays/none/sortby/name/geteveryitemfordept/", call =>
			{
				var department = call.Route("deptid");
				if (!call.Catalog.Departments.Any(d => d.Id == department))
					return Api.Error<PastPurchasesResponse>("ERR_NOT_FOUND", "This department is not available.");
				var products = Ordered(call).Where(o => call.Catalog.DepartmentOf(o.Product)?.Id == department).OrderBy(o => o.Product.Name).ToList();
				return new PastPurchasesResponse
				{
					Products = products.Select(o => new PastPurchasesResponse.PastPurchaseResponseProduct
					{
						Product = ProductRoutes.BrowseProduct(call, o.Product),
						ProductId = o.Product.Id,
						SkuCode = o.Product.Sku,
						CategoryId = o.Product.CatId,
						Quantity = (int)Math.Ceiling(o.Quantity),
					}).ToList(),
					TotalResultCount = products.Count,
					ResultCount = products.Count,
					HighestDealPercentage = products.Select(o => ProductRoutes.Deal(o.Product)).DefaultIfEmpty(0).Max(),
				};
			});
		}

		/// <summary>
		/// Every catalog product the signed-in caller ever ordered (canceled orders and DeliveryPass
		/// purchases left out), most often ordered first, then most recently; with the total quantity.
		/// Nobody signed in has none.
		/// </summary>
		public static List<(CatalogProduct Product, decimal Quantity)> Ordered<T>(Call<T> call)
		{
			var orders = call.User?.Orders.Where(o => !o.Canceled && !o.PassOnly).ToList() ?? new List<PlacedOrder>();
			return orders.SelectMany(o => o.Lines.Select(l => (Order: o, Line: l)))
				.GroupBy(x => x.Line.ProductId)
				.Select(g => (Product: call.Catalog.Product(g.Key), Quantity: g.Sum(x => x.Line.Quantity), Times: g.Select(x => x.Order.Id).Distinct().Count(), Last: g.Max(x => x.Order.PlacedAt)))
				.Where(x => x.Product != null && ProductRoutes.Shown(call, x.Product))
				.OrderByDescending(x => x.Times).ThenByDescending(x => x.Last)
				.Select(x => (x.Product, x.Quantity)).ToList();
		}

		public static List<string> OrderedProductIds<T>(Call<T> call)
		{
			return Ordered(call).Select(o => o.Product.Id).ToList();
		}
	}
}
