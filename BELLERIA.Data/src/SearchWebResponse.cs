/*
 * Holds search results as product id lists, plus favourite ids, sort options, filter groups, ad
 * products and a page beacon.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
	public class SearchWebResponse : FdResponse
	{
		public List<string> FavProductIds { get; set; }

		public List<string> ProductIds { get; set; }

		public List<SortOption> SortOptions { get; set; }

		public List<FilterGroup> FilterGroups { get; set; }

		public List<AdProductInfo> AdProducts { get; set; }

		public string PageBeacon { get; set; }
	}
}
