// Stand-in for the shop's mobile API server, which can't be had here: the caller's cart and its totals.
using BELLERIA.Data;

namespace ApiServer
{
	public static class CartRoutes
	{
		/// <summary>
		/// Most carts hold fewer distinct products than this.
		/// </summary>
		public const int UniqueSkuMaxLimit = 100;

		public static void Map(Api api)
		{
			api.On<CartGetDetailRequest>(call => new CartGetDetailResponse { CartDetail = Detail(call), RecentlyAddedItems = new List<long>() });
		}

		/// <summary>
		/// The cart as the app reads it, totals computed from the lines. The line items themselves
		/// (Affiliates) come with the endpoints that add them.
		/// </summary>
		public static CartDetail Detail<T>(Call<T> call)
		{
			var cart = call.Session.Cart;
			var subtotal = cart.Lines.Sum(line => LinePrice(call.Catalog, line));
			return new CartDetail
			{
				Subtotal = subtotal,
				EstimatedTotal = subtotal + cart.Tip + cart.Donation,
				Size = cart.Lines.Count,
				Tip = cart.Tip,
				Donation = cart.Donation,
				UniqueSkuCount = cart.Lines.Select(line => line.ProductId).Distinct().Count(),
				UniqueSkuMaxLimit = UniqueSkuMaxLimit,
				DonationRowEnabled = true,
			};
		}

		public static decimal LinePrice(Catalog catalog, CartLine line)
		{
			var product = catalog.Product(line.ProductId);
			if (product == null)
				return 0;
			var ratio = product.SalesUnits.FirstOrDefault(u => u.Id == line.SalesUnit)?.Ratio ?? 1;
			return Math.Round(product.Price * ratio * line.Quantity, 2);
		}
	}
}
