/*
 * Resolves the ordered product ids into products once and caches the list. Every later call to
 * GetItems reuses that list and then fetches, from the multi-product API, any ids still missing.
 * Those products are appended at the end.
 */
using System;
using Talvador.Core;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

namespace BELLERIA.Data
{
    

	public class MyItemsResponse : FdResponse
	{
		public List<string> ProductIds { get; set; }
		private List<Product> _items;

		public async Task<List<Product>> GetItems()
		{
			if (_items == null)
				_items = ProductIds == null ? new List<Product>() : await ProductService.Instance.GetProductsFromProductIdList(ProductIds, "My Items");

			// Runs on every call; ids already present in _items are skipped by the Exists check.
			await AddDiscontinuedProducts();
			return _items;
		} 

		private async Task AddDiscontinuedProducts()
		{
			var notFixedProductIds = new List<string>();

			if (ProductIds == null)
				return;

			// Example: ids a, b and c, with the service returning a and c, leads to b being
			// fetched and appended. The list then reads a, c, b.
			foreach (string id in ProductIds)
			{
				bool exists = _items.Exists(x => x.ProdId.Equals(id));

				if (!exists)
				{
					notFixedProductIds.Add(id);
				}
			}

			if (!notFixedProductIds.IsNullOrEmpty())
			{
				var extraProducts = await ProductService.CreateProductFromMultiProductApi(notFixedProductIds.ToArray());

				_items.AddRange(extraProducts);
			}
		}
	}
}
