/*
 * Product search that runs a local SQL query when offline and the text is not a barcode, and
 * otherwise calls the search API. The local path chains one filtered subquery per word, so every
 * word must match, and then reorders results by matching category. The API path resolves the
 * returned ids to products and appends available sponsored products, up to the number of featured
 * slots, with their beacons. It then posts the page beacon.
 */
using System;
using System.Collections.Generic;
using BELLERIA.Data;
using System.Threading.Tasks;
using Talvador.Core;
using System.Linq;

namespace BELLERIA.Data
{
	public class SearchService
	{


		public static SearchService Instance = new SearchService ();

		public async Task<List<Product>> Search(string text, bool isBarCode)
		{
			// Barcode lookups always go to the API, even offline; free text is split on single
			// spaces.
			var offline = !FdApiClient.Instance.IsConnected;
			if (!isBarCode && offline)
				return await SearchProducts(new List<string>(text.Split(' ')));
			
			return await SearchProductsViaApi(text,isBarCode);
		}

		public async Task<SearchWebResponse> WebSearch(string searchTerm, string sortBy = null, Dictionary<string,List<string>> filterByIds = null)
		{
			var bloomReachProvider = new BloomReachProvider ();

			var request = new SearchWebRequest {
				Query = searchTerm?.Replace ('’', '\''),
				FilterByIds = filterByIds,
				SortBy = sortBy,
				_br_uid_2 = bloomReachProvider.GeneratePixelCookie()
			};

			// Any sort key also forces ascending order.
			if (sortBy != null)
				request.OrderAscending = true;
			
			var response = await FdApiClient.Instance.GetResponse<SearchWebResponse> (request);

			if (response.ProductIds == null) {
				return new SearchWebResponse ();
			}

			return response;
		}

		/// <summary>
		/// Template with a ?1 placeholder that SearchProducts renumbers per term. The ordering
		/// ranks an exact name match first, then a name starting with the word, the word inside the
		/// name, any prefix, any suffix, and finally any substring.
		/// </summary>
		string searchQuery = @"
			where fullname like '%'||?1||'%' or BrandTags like '%'||?1||'%' or description like '% '||?1||' %'
			order by 
				fullname like ?1 desc, 
				fullname like ?1||' %' desc, 
				fullname like '% '||?1||' %' desc, 
				fullname like ?1||'%' desc, 
				fullname like '%'||?1 desc, 
				fullname like '%'||?1||'%' desc";

			
		public async Task<List<Product>> SearchProducts(List<string> searchTerms)
		{
			string search = @"product";

			var paramCount = 1;
			// Example: for "red apple", the second pass wraps the first, giving select * from (
			// select * from ( product) a where ...?1... ) a where ...?2..., with "red" and "apple"
			// bound in that order.
			foreach (var term in searchTerms)
			{
				search = @"select * from ( " + search + ") a " + searchQuery.Replace ("?1", "?" + (paramCount).ToString ());
				paramCount++;
			}

			var ret = Database.Instance.Query<Product> (search, searchTerms.ToArray ());

			// Categories whose name contains the first term, with the best name matches first.
			var cats = Database.Instance.SelectWhere<Category> (@"
				name like '%'||?1||'%'
				order by 
				name like ?1 desc, name like ?1||'%' desc, name like ' '||?1||'%' desc
			", searchTerms[0]);
			if (cats.Count > 0) {
				ret.Sort ((p1, p2) => {
					// Contains is a substring test on the comma list, so a ProdId that is part of
					// a longer id also matches.
					var i1 = cats.FindIndex (c => c.Products.Contains (p1.ProdId));
					var i2 = cats.FindIndex (c => c.Products.Contains (p2.ProdId));
					// Products under an earlier matching category sort first, and those in no
					// matching category go last.
					if (i1 == -1 && i2 == -1)
						return 0;
					if (i1 == -1)
						return 1;
					if (i2 == -1)
						return -1;
					return i1.CompareTo (i2);
				});
			}
			ProductService.Instance.UpdateSkuInfos (ret);
			return ret;
		}
		public async Task<List<Product>> SearchProductsViaApi(string searchTerm, bool isBarCode)
		{
			var search = await FdApiClient.Instance.GetResponse<SearchResponse> (new SearchRequest { Query = searchTerm });
			if (search.ProductIds == null) {
				return new List<Product> ();
			}
			var prods = await ProductService.Instance.GetProductsByPidListRetainDuplicates (search.ProductIds, "Search", search.FavProductIds);
			var prodsAd = await ProductService.Instance.GetProductsByPidListRetainDuplicates ((search.AdProducts ?? Enumerable.Empty<AdProductInfo> ()).Select (s => s.ID).ToList(), "Search", null);

			// Counts down the featured slots. With zero slots, the counter goes negative and never
			// reaches zero, so every available ad is added.
			int limit = HookLogicHelper.instance.featuredIndices.Count;
			// Grouping keeps the first entry per ID, so ToDictionary does not throw on repeated
			// ads.
			var dict = (search.AdProducts ?? Enumerable.Empty<AdProductInfo> ()).GroupBy (s => s.ID).ToDictionary (g => g.Key, g => g.First ());
			foreach (var prod in prodsAd) {
				if(prod.Available){
				AdProductInfo adInfo;
				dict.TryGetValue (prod.ProdId, out adInfo);

				prod.IsFeatured = true;
				prod.ImpressionBeacon = adInfo.ImpBeacon;
				prod.ContentBeacon = adInfo.ContentBeacon;
				prod.ContentBeaconFired = false;
				prods.Add (prod);
				limit--;
				if (limit == 0)
					break;
				}
			}

			HookLogicHelper.instance.PostPageBeacon (search.PageBeacon);
			return prods;
		}
		/// <summary>
		/// Repeats the search request only to read its sort options, with null mapped to an empty
		/// list.
		/// </summary>
		public async Task<List<string>> SearchProductsGetSortOptions(string searchTerm)
		{
			var search = await FdApiClient.Instance.GetResponse<SearchResponse> (new SearchRequest { Query = searchTerm });
			return search.SortOptions ?? new List<string> ();
		}

		public async Task<SearchAutoCompleteResponse> GetSearchAutoCompleteViaAPI(string searchString)
		{
			var request = new SearchAutoCompleteRequest(searchString);
			return await FdApiClient.Instance.GetResponse<SearchAutoCompleteResponse>(request);

		}




	}
}
