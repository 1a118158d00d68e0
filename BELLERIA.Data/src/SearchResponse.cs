/*
 * Search reply with product ids, favourite ids, sort options and sponsored products.
 */
using Talvador.Core;
using System.Collections.Generic;

namespace BELLERIA.Data
{
	using BELLERIA.Data;

	public class SearchResponse : FdResponse
	{



		public List<string> ProductIds { get; set; }
		public List<string> FavProductIds { get; set; }
		public List<string> SortOptions { get; set; }

		/// <summary>
		/// Sponsored entries; SearchService matches them to products by ID to copy their beacons.
		/// </summary>
		public List<AdProductInfo> AdProducts { get; set; }

		public string PageBeacon { get; set; }
	}
	
	public class SearchAutocompleteItem
	{
		public string AutocompleteTerm { get; set;}
	}

}
