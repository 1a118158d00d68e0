/*
 * Describes a paged GET search request: query text, sort field and direction, department,
 * category, brand, and filter ids grouped by key.
 */
using Talvador.Core;
using System.Collections.Generic;

namespace BELLERIA.Data
{
	[Endpoint("/search/web/", HttpMethod.Get)]
	public class SearchWebRequest : FdPagedRequest
	{
		public Dictionary<string, List<string>> FilterByIds;
		public string Query {
			get;
			set;
		}

		public string SortBy;

		public bool OrderAscending;

		public string Department;

		public string Category;

		public string Brand;

		public string _br_uid_2 {
			get;
			set;
		}

	}
}
