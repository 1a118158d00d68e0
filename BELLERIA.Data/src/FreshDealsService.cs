/*
 * Requests the picks-love product list, sending the page number and page size as strings. The
 * response holds the products, the total and returned counts, the ad products and a page beacon.
 */
using Talvador.Core;
using System.Collections.Generic;
namespace BELLERIA.Data
{
	[Endpoint ("/product/whatsgood/category/picks_love/", HttpMethod.Post)]
	public class FreshDealsRequest : FdRequest
	{
		public string page { get; set; }

		public string max { get; set; }

		public FreshDealsRequest ()
		{
			page = "1";
			max = "1000";
		}
	}

	public class FreshDealsResponse : FdResponse
	{
		public List<BrowseCategoryResponse.BrowseCategoryResponseProduct> Products;
		public int TotalResultCount { get; set; }
		public int ResultCount { get; set; }
		public List<AdProductInfo> AdProducts { get; set; }
		public string PageBeacon { get; set; }
	}
}
